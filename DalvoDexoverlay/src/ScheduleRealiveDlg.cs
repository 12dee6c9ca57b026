/*
 * Creates or edits one repeating live-commentary entry: the target application and overlay
 * rectangle, a daily or weekly schedule, the comment media (2ch board and thread, Twitter search
 * word, or a Nico channel) and a category. Each of the three constructors seeds appInfo and
 * scheduleInfo, either fresh, from a template, or from an existing RealiveInfo, and the init and
 * set methods copy those values into the controls. The preview path runs from btnSetPos_Click
 * through getAppProcess, which launches or locks onto the application, to ShowOverlayForm, which
 * places a shared OverlayForm. On OK, validate checks the inputs, and then the get methods copy
 * the controls back into appInfo, scheduleInfo and realiveInfo. That write-back must finish before
 * DialogResult is set, because FormClosing closes the overlay whose rectangle setDiffRectInfo
 * reads.
 */
using System;
using System.Windows.Forms;

using System.Text;

using Quarivex.lib.lib2ch;

using DalvoDex.overlay.data;
using DalvoDex.overlay.lib.data;

using DalvoDex.overlay.utils;

using DalvoDex.overlay.NicoLiveAPI;

namespace DalvoDex.overlay
{
    public partial class ScheduleRealiveDlg : Form
    {
        #region フィールド

        /// <summary>
        /// Preview window, created on first use by ShowOverlayForm and reused after that;
        /// FormClosing closes it and sets it back to null, so null means no preview has been opened
        /// yet.
        /// </summary>
        private OverlayForm overlayForm;

        //アプリケーション情報
        private ApplicationInfo appInfo;
        /// <summary>
        /// Working schedule for this dialog; the edit constructor fills it from
        /// realiveInfo.scheduleInfo.clone(), and btnOk_Click assigns it to realiveInfo only after
        /// validation passes.
        /// </summary>
        private RealiveScheduleInfo scheduleInfo;


        //メインフォーム
        private MainForm mainForm;

        //アラートタイトル
        private const string alart_title = "実況設定";

        //ディレクトリ名（ルート用）
        private const string ROOT_CATEGORY = "ルートカテゴリ";

        /// <summary>
        /// Item positions in cmbPositionMode; they must follow the designer's item order, because
        /// initAppInfo, setDiffRectInfo and cmbPositionMode_SelectedIndexChanged map PositionMode
        /// values to and from these indexes.
        /// </summary>
        private const int cmb_index_appfixed = 0;
        private const int cmb_index_bothlefttop = 1;
        private const int cmb_index_bothrightbottom = 2;
        private const int cmb_index_topfixed = 3;
        private const int cmb_index_bottomfixed = 4;

        private const int cmb_realivetype_normal = 0;
        private const int cmb_realivetype_melnelin = 1;

        /// <summary>
        /// Item positions in cmbRunMode, in designer order: normal first, silent second.
        /// </summary>
        private const int cmb_runmode_normal = 0;
        private const int cmb_runmode_silent = 1;

        /// <summary>
        /// Item positions in cmb2chType for the two types the designer lists.
        /// </summary>
        private const int cmb_board2cht_type_2ch_sc_index = 0;
        private const int cmb_board2cht_type_open2ch_index = 1;
        /// <summary>
        /// The designer lists only two board types, so index 2 exists only after setBoardType has
        /// appended "2ch.net" for a stored setting of Board2chType.net.
        /// </summary>
        private const int cmb_board2cht_type_2ch_net_index = 2;


        #endregion

        #region プロパティ

        /// <summary>
        /// Board chosen for the 2ch medium; cmb2chType_SelectedIndexChanged resets it to null, so a
        /// board never outlives a change of board type.
        /// </summary>
        private Board2chInfo m_selectBoard;
        public Board2chInfo selectBoard
        {
            get { return m_selectBoard; }
            set { m_selectBoard = value; }
        }

        /// <summary>
        /// Category of the entry; null stands for the root category, which txtCategoryName shows as
        /// ROOT_CATEGORY.
        /// </summary>
        private RealiveHistory m_category;
        public RealiveHistory category
        {
            get { return m_category; }
            set { m_category = value; }
        }

        /// <summary>
        /// Entry being edited, or null for a new one; validate applies the past-start-date check
        /// only while it is null, and btnOk_Click creates it when it is still null.
        /// </summary>
        private RealiveInfo m_realiveInfo;
        public RealiveInfo realiveInfo
        {
            get { return m_realiveInfo; }
            set { m_realiveInfo = value; }
        }

        /// <summary>
        /// Nico channel chosen through NicoChannelSelectDlg; validate refuses OK while the Nico
        /// medium is checked and this is null.
        /// </summary>
        private NicoChannelListInfo m_selectChannelListInfo;
        public NicoChannelListInfo selectChannelListInfo
        {
            get
            {
                return m_selectChannelListInfo;
            }
            set
            {
                m_selectChannelListInfo = value;
            }
        }

        #endregion

        #region 初期化処理

        /// <summary>
        /// Constructor for a brand-new entry: it uses a fresh ApplicationInfo, a daily schedule and
        /// the root category, and leaves cmbRunMode unselected, so validate makes the user pick a
        /// run mode.
        /// </summary>
        public ScheduleRealiveDlg(MainForm mainForm)
        {
            InitializeComponent();

            this.mainForm = mainForm;
            selectBoard = null;
            selectChannelListInfo = null;
            category = null;

            //初期カテゴリ名
            this.txtCategoryName.Text = ROOT_CATEGORY;

            appInfo = new ApplicationInfo();
            scheduleInfo = new RealiveScheduleInfo();
            // Choosing daily makes initScheduleInfo check radioDaily; daily is still null there,
            // so the time, date and interval controls keep their designer defaults.
            scheduleInfo.scheduleMode = RealiveScheduleMode.daily;


            this.txtRealiveName.Text = "";


            initAppInfo();
            initScheduleInfo();
            setLiveMediaEnabled();

            // The show/hide button stays disabled until ShowOverlayForm has created a preview.
            btnViewOverlay.Text = "非表示";
            btnViewOverlay.Enabled = false;
        }

