/*
 * Describes one channel from a channel list, with tv, radio and bs variants that differ by
 * channelType and, for radio, by radikoId. Each instance owns a NicoChannelThreadInfo created in
 * its constructor, and clone copies that object too, so the copy's thread details change
 * independently.
 */
using System;

namespace DalvoDex.overlay.NicoLiveAPI
{
    /// <summary>
    /// ニコニコ実況のチャンネル一覧の1件(getchannelsのchannel要素)
    /// </summary>
    [Serializable]
    public class NicoChannelListInfo
    {
        public int channelId { get; set; }
        public int no { get; set; }
        public string channelName { get; set; }
        public string videoId { get; set; }
        public NicoChannelThreadInfo threadInfo { get; private set; }
        /// <summary>
        /// The protected setter lets the subclass constructors overwrite the tv value set by the
        /// base constructor, which runs first.
        /// </summary>
        public NicoChannelType channelType { get; protected set; }

        public NicoChannelListInfo()
        {
            this.threadInfo = new NicoChannelThreadInfo();
            this.channelType = NicoChannelType.tv;
        }

        public NicoChannelListInfo clone()
        {
            // MemberwiseClone keeps the runtime type, so cloning a NicoRadioChannelListInfo yields
            // a NicoRadioChannelListInfo with radikoId copied.
            NicoChannelListInfo info = (NicoChannelListInfo)this.MemberwiseClone();
            info.threadInfo = this.threadInfo.clone();
            return info;
        }
    }

    /// <summary>
    /// ラジオのチャンネル(radio_channel要素)
    /// </summary>
    [Serializable]
    public class NicoRadioChannelListInfo : NicoChannelListInfo
    {
        public string radikoId { get; set; }

        public NicoRadioChannelListInfo()
        {
            this.channelType = NicoChannelType.radio;
        }
    }

    /// <summary>
    /// BSのチャンネル(bs_channel要素)
    /// </summary>
    [Serializable]
    public class NicoBsChannelListInfo : NicoChannelListInfo
    {
        public NicoBsChannelListInfo()
        {
            this.channelType = NicoChannelType.bs;
        }
    }

    /// <summary>
    /// チャンネルのスレッド情報(id、最終レス、勢い)
    /// </summary>
    [Serializable]
    public class NicoChannelThreadInfo
    {
        public string threadId { get; set; }
        public string lastRes { get; set; }
        public string force { get; set; }

        public NicoChannelThreadInfo clone()
        {
            // A shallow copy is enough here because all three fields are strings.
            return (NicoChannelThreadInfo)this.MemberwiseClone();
        }
    }
}
