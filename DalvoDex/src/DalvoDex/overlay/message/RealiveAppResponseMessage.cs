/*
 * Carries only a process id, tagged appResponse for the receiver.
 */
using System;

namespace DalvoDex.overlay.message
{
    [Serializable]
    public class RealiveAppResponseMessage : RealiveMessage
    {

        public int appProcessId { get; set; }


        public RealiveAppResponseMessage()
            : base()
        {
            this.orderType = RealiveMessageEnum.appResponse;
        }
    }
}
