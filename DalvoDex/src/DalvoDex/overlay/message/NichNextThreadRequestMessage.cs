/*
 * A message with no payload of its own; only its orderType, nextThreadRequest, tells the receiver
 * what is asked.
 */
using System;

using Quarivex.lib.lib2ch;


namespace DalvoDex.overlay.message {
    [Serializable]
    public class NichNextThreadRequestMessage : RealiveMessage {


        public NichNextThreadRequestMessage() : base()
        {
            this.orderType = RealiveMessageEnum.nextThreadRequest;
        }



    }
}
