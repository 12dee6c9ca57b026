/*
 * Runs two threads against the overlay: the subclass's run on one, and view on the other.
 * viewList, commentList and the per-tick layout are guarded by lockObj. view holds that lock for
 * each tick, commentInitReset and transFormResized take it from other threads, and
 * TransForm.OnPaint only tries it. Because the display thread may wait on the UI thread while
 * holding the lock, UI-side code defers to it rather than blocking. Call init before doStart so
 * the form is placed and backPosList matches its height. doEnd pumps messages until both threads
 * stop.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;
using DalvoDex.share.advertise;

namespace DalvoDex.overlay.core
{
    /// <summary>
    /// 実況表示ワーカーの基底クラス。
    /// コメントをTransForm上に流す。view()が表示時間を進めてCommentPosition()を呼ぶ。
    /// 派生クラス: 実況履歴の再生(HistoryWorker)、ライブ実況の表示。
    /// </summary>
    public abstract class RealiveWorker
    {
        #region public_member

        /// <summary>
        /// 実況履歴
        /// </summary>
        public RealiveHistory realiveHistory { get; protected set; }

        /// <summary>
        /// 実況情報
        /// </summary>
        public RealiveInfo realiveInfo { get { return realiveHistory.realiveInfo; } }

        /// <summary>
        /// オプション情報(実況履歴のオプションそのもの)
        /// </summary>
        public OptionInfo optionInfo { get { return realiveHistory.optionInfo; } }

        /// <summary>
        /// コメントを描画するオーバーレイ
        /// </summary>
        public TransForm transForm { get; protected set; }

        /// <summary>
        /// コメント一覧
        /// </summary>
        public CommentListBox commentListBox { get; set; }

        public AdsenseWorker adsenseWorker { get; set; }

        /// <summary>
        /// まだ表示していないコメント
        /// </summary>
        public List<RealiveComment> commentList { get; protected set; }

        #endregion

        #region protected_member

        /// <summary>
        /// 画面に表示中のコメント。TransFormはこのリストを描画する
        /// </summary>
        protected internal List<RealiveComment> viewList;

        /// <summary>
        /// 流れるコメントの段管理
        /// </summary>
        protected BackCommentList backPosList;

        /// <summary>
        /// Set by before(); viewTime starts from this value.
        /// </summary>
        protected DateTime startTime;
        /// <summary>
        /// 表示時間(view()が進める)
        /// </summary>
        protected DateTime viewTime;
        /// <summary>
        /// 前のコマの実時間
        /// </summary>
        protected DateTime beforeTime;
        protected DateTime upStartTime;
        protected DateTime downStartTime;
        protected int upPos;
        protected int bottomPos;
        protected double dInterval;

        protected volatile bool TerminateFlg;
        /// <summary>
        /// ワーカースレッドがControl.Invoke中かどうか
        /// </summary>
        protected volatile bool bDelegate;

        /// <summary>
        /// Runs the subclass's run; commentThread runs view.
        /// </summary>
        protected Thread workerThread;
        protected Thread commentThread;

        /// <summary>
        /// リスト操作のロック
        /// </summary>
        protected internal readonly object lockObj = new object();

        /// <summary>
        /// 表示中にオーバーレイの大きさが変わった
        /// </summary>
        private volatile bool bResize;

        #endregion

        protected RealiveWorker(RealiveHistory realiveHistory, TransForm transForm)
        {
            this.realiveHistory = realiveHistory;
            this.transForm = transForm;
            this.commentList = new List<RealiveComment>();
            this.viewList = new List<RealiveComment>();
            // Stays true until doStart, so view's loop would not start before then.
            this.TerminateFlg = true;
            this.bDelegate = false;
            this.bResize = false;
            // Links the form back to this worker. OnPaint and OnResize use it, and a later worker
            // built on the same form replaces it.
            transForm.worker = this;
        }

        #region 開始 停止

        /// <summary>
        /// 初期化。オーバーレイを連携アプリケーションの上に配置して表示する
        /// </summary>
        public virtual void init()
        {
            ApplicationInfo appInfo = realiveInfo.appInfo;
            // A lock-on target takes precedence. Otherwise the stored diffs are used as absolute
            // bounds only when they form a non-empty rectangle; for example, diffLeft 100 and
            // diffRight 900 give a width of 800. If neither applies, the form keeps its current
            // bounds.
            if (appInfo.lockOnInfo != null)
            {
                TransUtils.setFormPosition(transForm, appInfo);
            }
            else if (appInfo.diffRight > appInfo.diffLeft && appInfo.diffBottom > appInfo.diffTop)
            {
                // Without a lock-on the diffs are absolute screen edges.
                transForm.SetBounds(appInfo.diffLeft, appInfo.diffTop,
                    appInfo.diffRight - appInfo.diffLeft, appInfo.diffBottom - appInfo.diffTop);
            }
            // Built after positioning, so the lanes span the form's final height.
            initBackCommentList();
            transForm.Show();
        }

        /// <summary>
        /// 開始前の準備
        /// </summary>
        public virtual bool before()
        {
            this.startTime = DateTime.Now;
            this.viewTime = this.startTime;
            return true;
        }

        /// <summary>
        /// スレッド開始
        /// </summary>
        public virtual void doStart()
        {
            this.TerminateFlg = false;
            this.workerThread = new Thread(this.run);
            // Neither thread is marked as a background thread, so the process keeps running until
            // doEnd has stopped them.
            this.workerThread.Start();
            this.commentThread = new Thread(this.view);
            this.commentThread.Start();
        }

        /// <summary>
        /// スレッド終了
        /// </summary>
        public virtual void doEnd()
        {
            // Set first so both loops exit. Call this on the UI thread, because the pumping below
            // is what lets a thread waiting in Control.Invoke return.
            this.TerminateFlg = true;
            // Messages are pumped while waiting, so a thread inside Control.Invoke can finish.
            while ((workerThread != null && workerThread.IsAlive) || (commentThread != null && commentThread.IsAlive))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            workerThread = null;
            commentThread = null;
        }

        /// <summary>
        /// ワーカースレッドの処理
        /// </summary>
        public abstract void run();

        #endregion

        #region コメント表示

        /// <summary>
        /// 1コマ分コメントを動かす
        /// </summary>
        public abstract void CommentPosition();

        /// <summary>
        /// オーバーレイの大きさが変わったときにコメントを再配置する
        /// </summary>
        public abstract void ResizeCommentPosition();

        /// <summary>
        /// NG状態を再計算する
        /// </summary>
        public abstract void NGReset();

        /// <summary>
        /// コメント表示スレッド。125ミリ秒(影付きは150ミリ秒)ごとに表示時間を進めてコメントを動かす
        /// </summary>
        protected void view()
        {
            // A paused span is not counted as replay time.
            this.beforeTime = DateTime.Now;
            while (!this.TerminateFlg)
            {
                // Sleeps before the first move, so nothing changes during the first 125 or 150 ms.
                Thread.Sleep(this.optionInfo.commentShadow ? 150 : 125);
                // Checked again after the sleep so that a stop request does not run one more tick.
                if (this.TerminateFlg) break;
                try
                {
                    // Advancing time, re-laying and moving all happen under one lock, so painting
                    // and commentInitReset see a consistent viewList.
                    lock (this.lockObj)
                    {
                        DateTime now = DateTime.Now;
                        // Time advances by the real elapsed time, not the nominal tick. A tick
                        // that took 140 ms adds 140 ms.
                        this.viewTime += now - this.beforeTime;
                        this.beforeTime = now;
                        if (bResize)
                        {
                            // Cleared before re-laying, so a resize flagged during this tick is
                            // handled on the next one.
                            bResize = false;
                            this.ResizeCommentPosition();
                        }
                        this.CommentPosition();
                    }
                }
                catch (Exception)
                {
                    // The overlay may be closing; the loop ends with TerminateFlg.
                    this.bDelegate = false;
                }
            }
        }

        /// <summary>
        /// 段管理をオーバーレイの大きさで作り直す
        /// </summary>
        protected void initBackCommentList()
        {
            // Lanes run from 0 to the window height, so this must be called again whenever the
            // form's height changes.
            this.backPosList = new BackCommentList(0, this.transForm.Height);
        }

        /// <summary>
        /// オーバーレイの大きさが変わった(TransFormから呼ばれる)
        /// </summary>
        internal void transFormResized()
        {
            if (commentThread != null && commentThread.IsAlive)
            {
                // The display thread holds lockObj while it may wait on the UI thread, so the
                // re-layout is left to its next tick.
                bResize = true;
                return;
            }
            // With no display thread running, the re-layout happens at once on the caller's
            // thread.
            lock (this.lockObj)
            {
                this.ResizeCommentPosition();
            }
        }

        /// <summary>
        /// コメントのフォントを再初期化する
        /// </summary>
        public void commentInitReset()
        {
            // Holding the lock keeps the display thread from moving or removing comments while
            // their fonts are reset.
            lock (this.lockObj)
            {
                foreach (RealiveComment comment in this.viewList)
                {
                    comment.resetInit();
                }
                foreach (RealiveComment comment in this.commentList)
                {
                    comment.resetInit();
                }
            }
        }

        #endregion

        /// <summary>
        /// コメント一覧の一時停止・再開(コメント一覧のクリック)
        /// </summary>
        public void btnPause_Click(object sender, EventArgs e)
        {
            if (this.commentListBox == null) return;
            // Only resuming calls flushStack; pausing just sets the flag.
            this.commentListBox.IsCommentPause = !this.commentListBox.IsCommentPause;
            if (!this.commentListBox.IsCommentPause)
            {
                this.commentListBox.flushStack();
            }
        }
    }
}