        /// <summary>
        /// Constructor that starts a new entry from a template: the application settings come from
        /// basicClone of the template's appInfo, and the schedule, name and category start empty,
        /// as in the new-entry constructor.
        /// </summary>
        public ScheduleRealiveDlg(MainForm mainForm, TemplateInfo templateInfo)
        {
            InitializeComponent();

            this.mainForm = mainForm;
            selectBoard = null;
            selectChannelListInfo = null;
            category = null;

            //初期カテゴリ名
            this.txtCategoryName.Text = ROOT_CATEGORY;

            appInfo = templateInfo.appInfo.basicClone();
            scheduleInfo = new RealiveScheduleInfo();
            scheduleInfo.scheduleMode = RealiveScheduleMode.daily;

            this.txtRealiveName.Text = "";

            // The overload with a parameter copies path, arguments, offsets and position mode from
            // the template into the controls.
            initAppInfo(appInfo);
            initScheduleInfo();
            setLiveMediaEnabled();

            btnViewOverlay.Text = "非表示";
            btnViewOverlay.Enabled = false;
        }

        /// <summary>
        /// Constructor for editing an existing entry; realiveInfo is kept as given, so btnOk_Click
        /// writes the results back into that same object.
        /// </summary>
        public ScheduleRealiveDlg(MainForm mainForm,RealiveInfo realiveInfo)
        {
            InitializeComponent();

            this.mainForm = mainForm;

            this.realiveInfo = realiveInfo;

            //実行モード初期化
            switch (realiveInfo.realiveRunMode)
            {
                case RealiveRunMode.normal:
                    cmbRunMode.SelectedIndex = cmb_runmode_normal;
                    break;
                case RealiveRunMode.silent:
                    cmbRunMode.SelectedIndex = cmb_runmode_silent;
                    break;
            }

            // Both selections are copied whatever the stored medium is; setLiveMedia then sets the
            // field again for the medium that is actually checked.
            selectBoard = realiveInfo.liveMedia.boardInfo;
            selectChannelListInfo = realiveInfo.liveMedia.channelListInfo;

            if (realiveInfo.category != null)
            {
                // The stored category is resolved through mainForm.historyList.convertCategory,
                // and the object it returns is what CategoryListForm later receives as the current
                // selection.
                this.category = mainForm.historyList.convertCategory(realiveInfo.category);
                txtCategoryName.Text = this.category.getCategoryTreeName();
            }
            else
            {
                this.category = null;
                txtCategoryName.Text = ROOT_CATEGORY;
            }

            appInfo = realiveInfo.appInfo.basicClone();
            // The schedule is taken through clone(), so the dialog edits that copy and not
            // realiveInfo.scheduleInfo itself until OK assigns it back.
            scheduleInfo = realiveInfo.scheduleInfo.clone();
            this.txtRealiveName.Text = realiveInfo.RealiveName;

            initAppInfo(appInfo);
            initScheduleInfo();
            // setLiveMedia has to run after InitializeComponent has filled cmb2chType, because
            // setBoardType selects items by index.
            setLiveMedia(realiveInfo);
            setLiveMediaEnabled();

            btnViewOverlay.Text = "非表示";
            btnViewOverlay.Enabled = false;
        }

        /// <summary>
        /// Sets up the application controls for a new entry: both text boxes are cleared, and
        /// cmbPositionMode is selected to match the default positionMode of the field appInfo.
        /// </summary>
        private void initAppInfo()
        {
            txtAppPath.Text = "";
            txtArgs.Text = "";

            lblPosition.Text = "";
            //レイヤー座標設定方法
            switch (appInfo.positionMode)
            {
                case PositionMode.targetLeftTopRightBottom:
                    // Setting SelectedIndex raises cmbPositionMode_SelectedIndexChanged when the
                    // index actually changes, and that handler writes the mode back and refills
                    // lblPosition, which was cleared just above.
                    cmbPositionMode.SelectedIndex = cmb_index_appfixed;
                    break;
                case PositionMode.targetBothLeftTop:
                    cmbPositionMode.SelectedIndex = cmb_index_bothlefttop;
                    break;
                case PositionMode.targetBothRightBottom:
                    cmbPositionMode.SelectedIndex = cmb_index_bothrightbottom;
                    break;
                case PositionMode.targetTopFixed:
                    cmbPositionMode.SelectedIndex = cmb_index_topfixed;
                    break;
                case PositionMode.targetBottomFixed:
                    cmbPositionMode.SelectedIndex = cmb_index_bottomfixed;
                    break;
                // A position mode not in the list leaves the combo at its current index, which is
                // -1 on a new dialog.
                default:
                    break;
            }
        }

