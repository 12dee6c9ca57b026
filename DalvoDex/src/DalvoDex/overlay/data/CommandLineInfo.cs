/*
 * Holds three string values taken from the command line; no parsing happens here.
 */
using System;

namespace DalvoDex.overlay.data
{
    public class CommandLineInfo
    {

        public String startRealiveId { get; set; }

        public String startHistoryId { get; set; }

        public String analyzedErrorInfo { get; set; }

    }
}
