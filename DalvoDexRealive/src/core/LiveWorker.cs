/*
 * Displays comments as they arrive rather than on a replay timeline. The UI thread passes received
 * 2ch posts, Twitter statuses and Niconico comments to addComment, which builds and measures
 * comment objects, marks NG ones and queues them under lockObj. Each CommentPosition call advances
 * scrolling comments, expires fixed ones, places every newly queued comment, empties the queue and
 * repaints. before starts an AppWatcher the first time and resets the display clocks, and doEnd
 * ends it. allCommentList keeps everything received so NGReset can recompute NG flags after the
 * filters change.
 */
using System;
using System.Collections.Generic;

using DalvoDex.overlay.data;
using DalvoDex.overlay.message;
using DalvoDex.overlay.NicoLiveAPI;
using DalvoDex.overlay.utils;
using Quarivex.lib.lib2ch;
using Quarivex.lib.twitter;

namespace DalvoDex.overlay.core
{
    /// <summary>
    /// ライブ実況の表示ワーカー。メイン側から届いたコメントを届いた順にすぐ流す。
    /// </summary>
    public class LiveWorker : RealiveWorker
    {
        /// <summary>
        /// Created and started only on the first before call; doEnd ends it but keeps the
        /// reference.
        /// </summary>
        private AppWatcher appWatcher;

        /// <summary>
        /// 受信したすべてのコメント(NGの再判定用)
        /// </summary>
        public List<RealiveComment> allCommentList { get; private set; }

        public LiveWorker(RealiveHistory realiveHistory, TransForm transForm)
            : base(realiveHistory, transForm)
        {
            this.allCommentList = new List<RealiveComment>();
        }

        public override bool before()
        {
            if (this.appWatcher == null)
            {
                this.appWatcher = AppWatcher.createInstance(this);
                this.appWatcher.start();
            }
            // All four clocks start at the same instant, so the fixed-comment timers in
            // CommentPosition begin from zero elapsed time.
            this.startTime = DateTime.Now;
            this.viewTime = this.startTime;
            this.upStartTime = this.startTime;
            this.downStartTime = this.startTime;
            return true;
        }

        public override void doEnd()
        {
            base.doEnd();
            if (this.appWatcher != null)
            {
                this.appWatcher.end();
            }
        }

        /// <summary>
        /// コメントはメッセージで届くので、ワーカースレッドですることは無い
        /// </summary>
        public override void run()
        {
        }

        /// <summary>
        /// 受信したコメントを表示待ちに加え、コメント一覧に出す(UIスレッドから呼ぶ)
        /// </summary>
        /// <param name="message">コメント受信メッセージ</param>
        public void addComment(ReceiveCommentMessage message)
        {
            // Comments from all three sources are gathered into one batch, so measuring, queuing
            // and listing happen once for the whole message.
            List<RealiveComment> list = new List<RealiveComment>();
            if (message.articleList != null)
            {
                foreach (ArticleInfo article in message.articleList)
                {
                    NichComment comment = new NichComment(article, optionInfo, transForm);
                    comment.NGFlag = NGUtils.ngCheck2ch(realiveHistory, article);
                    list.Add(comment);
                }
            }
            // A search reply without JSON adds no Twitter comments.
            if (message.statusResult != null && message.statusResult.jsonData != null)
            {
                // resultList is not serialized: the statuses are read from the search reply's JSON.
                List<TwitterStatus> statuses = new List<TwitterStatus>();
                new TwitterDataAnalyzer().addJsonStatuses(message.statusResult.jsonData, statuses);
                foreach (TwitterStatus status in statuses)
                {
                    TwitterComment comment = new TwitterComment(status, optionInfo, transForm);
                    comment.NGFlag = NGUtils.ngCheckTwitter(realiveHistory, status);
                    list.Add(comment);
                }
            }
            if (message.nicoCommentList != null)
            {
                foreach (NicoLiveComment live in message.nicoCommentList)
                {
                    // Niconico Jikkyo comments come without channel information.
                    NicoComment comment = message.channelInfo != null
                        ? new NicoComment(live, message.channelInfo, optionInfo, transForm)
                        : new NicoComment(live, optionInfo, transForm);
                    comment.NGFlag = NGUtils.ngCheckNicoJk(realiveHistory, live);
                    list.Add(comment);
                }
            }
            // Measured here on the UI thread, so the display thread never has to wait for it.
            foreach (RealiveComment comment in list)
            {
                comment.init();
            }
            // commentList is the pending queue that CommentPosition drains, while allCommentList
            // keeps every comment, NG ones included, for NGReset. Both are filled under lockObj,
            // so a batch enters both lists as a whole.
            lock (this.lockObj)
            {
                this.commentList.AddRange(list);
                this.allCommentList.AddRange(list);
            }
            // Without a comment list box the batch is still queued for the overlay.
            if (this.commentListBox == null) return;
            // A limit of zero or less means no cap. NG comments reach the overlay queue but are
            // never listed.
            int limit = optionInfo.realive.CommentListboxLimit;
            foreach (RealiveComment comment in list)
            {
                if (comment.NGFlag) continue;
                // While the list is paused or hidden, comments go to its stack. At the limit,
                // stack entry 0 is removed first: with limit 100 and 100 stacked, entry 0 goes and
                // the new one is added.
                if (commentListBox.IsCommentPause || !commentListBox.Visible)
                {
                    if (limit > 0 && commentListBox.commentStack.Count >= limit) commentListBox.removeStack(0);
                    commentListBox.addStack(comment);
                }
                else
                {
                    // When the list is live, the entry at the last index, commentCount - 1, is
                    // removed at the limit before the new comment is added.
                    if (limit > 0 && commentListBox.commentCount >= limit) commentListBox.remove(commentListBox.commentCount - 1);
                    commentListBox.add(comment);
                }
            }
        }