        /// <summary>
        /// スケジュール表示初期化
        /// </summary>
        private void initScheduleInfo()
        {
            // Checking a radio button raises its CheckedChanged handler, which calls
            // setScheduleEnabled; the explicit call at the end also covers the case where the
            // radio was already checked.
            switch (scheduleInfo.scheduleMode)
            {
                //日次スケジュール
                case RealiveScheduleMode.daily:
                    radioDaily.Checked = true;
                    if (scheduleInfo.daily != null)
                    {
                        // NumericUpDown throws ArgumentOutOfRangeException for values outside its
                        // Minimum and Maximum; hours 0 to 23 and minutes 0 to 59 always fit, but a
                        // stored interval must lie within 1 to 30 for daily or 1 to 10 for weekly.
                        numStartHour.Value = scheduleInfo.daily.startTime.Hour;
                        numStartMinute.Value = scheduleInfo.daily.startTime.Minute;
                        numEndHour.Value = scheduleInfo.daily.endTime.Hour;
                        numEndMinute.Value = scheduleInfo.daily.endTime.Minute;
                        dtpStartDate.Value = scheduleInfo.daily.startDate;
                        dtpEndDate.Value = scheduleInfo.daily.endDate;
                        numDailyInterval.Value = scheduleInfo.daily.interval;
                    }
                    break;
                //週次スケジュール
                case RealiveScheduleMode.weekly:
                    radioWeekly.Checked = true;
                    if (scheduleInfo.weekly != null)
                    {
                        numStartHour.Value = scheduleInfo.weekly.startTime.Hour;
                        numStartMinute.Value = scheduleInfo.weekly.startTime.Minute;
                        numEndHour.Value = scheduleInfo.weekly.endTime.Hour;
                        numEndMinute.Value = scheduleInfo.weekly.endTime.Minute;
                        dtpStartDate.Value = scheduleInfo.weekly.startDate;
                        dtpEndDate.Value = scheduleInfo.weekly.endDate;
                        chkMonday.Checked = scheduleInfo.weekly.monday;
                        chkTuesday.Checked = scheduleInfo.weekly.tuesday;
                        chkWednesday.Checked = scheduleInfo.weekly.wednesday;
                        chkThursday.Checked = scheduleInfo.weekly.thursday;
                        chkFriday.Checked = scheduleInfo.weekly.friday;
                        chkSaturday.Checked = scheduleInfo.weekly.saturday;
                        chkSunday.Checked = scheduleInfo.weekly.sunday;
                        numWeeklyInterval.Value = scheduleInfo.weekly.interval;
                    }
                    break;
            }
            // The checkbox is the inverse of valid: checked means the schedule is turned off for
            // now, and getScheduleInfo inverts it again when saving.
            this.chkScheduleInValid.Checked = !scheduleInfo.valid;

            setScheduleEnabled();
        }

        /// <summary>
        /// The parameter hides the field of the same name; every caller passes the field itself, so
        /// both refer to the same object.
        /// </summary>
        private void initAppInfo(ApplicationInfo appInfo)
        {
            txtAppPath.Text = appInfo.AppPath;
            txtArgs.Text = appInfo.Args;

            // The stored offsets are shown before the combo is set, and the combo's change handler
            // refreshes the label again afterwards.
            showLockOnInfo(appInfo);

            switch (appInfo.positionMode)
            {
                case PositionMode.targetLeftTopRightBottom:
                    cmbPositionMode.SelectedIndex = cmb_index_appfixed;
                    break;
                case PositionMode.targetBothLeftTop:
                    cmbPositionMode.SelectedIndex = cmb_index_bothlefttop;
                    break;
                case PositionMode.targetBothRightBottom:
                    cmbPositionMode.SelectedIndex = cmb_index_bothrightbottom;
                    break;
                case PositionMode.targetTopFixed:
                    cmbPositionMode.SelectedIndex = cmb_index_topfixed;
                    break;
                case PositionMode.targetBottomFixed:
                    cmbPositionMode.SelectedIndex = cmb_index_bottomfixed;
                    break;
                default:
                    break;

            }

        }

        #endregion

        #region OverlayForm呼出

        /// <summary>
        /// 座標情報設定ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetPos_Click(object sender, EventArgs e)
        {
            //アプリケーション名が設定されていないかどうかチェック
            if (txtAppPath.Text.Trim().Length == 0)
            {
                // A preview needs an application to launch, so an empty or blank path stops here
                // with a warning.
                MessageDlgUtil.ShowWarningMessage(this, "アプリケーションパスが設定されていません。", alart_title);
                return;
            }


            try
            {
                // Any exception while launching or locking onto the process is reported as a
                // launch failure, and in that case no overlay is shown.
                getAppProcess();
            }
            catch (Exception)
            {
                MessageDlgUtil.ShowWarningMessage(this, "アプリケーションの起動に失敗しました。", alart_title);
                return;
            }

            ShowOverlayForm();
        }

        /// <summary>
        /// Launches or reuses the target application's process for appInfo; the path and arguments
        /// are copied from the text boxes first so that TransUtils.GetApplicationProcess sees the
        /// current values.
        /// </summary>
        private void getAppProcess()
        {
            appInfo.AppPath = txtAppPath.Text;
            appInfo.Args = txtArgs.Text;

            //すでに終了しているプロセスのロックオン情報があるかどうか
            if (appInfo.lockOnInfo != null && appInfo.lockOnInfo.LockOnProcess != null)
            {
                // Process.Close releases the handle of a process that has exited; lockOnInfo
                // itself is kept with LockOnProcess set to null, so the last step below starts the
                // process again.
                if (appInfo.lockOnInfo.LockOnProcess.HasExited)
                {
                    appInfo.lockOnInfo.LockOnProcess.Close();
                    appInfo.lockOnInfo.LockOnProcess = null;

                    if (appInfo.lockOnInfo == null)
                    {
                        appInfo.lockOnInfo = new LockOnInfo();
                        appInfo.lockOnInfo.Handle = System.IntPtr.Zero;
                        appInfo.lockOnInfo.ThreadId = 0;
                    }
                }
            }

            //他のプロセスを補足している場合、補足を解放するかどうかユーザに聞く
            if (appInfo.lockOnInfo != null && appInfo.lockOnInfo.LockOnProcess != null
                && !appInfo.lockOnInfo.LockOnProcess.StartInfo.FileName.Equals(txtAppPath.Text))
            {
                if (MessageDlgUtil.ShowConfirmMessage(this, "他のアプリケーションを起動しています。終了してもいいですか？", alart_title) == DialogResult.Yes)
                {
                    // Yes asks the other application to close through CloseMainWindow; No only
                    // releases this program's Process handle with Close and leaves the application
                    // running. In both cases the lock-on information is dropped below.
                    appInfo.lockOnInfo.LockOnProcess.CloseMainWindow();
                }
                else
                {
                    appInfo.lockOnInfo.LockOnProcess.Close();
                }

                appInfo.lockOnInfo.LockOnProcess = null;
                appInfo.lockOnInfo = null;
            }

            //アプリケーションプロセスロック
            if (appInfo.lockOnInfo == null || appInfo.lockOnInfo.LockOnProcess == null)
            {
                // This step is reached with no locked process in two cases: none existed yet, or
                // one of the two steps above dropped it.
                TransUtils.GetApplicationProcess(appInfo);
            }
        }

