/*
 * Shows comments in a ListView with the newest at row 0, and lets the user turn a selected row's
 * id or text into an NG entry. Comments reach the list either directly through add or through
 * addStack into commentStack; flushStack later moves them in, oldest first, and trims the list to
 * the configured limit. New NG entries go into the ngList of the RealiveHistory given to the
 * constructor and are announced through onNGSet. When the user closes the form it is only hidden,
 * so the list and the stack survive.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay
{
    /// <summary>
    /// コメント一覧。新しいコメントを上に、最大CommentListboxLimit件まで表示する。
    /// 一時停止中・非表示中のコメントはcommentStackに溜め、再開時に一覧へ移す。
    /// </summary>
    public partial class CommentListBox : Form
    {
        private const string alert_title = "DalvoDex Overlay";

        public delegate void NGSetDelegate(NGInfo ngInfo);

        /// <summary>
        /// 一覧からNGを追加した
        /// </summary>
        public event NGSetDelegate onNGSet;

        /// <summary>
        /// Supplies realive.CommentListboxLimit, which is read on each flushStack, so a changed
        /// limit applies from the next flush.
        /// </summary>
        private OptionInfo optionInfo;
        /// <summary>
        /// The ngList of this history is both checked for duplicates and extended by setNG.
        /// </summary>
        private RealiveHistory realiveHistory;
        private bool isCommentPause;

        /// <summary>
        /// 一時停止中・非表示中に届いたコメント(先頭が一番古い)
        /// </summary>
        public List<RealiveComment> commentStack { get; private set; }

        /// <summary>
        /// 一時停止中かどうか
        /// </summary>
        public bool IsCommentPause
        {
            get { return isCommentPause; }
            set
            {
                isCommentPause = value;
                // In this class, this setter is the only place the label's text is set.
                lblPause.Text = value ? "一時停止中（クリックで再開）" : "クリックで一時停止";
            }
        }

        /// <summary>
        /// 表示しているコメント数
        /// </summary>
        public int commentCount
        {
            get { return listComment.Items.Count; }
        }

        public CommentListBox(OptionInfo optionInfo, RealiveHistory realiveHistory)
        {
            InitializeComponent();
            this.optionInfo = optionInfo;
            this.realiveHistory = realiveHistory;
            this.commentStack = new List<RealiveComment>();
            // Set through the property, after InitializeComponent has created lblPause, so the
            // label starts with its unpaused text.
            this.IsCommentPause = false;
        }

        /// <summary>
        /// コメントを一覧の先頭に追加する
        /// </summary>
        public void add(RealiveComment comment)
        {
            // Column 0 is the time in 24-hour HH:mm:ss, e.g. 21:05:09. The comment object is kept
            // in Tag so that the context menu can recover it.
            ListViewItem item = new ListViewItem(comment.commentDate.ToString("HH:mm:ss"));
            // The ID column shows ngId, so the value on screen is exactly what menuNGId would
            // register.
            item.SubItems.Add(ngId(comment));
            item.SubItems.Add(comment.Text);
            item.Tag = comment;
            // Inserting at 0 keeps the newest first, so as long as rows come only through add, the
            // oldest row is the last index, which flushStack relies on.
            listComment.Items.Insert(0, item);
        }

        /// <summary>
        /// 指定位置(0が一番新しい)のコメントを一覧から消す
        /// </summary>
        public void remove(int index)
        {
            listComment.Items.RemoveAt(index);
        }

        public void addStack(RealiveComment comment)
        {
            // Appends at the end, keeping commentStack oldest first, so flushStack adds comments
            // in arrival order and the newest lands on top.
            commentStack.Add(comment);
        }

        public void removeStack(int index)
        {
            commentStack.RemoveAt(index);
        }

        /// <summary>
        /// 溜めたコメントを一覧に移す(上限を超えた分は古いものから消す)
        /// </summary>
        internal void flushStack()
        {
            // A limit of 0 or less means no limit.
            int limit = optionInfo.realive.CommentListboxLimit;
            // BeginUpdate holds redraws until EndUpdate, so a long stack repaints only once.
            listComment.BeginUpdate();
            foreach (RealiveComment comment in commentStack)
            {
                // Trims one oldest row per added comment. With a limit of 3, a full list of 3 and
                // 2 stacked comments, each pass removes the bottom row and inserts at the top,
                // ending at 3 rows: the 2 new ones plus 1 old one. A list already above the limit
                // keeps its size rather than shrinking.
                if (limit > 0 && commentCount >= limit)
                {
                    remove(commentCount - 1);
                }
                add(comment);
            }
            // Cleared after the loop, because clearing the List while foreach enumerates it would
            // throw InvalidOperationException.
            commentStack.Clear();
            listComment.EndUpdate();
        }

        private void listComment_MouseClick(object sender, MouseEventArgs e)
        {
            // A left click on the list is a click on this window: it pauses or resumes the list.
            if (e.Button == MouseButtons.Left)
            {
                // OnClick raises the form's Click event. Right clicks are not passed on and are
                // left to the context menu.
                this.OnClick(e);
            }
        }

        private void CommentListBox_VisibleChanged(object sender, EventArgs e)
        {
            // Only showing the form while it is not paused flushes the stack. Hiding it, or
            // showing it while paused, leaves the stack for a later flush.
            if (this.Visible && !this.IsCommentPause)
            {
                flushStack();
            }
        }

        private void CommentListBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closed by the user it only hides, so the control box can show it again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Other close reasons, such as application exit, are not cancelled and close the
                // form for real.
                e.Cancel = true;
                this.Hide();
            }
        }

        private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling keeps the menu from opening when no row is selected or when the row's Tag
            // is not a RealiveComment.
            e.Cancel = selectedComment() == null;
        }

        private RealiveComment selectedComment()
        {
            if (listComment.SelectedItems.Count == 0) return null;
            // MultiSelect is off, so index 0 is the only selected row; the as cast yields null
            // when Tag is not a RealiveComment.
            return listComment.SelectedItems[0].Tag as RealiveComment;
        }

        private void menuNGId_Click(object sender, EventArgs e)
        {
            RealiveComment comment = selectedComment();
            // An empty id, for example from a comment with a null userId, is ignored without any
            // dialog.
            if (comment == null || string.IsNullOrEmpty(ngId(comment))) return;
            setNG(NGInfoType.id, ngId(comment));
        }

        /// <summary>
        /// NGのIDとして使う値(Twitterはスクリーン名で判定されるのでスクリーン名)
        /// </summary>
        private static string ngId(RealiveComment comment)
        {
            TwitterComment tweet = comment as TwitterComment;
            return tweet != null ? tweet.status.UserInfo.ScreenName : comment.userId;
        }

        private void menuNGComment_Click(object sender, EventArgs e)
        {
            RealiveComment comment = selectedComment();
            // A comment NG uses the full comment text; empty text is ignored silently.
            if (comment == null || string.IsNullOrEmpty(comment.Text)) return;
            setNG(NGInfoType.comment, comment.Text);
        }

        /// <summary>
        /// NGを実況履歴のNGリストに追加して通知する
        /// </summary>
        private void setNG(NGInfoType ngType, string text)
        {
            // isRegExp is not set here, so the entry takes NGInfo's default for it.
            NGInfo ngInfo = new NGInfo();
            ngInfo.ngType = ngType;
            ngInfo.text = text;
            // The duplicate check runs before the confirm prompt, so an already registered value
            // never brings up a Yes/No question.
            if (NGUtils.isNGSet(ngInfo, realiveHistory.ngList))
            {
                MessageDlgUtil.ShowWarningMessage(this, "既にNGに登録されています。", alert_title);
                return;
            }
            if (MessageDlgUtil.ShowConfirmMessage(this, "「" + text + "」をNGに追加しますか？", alert_title) != DialogResult.Yes)
            {
                return;
            }
            // The entry is added to ngList before onNGSet is raised, so subscribers already find
            // it in the list.
            realiveHistory.ngList.Add(ngInfo);
            // onNGSet may have no subscribers; the null check avoids a NullReferenceException.
            if (onNGSet != null)
            {
                onNGSet(ngInfo);
            }
        }
    }
}
