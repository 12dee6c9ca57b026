/*
 * Carries a history id and a RealiveHistory, tagged realiveModify; it has the same fields as
 * RealiveEndMessage and differs only in orderType.
 */
using System;
using DalvoDex.overlay.data;

namespace DalvoDex.overlay.message
{
    [Serializable]
    public class RealiveModifyMessage : RealiveMessage
    {
        public String historyId { get; set; }

        public RealiveHistory realiveHistory { get; set; }


        public RealiveModifyMessage() : base()
        {
            this.orderType = RealiveMessageEnum.realiveModify;
        }


    }
}