        /// <summary>
        /// OverlayForm呼出
        /// </summary>
        public void ShowOverlayForm()
        {

            //OverlayForm生成
            if (overlayForm == null)
            {
                // Show is called only when the form is created; after that, btnViewOverlay_Click
                // controls visibility by setting Visible.
                overlayForm = new OverlayForm(this);
                overlayForm.Show();
            }

            //座標修正
            if (appInfo.lockOnInfo != null)
            {
                // With a locked-on application, TransUtils places the overlay relative to that
                // application's window.
                TransUtils.setFormPosition(overlayForm, appInfo);
            }
            else
            {
                // Without a lock, the stored values are used as a plain screen rectangle, for
                // example diffLeft 100 and diffRight 500 give a width of 400.
                overlayForm.Left = appInfo.diffLeft;
                overlayForm.Top = appInfo.diffTop;
                overlayForm.Width = appInfo.diffRight - appInfo.diffLeft;
                overlayForm.Height = appInfo.diffBottom - appInfo.diffTop;
            }
            
            showLockOnInfo(appInfo);

            //非表示ボタンを有効に
            btnViewOverlay.Enabled = true;

        }

        /// <summary>
        /// ロックオン情報を設定画面に表示
        /// </summary>
        public void showLockOnInfo()
        {
            // Reads the current overlay rectangle into appInfo through TransUtils and then
            // refreshes the label; cmbPositionMode_SelectedIndexChanged calls this after every
            // change of mode.
            if (appInfo != null)
            {
                TransUtils.setDiffRectInfo(overlayForm, appInfo);
                showLockOnInfo(appInfo);
            }
        }

        /// <summary>
        /// ロックオン情報を表示
        /// </summary>
        private void showLockOnInfo(ApplicationInfo appInfo)
        {
            lblPosition.Text = "";

            //アプリケーションのロックオン情報
            StringBuilder sb = new StringBuilder();
            // Produces text such as "Left:10,Top:20,Right:300,Bottom:200" from the four stored
            // offsets.
            sb.Append("Left:").Append(appInfo.diffLeft).Append(",");
            sb.Append("Top:").Append(appInfo.diffTop).Append(",");
            sb.Append("Right:").Append(appInfo.diffRight).Append(",");
            sb.Append("Bottom:").Append(appInfo.diffBottom);
            lblPosition.Text = sb.ToString();
        }

        /// <summary>
        /// ロックオン情報更新
        /// </summary>
        private void setDiffRectInfo()
        {
            // Copies the overlay's current placement into appInfo on OK; when no preview was ever
            // opened, the stored offsets stay as they were.
            if (overlayForm == null) return;

            //アプリケーション情報が更新されていない場合
            if (appInfo.lockOnInfo != null)
            {
                // With a locked-on application, TransUtils computes the offsets, and the position
                // mode stays whatever cmbPositionMode_SelectedIndexChanged last set.
                TransUtils.setDiffRectInfo(overlayForm, appInfo);
                return;
            }

            //ロックオンポジション変更
            switch (cmbPositionMode.SelectedIndex)
            {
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
                default:
                    break;
            }
            // Right and Bottom are absolute edges, so Left 100 with Width 400 stores diffRight
            // 500; this is the reverse of how ShowOverlayForm sizes the form when there is no
            // lock.
            appInfo.diffLeft = overlayForm.Left;
            appInfo.diffTop = overlayForm.Top;
            appInfo.diffRight = overlayForm.Right;
            appInfo.diffBottom = overlayForm.Bottom;
        }

        #endregion

        #region 実況メディアの設定

        /// <summary>
        /// ラジオボタン状態変更時イベント
        /// 有効・無効切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radio2ch_CheckedChanged(object sender, EventArgs e)
        {
            // No handler is wired to radioNicoJk, but checking it unchecks the 2ch or Twitter
            // radio, and that radio's CheckedChanged runs this update.
            setLiveMediaEnabled();
        }

        /// <summary>
        /// ラジオボタン状態変更時イベント
        /// 有効・無効切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioTwitter_CheckedChanged(object sender, EventArgs e)
        {
            setLiveMediaEnabled();
        }

        /// <summary>
        /// 実況メディアの
        /// コントロール有効・無効設定
        /// </summary>
        private void setLiveMediaEnabled()
        {
            //2chが選択されている
            if (radio2ch.Checked)
            {
                // Enables only the controls of the checked medium; when no radio is checked, the
                // enabled states stay as they are.
                cmb2chType.Enabled = true;
                txtSelectBoard.Enabled = true;
                txtThreadSelect.Enabled = true;
                chkRegExp.Enabled = true;
                btnBoardSelect.Enabled = true;
                btnThreadSelect.Enabled = true;
                txtHashTag.Enabled = false;
                txtNicoChannel.Enabled = false;
                btnNicoJkSelect.Enabled = false;
            }
            //Twitterが選択されている
            else if (radioTwitter.Checked)
            {
                cmb2chType.Enabled = false;
                txtSelectBoard.Enabled = false;
                txtThreadSelect.Enabled = false;
                chkRegExp.Enabled = false;
                btnBoardSelect.Enabled = false;
                btnThreadSelect.Enabled = false;
                txtHashTag.Enabled = true;
                txtNicoChannel.Enabled = false;
                btnNicoJkSelect.Enabled = false;
            }
            //ニコニコ実況
            else if (radioNicoJk.Checked)
            {
                cmb2chType.Enabled = false;
                txtSelectBoard.Enabled = false;
                txtThreadSelect.Enabled = false;
                chkRegExp.Enabled = false;
                btnBoardSelect.Enabled = false;
                btnThreadSelect.Enabled = false;
                txtHashTag.Enabled = false;
                txtNicoChannel.Enabled = true;
                btnNicoJkSelect.Enabled = true;
            }
        }

