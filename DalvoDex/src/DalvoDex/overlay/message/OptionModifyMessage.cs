/*
 * Carries an OptionInfo, tagged optionModify; OptionInfo must itself be serializable for the
 * message to be sent.
 */
using System;

using DalvoDex.overlay.data;

namespace DalvoDex.overlay.message
{
    [Serializable]
    public class OptionModifyMessage : RealiveMessage
    {

        public OptionInfo optionInfo { get; set; }

        public OptionModifyMessage()
            : base()
        {
            this.orderType = RealiveMessageEnum.optionModify;
        }

    }
}
