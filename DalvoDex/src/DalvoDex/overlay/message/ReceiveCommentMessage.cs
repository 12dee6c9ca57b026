/*
 * Bundles an article list, a datOut flag, a status result, a NicoLiveComment list and channel
 * information, tagged receiveComment. The constructor sets each list, result and channel field to
 * null, so receivers must check every one for null.
 */
using System;
using System.Collections.Generic;

using Quarivex.lib.lib2ch;
using Quarivex.lib.twitter;

using DalvoDex.overlay.NicoLiveAPI;

namespace DalvoDex.overlay.message
{
    [Serializable]
    public class ReceiveCommentMessage : RealiveMessage
    {

        public List<ArticleInfo> articleList;

        public bool datOut;

        public TwitterStatusResult statusResult;

        public ReceiveCommentMessage()
            : base()
        {
            this.orderType = RealiveMessageEnum.receiveComment;
            this.articleList = null;
            this.statusResult = null;
            this.nicoCommentList = null;
            this.channelInfo = null;
        }


        public List<NicoLiveComment> nicoCommentList;

        // コミュニティチャンネル情報
        public NicoChannelInfo channelInfo;

    }
}
