/*
 * Dialog that builds a new RealiveInfo entry or edits an existing one. An entry holds a live name,
 * a target application with an overlay rectangle, a start and end schedule, a run mode, a category
 * and one live media source: a 2ch board and thread search, a Twitter search word, or a Nico
 * Jikkyo channel. The three constructors fill the private appInfo and scheduleInfo working objects
 * and the public selection properties, then push them into the controls through the init methods,
 * while checkbox and combo handlers keep dependent controls enabled or forced on. The overlay
 * buttons start or reuse the target process through TransUtils and show an OverlayForm, whose
 * bounds become the stored rectangle. Only btnOk_Click writes the controls back into realiveInfo
 * and sets DialogResult.OK, and only when validate returns null; NewRealive_FormClosing then
 * closes the overlay and may call MainForm.applicationClose.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Quarivex.lib.lib2ch;
using DalvoDex.overlay.data;
using DalvoDex.overlay.lib.data;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay {
    /// <summary>
    /// Overlay新規実況設定ウィンドウ
    /// </summary>
    public partial class NewRealive : Form {
        /// <summary>オーバーレイウィンドウ</summary>
        private OverlayForm overlayForm = null;
        /// <summary>メインフォーム</summary>
        private MainForm mainForm = null;

        /// <summary>ダイアログアラートタイトル</summary>
        private const string alart_title = "実況設定";

        /// <summary>ルートカテゴリ</summary>
        private const string ROOT_CATEGORY = "ルートカテゴリ";

        /// <summary>固定表示モード</summary>
        private const int cmb_index_appfixed = 0;
        /// <summary>左上基点の固定表示モード</summary>
        private const int cmb_index_bothlefttop = 1;
        /// <summary>右下機点の固定表示モード</summary>
        private const int cmb_index_bothrightbottom = 2;
        /// <summary>Top基点の固定表示モード</summary>
        private const int cmb_index_topfixed = 3;
        /// <summary>Bottom基点の固定表示モード</summary>
        private const int cmb_index_bottomfixed = 4;

        /// <summary>実行モード：ノーマル</summary>
        private const int cmb_runmode_normal = 0;
        /// <summary>実行モード：サイレント</summary>
        private const int cmb_runmode_silent = 1;

        /// <summary> 掲示板情報</summary>
        public Board2chInfo selectBoard { get; set; }

        /// <summary> カテゴリ情報 </summary>
        public RealiveHistory category { get; set; }

        /// <summary>アプリケーション情報</summary>
        private ApplicationInfo appInfo;

        /// <summary>実況スケジュール情報</summary>
        private RealiveScheduleInfo scheduleInfo;

        /// <summary>編集モード時の実況情報</summary>
        public RealiveInfo realiveInfo { get; set; }

        /// <summary>ニコ実チャンネル情報</summary>
        public NicoLiveAPI.NicoChannelListInfo selectChannelListInfo { get; set; }
		
        /// <summary>
        /// コンストラクタ：新規実況作成
        /// </summary>
        /// <param name="mainForm">【I】メインフォーム</param>
        public NewRealive(MainForm mainForm) {
            // InitializeComponent must run first because every later step writes to the controls
            // it creates, and it also wires the change handlers that the value assignments below
            // then raise.
            InitializeComponent();

            this.mainForm = mainForm;
            selectBoard = null;
            selectChannelListInfo = null;
            category = null;
            this.txtCategoryName.Text = ROOT_CATEGORY;
            // A new entry starts from a freshly constructed ApplicationInfo and
            // RealiveScheduleInfo, so the schedule defaults below come from initScheduleInfo's
            // else branches.
            this.appInfo = new ApplicationInfo();
            this.scheduleInfo = new RealiveScheduleInfo();

            this.txtRealiveName.Text = "";

            // initRunMode runs before initScheduleInfo because setRunModeEnabled, reached from
            // initScheduleInfo, reads cmbRunMode.SelectedIndex to decide whether the date and auto
            // checkboxes are forced on.
            this.initRunMode();
            this.initAppInfo();
            this.initScheduleInfo();
            this.setLiveMediaEnabled();
            // The overlay toggle stays disabled until ShowOverlayForm has created an overlay to
            // show or hide.
            this.btnViewOverlay.Text = "非表示";
            this.btnViewOverlay.Enabled = false;
        }

        /// <summary>
        /// コンストラクタ：テンプレートから新規実況作成
        /// </summary>
        /// <param name="mainForm">【I】メインフォーム</param>
        /// <param name="templateInfo">【I】テンプレート情報</param>
        public NewRealive(MainForm mainForm, TemplateInfo templateInfo) {
            InitializeComponent();

            this.mainForm = mainForm;
            selectBoard = null;
            selectChannelListInfo = null;
            category = null;
            this.txtCategoryName.Text = ROOT_CATEGORY;
            // The app path, arguments, rectangle and position mode come from what basicClone
            // returns for the template's appInfo; the schedule, name and media start empty, as for
            // a new entry.
            this.appInfo = templateInfo.appInfo.basicClone();
            this.scheduleInfo = new RealiveScheduleInfo();

            this.txtRealiveName.Text = "";

            this.initRunMode();
            this.initAppInfo(this.appInfo);
            this.initScheduleInfo();
            this.setLiveMediaEnabled();
            this.btnViewOverlay.Text = "非表示";
            this.btnViewOverlay.Enabled = false;
        }

        /// <summary>
        /// コンストラクタ：企画実況編集
        /// </summary>
        /// <param name="mainForm">【I】メインフォーム</param>
        /// <param name="realiveInfo">【I】選択実況情報</param>
        public NewRealive(MainForm mainForm, RealiveInfo realiveInfo) {
            InitializeComponent();

            this.mainForm = mainForm;
            // realiveInfo is assigned before initRunMode because that method reads the saved run
            // mode from it.
            this.realiveInfo = realiveInfo;

            this.initRunMode();

            // Both selections are copied from the entry whatever its media; setLiveMedia below
            // assigns again the one that matches the entry's media.
            this.selectBoard = realiveInfo.liveMedia.boardInfo;
            this.selectChannelListInfo = realiveInfo.liveMedia.channelListInfo;
            // A null category means the entry sits at the root, shown with the ROOT_CATEGORY text;
            // otherwise the stored value is looked up through mainForm.historyList.convertCategory
            // and shown as its tree name.
            if (realiveInfo.category != null) {
                this.category = this.mainForm.historyList.convertCategory(realiveInfo.category);
                this.txtCategoryName.Text = this.category.getCategoryTreeName();
            }
            else {
                this.category = null;
                this.txtCategoryName.Text = ROOT_CATEGORY;
            }
            // The form edits what basicClone and clone return; btnOk_Click attaches these objects
            // to realiveInfo only after validation passes.
            this.appInfo = realiveInfo.appInfo.basicClone();
            this.scheduleInfo = realiveInfo.scheduleInfo.clone();

            this.txtRealiveName.Text = realiveInfo.RealiveName;

            this.initAppInfo(this.appInfo);
            this.initScheduleInfo();
            // setLiveMedia checks the saved media's radio, whose handler updates the enabled
            // states; setLiveMediaEnabled is still called after it because radio2ch is checked by
            // default, so choosing 2ch raises no CheckedChanged.
            this.setLiveMedia(realiveInfo);
            this.setLiveMediaEnabled();
            this.btnViewOverlay.Text = "非表示";
            this.btnViewOverlay.Enabled = false;
        }
		
        #region 初期化処理
        /// <summary>
        /// 実行モード設定の初期化
        /// </summary>
        private void initRunMode() {
            // The run-mode combo opens only when ShareCodeUtils.isShareLevel4 accepts the main
            // form's options at the current time; otherwise it is fixed on normal and disabled,
            // and NewRealive_Shown reports this for entries saved as silent.
            if (ShareCodeUtils.isShareLevel4(this.mainForm.optionInfo, DateTime.Now)) {
                this.cmbRunMode.Enabled = true;

                // realiveInfo is set only by the edit constructor before this call, so new and
                // template entries start at normal.
                if (this.realiveInfo != null) {
                    switch (this.realiveInfo.realiveRunMode) {
                        case RealiveRunMode.normal:
                            this.cmbRunMode.SelectedIndex = cmb_runmode_normal;
                            break;
                        case RealiveRunMode.silent:
                            this.cmbRunMode.SelectedIndex = cmb_runmode_silent;
                            break;
                    }
                }
                else {
                    this.cmbRunMode.SelectedIndex = cmb_runmode_normal;
                }
            }
            else {
                this.cmbRunMode.SelectedIndex = cmb_runmode_normal;
                this.cmbRunMode.Enabled = false;
            }
        }

        /// <summary>
        /// アプリケーション設定の初期化
        /// </summary>
        private void initAppInfo() {
            // This overload serves a brand-new entry and clears the text fields and position
            // label. Setting cmbPositionMode.SelectedIndex raises
            // cmbPositionMode_SelectedIndexChanged, which writes the same mode back and refreshes
            // the label through showLockOnInfo().
            this.txtAppPath.Text = "";
            this.txtArgs.Text = "";
            this.lblPosition.Text = "";

            switch (this.appInfo.positionMode) {
                case PositionMode.targetLeftTopRightBottom:
                    this.cmbPositionMode.SelectedIndex = cmb_index_appfixed;
                    break;
                case PositionMode.targetBothLeftTop:
                    this.cmbPositionMode.SelectedIndex = cmb_index_bothlefttop;
                    break;
                case PositionMode.targetBothRightBottom:
                    this.cmbPositionMode.SelectedIndex = cmb_index_bothrightbottom;
                    break;
                case PositionMode.targetTopFixed:
                    this.cmbPositionMode.SelectedIndex = cmb_index_topfixed;
                    break;
                case PositionMode.targetBottomFixed:
                    this.cmbPositionMode.SelectedIndex = cmb_index_bottomfixed;
                    break;
            }
        }
		
        /// <summary>
        /// 日時設定の初期化
        /// </summary>
        private void initScheduleInfo() {
            //チェック
            if (this.scheduleInfo.once != null) {
                // Checkbox states load before the date values. Setting Checked raises
                // chkLiveDate_CheckedChanged or chkEndDate_CheckedChanged, and the explicit calls
                // below cover the case where the value did not change.
                this.chkLiveDate.Checked = this.scheduleInfo.once.liveDateFlag;
                this.chkEndDate.Checked = this.scheduleInfo.once.isEndDate;
			}
            this.setLiveDateEnabled();
            this.setEndLiveDateEnabled();
            this.setRunModeEnabled();

            //日付
            if (this.scheduleInfo.once != null && this.scheduleInfo.once.liveDateFlag) {
                // The stored start is split into the picker, which supplies the day, and the
                // spinners, which supply hour and minute; getLiveStartDateTime later joins the
                // picker's day with the spinner values and ignores the picker's own time.
                this.DtpRealiveDateTime.Value = this.scheduleInfo.once.liveDate;
                this.upHour.Value = this.scheduleInfo.once.liveDate.Hour;
                this.upMinute.Value = this.scheduleInfo.once.liveDate.Minute;
            }
            else {
                // The default start is ten minutes ahead, so at 12:55 the picker shows about
                // 13:05, with hour 13 and minute 5. Setting the picker's Value raises
                // DtpRealiveDateTime_ValueChanged, which can move the end picker up.
                DateTime now = DateTime.Now.AddMinutes(10);
                this.DtpRealiveDateTime.Value = now;
                this.upHour.Value = now.Hour;
                this.upMinute.Value = now.Minute;
            }

            //終了日付
            if (this.scheduleInfo.once != null && this.scheduleInfo.once.isEndDate) {
                this.DtpEndDateTime.Value = this.scheduleInfo.once.endDate;
                this.upEndHour.Value = this.scheduleInfo.once.endDate.Hour;
                this.upEndMinute.Value = this.scheduleInfo.once.endDate.Minute;
            }
            else {
                // The default end is thirty minutes after the start picker's value set just above,
                // so a 13:05 start gives 13:35. A start near midnight moves the end onto the next
                // day, because both values come from one DateTime.
                DateTime toEnd = DtpRealiveDateTime.Value.AddMinutes(30);
                this.DtpEndDateTime.Value = toEnd;
                this.upEndHour.Value = toEnd.Hour;
                this.upEndMinute.Value = toEnd.Minute;
            }

            // 自動運転情報
            if (scheduleInfo.once != null) {
                // The auto flags load last, after setRunModeEnabled has run. Without a once
                // schedule they keep their designer state, which is unchecked.
                this.chkAutoStart.Checked = scheduleInfo.once.autoStartMode;
                this.chkAutoEnd.Checked = scheduleInfo.once.autoEndMode;
            }
        }

        /// <summary>
        /// アプリケーション設定の値を設定
        /// </summary>
        /// <param name="appInfo">【I】アプリケーション情報</param>
        private void initAppInfo(ApplicationInfo appInfo){
            // This overload serves template and edit entries. The label shows the given appInfo's
            // stored rectangle through showLockOnInfo(appInfo).
            this.txtAppPath.Text = appInfo.AppPath;
            this.txtArgs.Text = appInfo.Args;

            showLockOnInfo(appInfo);

            switch (appInfo.positionMode) {
                case PositionMode.targetLeftTopRightBottom:
                    this.cmbPositionMode.SelectedIndex = cmb_index_appfixed;
                    break;
                case PositionMode.targetBothLeftTop:
                    this.cmbPositionMode.SelectedIndex = cmb_index_bothlefttop;
                    break;
                case PositionMode.targetBothRightBottom:
                    this.cmbPositionMode.SelectedIndex = cmb_index_bothrightbottom;
                    break;
                case PositionMode.targetTopFixed:
                    this.cmbPositionMode.SelectedIndex = cmb_index_topfixed;
                    break;
                case PositionMode.targetBottomFixed:
                    this.cmbPositionMode.SelectedIndex = cmb_index_bottomfixed;
                    break;
            }
        }
        #endregion

        #region オーバレイ設定
        /// <summary>
        /// オーバーレイ座標設定設定ボトンクリック処理
        /// </summary>
        private void btnSetPos_Click(object sender, EventArgs e) {
            // Only a non-blank path is required here; whether the file exists is left to
            // getAppProcess.
            if (this.txtAppPath.Text.Trim().Length == 0) {
                MessageDlgUtil.ShowWarningMessage(this, "アプリケーションパスが設定されていません。", alart_title);
                return;
            }

            //アプリケーション起動スレッド起動
            try {
                // getAppProcess may start a new target or reuse the locked-on one. Any exception
                // from it is reported as a start failure, and the overlay is then not shown.
                this.getAppProcess();
            }
            catch (Exception) {
                MessageDlgUtil.ShowWarningMessage(this, "アプリケーションの起動に失敗しました。", alart_title);
                return;
            }

            this.ShowOverlayForm();
        }

        /// <summary>
        /// アプリケーションプロセスの取得
        /// </summary>
        private void getAppProcess() {
            // The text boxes are copied into appInfo first, so TransUtils.GetApplicationProcess
            // and the file-name comparison below see the current values.
            this.appInfo.AppPath = this.txtAppPath.Text;
            this.appInfo.Args = this.txtArgs.Text;

            if (this.appInfo.lockOnInfo != null && this.appInfo.lockOnInfo.LockOnProcess != null) {
                // A locked-on process that has exited is closed and dropped, so that a new one is
                // obtained at the end of this method.
                if (this.appInfo.lockOnInfo.LockOnProcess.HasExited) {
                    this.appInfo.lockOnInfo.LockOnProcess.Close();
                    this.appInfo.lockOnInfo.LockOnProcess = null;
                    if (this.appInfo.lockOnInfo == null) {
                        this.appInfo.lockOnInfo = new LockOnInfo();
                        this.appInfo.lockOnInfo.Handle = IntPtr.Zero;
                        this.appInfo.lockOnInfo.ThreadId = 0;
                    }
                }
            }

            if (this.appInfo.lockOnInfo != null && this.appInfo.lockOnInfo.LockOnProcess != null) {
                // A running process whose StartInfo.FileName differs from the current path belongs
                // to an earlier choice. Yes asks it to close its main window; No only releases
                // this program's Process object and leaves it running. In both cases the lock-on
                // info is cleared.
                if (!this.appInfo.lockOnInfo.LockOnProcess.StartInfo.FileName.Equals(this.txtAppPath.Text)) {
                    if (MessageDlgUtil.ShowConfirmMessage(this
                      , "他のアプリケーションを起動しています。終了してもいいですか？"
                      , alart_title) == DialogResult.Yes) {
                        this.appInfo.lockOnInfo.LockOnProcess.CloseMainWindow();
                    }
                    else {
                        this.appInfo.lockOnInfo.LockOnProcess.Close();
                    }

                    this.appInfo.lockOnInfo.LockOnProcess = null;
                    this.appInfo.lockOnInfo = null;
                }
            }

            //アプリケーション比較座標検出スレッド起動
            if (this.appInfo.lockOnInfo == null || this.appInfo.lockOnInfo.LockOnProcess == null) {
                // This is reached when no locked-on process remains.
                // TransUtils.GetApplicationProcess is given appInfo to work on.
                TransUtils.GetApplicationProcess(this.appInfo);
            }
        }

        /// <summary>
        /// オーバーレイフォームの表示
        /// </summary>
        public void ShowOverlayForm() {
            // The overlay is created once, with this dialog as its argument, and is reused by
            // later calls, which only reposition it.
            if (this.overlayForm == null) {
                this.overlayForm = new OverlayForm(this);
                this.overlayForm.Show();
            }
            //設定済みの場合は配置を設定
            if (this.appInfo.lockOnInfo != null) {
                // With lock-on info, TransUtils.setFormPosition places the overlay against the
                // target. Without it, the diff fields are read as absolute screen bounds: diffLeft
                // 100, diffTop 50, diffRight 500 and diffBottom 350 give a 400 by 300 overlay at
                // (100, 50).
                TransUtils.setFormPosition(this.overlayForm, this.appInfo);
            }
            else {
                this.overlayForm.Left = this.appInfo.diffLeft;
                this.overlayForm.Top = this.appInfo.diffTop;
                this.overlayForm.Width = this.appInfo.diffRight - this.appInfo.diffLeft;
                this.overlayForm.Height = this.appInfo.diffBottom - this.appInfo.diffTop;
            }
            showLockOnInfo(this.appInfo);
            // From here on the toggle button can hide and show the overlay.
            this.btnViewOverlay.Enabled = true;
        }

        /// <summary>
        /// ロックオン情報の表示
        /// </summary>
        public void showLockOnInfo() {
            // This public overload first recomputes the stored rectangle from the overlay through
            // TransUtils.setDiffRectInfo, then redraws the label. It does nothing while appInfo is
            // null.
            if (this.appInfo != null) {
                TransUtils.setDiffRectInfo(this.overlayForm, this.appInfo);
                showLockOnInfo(this.appInfo);
            }
        }

        /// <summary>
        ///ロックオン情報の表示
        /// </summary>
        /// <param name="appInfo">【I】アプリケーション情報</param>
        private void showLockOnInfo(ApplicationInfo appInfo) {
            // The label reads like "Left:10,Top:20,Right:300,Bottom:200", built from the four diff
            // fields in that order.
            this.lblPosition.Text = "";
            StringBuilder strPos = new StringBuilder();
            strPos.Append("Left:").Append(appInfo.diffLeft).Append(",");
            strPos.Append("Top:").Append(appInfo.diffTop).Append(",");
            strPos.Append("Right:").Append(appInfo.diffRight).Append(",");
            strPos.Append("Bottom:").Append(appInfo.diffBottom);
            this.lblPosition.Text = strPos.ToString();
        }

        /// <summary>
        /// 相対座標情報を更新する
        /// </summary>
        private void setDiffRectInfo(){
            // Without an overlay there is nothing to measure, so the stored rectangle and position
            // mode stay as they are.
            if (this.overlayForm == null) return;

            //Realiveアプリ指示式の場合
            if (this.appInfo.lockOnInfo != null) {
                TransUtils.setDiffRectInfo(this.overlayForm, this.appInfo);
                return;
            }

            // Without lock-on info the mode is taken from the combo, and the overlay's screen
            // bounds are stored directly. This is the form ShowOverlayForm reads back, where Right
            // equals Left plus Width and Bottom equals Top plus Height.
            switch (this.cmbPositionMode.SelectedIndex) {
                case cmb_index_appfixed:
                    appInfo.positionMode = PositionMode.targetLeftTopRightBottom;
                    break;
                case cmb_index_bothlefttop:
                    appInfo.positionMode = PositionMode.targetBothLeftTop;
                    break;
                case cmb_index_bothrightbottom:
                    appInfo.positionMode = PositionMode.targetBothRightBottom;
                    break;
                case cmb_index_topfixed:
                    appInfo.positionMode = PositionMode.targetTopFixed;
                    break;
                case cmb_index_bottomfixed:
                    appInfo.positionMode = PositionMode.targetBottomFixed;
                    break;
            }

            appInfo.diffLeft = this.overlayForm.Left;
            appInfo.diffTop = this.overlayForm.Top;
            appInfo.diffRight = this.overlayForm.Right;
            appInfo.diffBottom = this.overlayForm.Bottom;
        }
		
        /// <summary>
        /// オーバーレイウィンドウを表示ボタンクリック処理
        /// </summary>
        private void btnViewOverlay_Click(object sender, EventArgs e) {
            // With no overlay yet, the toggle disables itself again; only ShowOverlayForm enables
            // it.
            if (this.overlayForm == null) {
                //初期化前ボタンdisable状態
                this.btnViewOverlay.Enabled = false;
                this.btnViewOverlay.Text = "表示";
                return;
            }

            // Hiding keeps the overlay object and its position. Showing again runs getAppProcess
            // first, so an exited or changed target is replaced before the overlay is
            // repositioned.
            if (this.overlayForm.Visible) {
                //Overlay非表示
                this.overlayForm.Visible = false;
                this.btnViewOverlay.Text = "表示";
            }
            else {
                //アプリケーション起動スレッド起動
                try {
                    this.getAppProcess();
                }
                catch (Exception) {
                    MessageDlgUtil.ShowWarningMessage(this, "アプリケーションの起動に失敗しました。", alart_title);
                    return;
                }

                //Overlay表示
                this.overlayForm.Visible = true;
                this.ShowOverlayForm();
                this.btnViewOverlay.Text = "非表示";
            }

        }
		
        #endregion
		
        #region メディア設定処理
        /// <summary>
        /// Radio2ch_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radio2ch_CheckedChanged(object sender, EventArgs e) {
            // radioNicoJk has no handler of its own. The three radios share grpMedia, so checking
            // it unchecks one of the others, and that radio's handler runs this update.
            this.setLiveMediaEnabled();
        }

        /// <summary>
        /// RadioTwitter_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioTwitter_CheckedChanged(object sender, EventArgs e) {
            this.setLiveMediaEnabled();
        }

        /// <summary>
        /// メディア検索項目のEnabled設定
        /// </summary>
        private void setLiveMediaEnabled() {
            // Only the checked source's inputs are enabled. Disabled inputs keep their text, and
            // getLiveMedia reads only the checked source. With no radio checked the states stay
            // unchanged.
            if (this.radio2ch.Checked) {
                this.cmb2chType.Enabled = true;
                this.txtSelectBoard.Enabled = true;
                this.txtThreadSelect.Enabled = true;
                this.chkRegExp.Enabled = true;

                this.btnBoardSelect.Enabled = true;
                this.btnThreadSelect.Enabled = true;

                this.txtHashTag.Enabled = false;

                this.txtNicoChannel.Enabled = false;
                this.btnNicoJkSelect.Enabled = false;
            }
            else if (this.radioTwitter.Checked) {
                this.cmb2chType.Enabled = false;
                this.txtSelectBoard.Enabled = false;
                this.txtThreadSelect.Enabled = false;
                this.chkRegExp.Enabled = false;

                this.btnBoardSelect.Enabled = false;
                this.btnThreadSelect.Enabled = false;

                this.txtHashTag.Enabled = true;

                this.txtNicoChannel.Enabled = false;
                this.btnNicoJkSelect.Enabled = false;
            }
            else if (this.radioNicoJk.Checked) {
                this.cmb2chType.Enabled = false;
                this.txtSelectBoard.Enabled = false;
                this.txtThreadSelect.Enabled = false;
                this.chkRegExp.Enabled = false;

                this.btnBoardSelect.Enabled = false;
                this.btnThreadSelect.Enabled = false;

                this.txtHashTag.Enabled = false;

                this.txtNicoChannel.Enabled = true;
                this.btnNicoJkSelect.Enabled = true;
            }
        }
		
        /// <summary>
        /// メディア情報の設定
        /// </summary>
        /// <param name="realiveInfo">【I】実況情報</param>
        private void setLiveMedia(RealiveInfo realiveInfo){
            //動画検索先メディアの取得
            if (realiveInfo.liveMedia.media == LiveMediaEnum.live2ch) {
                // setBoardType changes cmb2chType's index, and its handler clears selectBoard and
                // the board text, so both are assigned after it.
                this.radio2ch.Checked = true;
                this.setBoardType(realiveInfo.liveMedia.boardType);
                this.selectBoard = realiveInfo.liveMedia.boardInfo;
                this.txtSelectBoard.Text = realiveInfo.liveMedia.boardInfo.boardName;
                this.txtThreadSelect.Text = realiveInfo.liveMedia.thread;
                this.chkRegExp.Checked = realiveInfo.liveMedia.useRegExp;
            }
            else if (realiveInfo.liveMedia.media == LiveMediaEnum.twitter) {
                this.radioTwitter.Checked = true;
                this.txtHashTag.Text = realiveInfo.liveMedia.HashTag;
            }
            else if (realiveInfo.liveMedia.media == LiveMediaEnum.liveNico) {
                this.radioNicoJk.Checked = true;
                // The channel text and selection are both set here, so validate's null check on
                // selectChannelListInfo passes for a loaded Nico entry.
                this.txtNicoChannel.Text = realiveInfo.liveMedia.channelListInfo.channelName;
                this.selectChannelListInfo = realiveInfo.liveMedia.channelListInfo;
            }
        }
		
        /// <summary>
        /// 掲示板検索ボタンクリック処理
        /// </summary>
        private void btnBoardSelect_Click(object sender, EventArgs e) {
            // The sc value is replaced by getBoardType before it is used.
            Board2chType boardType = Board2chType.sc;
            if (this.cmb2chType.SelectedIndex == -1) {
                MessageDlgUtil.ShowErrorMessage(this, "2chの掲示板種別を選択してください。");
                return;
            }
            // Index 2 ("2ch.net") exists only when setBoardType added it for a loaded entry; no
            // board can be picked under it.
            if (this.cmb2chType.SelectedIndex == 2) {
                MessageDlgUtil.ShowErrorMessage(this, "2ch.netの設定はできません。他の掲示板種別を選択してください。");
                return;
            }

            try {
                // getBoardType throws only for an index outside 0 to 2, and the -1 case is already
                // rejected above.
                boardType = this.getBoardType();
            }
            catch {
                MessageDlgUtil.ShowErrorMessage(this, "掲示板種別の設定が不正です。正しく選択してください。");
                return;
            }
            
            // The dialog starts from the current board and loads its list through
            // setThreadBoardList before it is shown. An exception from loading or from the dialog
            // is shown with its message, and on Cancel the board is unchanged.
            SelectBoardDlg dlg = new SelectBoardDlg(this.mainForm.optionInfo, boardType);
            try {
                dlg.selectBoard = this.selectBoard;
                dlg.setThreadBoardList();

                if (dlg.ShowDialog() == DialogResult.OK) {
                    this.selectBoard = dlg.selectBoard;
                    this.txtSelectBoard.Text = this.selectBoard.boardName;
                }
            }
            catch (Exception ex) {
                MessageDlgUtil.ShowWarningMessage(this, "掲示板の設定でエラーが発生しました。"
                    + "（エラー：" + ex.Message + "）", alart_title);
                return;
            }
        }
		
        /// <summary>
        /// スレッド検索ボタンクリック処理
        /// </summary>
        private void btnThreadSelect_Click(object sender, EventArgs e) {
            // The same type checks as for boards apply. A board is required because ThreadListDlg
            // is built from selectBoard.
            if (this.cmb2chType.SelectedIndex == -1) {
                MessageDlgUtil.ShowErrorMessage(this, "2chの掲示板種別を選択してください。");
                return;
            }
            if (this.cmb2chType.SelectedIndex == 2) {
                MessageDlgUtil.ShowErrorMessage(this, "2ch.netの設定はできません。他の掲示板種別を選択してください。");
                return;
            }

            if (this.selectBoard == null) {
                MessageDlgUtil.ShowWarningMessage(this, "掲示板を選択してください。", alart_title);
                return;
            }

            ThreadListDlg dlg = new ThreadListDlg(this.selectBoard);
            try {
                dlg.setThreadThreadList();

                if (dlg.ShowDialog() == DialogResult.OK) {
                    // The picked title only fills the text box, which stays editable; getLiveMedia
                    // stores that text as the thread search, together with chkRegExp.
                    this.txtThreadSelect.Text = dlg.selectThread.threadTitle;
                }
            }
            catch (Exception ex) {
                MessageDlgUtil.ShowWarningMessage(this, "スレッドの設定でエラーが発生しました。"
                    + "（エラー：" + ex.Message + "）", alart_title);
                return;
            }
        }
		
        #endregion

        #region 決定、キャンセル
        /// <summary>
        /// 決定ボタンクリック処理
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            //入力チェック
            string checkMessage = this.validate();
            // On failure a visible overlay is hidden through the toggle handler, which also sets
            // its button text to 表示, before the error box is shown.
            if (checkMessage != null) {
                if (this.overlayForm != null && this.overlayForm.Visible) {
                    this.btnViewOverlay_Click(sender, e);
                }
                MessageDlgUtil.ShowErrorMessage(this, checkMessage, alart_title);

                // OK is set only at the end of this handler, so the dialog stays open after a
                // failed check.
                this.DialogResult = DialogResult.None;
                return ;
            }

            // A new entry gets a fresh RealiveInfo. An edit writes into the object passed to the
            // constructor, so the caller's instance changes only once validation has passed.
            if (this.realiveInfo == null) this.realiveInfo = new RealiveInfo();
            this.realiveInfo.RealiveName = this.txtRealiveName.Text;

            //アプリケーション情報の取得
            this.appInfo.AppPath = this.txtAppPath.Text;
            this.appInfo.Args = this.txtArgs.Text;
            // getApplicationInfo runs setDiffRectInfo, storing the overlay's current rectangle
            // before appInfo is attached; if no overlay was ever shown, the stored values stay as
            // they were.
            this.getApplicationInfo();
            this.realiveInfo.appInfo = this.appInfo;

            //実況日時情報
            this.getScheduleInfo();
            // getScheduleInfo ensures scheduleInfo.once exists, which NewRealive_FormClosing
            // relies on when it reads liveDateFlag after OK.
            this.realiveInfo.scheduleInfo = this.scheduleInfo;

            // 実況種別 (an edited TCNote entry keeps its type)
            if (realiveInfo.realiveType != RealiveType.melnelin) realiveInfo.realiveType = RealiveType.normal;

            // 実行モードの取得
            switch (cmbRunMode.SelectedIndex) {
                // validate guarantees index 0 or 1 here, so exactly one case applies.
                case cmb_runmode_normal:
                    realiveInfo.realiveRunMode = RealiveRunMode.normal;
                    break;
                case cmb_runmode_silent:
                    realiveInfo.realiveRunMode = RealiveRunMode.silent;
                    break;
            }

            //メディア設定
            this.getLiveMedia();
            // getLiveMedia writes into realiveInfo's existing liveMedia. Setting OK closes the
            // modal dialog and raises NewRealive_FormClosing.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns></returns>
        private string validate() {
            // Checks run in this order and the first failure's message is returned; some failures
            // also move focus to the control at fault.
            if (this.txtRealiveName.Text.Trim().Length == 0) {
                this.txtRealiveName.Focus();
                return "実況名が設定されていません。";
            }

            if (this.cmbRunMode.SelectedIndex == -1) {
                return "実行モードを選択してください。";
            }

            // ノーマルモードチェック
            if (this.cmbRunMode.SelectedIndex == cmb_runmode_normal && this.txtAppPath.Text.Trim().Length == 0) {
                this.txtAppPath.Focus();
                return "アプリケーションパスが設定されていません。";
            }

            // サイレントモードチェック
            if (this.cmbRunMode.SelectedIndex == cmb_runmode_silent) {
                // Silent mode needs both a start and an end time. setRunModeEnabled also forces
                // both checkboxes on in that mode.
                if (!this.chkLiveDate.Checked) {
                    return "実行モードがサイレントモードの場合は開始日時を指定する必要があります。";
                }
                if (!this.chkEndDate.Checked) {
                    return "実行モードがサイレントモードの場合は終了日時を指定する必要があります。";
                }
            }

            // Entries of type MELNELIN_SCHEDULE must keep a start date, whatever the run mode.
            if (this.realiveInfo != null && this.realiveInfo.realiveType == RealiveType.melnelin) {
                if (!this.chkLiveDate.Checked) {
                    return "TCNote実況の場合は日時指定を解除できません。";
                }
            }

            // The start must lie after now plus CountDownInterval seconds. With an interval of 60
            // at 12:00:00, a start of 12:00 fails the first check and 12:00:30 fails the second.
            if(this.chkLiveDate.Checked) {
                DateTime startDate = this.getLiveStartDateTime();

                DateTime now = DateTime.Now;
                if(startDate <= now){
                    return "実況開始日時に現在もしくは過去を指定できません。";
                }

                now = now.AddSeconds(this.mainForm.optionInfo.realive.CountDownInterval);
                if(startDate <= now){
                    return "実況開始日時に直前の時間を指定できません。";
                }
            }

            // The end must pass the same two checks. When a start is also set, the end must not be
            // before it and must be at least five minutes after it: a 13:00 start with a 13:04 end
            // is rejected for the gap, and a 12:59 end for being before the start.
            if(this.chkEndDate.Checked) {
                DateTime endDate = this.getLiveEndDateTime();

                DateTime now = DateTime.Now;
                if (endDate <= now) {
                    return "実況終了日時に現在もしくは過去を指定できません。";
                }

                now = now.AddSeconds(this.mainForm.optionInfo.realive.CountDownInterval);
                if (endDate <= now) {
                    return "実況終了日時に直前の時間を指定できません。";
                }

                if (this.chkLiveDate.Checked) {
                    DateTime liveDate = this.getLiveStartDateTime();
                    TimeSpan ts = endDate - liveDate;
                    if (ts.TotalMilliseconds < 0) {
                        return "実況開始日時より前の時間を実況終了日時に指定できません。";
                    }
                    if (ts.TotalMinutes < 5) {
                        return "実況終了日時は実況開始日時と5分間は間をあけて設定してください。";
                    }
                }
            }

            //検索データチェック
            if (this.radio2ch.Checked) {
                // A 2ch source needs a real board type (not index -1 and not the loaded-only
                // 2ch.net), a picked board and non-blank thread search text.
                if (this.cmb2chType.SelectedIndex == -1) {
                    this.cmb2chType.Focus();
                    return "2chの掲示板種別を選択してください。";                
                }
                if (this.cmb2chType.SelectedIndex == 2) {
                    this.cmb2chType.Focus();
                    return "2ch.netを選択することはできません。他の掲示板種別を指定してください。";                
                }

                if (this.selectBoard == null) {
                    this.btnBoardSelect.Focus();
                    return "2chの掲示板を選択してください。";
                }

                if (this.txtThreadSelect.Text.Trim().Length == 0) {
                    this.txtThreadSelect.Focus();
                    return "スレッド検索文字が設定されていません。";
                }
            }
            else if (this.radioTwitter.Checked) {
                // A Twitter source needs a non-blank search word; it is stored as typed,
                // untrimmed.
                if (this.txtHashTag.Text.Trim().Length == 0) {
                    this.txtHashTag.Focus();
                    return "Twitterの検索キーワードが指定されていません。";
                }
            }
            else if (this.radioNicoJk.Checked) {
                // A Nico source needs a selected channel, which only the select dialog or a loaded
                // entry provides.
                if (this.selectChannelListInfo == null) {
                    this.btnNicoJkSelect.Focus();
                    return "ニコニコ実況のチャンネルを選択してください。";
                }
            }

            // null tells btnOk_Click that every check passed.
            return null;
        }

        /// <summary>
        /// アプリケーションパス設定ボタンクリック処理
        /// </summary>
        private void btnPathDlg_Click(object sender, EventArgs e) {
            // The file dialog opens on the current path.
            this.openFileDialog1.FileName = this.txtAppPath.Text;

            if (this.openFileDialog1.ShowDialog() == DialogResult.OK) {
                // An empty path takes the chosen file without asking, since there is no lock-on to
                // lose.
                if (this.txtAppPath.Text.Length == 0) {
                    this.txtAppPath.Text = this.openFileDialog1.FileName;
                    return;
                }

                // A different file asks first. Yes replaces the path and drops lockOnInfo, so the
                // next getAppProcess starts afresh; No keeps the old path. Choosing the same file
                // changes nothing.
                if (this.txtAppPath.Text != this.openFileDialog1.FileName) {
                    if (MessageDlgUtil.ShowConfirmMessage(this, "アプリケーションが変更されました。ロックオン情報をクリアしてもよろしいですか？", alart_title) == DialogResult.Yes) {
                        this.txtAppPath.Text = this.openFileDialog1.FileName;
                        this.appInfo.lockOnInfo = null;
                    }
                }
            }
        }

        /// <summary>
        /// 実況予約日付の取得
        /// </summary>
        /// <returns>実況予約日付</returns>
        private DateTime getLiveStartDateTime() {
            // Builds "yyyy/MM/dd HH:mm:00" from the picker's date and the spinners, zero-padding
            // values under 10, so hour 9 and minute 5 give "09:05:00" and seconds are always 0.
            // The "/" in the format is the current culture's date separator, and DateTime.Parse
            // reads it back with that same culture.
            StringBuilder liveDate = new StringBuilder();
            liveDate.Append(this.DtpRealiveDateTime.Value.ToString("yyyy/MM/dd")).Append(" ");
            if (this.upHour.Value < 10) {
                liveDate.Append("0");
            }
            liveDate.Append(this.upHour.Value.ToString()).Append(":");
            if (this.upMinute.Value < 10) {
                liveDate.Append("0");
            }
            liveDate.Append(this.upMinute.Value.ToString()).Append(":00");

            return DateTime.Parse(liveDate.ToString());
        }

        /// <summary>
        /// 実況終了日付の取得
        /// </summary>
        /// <returns>実況終了日付</returns>
        private DateTime getLiveEndDateTime() {
            // Built the same way as the start, from the end picker's date and the end spinners.
            StringBuilder liveEndDate = new StringBuilder();
            liveEndDate.Append(this.DtpEndDateTime.Value.ToString("yyyy/MM/dd")).Append(" ");
            if (this.upEndHour.Value < 10) {
                liveEndDate.Append("0");
            }
            liveEndDate.Append(this.upEndHour.Value.ToString()).Append(":");
            if (this.upEndMinute.Value < 10) {
                liveEndDate.Append("0");
            }
            liveEndDate.Append(this.upEndMinute.Value.ToString()).Append(":00");

            return DateTime.Parse(liveEndDate.ToString());
        }

		/// <summary>
        /// Overlay情報の取得
        /// </summary>
        private void getApplicationInfo(){
            // The rectangle and position mode are captured only through setDiffRectInfo.
            this.setDiffRectInfo();
        }

        /// <summary>
        /// 日時情報の取得
        /// </summary>
        private void getScheduleInfo() {
            // The once schedule is created on first save for entries that had none.
            if (this.scheduleInfo.once == null) {
                this.scheduleInfo.once = new OnceScheduleInfo();
            }

            // 日時設定
            this.scheduleInfo.once.liveDateFlag = this.chkLiveDate.Checked;
            //  開始日時の設定
            if (this.chkLiveDate.Checked) {
                // With a start time, the computed start and the auto-start checkbox are stored.
                // Without one, the start is now and auto-start is off, which makes the live
                // immediate.
                this.scheduleInfo.once.liveDate = this.getLiveStartDateTime();
                this.scheduleInfo.once.autoStartMode = this.chkAutoStart.Checked;
            }
            else {
                this.scheduleInfo.once.liveDate = DateTime.Now;
                this.scheduleInfo.once.autoStartMode = false;
            }
            
            //  終了日時の設定
            this.scheduleInfo.once.isEndDate = this.chkEndDate.Checked;
            // When no end is set, endDate keeps whatever value it had, and only autoEndMode is
            // reset.
            if (this.scheduleInfo.once.isEndDate) {
                this.scheduleInfo.once.endDate = this.getLiveEndDateTime();
                this.scheduleInfo.once.autoEndMode = this.chkAutoEnd.Checked;
            }
            else {
                this.scheduleInfo.once.autoEndMode = false;
            }
        }
		
        /// <summary>
        /// メディア設定情報の取得
        /// </summary>
        private void getLiveMedia(){
            // Only the checked source's fields and media are written; fields of the other sources
            // keep their earlier values, and media says which one counts.
            LiveMediaInfo liveMediaInfo = this.realiveInfo.liveMedia;
            if (this.radio2ch.Checked) {
                liveMediaInfo.media = LiveMediaEnum.live2ch;

                // Index 2 maps to net here, though validate rejects that index before this runs.
                switch (this.cmb2chType.SelectedIndex) {
                    case 0:
                        liveMediaInfo.boardType = Board2chType.sc;
                        break;
                    case 1:
                        liveMediaInfo.boardType = Board2chType.open;
                        break;
                    case 2:
                        liveMediaInfo.boardType = Board2chType.net;
                        break;
                }

                liveMediaInfo.boardInfo = this.selectBoard;
                liveMediaInfo.thread = this.txtThreadSelect.Text;
                liveMediaInfo.useRegExp = this.chkRegExp.Checked;
            }
            else if(this.radioTwitter.Checked) {
                liveMediaInfo.media = LiveMediaEnum.twitter;
                liveMediaInfo.HashTag = this.txtHashTag.Text;
            }
            else if (this.radioNicoJk.Checked) {
                liveMediaInfo.media = LiveMediaEnum.liveNico;
                liveMediaInfo.channelListInfo = this.selectChannelListInfo;
            }
        }

        /// <summary>
        /// フォームクローズ処理
        /// </summary>
        private void NewRealive_FormClosing(object sender, FormClosingEventArgs e) {
            // The overlay is closed and dropped whatever the dialog result.
            if (this.overlayForm != null) {
                this.overlayForm.Close();
                this.overlayForm = null;
            }

            if (this.mainForm != null) {
                // After OK with a start time, applicationClose is called. After OK without one (an
                // immediate live) it is skipped. Any other result, including the Cancel set by
                // btnCancel's DialogResult, calls it. The OK branch needs
                // realiveInfo.scheduleInfo.once, which btnOk_Click sets before OK.
                if (this.DialogResult == DialogResult.OK) {
                    if (realiveInfo.scheduleInfo.once.liveDateFlag) {
                        this.mainForm.applicationClose(this.appInfo);
                    }
                }
                else {
                    this.mainForm.applicationClose(this.appInfo);
                }
            }
        }

        #endregion

        /// <summary>
        /// 実況開始時刻Check処理
        /// </summary>
        private void chkLiveDate_CheckedChanged(object sender, EventArgs e) {
            // Toggling the start enables its picker and spinners and lets setRunModeEnabled
            // recompute whether chkAutoStart can be changed.
            this.setLiveDateEnabled();
            this.setRunModeEnabled();
        }

        /// <summary>
        /// 実況開始日時Enabled制御
        /// </summary>
        private void setLiveDateEnabled() {
            // The enabled state follows the checkbox, and values are kept while disabled.
            this.DtpRealiveDateTime.Enabled = this.chkLiveDate.Checked;
            this.upHour.Enabled = this.chkLiveDate.Checked;
            this.upMinute.Enabled = this.chkLiveDate.Checked;
        }

        /// <summary>
        /// 終了日時指定Enabled制御
        /// </summary>
        private void setEndLiveDateEnabled() {
            this.DtpEndDateTime.Enabled = this.chkEndDate.Checked;
            this.upEndHour.Enabled = this.chkEndDate.Checked;
            this.upEndMinute.Enabled = this.chkEndDate.Checked;
        }

        /// <summary>
        /// テンプレートに追加  ボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddTemplate_Click(object sender, EventArgs e) {
            // The current path and arguments go into appInfo first. The template receives appInfo
            // as it stands, without the setDiffRectInfo step that btnOk_Click performs.
            this.appInfo.AppPath = this.txtAppPath.Text;
            this.appInfo.Args = this.txtArgs.Text;
            if (this.appInfo.AppPath == null || this.appInfo.AppPath.Trim().Length == 0) {
                MessageDlgUtil.ShowWarningMessage(this, "アプリケーション名が設定されていません。", alart_title);
                return;
            }

            //テンプレート名入力
            TemplateNameDlg nameDlg = new TemplateNameDlg();
            if (nameDlg.ShowDialog() == DialogResult.OK) {
                //テンプレートリスト取得
                TemplateList templateList = TemplateList.getInstance();
                TemplateInfo templateInfo = templateList.Add(nameDlg.templateName, this.appInfo);
                templateList.saveToFile();

                //テンプレートメニュー作成
                mainForm.createTemplateMenu(templateInfo);
                //プレビュー表示ならば、プレビューを閉じる
                if (this.overlayForm != null && this.overlayForm.Visible) {
                    // A visible overlay is hidden through the toggle handler, the same way
                    // btnOk_Click does after a failed check.
                    this.btnViewOverlay_Click(sender, e);
                }

                MessageDlgUtil.ShowWarningMessage(this, "テンプレートに追加しました。", alart_title);
            }
        }

        /// <summary>
        /// ニコニコ実況のチャンネル検索ボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNicoJkSelect_Click(object sender, EventArgs e) {
            // The dialog starts from the current channel, which may be null. On OK both the
            // selection and the shown name are replaced.
            NicoChannelSelectDlg dlg = new NicoChannelSelectDlg(this.selectChannelListInfo);
            if(dlg.ShowDialog() == DialogResult.OK){
                this.selectChannelListInfo = dlg.channelListInfo;
                this.txtNicoChannel.Text = this.selectChannelListInfo.channelName;
            }
        }

        /// <summary>
        /// カテゴリ選択ボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCategorySelect_Click(object sender, EventArgs e) {
            CategoryListForm dlg;
            // A null category opens the list without a preselection. An OK with a null selection
            // puts the entry back at the root.
            if (this.category != null) {
                dlg = new CategoryListForm(this.mainForm,this.category);
            }
            else {
                dlg = new CategoryListForm(this.mainForm);
            }

            if (dlg.ShowDialog() == DialogResult.OK) {
                this.category = dlg.selectCategory;
                if (this.category != null) {
                    this.txtCategoryName.Text = this.category.getCategoryTreeName();
                }
                else {
                    this.txtCategoryName.Text = ROOT_CATEGORY;
                }
            }
        }

        /// <summary>
        /// レイヤー基準設定モードの設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPositionMode_SelectedIndexChanged(object sender, EventArgs e) {
            // Combo indexes follow the designer's five items in order. After mapping,
            // showLockOnInfo() recomputes the rectangle through TransUtils and redraws the label.
            switch (this.cmbPositionMode.SelectedIndex) {
                case cmb_index_appfixed:
                    appInfo.positionMode = PositionMode.targetLeftTopRightBottom;
                    break;
                case cmb_index_bothlefttop:
                    appInfo.positionMode = PositionMode.targetBothLeftTop;
                    break;
                case cmb_index_bothrightbottom:
                    appInfo.positionMode = PositionMode.targetBothRightBottom;
                    break;
                case cmb_index_topfixed:
                    appInfo.positionMode = PositionMode.targetTopFixed;
                    break;
                case cmb_index_bottomfixed:
                    appInfo.positionMode = PositionMode.targetBottomFixed;
                    break;
            }

            this.showLockOnInfo();
        }

        #region publicメソッド
        /// <summary>
        /// オーバーレイモードのによるEnable制御
        /// </summary>
        /// <param name="isVisible"></param>
        public void setOverlayModeEnabled(bool isVisible) {
            // cmbPositionMode starts disabled in the designer, and this method is what enables or
            // disables it.
            this.cmbPositionMode.Enabled = isVisible;
        }
        #endregion

        /// <summary>
        /// キャンセルボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e) {
            // This handler only marks the entry as not edited. The dialog closes through
            // btnCancel's DialogResult.Cancel, and NewRealive_FormClosing then calls
            // applicationClose.
            if (this.realiveInfo != null) {
                //編集セット済み時のキャンセルは更新されないフラグを設定
                this.realiveInfo.isEdited = false;
            }
        }

        /// <summary>
        /// 終了日時チェック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkEndDate_CheckedChanged(object sender, EventArgs e) {
            // This mirrors chkLiveDate_CheckedChanged for the end time and chkAutoEnd.
            this.setEndLiveDateEnabled();
            this.setRunModeEnabled();
        }

        /// <summary>
        /// 実況開始日時の変更時の処理
        /// </summary>
        private void DtpRealiveDateTime_ValueChanged(object sender, EventArgs e) {
            // Keeps the end picker from lying before the start picker. If the start moves to a
            // later day than the end, the end picker takes the start's value, while the end
            // spinners keep their hour and minute.
            if (DtpEndDateTime.Value < DtpRealiveDateTime.Value) {
                DtpEndDateTime.Value = DtpRealiveDateTime.Value;
            }
        }

        #region 2ch種別関連
        /// <summary>
        /// 2ch種別ComboBoxから掲示板種別Board2chTypeに変換します。
        /// </summary>
        /// <returns>掲示板種別Board2chType</returns>
        private Board2chType getBoardType() {
            // Indexes match the designer items: 0 is "2ch.sc", 1 is "オープン2ch", and 2 exists only
            // after setBoardType adds "2ch.net".
            switch (this.cmb2chType.SelectedIndex) {
                case 0:
                    return Board2chType.sc;
                case 1:
                    return Board2chType.open;
                case 2:
                    return Board2chType.net;
                default:
                    throw new Exception("実況種別の指定がありません。");
            }
        }

        /// <summary>
        /// 掲示板種別Board2chTypeから2ch種別ComboBoxへ変換します。
        /// </summary>
        /// <param name="boardType">掲示板種別Board2chType</param>
        private void setBoardType(Board2chType boardType) {
            // A net entry adds the "2ch.net" item once, guarded by the Contains check, so that
            // index 2 exists. Every case raises cmb2chType_SelectedIndexChanged.
            switch (boardType) {
                case Board2chType.net:
                    if (!this.cmb2chType.Items.Contains("2ch.net")) {
                        this.cmb2chType.Items.Add("2ch.net");
                    }
                    this.cmb2chType.SelectedIndex = 2;
                    break;
                case Board2chType.open:
                    this.cmb2chType.SelectedIndex = 1;
                    break;
                case Board2chType.sc:
                    this.cmb2chType.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// 2ch種別変更時の動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmb2chType_SelectedIndexChanged(object sender, EventArgs e) {
            // Any type change drops the chosen board, including the change made by setBoardType,
            // so a board picked under one type is not kept under another.
            this.selectBoard = null;
            this.txtSelectBoard.Text = "";
        }
        #endregion


        /// <summary>
        /// オーバーレイ起動時：シェアウェアレベルが不足している時の警告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewRealive_Shown(object sender, EventArgs e) {
            // This reports a saved silent entry whose license check now fails. initRunMode has
            // already set the combo to normal, so saving stores normal.
            if (this.realiveInfo != null && this.realiveInfo.realiveRunMode == RealiveRunMode.silent && !ShareCodeUtils.isShareLevel4(this.mainForm.optionInfo, DateTime.Now)) {
                MessageDlgUtil.ShowInfoMessage(this, "シェアウェアライセンスLv4がないため、実行モードが通常モードに変更されました。");
            }
        }


        /// <summary>
        /// 実行モード変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbRunMode_SelectedIndexChanged(object sender, EventArgs e) {
            // The run mode decides whether the date and auto checkboxes are forced.
            this.setRunModeEnabled();
        }

        /// <summary>
        /// 実行モードによる項目の表示制御
        /// </summary>
        private void setRunModeEnabled() {
            // Silent mode forces all four checkboxes on and locks them. The Checked changes raise
            // the checkbox handlers, which call back here, and the nested calls end because the
            // values are already set.
            if (this.cmbRunMode.SelectedIndex == cmb_runmode_silent) {
                this.chkLiveDate.Checked = true;
                this.chkLiveDate.Enabled = false;
                this.chkEndDate.Checked = true;
                this.chkEndDate.Enabled = false;

                this.chkAutoStart.Checked = true;
                this.chkAutoStart.Enabled = false;
                this.chkAutoEnd.Checked = true;
                this.chkAutoEnd.Enabled = false;
            }
            else {
                // Other modes unlock the date checkboxes, and each auto checkbox is enabled only
                // while its date is checked. Their checked states stay as they are, since
                // getScheduleInfo ignores an auto flag whose date is unchecked.
                this.chkLiveDate.Enabled = true;
                this.chkEndDate.Enabled = true;

                this.chkAutoStart.Enabled = this.chkLiveDate.Checked;
                this.chkAutoEnd.Enabled=this.chkEndDate.Checked;
            }
        }
    }
}
