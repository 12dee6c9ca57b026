/*
 * Replays a recorded comment log from 2ch thread files, Twitter Atom or JSON files, or NicoLive
 * XML on a transparent overlay form, in step with a playback time, viewTime. loadHistoryFile
 * parses one recording into commentList and allCommentList. Each call to CommentPosition moves
 * comments between three shared lists: commentList holds pending comments, viewList holds those on
 * screen, and afterList holds those that have scrolled off or expired. labelReview redistributes
 * the same lists when playback seeks to a new time. A worker thread running run pushes the track
 * bar position and newly shown comments to UI controls through transForm.Invoke, while doEnd and
 * doPause set TerminateFlg and pump messages until both threads are gone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarivex.lib.twitter;
using Quarivex.lib.lib2ch;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using DalvoDex.overlay.utils;
using DalvoDex.overlay.data;
using DalvoDex.overlay.NicoLiveAPI;

namespace DalvoDex.overlay.core
{
    /// <summary>
    /// Drives playback of one recorded session. Every comment sits in exactly one of commentList,
    /// viewList or afterList at a time, and comShowList queues the comments that have just appeared
    /// so run can copy them into the side list box.
    /// </summary>
    public class HistoryWorker : RealiveWorker
    {
        #region define
        private const string form_title = "DalvoDex Overlay";

        /// <summary>
        /// Pause in milliseconds between passes of run, so the track bar and list box are refreshed
        /// roughly twice a second.
        /// </summary>
        private const int history_interval = 500;

        #endregion

        #region private_member

        /// <summary>
        /// Parser for recorded Twitter files, used by loadHistoryFile in either Atom (xml) or JSON
        /// form, as chosen by realiveHistory.fileType.
        /// </summary>
        private Quarivex.lib.twitter.TwitterDataAnalyzer twitterDataAnalyzer;
        /// <summary>
        /// Count of comments accepted by the last loadHistoryFile call. It is reset to zero at the
        /// start of each call and only incremented for comments that pass both the start-time check
        /// and the NG check.
        /// </summary>
        private int readCount;

        /// <summary>
        ///後ろに流されたコメント
        /// </summary>
        private List<RealiveComment> afterList;

        /// <summary>
        /// 表示リストに追加するコメントリスト
        /// </summary>
        private List<RealiveComment> comShowList;
        /// <summary>
        /// Created and started by before only while the field is null, so later before calls leave
        /// the existing watcher in place. doEnd stops it.
        /// </summary>
        internal AppWatcher appWatcher;
        /// <summary>
        /// Parameterless signature used to marshal closures onto the UI thread through
        /// transForm.Invoke.
        /// </summary>
        public delegate void HistoryDelegate();

        /// <summary>
        /// Comments that were on screen when commentInitReset ran. When such a comment later leaves
        /// viewList, it is removed from here and its isInit is cleared, so it is rebuilt before it
        /// is shown again.
        /// </summary>
        private List<RealiveComment> viewInitList;
        #endregion

        #region public_member
        /// <summary>
        /// Every comment ever loaded, in load order, whichever working list currently holds it.
        /// NGReset walks this list so that NG changes reach pending, visible and past comments
        /// alike.
        /// </summary>
        public List<RealiveComment> allCommentList { get; private set; }

        /// <summary>
        /// Playback control whose track bar run keeps in step with viewTime. before calls
        /// Invalidate on it, so it has to be assigned before before runs.
        /// </summary>
        public HistoryControlBox controlBox { get; set; }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// Stores the history record and creates empty working lists. No file is read here;
        /// loadHistoryFile fills commentList and allCommentList afterwards.
        /// </summary>
        public HistoryWorker(RealiveHistory realiveHistory, TransForm transForm)
            : base(realiveHistory, transForm)
        {
            this.realiveHistory = realiveHistory;
            this.twitterDataAnalyzer = new TwitterDataAnalyzer();
            this.readCount = 0;
            this.afterList = new List<RealiveComment>();
            this.comShowList = new List<RealiveComment>();
            this.viewInitList = new List<RealiveComment>();

            allCommentList = new List<RealiveComment>();
        }
        #endregion

        #region 開始 停止　一時停止//
        /// <summary>
        /// Prepares playback and always returns true. It starts the app watcher once, then places
        /// both startTime and viewTime at the recording's start date, so the track bar position
        /// computed in run starts at zero.
        /// </summary>
        public override bool before()
        {
            if (this.appWatcher == null)
            {
                this.appWatcher = AppWatcher.createInstance(this);
                this.appWatcher.start();
            }
            //開始時間をリアライブの開始時間に設定する
            this.startTime = realiveHistory.startDate;

            //表示時間を開始地点に設定する
            this.viewTime = this.startTime;
            // Repaints the control box so its track bar shows the reset position.
            this.controlBox.Invalidate();
            return true;
        }
        /// <summary>
        /// スレッド開始
        /// </summary>
        public override void doStart()
        {
            // Requests an overlay repaint before the two threads start.
            this.transForm.Invalidate();

            // TerminateFlg has to be cleared before the threads start. run tests it at the top of
            // its loop and would return at once if it were still set by an earlier doEnd or
            // doPause.
            this.TerminateFlg = false;
            // A fresh Thread object is created each time, because the previous one is set to null
            // by doEnd or doPause once it has ended.
            this.workerThread = new Thread(this.run);
            this.workerThread.Start();

            //コメント表示スレッド開始
            this.commentThread = new Thread(this.view);
            this.commentThread.Start();
        }
        /// <summary>
        /// スレッド終了
        /// </summary>
        public override void doEnd()
        {
            // Signals both threads to stop. The loop below then waits until each thread reports
            // that it is no longer alive.
            this.TerminateFlg = true;
            bool bComment = false;
            bool bView = false;

            // Spins until both threads have ended, and treats a null thread as already ended.
            // Polling is skipped while bDelegate is set, which means a closure sent through
            // transForm.Invoke has not finished yet. Application.DoEvents keeps pumping messages,
            // so when this runs on the UI thread that pending Invoke can complete instead of
            // blocking the worker indefinitely.
            while (!bComment || !bView)
            {
                if (this.bDelegate == false)
                {
                    //本体スレッド終了待ち
                    if (!bComment)
                    {
                        if (workerThread != null)
                        {
                            try
                            {
                                if (!workerThread.IsAlive)
                                {
                                    bComment = true;
                                    workerThread = null;
                                }
                            }
                            catch { }
                        }
                        else
                        {
                            bComment = true;
                        }
                    }
                    //コメントスレッド終了待ち
                    if (!bView)
                    {
                        if (this.commentThread != null)
                        {
                            try
                            {
                                if (!this.commentThread.IsAlive)
                                {
                                    bView = true;
                                    this.commentThread = null;
                                }
                            }
                            catch { }
                        }
                        else
                        {
                            bView = true;
                        }
                    }
                }
                Application.DoEvents();
            }
            // Runs only after both threads have stopped. It marks the history as not playing and
            // disposes the Graphics object held statically by RealiveCommentBase, then clears the
            // reference so a second doEnd does not dispose it again.
            realiveHistory.isPlaying = false;
            if (RealiveCommentBase.graphicsObj != null)
            {
                RealiveCommentBase.graphicsObj.Dispose();
                RealiveCommentBase.graphicsObj = null;
            }
            // Stops the app watcher started in before.
            if (this.appWatcher != null)
            {
                this.appWatcher.end();
            }
        }

        /// <summary>
        /// スレッド一時停止
        /// </summary>
        public void doPause()
        {
            this.TerminateFlg = true;
            bool bComment = false;
            bool bView = false;

            // Same wait as in doEnd: thread state is polled only while no Invoke is pending, and
            // messages are pumped on every iteration.
            while (!bComment || !bView)
            {
                if (this.bDelegate == false)
                {
                    //本体スレッド終了待ち
                    if (!bComment)
                    {
                        if (workerThread != null)
                        {
                            try
                            {
                                if (!workerThread.IsAlive)
                                {
                                    bComment = true;
                                    workerThread = null;
                                }
                            }
                            catch { }
                        }
                        else
                        {
                            bComment = true;
                        }
                    }
                    //コメントスレッド終了待ち
                    if (!bView)
                    {
                        if (this.commentThread != null)
                        {
                            try
                            {
                                if (!this.commentThread.IsAlive)
                                {
                                    bView = true;
                                    this.commentThread = null;
                                }
                            }
                            catch { }
                        }
                        else
                        {
                            bView = true;
                        }
                    }
                }
                Application.DoEvents();
            }
        }
        #endregion

        #region ファイル読み込み部
        /// <summary>
        /// ファイルを読み込み、コメントを取得する
        /// </summary>
        public override void run()
        {
            // Worker loop. On every pass it moves the track bar to the current playback second,
            // then moves queued comments from comShowList into the comment list box. Both steps go
            // through transForm.Invoke because the controls belong to the UI thread. The loop
            // returns as soon as TerminateFlg is seen.
            while (!this.TerminateFlg)
            {
         
                // コントロールに対する、クロススレッド操作をおこなう
                try
                {
                    // Whole seconds elapsed since the start, and total recording length, both
                    // truncated; e.g. a viewTime 90.7 s after startTime gives mPos 90.
                    int mPos = (int)(this.viewTime - this.startTime).TotalSeconds;
                    int mMax = (int)(realiveHistory.endDate - realiveHistory.startDate).TotalSeconds;
                    // Checked again just before Invoke so that a stop request does not cause
                    // another cross-thread call.
                    if (this.TerminateFlg) return;
                    // bDelegate stays true until the closure has run on the UI thread, and doEnd
                    // and doPause hold off polling until then.
                    this.bDelegate = true;
                    this.transForm.Invoke(new HistoryDelegate(delegate()
                    {
                        if (controlBox != null)
                        {
                            // Clamps the position so the track bar never receives a value past the
                            // recording length; e.g. mPos 3700 with mMax 3600 sends 3600.
                            if (mPos <= mMax)
                            {
                                controlBox.setTrackBar(mPos);
                            }
                            else
                            {
                                controlBox.setTrackBar(mMax);
                            }
                        }
                        this.bDelegate = false;
                    }));

                    // Takes comments from the head of comShowList, one Invoke per comment, so the
                    // list box receives them in the order they were queued.
                    if (this.commentListBox != null)
                    {
                        for (int i = 0; i < comShowList.Count; i++)
                        {
                            this.bDelegate = true;
                            // Always the head of the queue. Because Invoke waits for the closure
                            // to run, the entry is removed only after the list box has taken it.
                            RealiveComment rcom = comShowList[0];
                            this.transForm.Invoke(new HistoryDelegate(delegate()
                            {
                                // While the list box is paused or hidden, comments go onto its
                                // stack, and the stack entry at index 0 is dropped first once
                                // CommentListboxLimit is reached. Otherwise comments are added
                                // directly, and the entry at the last index is removed at the
                                // limit. E.g. with a limit of 200 and 200 entries, one entry is
                                // removed and one added, which keeps the count at 200.
                                if (commentListBox.IsCommentPause || !commentListBox.Visible)
                                {
                                    if (commentListBox.commentStack.Count >= optionInfo.realive.CommentListboxLimit)
                                    {
                                        commentListBox.removeStack(0);
                                    }
                                    commentListBox.addStack(rcom);
                                }
                                else
                                {
                                    if (commentListBox.commentCount >= optionInfo.realive.CommentListboxLimit)
                                    {
                                        if (realiveHistory.realiveInfo.liveMedia.media == LiveMediaEnum.liveNico)
                                        {
                                            commentListBox.remove(commentListBox.commentCount - 1);
                                        }
                                        else
                                        {
                                            commentListBox.remove(commentListBox.commentCount - 1);
                                        }
                                    }
                                    commentListBox.add(rcom);
                                }
                                this.bDelegate = false;
                            }));
                            // Removed only after Invoke returns, so a comment is never dropped
                            // before the UI thread has handled it.
                            comShowList.RemoveAt(0);

                            if (this.TerminateFlg)
                            {
                                break;
                            }
                            Application.DoEvents();
                        }
                    }
                }
               
                catch (Exception)
                {
                    // Any failure, for example Invoke on a form that has been disposed, clears
                    // bDelegate so that doEnd and doPause can resume polling instead of waiting on
                    // it.
                    this.bDelegate = false;
                }
                if (this.TerminateFlg) return;
                // A stop request is noticed within about one interval plus the time of the current
                // pass.
                Thread.Sleep(history_interval);
                Application.DoEvents();
            }
        }
        #endregion

        /// <summary>
        /// 指定した記録内容を取得する
        /// </summary>
        /// <param name="historyIndex"></param>
        public void loadHistoryFile(int historyIndex)
        {
            this.readCount = 0;
            if (historyIndex < realiveHistory.fileList.Count)
            {
                string fileName = realiveHistory.fileList[historyIndex];
                switch (this.realiveInfo.liveMedia.media)
                {
                    case LiveMediaEnum.live2ch:
                        // Keeps only the part after the last backslash as the thread file name,
                        // e.g. logs\1234.dat gives 1234.dat. A name with no backslash, or with one
                        // only at index 0, is used whole.
                        int ind = fileName.LastIndexOf('\\');
                        string filename = fileName;
                        if (ind > 0) filename = fileName.Substring(ind + 1);
                        // Thread metadata is built from the current media's board and that file
                        // name, with an empty string and zero for the remaining arguments, so that
                        // a ThreadInfo can parse the file.
                        ThreadListInfo tinfo = new ThreadListInfo(realiveInfo.liveMedia.boardInfo,
                                                            filename,
                                                            "",
                                                            0);

                        ThreadInfo thinfo = new ThreadInfo(tinfo);
                        List<Quarivex.lib.lib2ch.ArticleInfo> list = thinfo.loadFile(fileName);
                        foreach (Quarivex.lib.lib2ch.ArticleInfo aInfo in list)
                        {
                            // Strict comparison, so a post dated exactly at startTime is skipped;
                            // the same rule applies to tweets and NicoLive comments below.
                            if (this.startTime < aInfo.date)
                            {
                                if (NGUtils.ngCheck2ch(realiveHistory, aInfo)==false)
                                {
                                    NichComment rCom = new NichComment(aInfo,optionInfo,this.transForm);
                                    this.commentList.Add(rCom);
                                    allCommentList.Add(rCom);
                                    this.readCount++;
                                }
                            }
                        }
                        break;
                    case LiveMediaEnum.twitter:
                        List<Quarivex.lib.twitter.TwitterStatus> tweetList = new List<TwitterStatus>();
                        // fileType selects the parser. Any value other than xml or json leaves
                        // tweetList empty, and then nothing is loaded.
                        if ("xml".Equals(realiveHistory.fileType))
                        {
                            tweetList = this.twitterDataAnalyzer.loadTwitterAtomFile(fileName);
                        }
                        else if ("json".Equals(realiveHistory.fileType))
                        {
                            tweetList = this.twitterDataAnalyzer.loadTwitterJsonFile(fileName);
                        }
                        foreach (Quarivex.lib.twitter.TwitterStatus status in tweetList)
                        {
                            if (this.startTime < status.CreateDate)
                            {
                                if (NGUtils.ngCheckTwitter(realiveHistory, status)==false)
                                {
                                    TwitterComment rCom = new TwitterComment(status,optionInfo,this.transForm);

                                    this.commentList.Add(rCom);
                                    allCommentList.Add(rCom);
                                    this.readCount++;

                                }
                            }
                        }



                        break;
                    case LiveMediaEnum.liveNico:
                        // NicoLive recordings are parsed by NicoLiveXml into NicoLiveComment
                        // objects, which are wrapped as NicoComment.
                        List<NicoLiveComment> nicoComments = new NicoLiveXml().load(fileName);
                        foreach (DalvoDex.overlay.NicoLiveAPI.NicoLiveComment comObj in nicoComments)
                        {
                            if (this.startTime < comObj.date)
                            {
                                if (NGUtils.ngCheckNicoJk(realiveHistory, comObj)==false)
                                {
                                    DalvoDex.overlay.data.NicoComment com = new DalvoDex.overlay.data.NicoComment(comObj,optionInfo,this.transForm);
                                    this.commentList.Add(com);
                                    allCommentList.Add(com);
                                    this.readCount++;
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// コメントの初期化
        /// </summary>
        public void initComment()
        {
            foreach (RealiveComment comment in this.commentList)
            {
                if (!comment.isInit)
                {
                    comment.init();
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// コメント位置の設定　ここから
        /// </summary>
        public override void CommentPosition()
        {
            
            // Per-tick layout. Scrolling comments shift left, top and bottom comments expire after
            // upDownViewTime seconds, and comments whose time has come move from commentList into
            // viewList and comShowList with a starting position. Comments not yet initialized are
            // collected and initialized on the UI thread at the end, then shown on a later call.
            int left = 0;
            int top = 0;
            List<RealiveComment> initCommentList= null;
            System.DateTime now = System.DateTime.Now;
            int width, viewWidth;
            int hanbetu;
            double interval, nobiritu;

            // dInterval and the lane tracker advance by 0.15 per call when shadows are on and by
            // 0.125 otherwise. The same step sets the scroll distance below.
            if (this.optionInfo.commentShadow == true)
            {
                this.dInterval = this.dInterval + 0.15;
                this.backPosList.move(0.15);
            }
            else
            {
                this.dInterval = this.dInterval + 0.125;
                this.backPosList.move(0.125);
            }
            // After 4 units, or once lanes reach the bottom of the area, lane state relaxes.
            // duplicateCount decays to 70 percent in integer arithmetic, e.g. 10 becomes 7 and 1
            // becomes 0. MaxCommentBottom is cleared only when duplicateCount is already zero.
            if (this.dInterval >= 4 || this.backPosList.MaxCommentBottom >= this.backPosList.Bottom - this.backPosList.Top)
            {
                if (backPosList.duplicateCount > 0)
                {
                    backPosList.duplicateCount = backPosList.duplicateCount * 7 / 10;
                }
                else
                {
                    this.backPosList.MaxCommentBottom = 0;
                    backPosList.duplicateCount = 0;
                }
                this.dInterval = 0;
            }
            TimeSpan tSpan = this.viewTime - this.upStartTime;
            // Top comments start stacking from the top again once upDownViewTime seconds have
            // passed since the first comment of the current stack, or once the stack has reached
            // the area height. Bottom comments follow the same rule through downStartTime and
            // bottomPos.
            if (tSpan.TotalMilliseconds / 1000 >= (double)this.optionInfo.upDownViewTime || this.upPos >= this.backPosList.Bottom - this.backPosList.Top)
            {
                this.upPos = 0;
            }

            tSpan = this.viewTime - this.downStartTime;
            if (tSpan.TotalMilliseconds / 1000 >= (double)this.optionInfo.upDownViewTime || this.bottomPos >= this.backPosList.Bottom - this.backPosList.Top)
            {
                this.bottomPos = 0;
            }
            //------------------------
            //画面に流れているコメントの位置調整
            //------------------------
            for (int i = 0; i < viewList.Count; i++)
            {
                // Each removal inside this loop is followed by i--, so the element that shifts
                // into slot i is not skipped.
                RealiveComment comment = viewList[i];
                viewWidth = this.transForm.Width;
                switch (comment.viewMode)
                {
                    case CommentViewMode.normal:
                        if (this.optionInfo.commentShadow == true)
                        {
                            nobiritu = 0.15;
                        }
                        else
                        {
                            nobiritu = 0.125;
                        }
                        // Travel distance is a base of 640 plus twice the comment width. Per call
                        // the comment moves width × step / 8 × commentSpeed / 100 pixels. E.g. a
                        // 100-pixel comment with no shadow at speed 100: 840 × 0.125 / 8 = 13.125,
                        // truncated to 13 pixels.
                        width = 640 + comment.Width * 2;


                        hanbetu = (int)(width * nobiritu / 8 * (double)this.optionInfo.commentSpeed / 100);

                        left = comment.Left - hanbetu;
                        comment.Left = left;
                        // Once the right edge passes the left side of the form, the comment goes
                        // to afterList. If commentInitReset recorded it as on screen, its isInit
                        // is cleared so it is rebuilt before it is shown again.
                        if (left + comment.Width < 0)
                        {
                            this.viewList.RemoveAt(i);

                            if (viewInitList.Contains(comment))
                            {
                                viewInitList.Remove(comment);
                                comment.isInit = false;
                            }
                            afterList.Add(comment);
                            i--;
                        }
                        break;
                    case CommentViewMode.ue:

                        // Top comments do not move. They expire after upDownViewTime seconds
                        // measured from viewStartTime, and viewTopShift is cleared so they reserve
                        // a new stack slot if shown again.
                        tSpan = this.viewTime - comment.viewStartTime;
                        interval = tSpan.TotalMilliseconds / 1000;
                        if (interval > (double)this.optionInfo.upDownViewTime)
                        {
                            comment.viewTopShift = false;
                            this.viewList.RemoveAt(i);
                            afterList.Add(comment);
                            if (viewInitList.Contains(comment))
                            {
                                viewInitList.Remove(comment);
                                comment.isInit = false;
                            }
                            i--;
                        }
                        break;
                    // Bottom comments expire by the same rule as top comments.
                    case CommentViewMode.shita:
                        tSpan = this.viewTime - comment.viewStartTime;
                        interval = tSpan.TotalMilliseconds / 1000;
                        if (interval > (double)this.optionInfo.upDownViewTime)
                        {
                            comment.viewTopShift = false;
                            this.viewList.RemoveAt(i);
                            afterList.Add(comment);
                            if (viewInitList.Contains(comment))
                            {
                                viewInitList.Remove(comment);
                                comment.isInit = false;
                            }
                            i--;
                        }
                        break;
                }
            }



            // Scans pending comments in list order. NG and hidden comments stay in commentList.
            // Uninitialized comments are held back for the init batch at the end and stay pending.
            // Because commentList is kept in time order, the first comment more than 0.5 s in the
            // future ends the scan.
            for (int i = 0; i < this.commentList.Count; i++)
            {
                RealiveComment comment = this.commentList[i];
                if (comment.NGFlag) continue;
                if (!comment.viewFlag) continue;
                if (!comment.isInit)
                {
                    if (initCommentList == null) initCommentList = new List<RealiveComment>();
                    initCommentList.Add(comment);
                    continue;
                }

                // Seconds from the comment's timestamp to the playback time; a negative value
                // means the comment is still in the future. A comment appears when the value is
                // between −0.5 and 8, so a comment 3 s late starts already part of the way across.
                tSpan = this.viewTime - comment.commentDate;
                interval = tSpan.TotalMilliseconds / 1000;

                //---------------------------
                //コメントの表示されるタイミングはここで決める
                //---------------------------
                if (interval <= 8 && interval >= -0.5)
                {
                    viewWidth = this.transForm.Width;
                    //-------------------------
                    //コメント表示開始
                    //-------------------------

                    this.comShowList.Add(comment);
                    switch (comment.viewMode)
                    {
                        case CommentViewMode.normal:
                            // The start position makes up for lateness: hanbetu is the distance
                            // the comment would have covered in interval seconds. E.g. width 840,
                            // speed 100 and interval 2 give 840 × 2 / 8 = 210, so Left = viewWidth
                            // − 210. nobiritu is the speed in pixels per second, with width / 8
                            // done in integer division: 840 / 8 = 105.
                            width = 640 + comment.Width * 2;
                            nobiritu = width / 8 * (double)this.optionInfo.commentSpeed / 100f;
                            hanbetu = (int)(width * interval / 8 * (double)this.optionInfo.commentSpeed / 100);

                            comment.Left = viewWidth - hanbetu;

                            // Vertical placement is delegated to backPosList, which is given the
                            // comment and its speed.
                            backPosList.setCommentHeightPos(comment, nobiritu);
                            backPosList.addCommentPosition(comment, nobiritu);
                            // When MaxCommentBottom is zero, dInterval is reduced by (Left −
                            // viewWidth + Width) × 8 / width × 100 / commentSpeed, where the first
                            // division is done on integers.
                            if (backPosList.MaxCommentBottom == 0)
                            {
                                dInterval -= (comment.Left - viewWidth + comment.Width) * 8 / width * 100 / (float)this.optionInfo.commentSpeed;
                            }

                            if (comment.viewTopShift == false)
                            {
                                comment.viewTopShift = true;
                            }
                            break;
                        case CommentViewMode.ue:
                            // Top comments are centred horizontally and stacked downward from
                            // upPos; each one takes its height plus 5 pixels.
                            comment.Left = (viewWidth - comment.Width) / 2;
                            top = this.upPos;

                            // The first comment of a new stack records the time from which that
                            // stack's expiry is measured.
                            if (this.upPos == 0)
                            {
                                upStartTime = viewTime;
                            }
                            // While top lies past Bottom minus the comment height and margin, it
                            // is reduced by the area height. If the result is under Bottom, it is
                            // set to exactly that limit.
                            while (top > ( this.backPosList.Bottom - (comment.Height + 5)))
                            {

                                top -= (this.backPosList.Bottom - this.backPosList.Top);
                                if (top < this.backPosList.Bottom) top = this.backPosList.Bottom - (comment.Height + 5);

                            }

                            // viewTopShift prevents the same comment from reserving stack space
                            // twice.
                            if (comment.viewTopShift == false)
                            {
                                this.upPos = this.upPos + comment.Height + 5;
                                comment.viewTopShift = true;
                            }
                            comment.Top = top;
                            comment.viewStartTime = this.viewTime;
                            break;
                        case CommentViewMode.shita:
                            comment.Left = (viewWidth - comment.Width) / 2;
                            // Bottom comments stack upward from Bottom by bottomPos. When top goes
                            // above the area's Top it is wrapped down by the area height, and it
                            // falls back to Top if it would then reach the bottom limit.
                            top = this.backPosList.Bottom - this.bottomPos - (comment.Height + 5);

                            if (this.bottomPos == 0)
                            {
                                downStartTime = viewTime;
                            }
                            while (top < this.backPosList.Top)
                            {

                                top += (this.backPosList.Bottom - this.backPosList.Top);
                                if (top >= this.backPosList.Bottom - (comment.Height + 5))
                                {
                                    top = this.backPosList.Top;
                                }

                            }
                            if (comment.viewTopShift == false)
                            {
                                this.bottomPos = this.bottomPos + comment.Height + 5;
                                comment.viewTopShift = true;
                            }
                            comment.Top = top;

                            comment.viewStartTime = this.viewTime;
                            break;
                    }

                    // -------------------------
                    this.viewList.Add(comment);
                    // The comment leaves commentList, and i-- keeps the index on the next pending
                    // comment.
                    this.commentList.RemoveAt(i);
                    i--;
                }
                else if (interval < -0.5)
                {
                    // 時間が先に進みすぎている場合
                    break;
                }
            }
            // The deferred comments are initialized on the UI thread. Invoke returns only after
            // the closure has run, and the closure clears bInit and bDelegate, so the wait loop
            // that follows ends at once.
            if (initCommentList != null && initCommentList.Count > 0)
            {
                this.bDelegate = true;
                bool bInit = false;
                this.transForm.Invoke(new HistoryDelegate(delegate()
                {
                    bInit = true;
                    foreach (RealiveComment rcom in initCommentList)
                    {
                        rcom.resetInit();
                        Application.DoEvents();
                    }
                    this.bDelegate = false;
                    bInit = false;
                }));
                while (bInit == true) System.Windows.Forms.Application.DoEvents();
            }

            // Requests a repaint so the new positions are drawn.
            this.transForm.Invalidate();

            tSpan = DateTime.Now - now;
        }
        /// <summary>
        /// サイズ変更時のコメント位置の再設定
        /// </summary>
        public override void ResizeCommentPosition()
        {
            // Recomputes layout after a size change. Stacks and lanes are cleared, then each
            // scrolling comment is moved one step as in CommentPosition and registered again with
            // the lane tracker. Top and bottom comments only get the expiry check and keep their
            // current Top.
            int left = 0;
            int width, viewWidth;
            double nobiritu, hanbetu, interval, zure;

            this.upPos = 0;
            this.bottomPos = 0;
            // Clears lane state so lanes are rebuilt only from the comments registered again
            // below.
            this.initBackCommentList();

            TimeSpan tSpan;
            for (int i = 0; i < this.viewList.Count; i++)
            {
                RealiveComment comment = this.viewList[i];
                viewWidth = this.transForm.Width;
                switch (comment.viewMode)
                {
                    case CommentViewMode.normal:
                        if (this.optionInfo.commentShadow == true)
                        {
                            nobiritu = 0.15;
                        }
                        else
                        {
                            nobiritu = 0.125;
                        }

                        width = 640 + comment.Width * 2;
                        // zure is the speed in pixels per second that is passed to the lane
                        // tracker; hanbetu is the one-step shift, computed as in CommentPosition.
                        zure = width / 8 * (double)this.optionInfo.commentSpeed / 100f;
                        hanbetu = (int)(width * nobiritu / 8 * (double)this.optionInfo.commentSpeed / 100);

                        left = comment.Left - (int)hanbetu;
                        comment.Left = left;
                        backPosList.setCommentHeightPos(comment, zure);
                        backPosList.addCommentPosition(comment, zure);
                        if (left + comment.Width < 0)
                        {
                            this.viewList.RemoveAt(i);
                            this.afterList.Add(comment);
                            if (viewInitList.Contains(comment))
                            {
                                viewInitList.Remove(comment);
                                comment.isInit = false;
                            }
                            i--;
                        }
                        break;
                    case CommentViewMode.ue:
                        tSpan = this.viewTime - comment.viewStartTime;

                        interval = tSpan.TotalMilliseconds / 1000;
                        if (interval > (double)this.optionInfo.upDownViewTime)
                        {
                            comment.viewTopShift = false;
                            this.viewList.RemoveAt(i);
                            afterList.Add(comment);
                            if (viewInitList.Contains(comment))
                            {
                                viewInitList.Remove(comment);
                                comment.isInit = false;
                            }
                            i--;
                        }
                        break;
                    case CommentViewMode.shita:
                        tSpan = this.viewTime - comment.viewStartTime;

                        interval = tSpan.TotalMilliseconds / 1000;
                        if (interval > (double)this.optionInfo.upDownViewTime)
                        {
                            comment.viewTopShift = false;
                            this.viewList.RemoveAt(i);
                            afterList.Add(comment);
                            if (viewInitList.Contains(comment))
                            {
                                viewInitList.Remove(comment);
                                comment.isInit = false;
                            }
                            i--;
                        }
                        break;
                }
            }
            // The repaint is requested only while the overlay is visible.
            if (this.transForm.Visible)
            {
                this.transForm.Invalidate();
            }

        }

        #region ラベルの移動処理
        /// <summary>
        /// ラベルの移動
        /// </summary>
        private void labelReview(DateTime newTimePos)
        {
            // Seeks to newTimePos. Going back, comments in afterList that are visible at the new
            // time move to viewList and future ones return to commentList. Going forward, the same
            // kind of test moves comments from commentList to viewList or afterList. Every
            // viewList comment is then repositioned for the new time or moved out. When the times
            // are equal, only that final pass runs.
            int left, width, top;
            int minTop = 0;
            // Top and bottom stacking here uses the full form height with minTop 0, not the bounds
            // of backPosList.
            int height = this.transForm.Height;
            int hanbetu;
            List<RealiveComment> initCommentList = null;
            this.upPos = 0;
            this.bottomPos = 0;
            // Stacks, lane tracker and comShowList are reset. comShowList is then refilled with
            // every comment that is visible after the seek, so run will send them to the list box.
            this.beforeTime = System.DateTime.Now;
            this.initBackCommentList();

            int viewWidth = this.transForm.Width;
            this.comShowList.Clear();
            double interval, zure;
            TimeSpan tSpan;

            if (this.viewTime > newTimePos)
            {
                //--------------------
                //表示時間が戻っている場合
                //--------------------
                for (int i = 0; i < afterList.Count; i++)
                {
                 
                    // NG and hidden comments are left where they are. The others lose their stack
                    // slot and view start time, so they are placed again from scratch.
                    RealiveComment comment = afterList[i];
                    if (comment.NGFlag) continue;
                    if (!comment.viewFlag) continue;
                    comment.viewTopShift = false;
                    comment.viewStartTime = new DateTime(0);
                    tSpan = newTimePos - comment.commentDate;
                    interval = tSpan.TotalMilliseconds / 1000;

                    switch (comment.viewMode)
                    {
                        case CommentViewMode.normal:
                            // A scrolling comment is visible at the new time if it is no more than
                            // 0.5 s in the future and its right edge is still on screen. E.g.
                            // width 840, speed 100 and interval 10 give hanbetu 1050. On a
                            // 1000-pixel form that makes left −50, and with a comment width of 100
                            // the right edge is at 50 > 0, so the comment is shown.
                            width = 640 + comment.Width * 2;
                            zure = width / 8 * (double)this.optionInfo.commentSpeed / 100f;
                            hanbetu = (int)(width * interval / 8 * (double)this.optionInfo.commentSpeed / 100);
                            left = viewWidth - hanbetu;
                            if (interval >= -0.5 && left + comment.Width > 0)
                            {
                                this.viewList.Add(comment);

                                if (comment.isInit == false)
                                {
                                    if(initCommentList== null) initCommentList = new List<RealiveComment>();
                                    initCommentList.Add(comment);
                                }
                                this.comShowList.Add(comment);
                                this.afterList.RemoveAt(i);
                                i--;
                            }
                            else if (interval < -0.5)
                            {
                                // Comments more than 0.5 s ahead of the new time return to
                                // commentList; any others not shown stay in afterList.
                                this.commentList.Add(comment);
                                this.afterList.RemoveAt(i);
                                i--;
                            }
                            break;
                        case CommentViewMode.ue:
                            // Top and bottom comments are visible from 0.5 s before their
                            // timestamp until upDownViewTime seconds after it.
                            if (interval >= -0.5 && interval <= (double)this.optionInfo.upDownViewTime)
                            {
                                this.viewList.Add(comment);

                                if (comment.isInit == false)
                                {
                                    if (initCommentList == null) initCommentList = new List<RealiveComment>();
                                    initCommentList.Add(comment);
                                }
                                this.comShowList.Add(comment);
                                this.afterList.RemoveAt(i);
                                i--;
                            }
                            else if (interval < -0.5)
                            {
                                this.commentList.Add(comment);
                                this.afterList.RemoveAt(i);
                                i--;
                            }
                            break;
                        case CommentViewMode.shita:
                            if (interval >= -0.5 && interval <= (double)this.optionInfo.upDownViewTime)
                            {
                                this.viewList.Add(comment);
                                if (comment.isInit == false)
                                {
                                    if (initCommentList == null) initCommentList = new List<RealiveComment>();
                                    initCommentList.Add(comment);
                                }
                                this.comShowList.Add(comment);
                                this.afterList.RemoveAt(i);
                                i--;
                            }
                            else if (interval < -0.5)
                            {
                                this.commentList.Add(comment);
                                this.afterList.RemoveAt(i);
                                i--;
                            }
                            break;
                    }
                }
            }
            else if (this.viewTime < newTimePos)
            {
                // Going forward, a scrolling comment whose right edge has already passed the left
                // side goes to afterList, as does a top or bottom comment older than
                // upDownViewTime. Anything else that is not shown stays in commentList.
                for (int i = 0; i < commentList.Count; i++)
                {
                    
                    RealiveComment comment = commentList[i];
                    if (comment.NGFlag) continue;
                    if (!comment.viewFlag) continue;
                    comment.viewTopShift = false;
                    comment.viewStartTime = new DateTime(0);
                    tSpan = newTimePos - comment.commentDate;
                    interval = tSpan.TotalMilliseconds / 1000;

                    switch (comment.viewMode)
                    {
                        case CommentViewMode.normal:
                            width = 640 + comment.Width * 2;

                            zure = width / 8 * (double)this.optionInfo.commentSpeed / 100f;
                            hanbetu = (int)(width * interval / 8 * (double)this.optionInfo.commentSpeed / 100);
                            left = viewWidth - hanbetu;
                            if (interval >= -0.5 && left + comment.Width > 0)
                            {
                                this.viewList.Add(comment);

                                if (comment.isInit == false)
                                {
                                    if (initCommentList == null) initCommentList = new List<RealiveComment>();
                                    initCommentList.Add(comment);
                                }
                                this.comShowList.Add(comment);
                                this.commentList.RemoveAt(i);
                                i--;
                            }
                            else if (left + comment.Width <= 0)
                            {
                                this.afterList.Add(comment);
                                this.commentList.RemoveAt(i);
                                i--;
                            }
                            break;
                        case CommentViewMode.ue:
                            if (interval >= -0.5 && interval <= (double)this.optionInfo.upDownViewTime)
                            {
                                this.viewList.Add(comment);

                                if (comment.isInit == false)
                                {
                                    if (initCommentList == null) initCommentList = new List<RealiveComment>();
                                    initCommentList.Add(comment);
                                }
                                this.comShowList.Add(comment);
                                this.commentList.RemoveAt(i);
                                i--;
                            }
                            else if (interval > (double)this.optionInfo.upDownViewTime)
                            {
                                this.afterList.Add(comment);
                                this.commentList.RemoveAt(i);
                                i--;
                            }
                            break;
                        case CommentViewMode.shita:
                            if (interval >= -0.5 && interval <= (double)this.optionInfo.upDownViewTime)
                            {
                                this.viewList.Add(comment);

                                if (comment.isInit == false)
                                {
                                    if (initCommentList == null) initCommentList = new List<RealiveComment>();
                                    initCommentList.Add(comment);
                                }
                                this.comShowList.Add(comment);
                                this.commentList.RemoveAt(i);
                                i--;
                            }
                            else if (interval > (double)this.optionInfo.upDownViewTime)
                            {
                                this.afterList.Add(comment);
                                this.commentList.RemoveAt(i);
                                i--;
                            }
                            break;
                    }
                }
            }
            // Newly visible comments that are not initialized are initialized on the UI thread
            // before the repositioning pass reads their sizes. bInit is cleared inside the
            // closure, which has finished by the time Invoke returns.
            bool bInit = false;
            if (initCommentList != null && initCommentList.Count >0)
            {

                this.bDelegate = true;
                bInit = true;
                this.transForm.Invoke(new HistoryDelegate(delegate()
                {
                    foreach (RealiveComment rcom in initCommentList)
                    {
                        rcom.resetInit();
                    }
                    this.bDelegate = false;
                    bInit = false;
                }));

            }
            while (bInit == true) System.Windows.Forms.Application.DoEvents();

            // Repositions every viewList comment for newTimePos, including those added above.
            // Scrolling comments get Left = viewWidth − zure × interval and are registered again
            // with the lane tracker.
            for (int i = 0; i < viewList.Count; i++)
            {
                RealiveComment comment = this.viewList[i];
                comment.viewTopShift = false;

                comment.viewStartTime = new DateTime(0);
                tSpan = newTimePos - comment.commentDate;
                interval = tSpan.TotalMilliseconds / 1000;

                switch (comment.viewMode)
                {
                    case CommentViewMode.normal:
                        width = 640 + comment.Width * 2;
                        zure = width / 8 * (double)this.optionInfo.commentSpeed / 100f;
                        // Here the distance uses the integer-based speed zure; e.g. zure 105 and
                        // interval 2.5 give 262.5, truncated to 262.
                        hanbetu = (int)(zure * interval);
                        left = viewWidth - hanbetu;

                        if (interval >= -0.5 && left + comment.Width > 0)
                        {
                            comment.Left = left;
                            this.backPosList.setCommentHeightPos(comment, zure);

                            this.backPosList.addCommentPosition(comment, zure);
                            comment.viewTopShift = true;
                            this.comShowList.Add(comment);
                        }
                        else if (interval < -0.5)
                        {
                            // A comment now in the future returns to commentList, and one already
                            // past goes to afterList. In both cases isInit is cleared, as in
                            // CommentPosition, for comments recorded by commentInitReset.
                            this.commentList.Add(comment);
                            this.viewList.RemoveAt(i);
                            if (this.viewInitList.Contains(comment))
                            {
                                this.viewInitList.Remove(comment);
                                comment.isInit = false;
                            }

                            i--;
                        }
                        else
                        {
                            this.afterList.Add(comment);
                            this.viewList.RemoveAt(i);
                            if (viewInitList.Contains(comment))
                            {
                                viewInitList.Remove(comment);
                                comment.isInit = false;
                            }
                            i--;
                        }
                        break;
                    case CommentViewMode.ue:
                        if (interval >= -0.5 && interval <= (double)this.optionInfo.upDownViewTime)
                        {
                            left = (viewWidth - comment.Width) / 2;
                            // Stacked downward from minTop by upPos. Past the form bottom, top
                            // wraps up by the form height and falls back to the lowest position
                            // that fits.
                            top = minTop + upPos;

                            while (top > height - (comment.Height + 5))
                            {
                                top -= (height - minTop);
                                if (top < minTop) top = height - (comment.Height + 5);
                            }
                            comment.Left = left;
                            comment.Top = top;
                            this.upPos = this.upPos + comment.Height + 5;
                            comment.viewTopShift = true;
                            // viewStartTime is set to the seek target, so the expiry check in
                            // CommentPosition counts from there.
                            comment.viewStartTime = newTimePos;
                            this.comShowList.Add(comment);
                        }
                        else if (interval < -0.5)
                        {
                            this.commentList.Add(comment);
                            this.viewList.RemoveAt(i);
                            if (viewInitList.Contains(comment))
                            {
                                viewInitList.Remove(comment);
                                comment.isInit = false;
                            }
                            i--;
                        }
                        else
                        {
                            this.afterList.Add(comment);
                            this.viewList.RemoveAt(i);
                            if (viewInitList.Contains(comment))
                            {
                                viewInitList.Remove(comment);
                                comment.isInit = false;
                            }
                            i--;
                        }
                        break;
                    case CommentViewMode.shita:
                        if (interval >= -0.5 && interval <= (double)this.optionInfo.upDownViewTime)
                        {
                            left = (viewWidth - comment.Width) / 2;
                            // Stacked upward from the form bottom by bottomPos. Above minTop, top
                            // wraps down by the form height and falls back to minTop.
                            top = height - bottomPos - (comment.Height + 5);
                            while (top < minTop)
                            {
                                top += (height - minTop);
                                if (top >= (height - (comment.Height + 5)))
                                {
                                    top = minTop;
                                }
                            }
                            comment.Left = left;
                            comment.Top = top;
                            this.bottomPos = this.bottomPos + comment.Height + 5;
                            comment.viewTopShift = true;
                            comment.viewStartTime = newTimePos;
                            this.comShowList.Add(comment);
                        }
                        else if (interval < -0.5)
                        {
                            this.commentList.Add(comment);
                            this.viewList.RemoveAt(i);
                            if (viewInitList.Contains(comment))
                            {
                                viewInitList.Remove(comment);
                                comment.isInit = false;
                            }
                            i--;
                        }
                        else
                        {
                            this.afterList.Add(comment);
                            this.viewList.RemoveAt(i);
                            if (viewInitList.Contains(comment))
                            {
                                viewInitList.Remove(comment);
                                comment.isInit = false;
                            }
                            i--;
                        }
                        break;
                }
            }
            // Stack start times and the playback time itself move to the target. commentList is
            // then sorted again, because the moves above appended comments out of time order.
            this.upStartTime = newTimePos;
            this.downStartTime = newTimePos;
            this.viewTime = newTimePos;
            this.commentSort();
            if (this.transForm.Visible)
            {
                this.transForm.Invalidate();
            }
        }
        #endregion

        /// <summary>
        /// 時間の明示的な変更
        /// </summary>
        /// <param name="dt"></param>
        public void changePosition(DateTime dt)
        {
            // Holds lockObj for the whole seek, so the seek does not interleave with other code
            // that takes the same lock.
            lock (this.lockObj)
            {
                this.labelReview(dt);
            }
        }
        /// <summary>
        /// AdsenseWorkerに設定を流し込む
        /// </summary>
        public void setAdsenseWorker()
        {
            // Builds a keyword list from the session name, the category if one is set, up to 10
            // pending comments and media-specific extras, then passes it to
            // amazonSearchWithOverlay. Returns at once when no adsense worker is set.
            if (this.adsenseWorker == null) return;
            List<String> keywordList = new List<string>();
            keywordList.Add(this.realiveHistory.realiveInfo.RealiveName);
            if (realiveHistory.category != null) keywordList.Add(realiveHistory.category.categoryName);
            // Takes at most 10 comments from the head of commentList; e.g. 4 pending comments give
            // 4 keywords.
            int keywordCommentCount = 10;
            if (this.commentList.Count < 10)
            {
                keywordCommentCount = this.commentList.Count;
            }

            for (int i = 0; i < keywordCommentCount; i++)
            {
                RealiveComment rcom = this.commentList[i];
                keywordList.Add(rcom.comment);
            }
            switch (this.realiveHistory.realiveInfo.liveMedia.media)
            {
                case LiveMediaEnum.live2ch:
                    // For 2ch the thread value is added when present.
                    if (this.realiveHistory.realiveInfo.liveMedia.thread != null) keywordList.Add(this.realiveHistory.realiveInfo.liveMedia.thread);
                    if (keywordList.Count == 0)
                    {
                        keywordList.Add("2ch");
                        keywordList.Add("２ちゃんねる");
                    }
                    break;
                case LiveMediaEnum.twitter:
                    // HashTag is split on single spaces, so each space-separated tag becomes a
                    // keyword of its own.
                    string[] hashtag = this.realiveHistory.realiveInfo.liveMedia.HashTag.Split(' ');
                    foreach(string hat in hashtag){
                        keywordList.Add(hat);
                    }
                    if (keywordList.Count == 0)
                    {
                        keywordList.Add("twitter");
                        keywordList.Add("sns");
                    }

                    break;
                case LiveMediaEnum.liveNico:
                    // For NicoLive the channel name is added as a keyword.
                    keywordList.Add(this.realiveHistory.realiveInfo.liveMedia.channelListInfo.channelName);
                    if (keywordList.Count == 0)
                    {
                        keywordList.Add("ニコニコ");
                        keywordList.Add("動画");
                        keywordList.Add("実況");
                    }
                    break;
            }
            this.adsenseWorker.amazonSearchWithOverlay(keywordList.ToArray());
        }

        /// <summary>
        /// NGManagerから現在保持しているコメントのNG状態を整理する
        /// </summary>
        public override void NGReset()
        {
            // Re-evaluates NG status for every loaded comment against the current NG rules, using
            // the check that matches the media type. The cast relies on each comment having been
            // created for that media, as loadHistoryFile does.
            foreach (RealiveComment comment in this.allCommentList)
            {
                comment.NGFlag = false;
                switch (realiveHistory.realiveInfo.liveMedia.media)
                {
                    case LiveMediaEnum.live2ch:
                        NichComment com = (NichComment)comment;
                        ArticleInfo req = com.articleInfo;
                        if (NGUtils.ngCheck2ch(realiveHistory, req))
                        {
                            comment.NGFlag = true;
                        }
                        else
                        {
                            comment.NGFlag = false;
                        }
                        break;
                    case LiveMediaEnum.liveNico:
                        NicoComment ni = (NicoComment)comment;
                        if (NGUtils.ngCheckNicoJk(realiveHistory, ni.liveComment))
                        {
                            comment.NGFlag = true;
                        }
                        else
                        {
                            comment.NGFlag = false;
                        }
                        break;
                    case LiveMediaEnum.twitter:
                        TwitterComment tw = (TwitterComment)comment;
                        if (NGUtils.ngCheckTwitter(realiveHistory, tw.status))
                        {
                            comment.NGFlag = true;
                        }
                        else
                        {
                            comment.NGFlag = false;
                        }

                        break;
                }
                
            }
        }
        /// <summary>
        /// Sorts pending comments with CommentTimeSorter. CommentPosition's early break and the
        /// seek logic both depend on this order.
        /// </summary>
        public void commentSort()
        {
            CommentTimeSorter comSorter = new CommentTimeSorter();
            this.commentList.Sort(comSorter);
        }

        /// <summary>
        /// Hides the base member of the same name. On-screen comments are recorded in viewInitList
        /// so they are rebuilt when they leave viewList. isInit is cleared on pending and past
        /// comments, and the pending ones are re-initialized here with messages pumped between
        /// them. Past comments are re-initialized when a seek brings them back into view.
        /// </summary>
        new public void commentInitReset()
        {
            RealiveComment com = null;
            List<RealiveComment> comList = new List<RealiveComment>();
            for (int i = 0; i < this.viewList.Count; i++)

            {
                com = viewList[i];
       
                this.viewInitList.Add(com);
            }
       
            




            // comList is a separate list of the pending comments, so the re-initialization below
            // works on a fixed set.
            for (int i = 0; i < this.commentList.Count; i++)
            {
                com = commentList[i];
                com.isInit = false;
                comList.Add(com);

            }
            for (int i = 0; i < this.afterList.Count; i++)
            {
                com = this.afterList[i];
                com.isInit = false;

            }
            System.Windows.Forms.Application.DoEvents();
            for (int i = 0; i < comList.Count; i++)
            {
                com = comList[i];
                if (!com.isInit)
                {
                   
                    com.resetInit();
                    System.Windows.Forms.Application.DoEvents();
                }
            }

          

           
        }

        public void commentColorReset()
        {
            // The option setting is converted to a Color once and used for every comment.
            Color com = TenUtils.getCommentColor(this.optionInfo.commentColor);
            // Only comments that still use the default colour are recoloured, in all three lists;
            // comments with their own colour keep it.
            foreach(RealiveComment ri in this.commentList){
                if(ri.isDefaultColor){
                    ri.ForeColor = com;
                }
            }
            foreach (RealiveComment ri in this.viewList)
            {
                if (ri.isDefaultColor)
                {
                    ri.ForeColor = com;
                }
            }
            foreach (RealiveComment ri in this.afterList)
            {
                if (ri.isDefaultColor)
                {
                    ri.ForeColor = com;
                }
            }
        }
    }
}
