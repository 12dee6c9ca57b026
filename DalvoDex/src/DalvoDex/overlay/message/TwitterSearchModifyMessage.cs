/*
 * Carries a TCP port number and a RealiveHistory, tagged twitterProcessModify so receivers can
 * route it.
 */
using System;
using DalvoDex.overlay.data;

namespace DalvoDex.overlay.message
{
    [Serializable]
    public class TwitterSearchModifyMessage : RealiveMessage
    {
        public int tcpPort { get; set; }

        public RealiveHistory realiveHistory { get; set; }



        public TwitterSearchModifyMessage()
            : base()
        {
            this.orderType = RealiveMessageEnum.twitterProcessModify;
        }


    }
}
