/*
 * Adapts one live-broadcast comment (NicoLiveComment) to the shared comment base class, reading
 * every value straight from that object. One constructor also takes channel info to get the
 * broadcast start time, and the other leaves the start time at the default DateTime. viewPosText
 * adds the comment's vpos to that start time to give an absolute time for where the comment
 * appears in the broadcast.
 */
using System;

namespace DalvoDex.overlay.data
{
    using System.Windows.Forms;
    using DalvoDex.overlay.NicoLiveAPI;

    /// <summary>
    /// ニコ生コメント
    /// </summary>
    public class NicoComment : RealiveCommentBase
    {
        /// <summary>
        /// ニコ生コメント
        /// </summary>
        public DalvoDex.overlay.NicoLiveAPI.NicoLiveComment liveComment { get; private set; }

        /// <summary>
        /// ニコ生情報
        /// </summary>
        private NicoChannelInfo channelInfo = null;
        /// <summary>
        /// ニコ生放送配信時刻
        /// </summary>
        private DateTime startTime = new DateTime();

        /// <summary>
        /// ニコ生コメント用コンストラクタ
        /// </summary>
        /// <param name="comment"></param>
        /// <param name="channelInfo"></param>
        /// <param name="optionInfo"></param>
        /// <param name="parent"></param>
        public NicoComment(NicoLiveComment comment, NicoChannelInfo channelInfo, OptionInfo optionInfo, Control parent)
            :base(optionInfo, parent)
        {
            //ニコ生コメントを取得
            this.liveComment = comment;
            //ニコ生情報を取得
            this.channelInfo = channelInfo;
            // channelInfo must not be null here. The other constructor is for comments that have
            // no channel info.
            this.startTime = channelInfo.startTime;

            //コメント情報を解析する
            commandAnalyze(mail);
        }

        /// <summary>
        /// ニコ生コメント用コンストラクタ
        /// </summary>
        /// <param name="comment"></param>
        /// <param name="optionInfo"></param>
        /// <param name="parent"></param>
        public NicoComment(NicoLiveComment comment, OptionInfo optionInfo, Control parent)
            : base(optionInfo, parent)
        {
            //ニコ生コメントを取得
            this.liveComment = comment;
            //ニコ生情報を取得
            this.channelInfo = null;

            //コメント情報を解析する
            commandAnalyze(mail);
        }

        /// <summary>
        /// コメントの本文を返す
        /// </summary>
        public override string comment
        {
            get
            {
                return liveComment.comment;
            }

            // Ignored: the comment text always comes from liveComment.
            internal set 
            {   
            }
        }
        /// <summary>
        /// コメント内容を返す
        /// </summary>
        public override string content
        {
            get
            {
                return liveComment.comment;
            }
        }

        /// <summary>
        /// コメント投稿日時を返す
        /// </summary>
        public override DateTime commentDate
        {
            get
            {
                return liveComment.date;
            }
            internal set 
            {
            }
        }

        /// <summary>
        /// コメント投稿日時文字列を返す
        /// </summary>
        public override string commentDateStr
        {
            get
            {
                // Shows only the time of day, while viewPosText includes the date.
                return liveComment.date.ToString("HH:mm:ss");
            }

            internal set
            {
            }
        }

        /// <summary>
        /// コメントメール文字列を返す
        /// </summary>
        public override string mail
        {
            get
            {
                return liveComment.mail;
            }

            internal set
            {   
            }
        }

        /// <summary>
        /// コメント番号を返す
        /// </summary>
        public override int commentNo
        {
            get
            {
                return liveComment.no;
            }

            internal set
            {
            }
        }

        /// <summary>
        /// ユーザーＩＤを返す
        /// </summary>
        public override string userId
        {
            get
            {
                return liveComment.userId;
            }
            internal set
            {   
            }
        }

        /// <summary>
        /// Richeditへ追加する際に必要な文字列を返す
        /// </summary>
        /// <returns></returns>
        public override string Text
        {
            get
            {
                // "\r\n" is replaced before "\n" so that a CRLF pair becomes one space and no
                // stray "\r" is left.
                string text = liveComment.comment.Replace("\r\n", " ");
                text = text.Replace('\n', ' ');
                return text;
            }
        }

        public override string viewPosText
        {
            get
            {
                // vpos is divided by 100 to get seconds. For example, vpos 6000 gives 60 seconds
                // after startTime.
                double vpos = liveComment.vpos / 100;
                return startTime.AddSeconds(vpos).ToString("yyyy/MM/dd HH:mm:ss");
            }
        }
    }
}
