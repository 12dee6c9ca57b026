/*
 * Describes where live comments come from: one media kind plus the fields that kind uses. Those
 * are 2ch board and thread settings for live2ch, a NicoLive channel list for liveNico, or a
 * hashtag for twitter. clone copies only the fields that belong to the current media value.
 */
using Quarivex.lib.lib2ch;
using System;
using DalvoDex.overlay.NicoLiveAPI;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// 実況媒体情報
    /// </summary>
    [Serializable]
    public class LiveMediaInfo
    {
        /// <summary>
        /// 実況媒体
        /// </summary>
        public LiveMediaEnum media { get; set; }

        /// <summary>
        /// 板種別
        /// </summary>
        public Board2chType boardType { get; set; }

        /// <summary>
        /// 掲示板情報
        /// </summary>
        public Board2chInfo boardInfo { get; set; }

        /// <summary>
        /// 実況が正規表現かを判別する。
        /// </summary>
        public bool useRegExp { get; set; }

        /// <summary>
        /// スレッドを返却する
        /// </summary>
        public String thread { get; set; }

        /// <summary>
        /// ハッシュタグを返却、引数で指定したハッシュタグを設定する。
        /// </summary>
        public String HashTag { get; set; }

        /// <summary>
        /// ニコ生番組情報
        /// </summary>
        public NicoChannelListInfo channelListInfo { get; set; }


        public LiveMediaInfo() { }

        /// <summary>
        /// 情報の複製を行う。
        /// </summary>
        /// <returns></returns>
        public LiveMediaInfo clone()
        {
            LiveMediaInfo media = new LiveMediaInfo();
            media.media = this.media;

            // Only the branch for the current media kind is copied, and every other field keeps
            // the default of a fresh object. For example, a twitter entry's copy has a null
            // boardInfo and thread even if the source held them. A media value outside these three
            // cases yields a copy that carries nothing but media.
            switch (media.media)
            {
                case LiveMediaEnum.live2ch:
                    // The board info and channel list are copied through their own clone methods,
                    // while the strings, flags and enums are copied as values.
                    media.boardInfo = this.boardInfo.clone();
                    media.thread = this.thread;
                    media.useRegExp = this.useRegExp;
                    media.boardType = this.boardType;
                    break;
                case LiveMediaEnum.liveNico:
                    media.channelListInfo = this.channelListInfo.clone();
                    break;
                case LiveMediaEnum.twitter:
                    media.HashTag = this.HashTag;
                    break;
            }
            return media;
        }
    }
}