        /// <summary>
        /// 流れるコメントの1秒あたりの移動量。画面幅640を基準に、幅の広いコメントほど速い。
        /// </summary>
        private double pxPerSecond(RealiveComment comment)
        {
            // Example: width 100 at speed 100 gives (640 + 200) / 8.0 = 105 px/s, and at speed 50
            // it gives 52.5 px/s.
            return (640 + comment.Width * 2) / 8.0 * (double)optionInfo.commentSpeed / 100;
        }

        public override void CommentPosition()
        {
            // Each call advances the display by a fixed step, 0.15 s with shadows on and 0.125 s
            // otherwise. Movement and the 4-second lane timer both use this step, not measured
            // time.
            double tick = optionInfo.commentShadow ? 0.15 : 0.125;
            double viewSeconds = (double)optionInfo.upDownViewTime;
            int height = backPosList.Bottom - backPosList.Top;
            backPosList.move(tick);
            this.dInterval += tick;
            // The lanes are relaxed every 4 seconds or when they fill the height, as in replay.
            if (this.dInterval >= 4 || backPosList.MaxCommentBottom >= height)
            {
                if (backPosList.duplicateCount > 0)
                {
                    // A nonzero duplicate count decays to 70% with integer truncation, for example
                    // 10, 7, 4, 2, 1, 0. Only after it reaches zero is MaxCommentBottom reset.
                    backPosList.duplicateCount = backPosList.duplicateCount * 7 / 10;
                }
                else
                {
                    backPosList.MaxCommentBottom = 0;
                }
                this.dInterval = 0;
            }
            // upPos and bottomPos are the stacking offsets for top- and bottom-fixed comments.
            // Each restarts at its edge once its stack has been shown for upDownViewTime seconds
            // or has reached the area's height.
            if ((viewTime - upStartTime).TotalSeconds >= viewSeconds || upPos >= height) upPos = 0;
            if ((viewTime - downStartTime).TotalSeconds >= viewSeconds || bottomPos >= height) bottomPos = 0;

            // The loop walks backward so that RemoveAt does not skip the next element. Scrolling
            // comments leave once their right edge passes x = 0, and fixed ones leave after
            // upDownViewTime seconds.
            for (int i = viewList.Count - 1; i >= 0; i--)
            {
                RealiveComment comment = viewList[i];
                if (comment.viewMode == CommentViewMode.normal)
                {
                    // The cast truncates the per-tick shift: 105 px/s × 0.125 s = 13.125, which
                    // becomes 13 px.
                    comment.Left -= (int)(pxPerSecond(comment) * tick);
                    if (comment.Left + comment.Width < 0) viewList.RemoveAt(i);
                }
                else if ((viewTime - comment.viewStartTime).TotalSeconds > viewSeconds)
                {
                    viewList.RemoveAt(i);
                }
            }

            // Queued comments are placed after the sweep, so a comment placed in this call first
            // moves on the next call. NG comments and comments with viewFlag false are dropped
            // when the queue is cleared.
            foreach (RealiveComment comment in commentList)
            {
                if (comment.NGFlag || !comment.viewFlag) continue;
                placeComment(comment);
                viewList.Add(comment);
            }
            commentList.Clear();
            this.transForm.Invalidate();
        }

