using System;
using System.Windows.Forms;
using System.Drawing;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// 実況チャットのコメントの各プロパティ
    /// </summary>
    public interface RealiveComment
    {
        /// <summary>
        /// コメント
        /// </summary>
        string comment { get; }
        /// <summary>
        /// Raw body text; Text is the version prepared for display.
        /// </summary>
        string content { get; }
        /// <summary>
        /// コメント日時
        /// </summary>
        DateTime commentDate { get; }
        /// <summary>
        /// コメント日時
        /// </summary>
        string commentDateStr { get; }
        /// <summary>
        /// メールアドレス
        /// </summary>
        string mail { get; }
        /// <summary>
        /// コメント番号
        /// </summary>
        int commentNo { get; }
        /// <summary>
        /// ユーザーID
        /// </summary>
        string userId { get; }
        /// <summary>
        /// 親コントロール
        /// </summary>
        Control parentControl { get; }
        /// <summary>
        /// コメントの表示エリア
        /// </summary>
        CommentViewMode viewMode { get; set; }
        /// <summary>
        /// コメントサイズ
        /// </summary>
        CommentSizeMode commentSizeMode { get; set; }
        /// <summary>
        /// Layout state that the overlay sets while placing and scrolling the comment.
        /// </summary>
        int vPos { get; set; }
        DateTime viewStartTime { get; set; }
        int Left { get; set; }
        int Top { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        /// <summary>
        /// コメントフォント
        /// </summary>
        Font Font { get; set; }
        /// <summary>
        /// コメントフォント色
        /// </summary>
        Color ForeColor { get; set; }
        /// <summary>
        /// True when the comment has no color of its own.
        /// </summary>
        bool isDefaultColor { get; }
        /// <summary>
        /// Flags set during display: NG-filtered, currently shown, and shifted upward.
        /// </summary>
        bool NGFlag { get; set; }
        bool viewFlag { get; set; }
        string Text { get; }
        string viewPosText { get; }
        /// <summary>
        /// Tracks whether init has run; resetInit clears it so layout is worked out again.
        /// </summary>
        bool isInit { get; set; }
        bool viewTopShift { get; set; }
        DateTime createDate { get; }

        /// <summary>
        /// Adds this comment's markup to the overlay's HTML document.
        /// </summary>
        void addCommentHtml(HtmlDocument doc);
        void init();
        void resetInit();
    }
}
