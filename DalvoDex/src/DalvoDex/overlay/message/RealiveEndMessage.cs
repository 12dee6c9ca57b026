/*
 * Carries a history id and a RealiveHistory, tagged realiveEnd; RealiveModifyMessage holds the
 * same pair under another tag.
 */
using System;

using DalvoDex.overlay.data;

namespace DalvoDex.overlay.message
{
    [Serializable]
    public class RealiveEndMessage : RealiveMessage
    {
        public String historyId { get; set; }

        public RealiveHistory realiveHistory { get; set; }


        public RealiveEndMessage() : base()
        {
            this.orderType = RealiveMessageEnum.realiveEnd;
        }

    }
}
