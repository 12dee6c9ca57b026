/*
 * Carries one TwitterStatusResult, tagged twitterSearchResultSend; that type must be serializable
 * for BinaryFormatter to send it.
 */
using System;
using Quarivex.lib.twitter;

namespace DalvoDex.overlay.message
{
    [Serializable]
    public class TwitterSearchResultSendMessage : RealiveMessage
    {
        public TwitterStatusResult statusResult { get; set; }

        public TwitterSearchResultSendMessage()
            : base()
        {
            this.orderType = RealiveMessageEnum.twitterSearchResultSend;
        }

    }
}
