/*
 * Carries an OptionInfo together with the IniFileInfo settings, tagged twitterSearchStart; both
 * must be serializable for the message to be sent.
 */
using System;
using DalvoDex.overlay.data;

namespace DalvoDex.overlay.message
{
    [Serializable]
    public class TwitterSearchOptionMessage : RealiveMessage
    {
        public OptionInfo optionInfo { get; set; }

        public IniFileInfo iniFileInfo { get; set; }

        public TwitterSearchOptionMessage()
            : base()
        {
            this.orderType = RealiveMessageEnum.twitterSearchStart;
        }
    }
}
