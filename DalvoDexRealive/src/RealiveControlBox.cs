/*
 * Acts as the control window for one live session, talking to the main program over TCP. The
 * constructor disables the controls, starts `messageWorker` listening on `tcpPort` with its
 * handlers attached, and sends a start message 100 ms later. `onRealiveStart` then fills
 * `realiveHistory`, `iniFileInfo`, `liveWorker`, `transForm` and `commentListBox`, and the buttons
 * assume all of these are set. On shutdown, `closeControl` or `errorCloseControl` reports to the
 * main program and sets `bClosed`. The end or error message that arrives after that starts
 * `closeTimer`, which stops the worker and closes the form.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using DalvoDex.overlay.core;
using DalvoDex.overlay.data;
using DalvoDex.overlay.message;
using DalvoDex.overlay.utils;
using Quarivex.lib.lib2ch;

namespace DalvoDex.overlay
{
    /// <summary>
    /// ライブ実況のコントロールボックス。メインプログラムから届くコメントをオーバーレイに流し、
    /// 投稿・スレッド変更・検索語変更・設定変更・終了をメインプログラムに伝える。
    /// </summary>
    public partial class RealiveControlBox : Form
    {
        /// <summary>
        /// Caption used for every confirmation, warning and error dialog this form shows.
        /// </summary>
        private const string alert_title = "DalvoDex Overlay";

        /// <summary>
        /// Receives TCP messages on `tcpPort` and raises the `on...` events that the constructor
        /// subscribes.
        /// </summary>
        public RealiveMessageWorker messageWorker { get; set; }
        public RealiveHistory realiveHistory { get; set; }
        public LiveWorker liveWorker { get; private set; }
        public TransForm transForm { get; private set; }
        public CommentListBox commentListBox { get; private set; }

        /// <summary>
        /// The port this box listens on; it goes into outgoing messages so the main program can
        /// reply here.
        /// </summary>
        private int tcpPort;
        /// <summary>
        /// Used only for the start and error messages; other messages use
        /// `iniFileInfo.mainTcpPort`, which exists only after `onRealiveStart`.
        /// </summary>
        private int mainTcpPort;
        /// <summary>
        /// Null until `onRealiveStart`, so any send that uses it before then would throw.
        /// </summary>
        private IniFileInfo iniFileInfo;

        /// <summary>
        /// 拡張機能のチェック時間
        /// </summary>
        private DateTime orderDateTime;

        /// <summary>
        /// 終了処理を済ませたかどうか
        /// </summary>
        private bool bClosed;

        public RealiveControlBox(int tcpPort, int mainTcpPort)
        {
            InitializeComponent();
            this.orderDateTime = DateTime.Now;
            this.tcpPort = tcpPort;
            this.mainTcpPort = mainTcpPort;
            this.bClosed = false;
            // Every control except the end button stays off until the start message arrives.
            this.setControlEnabled(false);
            this.lblStatus.Text = "ただ今実況準備中です...";

            // The handlers are attached before `doStart`, so no message the worker raises can
            // arrive unhandled.
            this.messageWorker = new RealiveMessageWorker(this, tcpPort);
            this.messageWorker.onRealiveStart += onRealiveStart;
            this.messageWorker.onAppResponse += onAppResponse;
            this.messageWorker.onRealiveEnd += onRealiveEnd;
            this.messageWorker.onRealiveError += onRealiveError;
            this.messageWorker.onOptionModify += onOptionModify;
            this.messageWorker.onReceiveComment += onReceiveComment;
            this.messageWorker.onNextThreadRequest += onNextThreadRequest;
            this.messageWorker.onPostCommentResponse += onPostCommentResponse;
            this.messageWorker.doStart();

            //起動メッセージ
            Timer startTimer = new Timer();
            // A Forms timer ticks only on the running message loop, so the start message is sent
            // after construction has finished. Stopping the timer on its first tick makes it fire
            // once.
            startTimer.Interval = 100;
            startTimer.Tick += (sender, args) =>
            {
                startTimer.Stop();
                RealiveStartMessage message = new RealiveStartMessage();
                message.tcpPort = this.tcpPort;
                message.sendTcp(mainTcpPort);
            };
            startTimer.Start();
        }

        private void setControlEnabled(bool enabled)
        {
            foreach (ToolStripItem item in this.toolControl.Items)
            {
                item.Enabled = enabled;
            }
            // Forced back on after the loop so the session can always be ended, even while
            // everything else is disabled.
            this.btnEnd.Enabled = true;
            this.panelPost.Enabled = enabled;
            this.panelKeyword.Enabled = enabled;
        }

        /// <summary>
        /// 共有コードの分析
        /// </summary>
        private void analyzeShareCode()
        {
            // Requires `realiveHistory` to be set. A null `shareCode` gives a null analysis and
            // `isShareWare` false, and any exception from the analysis resets both to the same
            // values.
            OptionInfo optionInfo = this.realiveHistory.optionInfo;
            try
            {
                optionInfo.shareCodeAnalyze = optionInfo.shareCode != null ? ShareCodeUtils.shareCodeAnalyze(optionInfo.shareCode) : null;
                optionInfo.isShareWare = optionInfo.shareCode != null;
            }
            catch
            {
                optionInfo.shareCodeAnalyze = null;
                optionInfo.isShareWare = false;
            }
        }

        #region メインプログラムからのメッセージ

        /// <summary>
        /// 実況開始のメッセージ
        /// </summary>
        public void onRealiveStart(RealiveStartMessage message)
        {
            // A start without a history is ignored, and so is a repeat start once `liveWorker`
            // exists, so a second overlay is never built.
            if (message.realiveHistory == null || this.liveWorker != null) return;
            this.realiveHistory = message.realiveHistory;
            this.realiveHistory.realiveInfo.realiveHistory = this.realiveHistory;
            this.iniFileInfo = message.iniFileInfo;
            this.analyzeShareCode();
            try
            {
                ApplicationInfo appInfo = this.realiveHistory.realiveInfo.appInfo;
                // Cleared first, so if `GetProcessById` throws, no earlier lock-on survives.
                // `btnPositionReset` then asks the main program for the process again.
                appInfo.lockOnInfo = null;
                Process appProcess = Process.GetProcessById(message.appProcessId);
                appInfo.createLockOnInfo(appProcess, appProcess.MainWindowHandle);

                // Order matters: `LiveWorker` needs `transForm`, and `CommentListBox` needs
                // `liveWorker.optionInfo`. Making this form the owner keeps both windows above it
                // and closes them with it.
                this.transForm = new TransForm();
                this.liveWorker = new LiveWorker(this.realiveHistory, this.transForm);
                this.liveWorker.init();

                this.commentListBox = new CommentListBox(this.liveWorker.optionInfo, this.realiveHistory);
                this.commentListBox.Text = "コメント【実況名：" + this.realiveHistory.realiveInfo.RealiveName + "】";
                this.commentListBox.Click += this.liveWorker.btnPause_Click;
                this.commentListBox.onNGSet += this.onNGSetEvent;
                this.liveWorker.commentListBox = this.commentListBox;
                this.transForm.Owner = this;
                this.commentListBox.Owner = this;

                this.liveWorker.before();
                this.liveWorker.doStart();
            }
            catch (Exception)
            {
                // Any failure reports error -10001 and sets `bClosed`, and the controls stay
                // disabled apart from the end button.
                this.errorCloseControl();
                this.lblStatus.Text = "実況の開始に失敗しました。";
                return;
            }

            LiveMediaEnum media = this.realiveHistory.realiveInfo.liveMedia.media;
            this.Text = "実況コントロールボックス【実況名：" + this.realiveHistory.realiveInfo.RealiveName + "】";
            this.setControlEnabled(true);
            // The thread button is shown only for `live2ch` and the keyword panel only for
            // `twitter`; any other media hides both.
            this.btnThread.Visible = media == LiveMediaEnum.live2ch;
            this.panelKeyword.Visible = media == LiveMediaEnum.twitter;
            this.txtKeyword.Text = this.realiveHistory.realiveInfo.liveMedia.HashTag;
            // Started only here, so the once-a-second schedule check never runs before
            // `realiveHistory` exists.
            this.endCheckTimer.Start();
            this.lblStatus.Text = "実況中です。";
        }

        /// <summary>
        /// コメント受信
        /// </summary>
        public void onReceiveComment(ReceiveCommentMessage message)
        {
            // Comments that arrive before the session starts or after it has closed are dropped.
            if (this.liveWorker == null || this.bClosed) return;
            this.liveWorker.addComment(message);
            if (message.datOut)
            {
                this.lblStatus.Text = "スレッドが終了しました。";
            }
        }

        /// <summary>
        /// 次スレッドの指定依頼:ユーザーが選んだスレッドを返す(選ばなければnull)
        /// </summary>
        public void onNextThreadRequest(NichNextThreadRequestMessage message)
        {
            // The response is always sent, with a null `threadInfo` when the user cancels, so the
            // main program gets an answer either way.
            if (this.realiveHistory == null) return;
            NichThreadInfoMessage response = new NichThreadInfoMessage();
            response.orderType = RealiveMessageEnum.nextThreadResponse;
            response.tcpPort = this.tcpPort;
            response.threadInfo = this.selectThread("次スレッドを選択してください。");
            response.sendTcp(this.iniFileInfo.mainTcpPort);
            this.lblStatus.Text = response.threadInfo != null ? "スレッドを変更しました。" : "";
        }

        /// <summary>
        /// 投稿結果
        /// </summary>
        public void onPostCommentResponse(PostCommentResponseMessage message)
        {
            // Text from the main program takes precedence. Otherwise a `responseCode` of 0 means
            // success and anything else means failure.
            if (!string.IsNullOrEmpty(message.message))
            {
                this.lblStatus.Text = message.message;
            }
            else
            {
                this.lblStatus.Text = message.responseCode == 0 ? "投稿しました。" : "投稿に失敗しました。";
            }
            // Re-enables the button that `btnPost_Click` disabled while the post was pending.
            this.btnPost.Enabled = true;
        }

        /// <summary>
        /// Reply to the `RealiveAppRequestMessage` sent by `btnPositionReset`. It locks on to the
        /// given process and moves the overlay onto it, and any exception only updates the status
        /// text.
        /// </summary>
        public void onAppResponse(RealiveAppResponseMessage message)
        {
            try
            {
                Process proc = Process.GetProcessById(message.appProcessId);
                this.realiveHistory.realiveInfo.appInfo.createLockOnInfo(proc, proc.MainWindowHandle);
                TransUtils.setFormPosition(this.transForm, this.realiveHistory.realiveInfo.appInfo);
                this.lblStatus.Text = "オーバーレイの位置をリセットしました。";
            }
            catch (Exception)
            {
                this.lblStatus.Text = "プロセスの初期化に失敗しました。";
            }
        }

        /// <summary>
        /// オプション変更:NGリストと共有コードを取り込む
        /// </summary>
        public void onOptionModify(OptionModifyMessage message)
        {
            if (this.realiveHistory == null) return;
            // The NG list is always replaced, but the share code is re-analysed only when it
            // differs. `NGReset` then applies the new list if the overlay is running.
            this.realiveHistory.optionInfo.ngList = message.optionInfo.ngList;
            if (this.realiveHistory.optionInfo.shareCode != message.optionInfo.shareCode)
            {
                this.realiveHistory.optionInfo.shareCode = message.optionInfo.shareCode;
                this.analyzeShareCode();
            }
            if (this.liveWorker != null)
            {
                this.liveWorker.NGReset();
            }
        }

        /// <summary>
        /// 実況終了のメッセージ(終了の返事)
        /// </summary>
        public void onRealiveEnd(RealiveEndMessage message)
        {
            // If the box is still open, `closeControl` reports the history and sets `bClosed`. If
            // it had already closed, this message is the reply to that report, and the form closes
            // 100 ms later.
            if (!bClosed)
            {
                this.closeControl();
            }
            else
            {
                this.closeTimer.Interval = 100;
                this.closeTimer.Start();
            }
        }

        /// <summary>
        /// エラーのメッセージ(-1:実況の開始に失敗)
        /// </summary>
        public void onRealiveError(RealiveErrorMessage message)
        {
            // Only code -1 is handled. Before `bClosed` it triggers `errorCloseControl`; after the
            // -10001 report it is taken as the answer, and the form closes.
            if (message.errorCode != -1) return;
            if (!bClosed)
            {
                this.errorCloseControl();
            }
            else
            {
                this.closeTimer.Interval = 100;
                this.closeTimer.Start();
            }
        }

        #endregion

        /// <summary>
        /// 表示を止めてオーバーレイと一覧を閉じる
        /// </summary>
        private void endDisplay()
        {
            // Schedule checks stop first so a tick cannot call `closeControl` again during
            // shutdown. The null checks cover a start that failed partway.
            this.endCheckTimer.Stop();
            if (this.liveWorker != null) this.liveWorker.doEnd();
            if (this.transForm != null) this.transForm.Close();
            if (this.commentListBox != null) this.commentListBox.Close();
        }

        /// <summary>
        /// 実況を終了し、最後の実況履歴をメインプログラムに送る
        /// </summary>
        public void closeControl()
        {
            // The guard makes a repeated end (button, schedule or message) do nothing after the
            // first one.
            if (bClosed) return;
            this.lblStatus.Text = "";
            this.setControlEnabled(false);
            this.endDisplay();
            if (this.realiveHistory != null)
            {
                // The end time is stamped just before the history is sent, so the report carries
                // the moment the session ended.
                this.realiveHistory.endDate = DateTime.Now;
                RealiveEndMessage message = new RealiveEndMessage();
                message.realiveHistory = this.realiveHistory;
                message.historyId = this.realiveHistory.historyId;
                message.sendTcp(this.iniFileInfo.mainTcpPort);
            }
            else
            {
                // Not started yet: nothing to report, the box just closes.
                this.closeTimer.Interval = 100;
                this.closeTimer.Start();
            }
            // Set last; from now on `FormClosing` no longer cancels, so `closeTimer`'s `Close`
            // goes through.
            this.bClosed = true;
        }

        /// <summary>
        /// 開始できなかった実況を終了する。メインプログラムは-10001で失敗として記録し、-1で答える
        /// </summary>
        private void errorCloseControl()
        {
            // Does not check `bClosed`, and uses the `mainTcpPort` field because `iniFileInfo` may
            // not have arrived yet.
            this.endDisplay();
            RealiveErrorMessage errMessage = new RealiveErrorMessage();
            errMessage.errorCode = -10001;
            errMessage.tcpPort = this.tcpPort;
            errMessage.sendTcp(this.mainTcpPort);
            this.bClosed = true;
        }

        private void closeTimer_Tick(object sender, EventArgs e)
        {
            // Disabled on its first tick, so it fires once. The worker stops listening before the
            // form closes.
            this.closeTimer.Enabled = false;
            this.messageWorker.doEnd();
            this.Close();
        }

        /// <summary>
        /// 終了日時を自動終了に指定していれば、その時刻に終了する
        /// </summary>
        private void endCheckTimer_Tick(object sender, EventArgs e)
        {
            // Needs `realiveHistory`, which is why the timer starts only in `onRealiveStart`. With
            // `endDate` at 21:00:00, the first 1-second tick at or after that moment calls
            // `closeControl`, and that stops this timer.
            RealiveScheduleInfo scheduleInfo = this.realiveHistory.realiveInfo.scheduleInfo;
            if (scheduleInfo.once.isEndDate && scheduleInfo.once.autoEndMode && scheduleInfo.once.endDate <= DateTime.Now)
            {
                this.closeControl();
            }
        }

        private void RealiveControlBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the window ends the session like the end button; the box closes once the
            // main program has answered.
            if (!bClosed && e.CloseReason == CloseReason.UserClosing)
            {
                // Only a close by the user is cancelled and routed through the confirmation. If
                // the user answers No, the window stays open; closes for other reasons are not
                // cancelled.
                e.Cancel = true;
                btnEnd_Click(sender, e);
            }
        }

        #region ボタン

        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Nothing ends unless the user confirms with Yes.
            if (MessageDlgUtil.ShowConfirmMessage(this, "実況を終了しますか？", alert_title) == DialogResult.Yes)
            {
                this.closeControl();
            }
        }

        private void btnLayerSet_Click(object sender, EventArgs e)
        {
            // `CheckOnClick` toggles `Checked` before `Click` is raised, so `Checked` is already
            // the new state here.
            if (this.btnLayerSet.Checked)
            {
                this.transForm.setPositionMode();
            }
            else
            {
                this.transForm.setOverlayMode();
            }
        }

        private void btnPositionReset_Click(object sender, EventArgs e)
        {
            ApplicationInfo appInfo = this.realiveHistory.realiveInfo.appInfo;
            // A live application is used as it is; otherwise the main program is asked for it.
            if (appInfo.lockOnInfo == null || appInfo.lockOnInfo.LockOnProcess.HasExited)
            {
                // The reply arrives later through `onAppResponse`, which does the repositioning.
                RealiveAppRequestMessage message = new RealiveAppRequestMessage();
                message.tcpPort = this.tcpPort;
                message.sendTcp(this.iniFileInfo.mainTcpPort);
            }
            else
            {
                TransUtils.setFormPosition(this.transForm, appInfo);
                this.lblStatus.Text = "オーバーレイの位置をリセットしました。";
            }
        }

        private void btnCommentBox_Click(object sender, EventArgs e)
        {
            if (this.btnCommentBox.Checked)
            {
                // Unchecking only hides the list, so its contents survive. `endDisplay` is the
                // only place in this form that closes it.
                this.commentListBox.Show();
                this.commentListBox.Visible = true;
            }
            else
            {
                this.commentListBox.Visible = false;
            }
        }

        private void btnOption_Click(object sender, EventArgs e)
        {
            try
            {
                // On OK the whole history goes to the main program. `NGReset` runs only when the
                // dialog reports an NG change, while `commentInitReset` runs every time. Any
                // exception shows an error dialog.
                RealiveOptionDlg dialog = new RealiveOptionDlg(this.realiveHistory, this.liveWorker.optionInfo, this.orderDateTime);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    RealiveModifyMessage message = new RealiveModifyMessage();
                    message.realiveHistory = this.realiveHistory;
                    message.historyId = this.realiveHistory.historyId;
                    message.sendTcp(this.iniFileInfo.mainTcpPort);

                    if (dialog.ngModifyFlg)
                    {
                        this.liveWorker.NGReset();
                    }
                    this.liveWorker.commentInitReset();
                }
            }
            catch (Exception)
            {
                MessageDlgUtil.ShowErrorMessage(this, "実況設定の変更に失敗しました。", alert_title);
            }
        }

        private void btnThread_Click(object sender, EventArgs e)
        {
            ThreadInfo threadInfo = this.selectThread("実況するスレッドを選択してください。");
            // Unlike `onNextThreadRequest`, a cancel sends nothing here, and the status keeps the
            // prompt text that `selectThread` set.
            if (threadInfo == null) return;
            NichThreadInfoMessage message = new NichThreadInfoMessage();
            message.tcpPort = this.tcpPort;
            message.threadInfo = threadInfo;
            message.sendTcp(this.iniFileInfo.mainTcpPort);
            this.lblStatus.Text = "スレッドを変更しました。";
        }

        /// <summary>
        /// 実況中の板からスレッドを選ぶ(選ばなければnull)
        /// </summary>
        private ThreadInfo selectThread(string status)
        {
            // Set before the modal dialog opens, so the prompt is visible while the user chooses.
            this.lblStatus.Text = status;
            ThreadSelectDlg dialog = new ThreadSelectDlg(this.realiveHistory.realiveInfo.liveMedia.boardInfo);
            if (dialog.ShowDialog(this) != DialogResult.OK) return null;
            return dialog.threadInfo;
        }

        private void btnPost_Click(object sender, EventArgs e)
        {
            // Comments that are empty or only whitespace are not posted.
            string comment = this.txtComment.Text.Trim();
            if (comment.Length == 0) return;
            PostCommentRequestMessage message = new PostCommentRequestMessage();
            message.tcpPort = this.tcpPort;
            message.title = "";
            message.comment = comment;
            message.command = "";
            message.check184 = true;
            message.time = DateTimeUtils.getUnixTime(DateTime.Now);
            message.sendTcp(this.iniFileInfo.mainTcpPort);
            this.txtComment.Text = "";
            // Stays disabled until `onPostCommentResponse` arrives, so only one post can be
            // pending at a time.
            this.btnPost.Enabled = false;
            this.lblStatus.Text = "投稿中です...";
        }

        private void btnKeyword_Click(object sender, EventArgs e)
        {
            string keyword = this.txtKeyword.Text.Trim();
            // An empty keyword only shows a warning; nothing changes and nothing is sent.
            if (keyword.Length == 0)
            {
                MessageDlgUtil.ShowWarningMessage(this, "検索語を入力してください。", alert_title);
                return;
            }
            // The local history is updated before sending, so the history the main program
            // receives carries the new keyword.
            this.realiveHistory.realiveInfo.liveMedia.HashTag = keyword;
            TwitterSearchModifyMessage message = new TwitterSearchModifyMessage();
            message.tcpPort = this.tcpPort;
            message.realiveHistory = this.realiveHistory;
            message.sendTcp(this.iniFileInfo.mainTcpPort);
            this.lblStatus.Text = "検索語を変更しました。";
        }

        #endregion

        /// <summary>
        /// コメント一覧からNGを追加した
        /// </summary>
        public void onNGSetEvent(NGInfo ngInfo)
        {
            // Walks every comment received so far and marks only those that are not yet NG and
            // match the new entry. Flags are only ever set, never cleared.
            foreach (RealiveComment comment in this.liveWorker.allCommentList)
            {
                if (!comment.NGFlag && NGUtils.ngCheck(this.realiveHistory, comment, ngInfo))
                {
                    comment.NGFlag = true;
                }
            }
        }
    }
}
