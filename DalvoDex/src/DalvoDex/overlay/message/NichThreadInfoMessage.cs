/*
 * Carries a ThreadInfo and a TCP port number, tagged currentThreadChange so receivers can tell it
 * apart from other RealiveMessage types.
 */
using System;

using Quarivex.lib.lib2ch;


namespace DalvoDex.overlay.message {
    [Serializable]
    public class NichThreadInfoMessage : RealiveMessage {

        public int tcpPort { get; set; }

        public ThreadInfo threadInfo { get; set; }

        public NichThreadInfoMessage()
            : base()
        {
            this.orderType = RealiveMessageEnum.currentThreadChange;
        }

    }
}
