/*
 * Runs the control window that replays a recorded live session over another application's window.
 * The constructor disables the controls, starts a RealiveMessageWorker listening on tcpPort, and
 * 100 ms later sends a start message to mainTcpPort. The reply arrives through onRealiveStart,
 * which builds the TransForm, HistoryWorker, CommentListBox and GraphView and then enables the
 * controls. The play buttons drive historyWorker, while the track bar, setTrackBar(int) and
 * setPosition(int) keep the bar value, the elapsed-time label, the comment position and the graph
 * line in step; the trackBarScroll flag stops playback updates from overwriting a position that is
 * being moved. Shutdown runs through closeControl or initErrorCloseControl, which tear down the
 * child windows and notify the main port; the form itself closes only when a later end or error
 * message starts closeTimer.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using DalvoDex.overlay.data;
using DalvoDex.overlay.message;
using DalvoDex.overlay.core;
using DalvoDex.overlay.utils;
using DalvoDex.share.advertise;

namespace DalvoDex.overlay
{
    public partial class HistoryControlBox : Form
    {
        /// <summary>
        /// Caption used for every confirmation and error dialog shown from this form.
        /// </summary>
        private const string alert_title = "DalvoDex Overlay";
        /// <summary>
        /// Overlay window created in onRealiveStart; it stays null before then, which is why the
        /// close paths check it.
        /// </summary>
        public TransForm transForm { get; private set; }
        /// <summary>
        /// Receives TCP messages on tcpPort and raises the on* events wired in the constructor;
        /// closeTimer_Tick stops it.
        /// </summary>
        public RealiveMessageWorker messageWorker { get; set; }

        /// <summary>
        /// True while playTrackBar_Scroll or setPosition(int) is moving the position, so that
        /// setTrackBar(int), called during playback, leaves the bar alone in that window.
        /// </summary>
        private bool trackBarScroll; //トラックバーの操作中かどうか

        /// <summary>
        /// Taken once at construction; every share-level check and the option dialog compare
        /// against this time instead of the current time.
        /// </summary>
        private DateTime orderDateTime; //拡張機能のチェック時間

        /// <summary>
        /// Stops repeated Play or Pause clicks from calling doStart or doPause twice in a row.
        /// </summary>
        private bool isPlaying; //実況再生中かどうか
        private bool isPause; //一時停止中かどうか

        /// <summary>
        /// Session received in onRealiveStart; null before, which btnPositionReset_Click and
        /// onOptionModify test for.
        /// </summary>
        public RealiveHistory realiveHistory { get; set; }
        public HistoryWorker historyWorker { get; private set; }

        /// <summary>
        /// This form's own listening port; it is sent in outgoing messages so that the main process
        /// can reply here.
        /// </summary>
        private int tcpPort;

        /// <summary>
        /// Set as the last step of closeControl and initErrorCloseControl; repeated calls then
        /// return at once, and later end or error messages start closeTimer instead.
        /// </summary>
        private bool bClosed;

        /// <summary>
        /// One instance is shared by tcAdsenseControl1 and historyWorker and is ended in both close
        /// paths.
        /// </summary>
        private AdsenseWorker adsenseWorker;

        /// <summary>
        /// Created lazily by btnGraph_Click or setGraphView; null means no graph window exists.
        /// </summary>
        private GraphView graphView;

        /// <summary>
        /// Blocks a second position reset while a RealiveAppRequestMessage is waiting for its
        /// reply; cleared by a direct reset or by onAppResponse.
        /// </summary>
        private bool bReset; //リセット中

        /// <summary>
        /// Comes with the start or error message; its mainTcpPort is used for every message after
        /// the first one.
        /// </summary>
        private IniFileInfo iniFileInfo;
        /// <summary>
        /// Used only for the initial start message; later messages go to iniFileInfo.mainTcpPort.
        /// </summary>
        private int mainTcpPort;

        /// <summary>
        /// The steps run in order: controls are disabled before listening begins, so no playback
        /// button works until a session arrives.
        /// </summary>
        public HistoryControlBox(int tcpPort, int mainTcpPort)
        {
            InitializeComponent();

            // Fixed here so that share-level results don't change during the life of the window.
            this.orderDateTime = DateTime.Now;

            this.tcpPort = tcpPort;
            this.mainTcpPort = mainTcpPort;

            //初期化と広告の枠(コントロールボックスにクリックイベントをセットするか調べる)
            TenUtils.initialize();

            this.controlDisabled();

            //メッセージワーカーのリスナーを登録
            this.messageWorker = new RealiveMessageWorker(this, tcpPort);
            this.messageWorker.onRealiveStart += onRealiveStart;
            this.messageWorker.onAppResponse += onAppResponse;
            this.messageWorker.onRealiveEnd += onRealiveEnd;
            this.messageWorker.onRealiveError += onRealiveError;
            this.messageWorker.onOptionModify += onOptionModify;
            // The handlers are attached before doStart, so they are in place when listening
            // begins.
            this.messageWorker.doStart();

            adsenseWorker = new AdsenseWorker();
            adsenseWorker.init();

            adsenseWorker.initOverlay();

            // The same worker is later handed to historyWorker in onRealiveStart.
            this.setAdsenseWorker(adsenseWorker);

            // Fits the window height to its docked parts.
            this.setCommentForm();

            bClosed = false;
            bReset = false;

            //起動メッセージ
            Timer startTimer = new Timer();
            // A one-shot WinForms timer, so the start message goes out from the UI message loop
            // after the constructor has returned and the listener is running.
            startTimer.Interval = 100;
            startTimer.Tick += (sender, args) =>
            {
                // Stopped first so the tick runs only once.
                startTimer.Stop();
                var message = new RealiveStartMessage();
                // Carries this form's port so that the main process knows where to send
                // RealiveStartMessage back.
                message.tcpPort = this.tcpPort;
                message.sendTcp(mainTcpPort);
            };
            startTimer.Start();
        }

        /// <summary>
        /// Waiting state before a session exists: status text is shown and the playback buttons,
        /// graph button and track bar are disabled; btnOption, btnAmazon and btnHelp are not
        /// touched.
        /// </summary>
        private void controlDisabled()
        {
            this.lblStatus.Text = "ただ今実況準備中です...";

            this.btnPause.Enabled = false;
            this.btnLayerSet.Enabled = false;
            this.btnPositionReset.Enabled = false;
            this.btnCommentBox.Enabled = false;
            this.btnPlay.Enabled = false;
            this.btnLivePause.Enabled = false;
            this.btnPause.Enabled = false;
            this.btnGraph.Enabled = false;

            this.playTrackBar.Enabled = false;
        }

        /// <summary>
        /// Disables the same controls as controlDisabled with closing text; both close paths call
        /// it before any teardown.
        /// </summary>
        private void controlClosing()
        {
            this.lblStatus.Text = "ただ今終了処理中です...";

            this.btnPause.Enabled = false;
            this.btnLayerSet.Enabled = false;
            this.btnPositionReset.Enabled = false;
            this.btnCommentBox.Enabled = false;
            this.btnPlay.Enabled = false;
            this.btnLivePause.Enabled = false;
            this.btnPause.Enabled = false;
            this.btnGraph.Enabled = false;

            this.playTrackBar.Enabled = false;

        }

        /// <summary>
        /// Needs realiveHistory, so it is only called from onRealiveStart after that field is set.
        /// The graph button follows the share-level-3 check against orderDateTime, while the other
        /// controls are enabled unconditionally.
        /// </summary>
        private void controlBoxEnabled()
        {
            this.btnPause.Enabled = true;
            this.btnLayerSet.Enabled = true;
            this.btnPositionReset.Enabled = true;
            this.btnCommentBox.Enabled = true;
            this.btnPlay.Enabled = true;
            this.btnLivePause.Enabled = true;
            this.btnPause.Enabled = true;

            this.playTrackBar.Enabled = true;

            //共有3のチェック
            if (ShareCodeUtils.isShareLevel3(realiveHistory.optionInfo, this.orderDateTime))
            {
                this.btnGraph.Enabled = true;
            }
            else
            {
                this.btnGraph.Enabled = false;
            }
        }

        /// <summary>
        /// The new client height is the sum of the four docked areas, and the width is kept. With
        /// the designer sizes this is 25 + 22 + 36 + 65 = 148 at width 520.
        /// </summary>
        private void setCommentForm()
        {
            var newSize = new Size(this.ClientSize.Width,
            this.toolControl.Height + 
            this.statusStrip1.Height +
            this.tcAdsenseControl1.Height+this.panelRealiveArea.Height
            
            );

            this.ClientSize = newSize;
        }

        /// <summary>
        /// Maximum is the whole seconds from startDate to endDate, with fractions cut off by the
        /// int cast. Ticks fall every 3600 s, or one tick spans the whole bar when the session is
        /// shorter than an hour. For example, a 5400 s session gives Maximum 5400, TickFrequency
        /// 3600, and a total label of 01:30:00, built by turning the span's ticks into a DateTime.
        /// </summary>
        private void setTrackBar()
        {
            this.playTrackBar.Minimum = 0;
            TimeSpan timeSpan = historyWorker.realiveHistory.endDate - historyWorker.realiveHistory.startDate;
            this.playTrackBar.Maximum = (int)timeSpan.TotalSeconds;
            if (this.playTrackBar.Maximum < 3600)
            {
                this.playTrackBar.TickFrequency = this.playTrackBar.Maximum;
            }
            else
            {
                this.playTrackBar.TickFrequency = 3600;
            }

            this.lblTotalTime.Text = new DateTime(timeSpan.Ticks).ToString("HH:mm:ss");
        }

        /// <summary>
        /// The worker is assigned before init so the control initialises with it.
        /// </summary>
        public void setAdsenseWorker(AdsenseWorker adsenseWorker)
        {
            this.tcAdsenseControl1.adsenseWorker = adsenseWorker;
            this.tcAdsenseControl1.init();
        }


        /// <summary>
        /// On Yes only closeControl runs, and any exception from it becomes an error dialog. The
        /// window stays open until the main process answers with an end message and closeTimer
        /// fires.
        /// </summary>
        private void btnPause_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageDlgUtil.ShowConfirmMessage(this, "実況を中止しますか？", alert_title) == DialogResult.Yes)
                {

                    this.closeControl();

                }
            }
            catch (Exception ex)
            {
                MessageDlgUtil.ShowErrorMessage(this, "実況履歴の終了時にエラーが発生しました。", alert_title);
            }

        }

        /// <summary>
        /// コントロールボックスを自ら終了する場合
        /// </summary>
        public void closeControl()
        {
            // Makes closing idempotent, since bClosed is set only at the end.
            if (bClosed) return;

            // Teardown order: disable controls, stop ads, save the graph's form info and close it,
            // end the worker, close the overlay and comment list, and last notify the main port.
            // It reads realiveHistory and iniFileInfo, which are set in onRealiveStart.
            this.clearStatus();
            this.controlClosing();

            this.tcAdsenseControl1.close();
            this.adsenseWorker.end();

            if (graphView != null)
            {
                // The graph's form info is stored before Close, which only this normal close path
                // does.
                this.graphView.setFormInfo();
                this.graphView.Close();
                this.graphView = null;
            }
            if (this.historyWorker != null)
            {
                this.historyWorker.doEnd();
            }
            if (this.transForm != null)
            {
                this.transForm.Close();
            }
            if (this.commentListBox != null)
            {
                this.commentListBox.Close();
            }



            // The end message carries the whole history and its id, so the main process gets the
            // final state.
            RealiveEndMessage message = new RealiveEndMessage();
            message.realiveHistory = this.realiveHistory;
            message.historyId = realiveHistory.historyId;

            message.sendTcp(iniFileInfo.mainTcpPort);

            this.bClosed = true;
        }

        /// <summary>
        /// コントロールボックスを初期化エラーの場合終了
        /// </summary>
        public void initErrorCloseControl()
        {
            // Same teardown as closeControl, except that the graph is closed without setFormInfo
            // and a RealiveErrorMessage with a fixed error code and this form's port is sent
            // instead of the history.
            if (bClosed) return;

            this.clearStatus();
            this.controlClosing();

            this.tcAdsenseControl1.close();
            this.adsenseWorker.end();
            if (this.graphView != null)
            {
                this.graphView.Close();
                this.graphView = null;
            }
            if (this.historyWorker != null)
            {
                this.historyWorker.doEnd();
            }
            if (this.transForm != null)
            {
                this.transForm.Close();
            }
            if (this.commentListBox != null)
            {
                this.commentListBox.Close();
            }


            RealiveErrorMessage message = new RealiveErrorMessage();
            message.errorCode = -20001;
            message.tcpPort = this.tcpPort;

            message.sendTcp(iniFileInfo.mainTcpPort);

            this.bClosed = true;
        }

        private void clearStatus()
        {
            this.lblStatus.Text = "";
        }


        public void setLabelStatus(String text)
        {
            this.lblStatus.Text = text;
        }

        public void setPosition() { }


        /// <summary>
        /// doStart runs only when not already playing. If it throws, isPlaying stays false, so the
        /// next click tries again; the failure shows in the status label.
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            try
            {

                this.clearStatus();
                if (!isPlaying)
                {
                    historyWorker.doStart();
                    isPlaying = true;

                }
                this.lblStatus.Text = "実況再生中です。";
            }
            catch (Exception ex)
            {
                this.lblStatus.Text = "実況再生に失敗しました。";
            }
        }

        /// <summary>
        /// Mirrors btnPlay_Click: doPause runs only while playing, and a failure leaves isPlaying
        /// unchanged.
        /// </summary>
        private void btnLivePause_Click(object sender, EventArgs e)
        {
            try
            {
                this.clearStatus();
                if (isPlaying)
                {
                    historyWorker.doPause();
                    isPlaying = false;
                }
                this.lblStatus.Text = "実況一時停止";
            }
            catch (Exception ex)
            {
                this.lblStatus.Text = "実況一時停止に失敗しました。";
            }
        }

        /// <summary>
        /// 設定位置を移動するか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLayerSet_Click(object sender, EventArgs e)
        {
            // Because the button has CheckOnClick, Checked already holds the new state when Click
            // fires: checked switches the overlay to position mode, and unchecked returns it to
            // overlay mode.
            this.clearStatus();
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
            // bReset stays true while a request to the main process is outstanding, so clicks in
            // that window do nothing.
            if (bReset) return;

            if (realiveHistory == null) return;

            bReset = true;

            this.clearStatus();

            //位置情報の再取得
            ApplicationInfo appInfo = this.realiveHistory.realiveInfo.appInfo;

            // If the lock-on info is missing or its process has exited, the position cannot be
            // computed here. The main process is asked for the application process, and
            // onAppResponse completes the reset and clears bReset.
            bool bError = false;
            //アプリプロセスの取得ができなければ、オーバーレイのプロセスに取得依頼
            if (appInfo.lockOnInfo == null)
            {
                bError = true;
            }
            else if (appInfo.lockOnInfo.LockOnProcess.HasExited)
            {
                bError = true;
            }

            if (bError)
            {
                RealiveAppRequestMessage message = new RealiveAppRequestMessage();
                message.tcpPort = this.tcpPort;
                message.sendTcp(this.iniFileInfo.mainTcpPort);
            }
            else
            {
                // Direct path: the overlay is repositioned from the current lock-on info and
                // bReset is cleared at once.
                TransUtils.setFormPosition(this.transForm, this.historyWorker.realiveInfo.appInfo);
                this.lblStatus.Text = "オーバーレイの位置をリセットしました。";

                bReset = false;
            }

                
        }

        /// <summary>
        /// トラックバーを操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void playTrackBar_Scroll(object sender, EventArgs e)
        {
            // Raised only while the track bar is on, which requires historyWorker. The bar value
            // is seconds from startDate; for example, value 125 moves comments to startDate + 125
            // s and shows 00:02:05. The flag blocks setTrackBar(int) until this handler finishes.
            this.trackBarScroll = true;
            int val = this.playTrackBar.Value;
            DateTime nowTime = historyWorker.realiveHistory.startDate.AddSeconds(val);
            TimeSpan timeSpan = nowTime - historyWorker.realiveHistory.startDate;
            this.lblCurrentTime.Text = new DateTime(timeSpan.Ticks).ToString("HH:mm:ss");

            //Graphの移動

            //コメントを移動
            historyWorker.changePosition(nowTime);
            if (graphView != null)
            {
                // The graph line moves whenever a graph exists, even if it is hidden.
                graphView.movePlayLine(val);
            }
            this.trackBarScroll = false;
        }

        /// <summary>
        /// 再生されてる時はこちら
        /// </summary>
        /// <param name="pos"></param>
        public void setTrackBar(int pos)
        {
            // Ignored while a manual move is in progress. pos must lie within 0..Maximum, because
            // TrackBar.Value throws ArgumentOutOfRangeException outside that range.
            if (!this.trackBarScroll)
            {
                this.playTrackBar.Value = pos;

                DateTime nowTime = historyWorker.realiveHistory.startDate.AddSeconds(pos);
                TimeSpan timeSpan = nowTime - historyWorker.realiveHistory.startDate;
                this.lblCurrentTime.Text = new DateTime(timeSpan.Ticks).ToString("HH:mm:ss");

                //Graphの移動
                if (graphView != null && graphView.Visible)
                {
                    graphView.movePlayLine(pos);
                }
            }
        }

        /// <summary>
        /// コメント一覧の表示
        /// </summary>
        public CommentListBox commentListBox { get; private set; }

        /// <summary>
        /// Current bar value, meaning seconds elapsed since startDate.
        /// </summary>
        public int currentPosition
        {
            get
            {
                return playTrackBar.Value;
            }
        }

        private void btnCommentBox_Click(object sender, EventArgs e)
        {
            // The button has CheckOnClick, so Checked is already the new state. Unchecking only
            // hides the list, so it keeps its contents for the next show.
            if (this.btnCommentBox.Checked)
            {
                commentListBox.Show();
                commentListBox.Visible = true;
            }
            else
            {
                commentListBox.Visible = false;
            }
        }


        private void btnAmazon_Click(object sender, EventArgs e)
        {
            // Any exception from TenUtils.goToAmazon is swallowed, so this button never shows an
            // error.
            try
            {
                TenUtils.goToAmazon();
            }
            catch
            {
                //何もしない
            }
        }

        /// <summary>
        /// 実況開始のメッセージ
        /// </summary>
        /// <param name="message"></param>
        public void onRealiveStart(RealiveStartMessage message)
        {
            // A start message without a history is ignored, and the form stays in its waiting
            // state.
            if (message.realiveHistory == null)
            {
                return;
            }


            this.realiveHistory = message.realiveHistory;
            this.realiveHistory.realiveInfo.appInfo.lockOnInfo = null;//処理終了後はLockOnInfoを操作しない
            this.realiveHistory.realiveInfo.realiveHistory = this.realiveHistory;
            // Later messages are sent to this iniFileInfo's mainTcpPort.
            this.iniFileInfo = message.iniFileInfo;

            //共有情報の分析
            try
            {
                // Any failure while analysing the share code is treated as having no share code,
                // which leaves the graph button disabled.
                if (this.realiveHistory.optionInfo.shareCode != null)
                {
                    this.realiveHistory.optionInfo.shareCodeAnalyze = ShareCodeUtils.shareCodeAnalyze(this.realiveHistory.optionInfo.shareCode);
                    this.realiveHistory.optionInfo.isShareWare = true;
                }
                else
                {
                    this.realiveHistory.optionInfo.shareCodeAnalyze = null;
                    this.realiveHistory.optionInfo.isShareWare = false;
                }
            }
            catch
            {
                this.realiveHistory.optionInfo.shareCodeAnalyze = null;
                this.realiveHistory.optionInfo.isShareWare = false;
            }

            // Process.GetProcessById throws when no process has that id, and the exception is not
            // caught here.
            Process appProcess = System.Diagnostics.Process.GetProcessById(message.appProcessId);
            this.realiveHistory.realiveInfo.appInfo.createLockOnInfo(appProcess, appProcess.MainWindowHandle);

            // The TransForm is created before the HistoryWorker because the worker takes it, and
            // adsenseWorker is assigned before init.
            this.transForm = new TransForm();

            //実況ワーカーの初期化
            this.historyWorker = new HistoryWorker(this.realiveHistory, this.transForm);
            this.historyWorker.adsenseWorker = adsenseWorker;
            this.historyWorker.init();


            this.historyWorker.controlBox = this;
            this.Text = "実況履歴コントロールボックス【実況名：" + this.historyWorker.realiveInfo.RealiveName + "】";
            // controlBoxEnabled reads realiveHistory.optionInfo, which was prepared above.
            this.controlBoxEnabled();

            //コメント一覧
            this.commentListBox = new CommentListBox(this.historyWorker.optionInfo, this.realiveHistory);
            this.commentListBox.Text = "コメント【実況名：" + this.historyWorker.realiveInfo.RealiveName + "】";
            // Clicks on the comment list window go to the worker's pause handler, and NG rules
            // chosen there go to onNGSetEvent.
            this.commentListBox.Click += this.historyWorker.btnPause_Click;
            this.commentListBox.onNGSet += this.onNGSetEvent;

            this.historyWorker.commentListBox = this.commentListBox;

            // setTrackBar() reads historyWorker.realiveHistory, so it has to run after the worker
            // is created.
            this.setTrackBar();

            this.trackBarScroll = false;

            this.isPlaying = false;
            this.isPause = false;

            // Owned windows stay above this form and are minimized and closed along with it.
            this.transForm.Owner = this;
            this.commentListBox.Owner = this;

            // If before() succeeds, the modal OpenForm blocks until it is closed; after that the
            // graph is built, labels are filled and the user is asked to press Play. On failure
            // the error is shown and closeControl sends the end message.
            if (this.historyWorker.before())
            {
                this.Focus();


                OpenForm openForm = new OpenForm(this, this.historyWorker);
                openForm.ShowDialog();

                this.setGraphView();


                // Shows the count of the worker's commentList.
                this.lblCommentCount.Text = this.historyWorker.commentList.Count.ToString();
                this.lblStartDate.Text = this.realiveHistory.startDate.ToString("yyyy/MM/dd HH:mm:ss");
                this.realiveHistory.isPlaying = true;


                this.setLabelStatus("実況準備ができたら、再生ボタンをクリックしてください。");

                this.Invalidate();//背景を消すため

            }

            else
            {
                MessageDlgUtil.ShowErrorMessage(this, "実況履歴の開始に失敗しました。", alert_title);

                this.closeControl();

                return;
            }

        }


        /// <summary>
        /// 実況終了のメッセージ
        /// </summary>
        /// <param name="message"></param>
        public void onRealiveEnd(RealiveEndMessage message)
        {
            // The first end message runs the normal teardown. One arriving after closing, such as
            // the main process answering closeControl's end message, starts closeTimer, which
            // closes the form 100 ms later.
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
        /// エラーのメッセージ
        /// </summary>
        /// <param name="message"></param>
        public void onRealiveError(RealiveErrorMessage message)
        {
            // Every code other than the initialisation error is ignored.
            int errorCode = message.errorCode;


            //初期化エラーのみ処理
            if (errorCode != -2)
            {
                return;
            }

            // Taken from this message, so initErrorCloseControl has a main port even when no start
            // message set iniFileInfo.
            this.iniFileInfo = message.iniFileInfo;

            if (!bClosed)
            {
                this.initErrorCloseControl();
            }
            else
            {
                this.closeTimer.Interval = 100;
                this.closeTimer.Start();
            }

        }

        /// <summary>
        /// オプション変更
        /// </summary>
        /// <param name="message"></param>
        public void onOptionModify(OptionModifyMessage message)
        {
            // Ignored before a session exists. The NG list is replaced and reapplied through
            // NGReset.
            if (realiveHistory != null)
            {
                //optionInfoの上書き
                this.realiveHistory.optionInfo.ngList = message.optionInfo.ngList;
                if (this.historyWorker != null)
                {
                    this.historyWorker.NGReset();
                }
                string oldShareCode = this.realiveHistory.optionInfo.shareCode;
                this.realiveHistory.optionInfo.shareCode = message.optionInfo.shareCode;
                //共有ワーデの変更
                try
                {
                    // The share code is re-analysed only when its value changes; string !=
                    // compares contents. A failed analysis clears share status.
                    if (oldShareCode != this.realiveHistory.optionInfo.shareCode)
                    {
                        if (this.realiveHistory.optionInfo.shareCode != null)
                        {
                            this.realiveHistory.optionInfo.shareCodeAnalyze = ShareCodeUtils.shareCodeAnalyze(this.realiveHistory.optionInfo.shareCode);
                            this.realiveHistory.optionInfo.isShareWare = true;
                        }
                        else
                        {
                            this.realiveHistory.optionInfo.shareCodeAnalyze = null;
                            this.realiveHistory.optionInfo.isShareWare = false;
                        }
                    }

                }
                catch
                {
                    this.realiveHistory.optionInfo.shareCodeAnalyze = null;
                    this.realiveHistory.optionInfo.isShareWare = false;
                }

                //共有3のチェック
                if (ShareCodeUtils.isShareLevel3(this.realiveHistory.optionInfo, this.orderDateTime))
                {
                    this.btnGraph.Enabled = true;
                    this.setGraphView();
                }
                else
                {
                    this.btnGraph.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Answers the RealiveAppRequestMessage sent by btnPositionReset_Click: it builds lock-on
        /// info from the reported process, repositions the overlay and releases bReset.
        /// </summary>
        public void onAppResponse(RealiveAppResponseMessage message)
        {

            //ゲームプロセスの作成
            Process proc = System.Diagnostics.Process.GetProcessById(message.appProcessId);
            if (proc == null)
            {
                this.lblStatus.Text = "プロセスの初期化に失敗しました。";
                this.bReset = false;
                return;
            }

            realiveHistory.realiveInfo.appInfo.createLockOnInfo(proc, proc.MainWindowHandle);

            TransUtils.setFormPosition(this.transForm, this.historyWorker.realiveInfo.appInfo);
            this.lblStatus.Text = "オーバーレイの位置をリセットしました。";

            this.bReset = false;

        }

        private void closeTimer_Tick(object sender, EventArgs e)
        {
            // Disabled first so the tick runs only once. The listener is stopped before the form
            // closes.
            this.closeTimer.Enabled = false;

            messageWorker.doEnd();
            this.Close();
        }

        /// <summary>
        /// 秒指定で高速移動
        /// </summary>
        /// <param name="sec"></param>
        public void setPosition(int sec)
        {
            this.trackBarScroll = true;
            this.playTrackBar.Value = sec;
            int val = this.playTrackBar.Value;
            DateTime nowTime = historyWorker.realiveHistory.startDate.AddSeconds(val);
            TimeSpan timeSpan = nowTime - historyWorker.realiveHistory.startDate;
            this.lblCurrentTime.Text = new DateTime(timeSpan.Ticks).ToString("HH:mm:ss");

            //Graphの移動

            //コメントを移動
            historyWorker.changePosition(nowTime);
            if (graphView != null)
            {
                graphView.movePlayLine(val);
            }
            this.trackBarScroll = false;
        }

        /// <summary>
        /// The graph is created on first check and only hidden on uncheck, so it stays alive for
        /// closeControl to save and close.
        /// </summary>
        private void btnGraph_Click(object sender, EventArgs e)
        {
            if (this.btnGraph.Checked)
            {
                if (graphView == null)
                {
                    this.graphView = new GraphView(this, historyWorker);

                }

                graphView.Show();
            }
            else
            {
                if (graphView != null)
                {
                    graphView.Visible = false;
                }
            }
        }

        /// <summary>
        /// Does nothing before a worker exists. It reuses an existing graph by rebinding it to the
        /// current worker, and init runs in both cases. It is called after OpenForm and when share
        /// level 3 is granted.
        /// </summary>
        private void setGraphView()
        {
            if (historyWorker == null) return;

            if (graphView == null)
            {
                this.graphView = new GraphView(this, historyWorker);

            }
            else
            {
                graphView.historyWorker = historyWorker;
            }

            graphView.init();

        }

        private void btnOption_Click(object sender, EventArgs e)
        {
            try
            {

                HistoryOptionDlg dialog = new HistoryOptionDlg(this.historyWorker.realiveHistory, this.historyWorker.optionInfo, this.orderDateTime);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // After OK, the edited history is sent to the main port with its id.
                    RealiveModifyMessage message = new RealiveModifyMessage();
                    message.realiveHistory = this.realiveHistory;
                    message.historyId = this.realiveHistory.historyId;
                    message.sendTcp(this.iniFileInfo.mainTcpPort);

                    // NG edits need a full NGReset and a graph rebuild; any other change only
                    // passes the new options to the graph.
                    if (dialog.ngModifyFlg)
                    {
                        //NGのリセット
                        this.historyWorker.NGReset();
                        if (this.graphView != null)
                        {
                            this.graphView.init();
                        }
                    }
                    else
                    {
                        if (this.graphView != null)
                        {
                            this.graphView.setChangeOptionInfo();
                        }
                    }
                    //反映
                    if (dialog.isFontModify)
                    {
                        //コメントのフォントを初期化
                        lblStatus.Text = "コメントの再初期化中...";
                        this.historyWorker.commentInitReset();
                        lblStatus.Text = "コメントの再初期化が終了しました。";
                    }
                    else if (dialog.isFontColorModify)
                    {
                        //コメントのフォントの色
                        //ログインユーザーごとに上書き
                        this.historyWorker.commentColorReset();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageDlgUtil.ShowErrorMessage(this, "実況履歴オプションの設定に失敗しました。", alert_title);
            }
        }

        /// <summary>
        /// 実況オブジェクトへの設定
        /// </summary>
        /// <param name="ngInfo"></param>
        public void onNGSetEvent(NGInfo ngInfo)
        {
            // Checks one new NG rule against each comment that is not yet flagged. Flags are only
            // ever set here, never cleared.
            bool isModify = false;
            foreach (RealiveComment comment in this.historyWorker.allCommentList)
            {
                if (!comment.NGFlag)
                {
                    //コメントのNGチェック
                    if (NGUtils.ngCheck(this.realiveHistory, comment, ngInfo))
                    {
                        comment.NGFlag = true;
                        isModify = true;
                    }

                    // Lets the window keep processing messages while a long comment list is
                    // scanned.
                    Application.DoEvents();
                }
            }

            //グラフの再初期化
            if (isModify)
            {
                if (this.graphView != null)
                {
                    this.graphView.init();
                }
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the manual page for this screen through HelpUtils.
            HelpUtils.show("http://manual.example/overlay_manual8");
        }
    }
}
