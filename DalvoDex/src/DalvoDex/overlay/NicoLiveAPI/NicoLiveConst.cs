/*
 * Holds the string keys for the fields of a channel information reply, covering the message server
 * and port, thread, channel name and number, several time values, the user's id, premium flag and
 * nickname, and the Twitter-related settings. It also holds one boolean default that pairs with
 * the done key.
 */
namespace DalvoDex.overlay.NicoLiveAPI
{
    public class NicoLiveConst
    {
        public const string CHANNELINFO_DONE = "done";
        public const string CHANNELINFO_THREAD_ID = "thread_id";
        public const string CHANNELINFO_MS = "ms";
        public const string CHANNELINFO_CHANNEL_NAME = "channel_name";
        public const string CHANNELINFO_MS_PORT = "ms_port";
        public const string CHANNELINFO_CHANNEL_NO = "channel_no";
        /// <summary>
        /// The only non-string constant here: a default of true named after the done key.
        /// </summary>
        public const bool DEFAULT_CHANNELINFO_DONE = true;

        public const string CHANNELINFO_HTTP_PORT = "http_port";
        public const string CHANNELINFO_GENRE_ID = "genre_id";
        public const string CHANNELINFO_TWITTER_ENABLED = "twitter_enabled";
        public const string CHANNELINFO_VIP_FOLLOWER_DISABLED = "vip_follower_disabled";
        public const string CHANNELINFO_TWITTER_VIP_MODE_COUNT = "twitter_vip_mode_count";
        public const string CHANNELINFO_TWITTER_HASHTAG = "twitter_hashtag";
        public const string CHANNELINFO_TWITTER_API_URL = "twitter_api_url";
        public const string CHANNELINFO_BASE_TIME = "base_time";
        public const string CHANNELINFO_OPEN_TIME = "open_time";
        public const string CHANNELINFO_START_TIME = "start_time";
        public const string CHANNELINFO_END_TIME = "end_time";
        public const string CHANNELINFO_USER_ID = "user_id";
        public const string CHANNELINFO_IS_PREMIUM = "is_premium";
        public const string CHANNELINFO_NICKNAME = "nickname";
    }
}