        /// <summary>
        /// 実況メディア設定情報を設定画面に設定
        /// </summary>
        /// <param name="realiveInfo"></param>
        private void setLiveMedia(RealiveInfo realiveInfo)
        {
            //2chが選択されている
            if (realiveInfo.liveMedia.media == LiveMediaEnum.live2ch)
            {
                // Checking the radio raises its CheckedChanged handler, so the enabled controls
                // switch along with it.
                this.radio2ch.Checked = true;
                // setBoardType has to come before selectBoard is assigned, because changing the
                // combo index runs cmb2chType_SelectedIndexChanged, which clears selectBoard and
                // txtSelectBoard.
                setBoardType(realiveInfo.liveMedia.boardType);
                selectBoard = realiveInfo.liveMedia.boardInfo;
                txtSelectBoard.Text = realiveInfo.liveMedia.boardInfo.boardName;
                txtThreadSelect.Text = realiveInfo.liveMedia.thread;
                chkRegExp.Checked = realiveInfo.liveMedia.useRegExp;
            }
            //Twitterが選択されている
            else if (realiveInfo.liveMedia.media == LiveMediaEnum.twitter)
            {
                this.radioTwitter.Checked = true;
                txtHashTag.Text = realiveInfo.liveMedia.HashTag;
            }
            //ニコニコ
            else if (realiveInfo.liveMedia.media == LiveMediaEnum.liveNico)
            {
                this.radioNicoJk.Checked = true;
                txtNicoChannel.Text = realiveInfo.liveMedia.channelListInfo.channelName;
                selectChannelListInfo = realiveInfo.liveMedia.channelListInfo;
            }
        }

        /// <summary>
        /// 2ch掲示板選択ダイアログ表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBoardSelect_Click(object sender, EventArgs e)
        {
            // The starting value sc is always replaced by getBoardType; that method throws only
            // for index -1, which the check just below already rejects.
            Board2chType boardType = Board2chType.sc;

            if (cmb2chType.SelectedIndex == -1)
            {
                MessageDlgUtil.ShowErrorMessage(this, "2chの掲示板種別を選択してください。");
                return;
            }
            else if (cmb2chType.SelectedIndex == cmb_board2cht_type_2ch_net_index)
            {
                // Index 2 exists only when setBoardType has appended "2ch.net" for a stored entry,
                // and that type cannot be chosen for a new board.
                MessageDlgUtil.ShowErrorMessage(this, "2ch.netの設定はできません。他の掲示板種別を選択してください。");
                return;
            }


            //選択している掲示板種別を取得
            try
            {
                boardType = getBoardType();
            }
            catch
            {
                MessageDlgUtil.ShowErrorMessage(this, "掲示板種別の設定が不正です。正しく選択してください。");
                return;
            }

            //掲示板選択
            SelectBoardDlg selectDlg = new SelectBoardDlg(mainForm.optionInfo, boardType);

            try
            {
                //選択している掲示板情報を設定
                selectDlg.selectBoard = selectBoard;
                //スレッド板一覧表示初期化
                selectDlg.setThreadBoardList();

                if (selectDlg.ShowDialog() == DialogResult.OK)
                {

                    selectBoard = selectDlg.selectBoard;
                    txtSelectBoard.Text = selectBoard.boardName;
                }
            }
            catch (Exception ex)
            {
                MessageDlgUtil.ShowWarningMessage(this, "掲示板の設定でエラーが発生しました。（エラー：" + ex.Message + "）", alart_title);
            }
        }

        /// <summary>
        /// スレッド選択ダイアログ表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnThreadSelect_Click(object sender, EventArgs e)
        {
            // Uses the same board-type checks as btnBoardSelect_Click, and in addition needs a
            // board, because the thread list is loaded from selectBoard.
            if (cmb2chType.SelectedIndex == -1)
            {
                MessageDlgUtil.ShowErrorMessage(this, "2chの掲示板種別を選択してください。");
                return;
            }
            else if (cmb2chType.SelectedIndex == cmb_board2cht_type_2ch_net_index)
            {
                MessageDlgUtil.ShowErrorMessage(this, "2ch.netの設定はできません。他の掲示板種別を選択してください。");
                return;
            }

            //掲示板未指定
            if (selectBoard == null)
            {
                MessageDlgUtil.ShowWarningMessage(this, "掲示板を選択してください。", alart_title);
                return;
            }

            //スレッド選択
            ThreadListDlg dlg = new ThreadListDlg(selectBoard);

            try
            {
                //スレッド一覧表示初期化
                dlg.setThreadThreadList();

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Only the chosen thread's title is kept; txtThreadSelect can also be edited
                    // by hand, and validate checks only that it is not blank.
                    txtThreadSelect.Text = dlg.selectThread.threadTitle;
                }
            }
            catch (Exception ex)
            {
                MessageDlgUtil.ShowWarningMessage(this, "スレッドの設定でエラーが発生しました。（エラー：" + ex.Message + "）", alart_title);
            }

        }

        #endregion

