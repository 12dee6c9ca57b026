/*
 * Holds the connection details for a channel, filled in by analyze from a key=value&key=value
 * response. analyze walks the pairs in order and stores each recognised key. It clears
 * messageServer when an error key appears or when done ends up false, so callers can treat a null
 * messageServer as no usable result.
 */
using System;
using System.Web;

namespace DalvoDex.overlay.NicoLiveAPI
{
    /// <summary>
    /// getflvの応答(k=v&amp;k=v)から読んだチャンネル情報
    /// </summary>
    [Serializable]
    public class NicoChannelInfo
    {
        public bool done { get; set; }
        public string threadId { get; set; }
        public string messageServer { get; set; }
        public int messagePort { get; set; }
        public DateTime startTime { get; set; }
        public string userId { get; set; }
        public bool isPremium { get; set; }

        public NicoChannelInfo()
        {
            // done starts at NicoLiveConst's default, which stands when the response has no done
            // key.
            this.done = NicoLiveConst.DEFAULT_CHANNELINFO_DONE;
        }

        /// <summary>
        /// getflvの応答を解析する。errorを含むとき、doneでないときはmessageServerがnullのまま
        /// </summary>
        public void analyze(string content)
        {
            if (content == null)
            {
                return;
            }
            foreach (string pair in content.Trim().Split('&'))
            {
                int pos = pair.IndexOf('=');
                // Skips pairs with no = (pos is -1) or with an empty key (pos is 0). For a=b=c,
                // only the first = splits, giving key a and value b=c.
                if (pos <= 0)
                {
                    continue;
                }
                string key = pair.Substring(0, pos);
                // Only the value is URL-decoded; keys are compared as they arrive.
                string value = HttpUtility.UrlDecode(pair.Substring(pos + 1));
                switch (key)
                {
                    case NicoLiveConst.CHANNELINFO_DONE:
                        this.done = value == "true";
                        break;
                    case NicoLiveConst.CHANNELINFO_THREAD_ID:
                        this.threadId = value;
                        break;
                    case NicoLiveConst.CHANNELINFO_MS:
                        this.messageServer = value;
                        break;
                    case NicoLiveConst.CHANNELINFO_MS_PORT:
                        // int.Parse and long.Parse throw FormatException on malformed numbers, and
                        // analyze does not catch it.
                        this.messagePort = int.Parse(value);
                        break;
                    case NicoLiveConst.CHANNELINFO_START_TIME:
                        this.startTime = NicoLiveUtils.getUnixDateTime(long.Parse(value));
                        break;
                    case NicoLiveConst.CHANNELINFO_USER_ID:
                        this.userId = value;
                        break;
                    case NicoLiveConst.CHANNELINFO_IS_PREMIUM:
                        this.isPremium = value == "1";
                        break;
                    case "error":
                        // Returning here skips all later pairs and also the done check below.
                        this.messageServer = null;
                        return;
                }
            }
            if (!this.done)
            {
                this.messageServer = null;
            }
        }
    }
}
