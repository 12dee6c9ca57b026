/*
 * Carries one command-line argument string, tagged commandLine for the receiver.
 */
using System;

namespace DalvoDex.overlay.message
{
    [Serializable]
    public class RealiveCommandLineMessage : RealiveMessage
    {

        public String arg { get; set; }


        public RealiveCommandLineMessage() : base()
        {
            this.orderType = RealiveMessageEnum.commandLine;
        }

    }
}