        /// <summary>
        /// 新しいコメントの表示開始位置を決める
        /// </summary>
        private void placeComment(RealiveComment comment)
        {
            int width = this.transForm.Width;
            int height = backPosList.Bottom - backPosList.Top;
            comment.viewStartTime = viewTime;
            switch (comment.viewMode)
            {
                case CommentViewMode.normal:
                    // Scrolling comments start at the right edge of the form. backPosList is given
                    // the comment and its speed twice: first to set its height position, then to
                    // register it.
                    comment.Left = width;
                    backPosList.setCommentHeightPos(comment, pxPerSecond(comment));
                    backPosList.addCommentPosition(comment, pxPerSecond(comment));
                    break;
                case CommentViewMode.ue:
                    // Top-fixed comments stack downward from the top edge.
                    comment.Left = (width - comment.Width) / 2;
                    // The first comment of a new stack starts that stack's timer.
                    if (upPos == 0) upStartTime = viewTime;
                    // If the stack would overflow the area, the comment goes at the top instead.
                    // Example: with height 400, upPos 390 and comment height 20, Top =
                    // backPosList.Top. upPos still grows to 415, which is at least 400, so the
                    // next CommentPosition resets it.
                    comment.Top = backPosList.Top + (upPos + comment.Height > height ? 0 : upPos);
                    upPos += comment.Height + 5;
                    break;
                case CommentViewMode.shita:
                    // Bottom-fixed comments stack upward from the bottom edge.
                    comment.Left = (width - comment.Width) / 2;
                    if (bottomPos == 0) downStartTime = viewTime;
                    // The offset includes the comment's height plus a 5 px gap. Example: Bottom
                    // 500, bottomPos 0 and height 20 give Top 475. If the result would rise above
                    // the area's top, the comment takes the bottom slot instead.
                    int top = backPosList.Bottom - bottomPos - (comment.Height + 5);
                    comment.Top = top < backPosList.Top ? backPosList.Bottom - (comment.Height + 5) : top;
                    bottomPos += comment.Height + 5;
                    break;
            }
        }

        public override void ResizeCommentPosition()
        {
            // Fixed stacks restart from their edges. After initBackCommentList, the scrolling
            // comments still on screen are registered again at their current positions.
            this.upPos = 0;
            this.bottomPos = 0;
            this.initBackCommentList();
            foreach (RealiveComment comment in viewList)
            {
                if (comment.viewMode != CommentViewMode.normal) continue;
                backPosList.setCommentHeightPos(comment, pxPerSecond(comment));
                backPosList.addCommentPosition(comment, pxPerSecond(comment));
            }
            this.transForm.Invalidate();
        }

        public override void NGReset()
        {
            // Only the flags are recomputed. Comments already on screen stay, and queued ones are
            // filtered by the new flags when CommentPosition runs.
            foreach (RealiveComment comment in this.allCommentList)
            {
                if (comment is NichComment)
                {
                    comment.NGFlag = NGUtils.ngCheck2ch(realiveHistory, ((NichComment)comment).articleInfo);
                }
                else if (comment is TwitterComment)
                {
                    comment.NGFlag = NGUtils.ngCheckTwitter(realiveHistory, ((TwitterComment)comment).status);
                }
                else if (comment is NicoComment)
                {
                    comment.NGFlag = NGUtils.ngCheckNicoJk(realiveHistory, ((NicoComment)comment).liveComment);
                }
            }
        }
    }
}