        #region 実況情報の設定

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {

            //値検証
            string validateValue = validate();
            // validate returns the first failing rule's message, or null when all checks pass.
            if (validateValue != null)
            {
                //overlayFormが表示されている場合サイズを戻す
                if (overlayForm != null && overlayForm.Visible)
                {
                    // Hiding the overlay through the button handler keeps the button text in step
                    // with the overlay's visibility.
                    btnViewOverlay_Click(sender, e);
                }

                MessageDlgUtil.ShowErrorMessage(this, validateValue, alart_title);
                // OK is set only at the end of this handler, so the dialog stays open for the
                // user to correct the input.
                this.DialogResult = DialogResult.None;
                // DialogResult is set to OK only at the end of this handler, so the dialog stays
                // open for the user to correct the input.
                return;
            }

            //繰り返し実況情報
            if (realiveInfo == null)
            {
                // A new entry gets its RealiveInfo only at this point, after validation has
                // passed; Cancel never creates one.
                realiveInfo = new RealiveInfo();
            }
            realiveInfo.RealiveName = txtRealiveName.Text;

            //アプリケーション情報
            appInfo.AppPath = txtAppPath.Text;
            appInfo.Args = txtArgs.Text;

            // The overlay rectangle must be read now, because setting DialogResult below closes
            // the form and FormClosing disposes of the overlay.
            getApplicationInfo();
            realiveInfo.appInfo = appInfo;

            getScheduleInfo();
            realiveInfo.scheduleInfo = scheduleInfo;

            //実況種別
            realiveInfo.realiveType = RealiveType.normal;

            //実行モード
            switch (cmbRunMode.SelectedIndex)
            {
                case cmb_runmode_normal:
                    realiveInfo.realiveRunMode = RealiveRunMode.normal;
                    break;
                case cmb_runmode_silent:
                    realiveInfo.realiveRunMode = RealiveRunMode.silent;
                    break;
            }

            getLiveMedia();
            // Assigning DialogResult closes the modal dialog, and that raises
            // NewRealive_FormClosing.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 実況開始日の取得
        /// </summary>
        private DateTime getLiveStartDate()
        {
            // Keeps only the calendar date, with the time set to 00:00:00, so the schedule begins
            // at the start of that day.
            DateTime date = dtpStartDate.Value;
            return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
        }

        /// <summary>
        /// 実況終了日の取得
        /// </summary>
        private DateTime getLiveEndDate()
        {
            // Sets the time to 23:59:59, so the whole end day is included in the schedule.
            DateTime date = dtpEndDate.Value;
            return new DateTime(date.Year, date.Month, date.Day, 23, 59, 59);
        }

        /// <summary>
        /// 実況開始時間の取得
        /// </summary>
        private DateTime getLiveStartTime()
        {
            // The date part is fixed at 1/1/1, so comparing two of these values compares only the
            // time of day; validate's duration checks depend on this.
            int hour = (int)numStartHour.Value;
            int minute = (int)numStartMinute.Value;
            return new DateTime(1, 1, 1, hour, minute, 0);
        }

        /// <summary>
        /// 実況終了時間の取得
        /// </summary>
        private DateTime getLiveEndTime()
        {
            int hour = (int)numEndHour.Value;
            int minute = (int)numEndMinute.Value;
            return new DateTime(1, 1, 1, hour, minute, 0);
        }

        /// <summary>
        /// アプリケーション情報を取得
        /// </summary>
        private void getApplicationInfo()
        {
            //座標情報更新
            setDiffRectInfo();
        }

        /// <summary>
        /// スケジュール情報の取得
        /// </summary>
        private void getScheduleInfo()
        {
            // Only the sub-object of the chosen mode is kept, and the other is set to null; an
            // existing sub-object is reused rather than replaced.
            if (radioDaily.Checked)
            {
                scheduleInfo.scheduleMode = RealiveScheduleMode.daily;
                scheduleInfo.weekly = null;
                if (scheduleInfo.daily == null)
                {
                    scheduleInfo.daily = new DailyScheduleInfo();
                }

                scheduleInfo.daily.startTime = getLiveStartTime();
                scheduleInfo.daily.endTime = getLiveEndTime();
                scheduleInfo.daily.interval = (int)numDailyInterval.Value;
                scheduleInfo.daily.startDate = getLiveStartDate();
                scheduleInfo.daily.endDate = getLiveEndDate();
            }
            else if (radioWeekly.Checked)
            {
                scheduleInfo.scheduleMode = RealiveScheduleMode.weekly;
                scheduleInfo.daily = null;
                if (scheduleInfo.weekly == null)
                {
                    scheduleInfo.weekly = new WeeklyScheduleInfo();
                }

                scheduleInfo.weekly.startDate = getLiveStartDate();
                scheduleInfo.weekly.endDate = getLiveEndDate();
                scheduleInfo.weekly.startTime = getLiveStartTime();
                scheduleInfo.weekly.endTime = getLiveEndTime();
                scheduleInfo.weekly.interval = (int)numWeeklyInterval.Value;
                // The days are saved as checked, and validate has no rule that requires at least
                // one day.
                scheduleInfo.weekly.monday = chkMonday.Checked;
                scheduleInfo.weekly.tuesday = chkTuesday.Checked;
                scheduleInfo.weekly.wednesday = chkWednesday.Checked;
                scheduleInfo.weekly.thursday = chkThursday.Checked;
                scheduleInfo.weekly.friday = chkFriday.Checked;
                scheduleInfo.weekly.saturday = chkSaturday.Checked;
                scheduleInfo.weekly.sunday = chkSunday.Checked;
            }
            scheduleInfo.valid = !chkScheduleInValid.Checked;
        }

        /// <summary>
        /// 実況メディア情報の取得
        /// </summary>
        private void getLiveMedia()
        {
            // Only the fields of the checked medium are written, so values of the other media stay
            // as they were in liveMedia and only the media value changes.
            LiveMediaInfo liveMedia = realiveInfo.liveMedia;

            //2chが選択されている
            if (radio2ch.Checked)
            {
                liveMedia.media = LiveMediaEnum.live2ch;
                // validate has already rejected index -1 and the 2ch.net index, so in practice
                // only the first two cases occur here.
                switch (cmb2chType.SelectedIndex)
                {
                    case cmb_board2cht_type_2ch_sc_index:
                        liveMedia.boardType = Board2chType.sc;
                        break;
                    case cmb_board2cht_type_open2ch_index:
                        liveMedia.boardType = Board2chType.open;
                        break;
                    case cmb_board2cht_type_2ch_net_index:
                        liveMedia.boardType = Board2chType.net;
                        break;
                }
                liveMedia.boardInfo = selectBoard;
                liveMedia.thread = txtThreadSelect.Text;
                liveMedia.useRegExp = chkRegExp.Checked;
            }
            //Twitterが選択されている
            else if (radioTwitter.Checked)
            {
                liveMedia.media = LiveMediaEnum.twitter;
                liveMedia.HashTag = txtHashTag.Text;
            }
            //ニコニコ実況
            else if (radioNicoJk.Checked)
            {
                liveMedia.media = LiveMediaEnum.liveNico;
                liveMedia.channelListInfo = selectChannelListInfo;
            }
        }

        /// <summary>
        /// 設定検証
        /// </summary>
        /// <returns></returns>
        private string validate()
        {
            //実況名
            if (txtRealiveName.Text.Trim().Length == 0)
            {
                // Rules are checked in a fixed order: name, run mode, application path, dates,
                // times, then the medium. The first failure returns its message, and some of them
                // also move the focus to the control at fault.
                txtRealiveName.Focus();
                return "実況名が設定されていません。";
            }

            //実行モード
            if (cmbRunMode.SelectedIndex == -1)
            {
                return "実行モードを選択してください。";
            }

            //アプリケーション名
            if (cmbRunMode.SelectedIndex == cmb_runmode_normal && txtAppPath.Text.Trim().Length == 0)
            {
                txtAppPath.Focus();
                return "アプリケーションパスが設定されていません。";
            }

            //開始日時と終了日時の検出
            if (dtpEndDate.Value <= dtpStartDate.Value)
            {
                return "実況開始日と同じもしくはそれ以前の日を実況終了日に指定できません。";
            }

            //現在日よりも古い日が設定されている名かどうかチェック
            if (realiveInfo == null)
            {
                if (dtpStartDate.Value.Date < DateTime.Now.Date)
                {
                    return "現在より前の日を実況開始日に指定できません。";
                }
            }
            if (dtpEndDate.Value.Date < DateTime.Now.Date)
            {
                return "現在より前の日を実況終了日に指定できません。";
            }

            //実況開始時間及び実況終了時間の検出
            DateTime startTime = getLiveStartTime();
            DateTime endTime = getLiveEndTime();
            // Same-day range: for example 9:00 to 9:05 is 5 minutes and is rejected, and 8:00 to
            // 21:00 is 13 hours and is also rejected.
            if (startTime < endTime)
            {
                if ((endTime - startTime).TotalMinutes < 10)
                {
                    return "実況時間は最低でも10分間になるように設定してください。";
                }
                if ((endTime - startTime).TotalHours > 12)
                {
                    return "実況時間は12時間を超えないように設定してください。";
                }
            }
            else
            {
                // When the end is not later than the start, the window crosses midnight: for
                // example 22:00 to 2:00 becomes 4 hours and is accepted, while equal times such as
                // 10:00 to 10:00 count as 24 hours and are rejected.
                endTime = endTime.AddDays(1);
                if ((endTime - startTime).TotalHours > 12)
                {
                    return "実況時間は12時間を超えないように設定してください。";
                }
            }

            //2chが選択されている
            if (radio2ch.Checked)
            {
                if (cmb2chType.SelectedIndex == -1)
                {
                    cmb2chType.Focus();
                    return "2chの掲示板種別を選択してください。";
                }
                else if (cmb2chType.SelectedIndex == cmb_board2cht_type_2ch_net_index)
                {
                    cmb2chType.Focus();
                    return "2ch.netを選択することはできません。他の掲示板種別を指定してください。";
                }
                else if (selectBoard == null)
                {
                    btnBoardSelect.Focus();
                    return "2chの掲示板を選択してください。";
                }
                else if (txtThreadSelect.Text.Trim().Length == 0)
                {
                    txtThreadSelect.Focus();
                    return "スレッド検索文字が設定されていません。";
                }
            }
            else if (radioTwitter.Checked)
            {
                if (txtHashTag.Text.Trim().Length == 0)
                {
                    txtHashTag.Focus();
                    return "Twitterの検索キーワードが指定されていません。";
                }
            }
            else if (radioNicoJk.Checked)
            {
                if (selectChannelListInfo == null)
                {
                    btnNicoJkSelect.Focus();
                    return "ニコニコ実況のチャンネルを選択してください。";
                }
            }


            return null;
        }

        #endregion

        #region Applicationファイル名ボタンクリック

        /// <summary>
        /// FileDialog呼出
        /// 選択したファイルのフルパスをTextBoxに設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPathDlg_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current path; choosing the same file again changes nothing.
            openFileDialog1.FileName = txtAppPath.Text;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (txtAppPath.Text.Length == 0)
                {
                    txtAppPath.Text = openFileDialog1.FileName;
                }
                else
                {
                    if (txtAppPath.Text != openFileDialog1.FileName)
                    {
                        // Choosing another file needs confirmation: No keeps the old path, and Yes
                        // drops lockOnInfo so that the next getAppProcess launches the new
                        // application.
                        if (MessageDlgUtil.ShowConfirmMessage(this, "アプリケーションが変更されました。ロックオン情報をクリアしてもよろしいですか？", alart_title) == DialogResult.Yes)
                        {
                            txtAppPath.Text = openFileDialog1.FileName;
                            appInfo.lockOnInfo = null;
                        }
                    }
                }
            }

        }

        #endregion

        #region 終了処理

        /// <summary>
        /// Runs on every close, whether after OK, Cancel or the title-bar button; it closes the
        /// preview and passes appInfo to mainForm.applicationClose.
        /// </summary>
        private void NewRealive_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (overlayForm != null)
            {
                overlayForm.Close();
                overlayForm = null;
            }
            if (mainForm != null)
            {
                mainForm.applicationClose(appInfo);
            }
        }

        #endregion

        #region Overlay位置

        /// <summary>
        /// オーバーレイを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnViewOverlay_Click(object sender, EventArgs e)
        {
            // Without a preview there is nothing to toggle, so the button is disabled again.
            if (overlayForm == null)
            {
                btnViewOverlay.Enabled = false;
                btnViewOverlay.Text = "表示";
                return;
            }


            if (overlayForm.Visible)
            {
                overlayForm.Visible = false;
                btnViewOverlay.Text = "表示";
            }
            else
            {

                //アプリケーションプロセス補足
                try
                {
                    // The process is locked onto again before the overlay is shown, because the
                    // application may have exited while the overlay was hidden.
                    getAppProcess();
                }
                catch (Exception)
                {
                    MessageDlgUtil.ShowWarningMessage(this, "アプリケーションの起動に失敗しました。", alart_title);
                    return;
                }

                // The form already exists here, so ShowOverlayForm skips Show and only moves the
                // overlay and refreshes the label.
                overlayForm.Visible = true;

                ShowOverlayForm();
                btnViewOverlay.Text = "非表示";
            }
        }

        #endregion

        /// <summary>
        /// Saves the current application settings as a named template: the text boxes are copied
        /// into appInfo, appInfo is passed to TemplateList.Add, the list is written to file, and
        /// the main form gets a menu item for the new template.
        /// </summary>
        private void btnAddTemplate_Click(object sender, EventArgs e)
        {
            appInfo.AppPath = txtAppPath.Text;
            appInfo.Args = txtArgs.Text;
            if (appInfo.AppPath == null || appInfo.AppPath.Trim().Length == 0)
            {
                MessageDlgUtil.ShowWarningMessage(this, "アプリケーション名が設定されていません。", alart_title);
                return;
            }

            TemplateNameDlg dlg = new TemplateNameDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                TemplateList templateList = TemplateList.getInstance();
                TemplateInfo templateInfo = templateList.Add(dlg.templateName, appInfo);
                templateList.saveToFile();
                mainForm.createTemplateMenu(templateInfo);

                //プレビュー起動を停止
                if (overlayForm != null && overlayForm.Visible)
                {
                    // The running preview is hidden once the template has been saved.
                    btnViewOverlay_Click(sender,e);
                }

                MessageDlgUtil.ShowWarningMessage(this, "テンプレートに追加しました。", alart_title);
            }

        }

        private void btnNicoJkSelect_Click(object sender, EventArgs e)
        {
            // The current channel is passed to the dialog, and on Cancel the previous selection
            // stays.
            NicoChannelSelectDlg dlg = new NicoChannelSelectDlg(this.selectChannelListInfo);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.selectChannelListInfo = dlg.channelListInfo;
                this.txtNicoChannel.Text = this.selectChannelListInfo.channelName;
            }
        }

        /// <summary>
        /// Opens the category picker on the current category when there is one; a null selection
        /// coming back means the root category.
        /// </summary>
        private void btnCategorySelect_Click(object sender, EventArgs e)
        {
            CategoryListForm dlg;
            if (this.category != null)
            {
                dlg = new CategoryListForm(this.mainForm,this.category);
            }
            else
            {
                dlg = new CategoryListForm(this.mainForm);
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.category = dlg.selectCategory;
                if (this.category != null)
                {
                    this.txtCategoryName.Text = this.category.getCategoryTreeName();
                }
                else
                {
                    this.txtCategoryName.Text = ROOT_CATEGORY;
                }
            }
        }

        /// <summary>
        /// Also runs when initAppInfo sets SelectedIndex from code; it writes the chosen mode into
        /// appInfo and then calls showLockOnInfo().
        /// </summary>
        private void cmbPositionMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            //ロックオンポジション変更
            switch (cmbPositionMode.SelectedIndex)
            {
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
                default:
                    break;
            }
            showLockOnInfo();
        }

        /// <summary>
        /// オーバーレイ編集モードのボタンの有効を変更
        /// </summary>
        /// <param name="isVisible"></param>
        public void setOverlayModeEnabled(bool isVisible)
        {
            // The designer creates cmbPositionMode disabled, and in the code shown, this method is
            // the only place that enables it.
            this.cmbPositionMode.Enabled = isVisible;
        }

        /// <summary>
        /// キャンセル処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel carries DialogResult.Cancel, so the dialog closes after this handler; an
            // existing entry is marked as not edited.
            if (realiveInfo != null)
            {
                realiveInfo.isEdited = false;
            }
        }

        /// <summary>
        /// Maps the combo index to a board type and throws when nothing is selected.
        /// </summary>
        private Board2chType getBoardType()
        {
            switch (this.cmb2chType.SelectedIndex)
            {
                case cmb_board2cht_type_2ch_sc_index:
                    return Board2chType.sc;
                case cmb_board2cht_type_open2ch_index:
                    return Board2chType.open;
                case cmb_board2cht_type_2ch_net_index:
                    return Board2chType.net;
                default:
                    throw new Exception("実況種別の指定がありません。");
            }
        }

        private void setBoardType(Board2chType boardType)
        {
            switch (boardType)
            {
                case Board2chType.net:
                    // The Contains check stops "2ch.net" from being added twice, so it stays at
                    // index 2.
                    if (!this.cmb2chType.Items.Contains("2ch.net"))
                    {
                        this.cmb2chType.Items.Add("2ch.net");
                    }
                    // Every SelectedIndex assignment in this method can raise
                    // cmb2chType_SelectedIndexChanged and clear the selected board, which is why
                    // setLiveMedia assigns the board afterwards.
                    this.cmb2chType.SelectedIndex = cmb_board2cht_type_2ch_net_index;
                    break;
                case Board2chType.open:
                    this.cmb2chType.SelectedIndex = cmb_board2cht_type_open2ch_index;
                    break;
                case Board2chType.sc:
                    this.cmb2chType.SelectedIndex = cmb_board2cht_type_2ch_sc_index;
                    break;
            }
        }

        private void cmb2chType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A board belongs to one board type, so changing the type drops the chosen board and
            // its shown name.
            this.selectBoard = null;
            this.txtSelectBoard.Text = "";
        }
        private void radioDaily_CheckedChanged(object sender, EventArgs e)
        {
            setScheduleEnabled();
        }

        private void radioWeekly_CheckedChanged(object sender, EventArgs e)
        {
            setScheduleEnabled();
        }

        /// <summary>
        /// Enables the interval of the chosen mode and, for weekly, the weekday boxes; when neither
        /// radio is checked, all of them are disabled. The time and date controls stay enabled in
        /// both modes.
        /// </summary>
        private void setScheduleEnabled()
        {
            bool daily = false;
            bool weekly = false;

            if (radioDaily.Checked)
            {
                daily = true;
                weekly = false;
            }
            else if (radioWeekly.Checked)
            {
                daily = false;
                weekly = true;
            }

            numDailyInterval.Enabled = daily;

            numWeeklyInterval.Enabled = weekly;
            chkMonday.Enabled = weekly;
            chkTuesday.Enabled = weekly;
            chkWednesday.Enabled = weekly;
            chkThursday.Enabled = weekly;
            chkFriday.Enabled = weekly;
            chkSaturday.Enabled = weekly;
            chkSunday.Enabled = weekly;

        }

    }
}
