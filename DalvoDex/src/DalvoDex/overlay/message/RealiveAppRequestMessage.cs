/*
 * Carries only a TCP port number, tagged appRequest for the receiver.
 */
using System;

namespace DalvoDex.overlay.message
{
    [Serializable]
    public class RealiveAppRequestMessage : RealiveMessage
    {
        public int tcpPort { get; set; }



        public RealiveAppRequestMessage() : base()
        {
            this.orderType = RealiveMessageEnum.appRequest;
        }



    }
}
