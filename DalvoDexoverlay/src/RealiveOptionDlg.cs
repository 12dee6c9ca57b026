/*
 * Shows and edits the settings of one live commentary session, then writes the accepted values
 * back into the shared OptionInfo and RealiveHistory objects. The constructor stores those objects
 * and the order start date, and init fills the font lists and calls setOptionDlg to copy stored
 * values into the controls. While the dialog is open, NG entries are added, edited and removed
 * only in lstNGList, through NGBox. BtnOkClick validates the input and only then calls
 * setOptionInfo, which saves the fonts, speeds, end time, 2ch and AA options, graph options and a
 * rebuilt ngList. The Cancel button closes the dialog without calling setOptionInfo, so nothing is
 * written back, although ngModifyFlg may already be true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay
{
    /// <summary>
    /// 実況設定を行うダイアログクラスです。
    /// </summary>
    public class RealiveOptionDlg : System.Windows.Forms.Form
    {
        /// <summary>モード：実況 </summary>
        public const int mode_realive = 0;
        /// <summary>モード：設定変更 </summary>
        public const int mode_edit = 1;

        //測定オーダー情報
        public DateTime orderStartDate
        {
            // Passed in by the caller. It is used only together with optionInfo in
            // ShareCodeUtils.isShareLevel3, which decides whether the graph options can be edited
            // and saved.
            get;
            set;
        }
        //実況オプション情報
        private OptionInfo optionInfo;
        //実況履歴情報
        private RealiveHistory realiveHistory;

        // NGリストが変更されたかどうかを保持するフラグ
        public bool ngModifyFlg { get; private set; }

        // NGリストの入っていたアイテム数を記憶する
        private int openNgCount;

        /// <summary>
        /// 実況履歴情報、実況オプション情報を指定して、実況設定ボックスのインスタンスを初期化します。
        /// </summary>
        /// <param name="realiveHistory">実況履歴情報</param>
        /// <param name="optionInfo">実況オプション情報</param>
        public RealiveOptionDlg(RealiveHistory realiveHistory, OptionInfo optionInfo, DateTime orderStartDate)
        {

            // Creates every control and wires the Click and CheckedChanged handlers. Everything
            // below that reads or sets a control depends on this having run first.
            InitializeComponent();
            this.orderStartDate = orderStartDate;
            this.optionInfo = optionInfo;
            this.realiveHistory = realiveHistory;

            // Only the add, edit and delete NG handlers set this to true, and nothing in this
            // class resets it. A caller can read it after the dialog closes, even when the user
            // cancelled.
            this.ngModifyFlg = false;

            // Must run after the fields are assigned, because init reads optionInfo and
            // realiveHistory.
            init();

        }
        /// <summary>
        /// ダイアログの初期化を行います。
        /// </summary>
        private void init()
        {

            //フォント一覧を表示
            System.Drawing.Text.InstalledFontCollection installedFontCollection = new System.Drawing.Text.InstalledFontCollection();
            System.Drawing.FontFamily[] fontFamilies = installedFontCollection.Families;
            // The same installed family names go into all three font combos. Because they are
            // DropDownList, a saved font name not in this list leaves SelectedIndex at -1, and
            // BtnOkClick then asks for a choice.
            foreach (System.Drawing.FontFamily f in fontFamilies)
            {
                // Each family is added once to each list, in the order the collection returns the
                // families.
                cmbSmallFont.Items.Add(f.Name);
                cmbNormalFont.Items.Add(f.Name);
                cmbLargeFont.Items.Add(f.Name);
            }

            // Runs after the font lists are filled, so setting Text on the DropDownList combos can
            // select a matching installed font.
            setOptionDlg();
        }

        /// <summary>
        /// [OK]ボタンをクリックした時に実行されるイベントハンドラです。<br/>
        /// 入力された内容を実況履歴情報クラスおよび実況オプション情報クラスに格納し、ダイアログをクローズします。
        /// </summary>
        void BtnOkClick(object sender, EventArgs e)
        {
            // The checks run in a fixed order, and only the first failure is reported, because
            // each one returns right after its message.
            if (cmbSmallFont.SelectedIndex == -1)
            {
                MessageDlgUtil.ShowErrorMessage(this, "小フォントを指定してください。");
                // OK is set only at the end of this handler, so the form stays open and the user
                // can correct the input. Every check in this handler returns this way, before
                // setOptionInfo saves anything.
                this.DialogResult = DialogResult.None;
                return;
            }
            if (cmbNormalFont.SelectedIndex == -1)
            {
                MessageDlgUtil.ShowErrorMessage(this, "普通フォントを指定してください。");
                this.DialogResult = DialogResult.None;
                return;
            }
            if (cmbLargeFont.SelectedIndex == -1)
            {
                MessageDlgUtil.ShowErrorMessage(this, "巨大フォントを指定してください。");
                this.DialogResult = DialogResult.None;
                return;
            }
            // The thread auto-select mode is only required for 2ch, the only medium whose group is
            // filled and saved.
            if (realiveHistory.realiveInfo.liveMedia.media == LiveMediaEnum.live2ch &&
                this.cmbThreadAutoSelectMode.SelectedIndex == -1)
            {
                MessageDlgUtil.ShowErrorMessage(this, "次スレッドの自動指定モードを指定してください。");
                this.DialogResult = DialogResult.None;
                return;
            }
            //終了日時
            if (chkEndDate.Checked)
            {
                // Built from the same picker and hour and minute controls that setOptionInfo reads
                // later, so the time checked here is the time that gets saved, with seconds always
                // zero.
                DateTime checkValue = getLiveEndDateTime();
                //現在時刻をチェック
                DateTime now = DateTime.Now;
                // Rejected when the end time is now or in the past, whether or not it was changed.
                if (checkValue <= now)
                {
                    MessageDlgUtil.ShowErrorMessage(this, "実況終了日時に現在もしくは過去を指定できません。");
                    this.DialogResult = DialogResult.None;
                    return;
                }
                //変更の場合は、変更されていた時だけチェック
                if (realiveHistory.realiveInfo.scheduleInfo.once.isEndDate)
                {
                    // When an end time was already set and is left unchanged, it may be less than
                    // a minute away. This lets a session near its end be reopened and confirmed
                    // without changing the time.
                    if (realiveHistory.realiveInfo.scheduleInfo.once.endDate == checkValue)
                    {
                        //変更が無い場合は、現在時刻と１分以内でも許可
                    }
                    else
                    {
                        // A new or changed end time must be at least 60 seconds after now.
                        if ((checkValue - now).TotalSeconds < 60)
                        {
                            // Example: with now at 12:00:30, a changed end of 12:01:00 is 30
                            // seconds away and is rejected, while 12:02:00 is 90 seconds away and
                            // passes.
                            MessageDlgUtil.ShowErrorMessage(this, "実況終了日時は現在時刻と1分間は間をあけて指定してください。");
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                    }
                }
                else
                {
                    //新規の場合は、現在時刻と1分間は間をあけて指定
                    if ((checkValue - now).TotalSeconds < 60)
                    {
                        // The same 60-second rule applies when no end time was stored before, with
                        // no exception for unchanged values.
                        MessageDlgUtil.ShowErrorMessage(this, "実況終了日時は現在時刻と1分間は間をあけて指定してください。");
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
            }

            // Runs only after every check has passed, so a failed validation leaves realiveHistory
            // and optionInfo untouched.
            setOptionInfo();
            // btnOk has no DialogResult of its own in the designer, so the form closes only when
            // this line runs after a successful save.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 実況設定ダイアログに設定された実況時の設定を初期化します。
        /// </summary>
        private void setOptionDlg()
        {
            //表示フォント
            cmbSmallFont.Text = optionInfo.smallFont;
            // NumericUpDown throws ArgumentOutOfRangeException when the stored value is outside
            // its Minimum and Maximum, for example a font size outside 8 to 50.
            upSmall.Value = optionInfo.smallSize;
            cmbNormalFont.Text = optionInfo.normalFont;
            upNormal.Value = optionInfo.normalSize;
            cmbLargeFont.Text = optionInfo.largeFont;
            upLarge.Value = optionInfo.largeSize;
            //コメント流速
            upCommentSpeed.Value = optionInfo.commentSpeed;
            //コメントカラー
            cmbColor.Text = optionInfo.commentColor;
            chkCommentShadow.Checked = optionInfo.commentShadow;
            // The same range rule applies here. numUpDownTime accepts 1 to 10 with one decimal
            // place, so a stored upDownViewTime outside that range throws.
            this.numUpDownTime.Value = optionInfo.upDownViewTime;

            //終了日時

            if (realiveHistory.realiveInfo.scheduleInfo.once.isEndDate)
            {
                // Setting Checked raises CheckedChanged only if the value changes. An unchecked
                // box set to false does not fire it, so the controls keep the Enabled state from
                // the designer.
                chkEndDate.Checked = true;
                // The picker holds the full stored date and time. The hour and minute spinners
                // repeat the time because getLiveEndDateTime takes the time from them, not from
                // the picker.
                DtpEndDateTime.Value = realiveHistory.realiveInfo.scheduleInfo.once.endDate;
                this.upEndHour.Value = realiveHistory.realiveInfo.scheduleInfo.once.endDate.Hour;
                this.upEndMinute.Value = realiveHistory.realiveInfo.scheduleInfo.once.endDate.Minute;
            }
            else
            {
                chkEndDate.Checked = false;
                // When no end time is set, the default offered is 30 minutes after the session
                // start. The checkbox stays unchecked, so this value is not saved unless the user
                // opts in.
                DateTime d = realiveHistory.startDate.AddMinutes(30);
                // Example: a start of 21:45 gives 22:15, so the hour is 22 and the minute is 15. A
                // start of 23:50 gives 00:20, and the picker moves to the next day.
                DtpEndDateTime.Value = d;
                this.upEndHour.Value = d.Hour;
                this.upEndMinute.Value = d.Minute;
            }
            // Restored even when no end time is set. setOptionInfo then saves false in that case,
            // whatever this box shows.
            this.chkAutoEnd.Checked = realiveHistory.realiveInfo.scheduleInfo.once.autoEndMode;


            //表示方法
            if (realiveHistory.realiveInfo.liveMedia.media == LiveMediaEnum.live2ch)
            {
                //2ch
                Quarivex.lib.lib2ch.Board2chType boardType = realiveHistory.realiveInfo.liveMedia.boardType;
                // Stored in milliseconds and shown in seconds with one decimal place. Example:
                // 2500 shows as 2.5.
                numInterval.Value = (decimal)(optionInfo.option2ch(boardType).TimeLineInterval / 1000.0);
                // numInterval accepts 1 to 10 and numRange accepts 0 to 5. For example, a stored
                // TimeLineInterval of 12000 becomes 12 and throws.
                numRange.Value = (decimal)(optionInfo.option2ch(boardType).TimeLineRange / 1000.0);
                // numNextPos accepts 1 to 1000 in steps of 100, and a stored value outside that
                // range throws.
                numNextPos.Value = optionInfo.option2ch(boardType).nextListViewPos;
                // The combo index order (0 none to 4 fewest) must match the Items order
                // set in InitializeComponent and the reverse switch in setOptionInfo.
                switch (optionInfo.option2ch(boardType).autoThreadSelectMode)
                {
                    case AutoThreadSelectMode.none:
                        this.cmbThreadAutoSelectMode.SelectedIndex = 0;
                        break;
                    case AutoThreadSelectMode.newest:
                        this.cmbThreadAutoSelectMode.SelectedIndex = 1;
                        break;
                    case AutoThreadSelectMode.oldest:
                        this.cmbThreadAutoSelectMode.SelectedIndex = 2;
                        break;
                    case AutoThreadSelectMode.most:
                        this.cmbThreadAutoSelectMode.SelectedIndex = 3;
                        break;
                    case AutoThreadSelectMode.fewest:
                        this.cmbThreadAutoSelectMode.SelectedIndex = 4;
                        break;
                    // An unknown mode leaves the combo unselected, so for 2ch BtnOkClick then asks
                    // the user to pick one before saving.
                    default:
                        break;
                }
            }

            //AA対応
            chkExceptAACond.Checked = optionInfo.realive.NotVisibleAAFlag;
            txtAAChars.Text = optionInfo.realive.AAChars;
            // numAACharCount has a minimum of 10 and the default maximum of 100, so a stored
            // LeastAACharCount outside 10 to 100 throws.
            numAACharCount.Value = optionInfo.realive.LeastAACharCount;

            // NGリスト編集
            lstNGList.Items.Clear();
            // ダイアログ表示時のNGリストの件数を記憶しておく
            openNgCount = realiveHistory.ngList.Count; ;

            // Builds one row per stored entry in list order. The Tag keeps the NGInfo so that
            // setOptionInfo can rebuild ngList from the rows alone.
            for (int i = 0; i < openNgCount; i++)
            {
                NGInfo info = realiveHistory.ngList[i];
                ListViewItem wk = null;
                switch (info.ngType)
                {
                    case NGInfoType.id:
                        wk = lstNGList.Items.Add("id");
                        break;
                    case NGInfoType.comment:
                        wk = lstNGList.Items.Add("comment");
                        break;
                    default:
                        break;
                }
                // wk stays null when ngType is neither id nor comment, so such an entry throws a
                // NullReferenceException here.
                wk.SubItems.Add(info.text);
                // The third column shows a fixed label for the regex flag. When saving, the flag
                // is taken from the Tag, not from this text.
                if (info.isRegExp)
                    wk.SubItems.Add("使用");
                else
                    wk.SubItems.Add("未使用");

                wk.Tag = info;
            }

            // Loaded last, after the general, 2ch, AA and NG settings have been set into their
            // controls.
            this.setGraphOption();


        }

        /// <summary>
        /// グラフオプションの設定
        /// </summary>
        private void setGraphOption()
        {
            // Set every time the dialog loads, whatever the share level.
            realiveHistory.isGraphOption = true;
            // The three color combos are DropDownList with the same ten color names. A stored name
            // outside that list leaves the combo unselected, and saving then writes its empty
            // Text.
            this.cmbCommentGraphColor.Text = this.optionInfo.graphViewOption.commentGraphColor;
            this.chkTimeLineView.Checked = this.optionInfo.graphViewOption.isTimeLine;
            this.cmbTimeLineColor.Text = this.optionInfo.graphViewOption.timeLineColor;
            
            this.chkSumGraphView.Checked = this.optionInfo.graphViewOption.isSumGraph;
            this.cmbSumGraphColor.Text = this.optionInfo.graphViewOption.sumGraphColor;

            // The index order (0 RealTimeMode, 1 AllViewMode) must match cmbGraphViewMode.Items.
            // Any other mode leaves the combo unselected.
            switch (this.optionInfo.graphViewOption.chartViewMode)
            {
                case LiveChartViewEnum.realtime:
                    this.cmbGraphViewMode.SelectedIndex = 0;
                    break;
                case LiveChartViewEnum.allview:
                    this.cmbGraphViewMode.SelectedIndex = 1;
                    break;
                default:
                    break;
            }

            // Both spinners accept 1 to 60. numGraphViewInterval has one decimal place, and a
            // stored value outside the range throws.
            this.numRealTimeInterval.Value = this.optionInfo.graphViewOption.liveGraphViewRange;
            this.numGraphViewInterval.Value = this.optionInfo.graphViewOption.graphViewInterval;

            // The graph controls can be edited only at share level 3. Otherwise they only show the
            // stored values.
            if (ShareCodeUtils.isShareLevel3(optionInfo,orderStartDate))
            {
                this.cmbCommentGraphColor.Enabled=true;
                this.chkTimeLineView.Enabled = true;
                this.cmbTimeLineColor.Enabled = true;

                this.chkSumGraphView.Enabled = true;
                this.cmbSumGraphColor.Enabled=true;
                this.cmbGraphViewMode.Enabled = true;
                this.numRealTimeInterval.Enabled = true;
                this.numGraphViewInterval.Enabled = true;
            }
            else
            {
                // The disabled controls still show the loaded values. setOptionInfo skips the
                // graph block below share level 3, so the stored graph options stay as they were.
                this.cmbCommentGraphColor.Enabled = false;
                this.chkTimeLineView.Enabled = false;
                this.cmbTimeLineColor.Enabled = false;

                this.chkSumGraphView.Enabled = false;
                this.cmbSumGraphColor.Enabled = false;
                this.cmbGraphViewMode.Enabled = false;
                this.numRealTimeInterval.Enabled = false;
                this.numGraphViewInterval.Enabled = false;

            }
        }

        /// <summary>
        /// 実況設定ダイアログで設定された内容を実況時の設定に格納します。
        /// </summary>
        private void setOptionInfo()
        {

            //終了時刻
            realiveHistory.realiveInfo.scheduleInfo.once.isEndDate = chkEndDate.Checked;
            if (realiveHistory.realiveInfo.scheduleInfo.once.isEndDate)
            {
                // When the box is unchecked, only the flag and auto end are changed, and the
                // previous endDate value is left in place.
                realiveHistory.realiveInfo.scheduleInfo.once.endDate = getLiveEndDateTime();
                realiveHistory.realiveInfo.scheduleInfo.once.autoEndMode = chkAutoEnd.Checked;
            }
            else
            {
                // Auto end is turned off whenever no end time is set. With an end time, chkAutoEnd
                // is saved as the user left it.
                realiveHistory.realiveInfo.scheduleInfo.once.autoEndMode = false;
            }

            //表示フォント
            optionInfo.smallFont = cmbSmallFont.Text;
            // Fonts are saved by the name shown in the combo. BtnOkClick has already made sure
            // that each font combo has a selection.
            optionInfo.smallSize = upSmall.Value;
            optionInfo.normalFont = cmbNormalFont.Text;
            optionInfo.normalSize = upNormal.Value;
            optionInfo.largeFont = cmbLargeFont.Text;
            optionInfo.largeSize = upLarge.Value;
            //コメント流速
            optionInfo.commentSpeed = upCommentSpeed.Value;
            //コメントカラー
            optionInfo.commentColor = cmbColor.Text;
            optionInfo.commentShadow = chkCommentShadow.Checked;
            // Saved as a decimal with the spinner's one decimal place, for example 2.5.
            optionInfo.upDownViewTime = this.numUpDownTime.Value;

            //表示方法
            if (realiveHistory.realiveInfo.liveMedia.media == LiveMediaEnum.live2ch)
            {
                //2ch
                Quarivex.lib.lib2ch.Board2chType boardType = realiveHistory.realiveInfo.liveMedia.boardType;
                // Converted back to milliseconds for storage. Example: 2.5 stores 2500.
                optionInfo.option2ch(boardType).TimeLineInterval = Decimal.ToInt32(numInterval.Value * 1000);
                // Decimal.ToInt32 truncates, but with one decimal place times 1000 the result is
                // always whole. For example, a range of 0.3 stores 300.
                optionInfo.option2ch(boardType).TimeLineRange = Decimal.ToInt32(numRange.Value * 1000);
                // numNextPos has no decimal places, so the cast drops nothing.
                optionInfo.option2ch(boardType).nextListViewPos = (int)numNextPos.Value;
                // An index of -1 matches no case and leaves the stored mode unchanged. BtnOkClick
                // already rejects -1 for 2ch.
                switch (this.cmbThreadAutoSelectMode.SelectedIndex)
                {
                    case 0:
                        this.optionInfo.option2ch(boardType).autoThreadSelectMode = AutoThreadSelectMode.none;
                        break;
                    case 1:
                        this.optionInfo.option2ch(boardType).autoThreadSelectMode = AutoThreadSelectMode.newest;
                        break;
                    case 2:
                        this.optionInfo.option2ch(boardType).autoThreadSelectMode = AutoThreadSelectMode.oldest;
                        break;
                    case 3:
                        this.optionInfo.option2ch(boardType).autoThreadSelectMode = AutoThreadSelectMode.most;
                        break;
                    case 4:
                        this.optionInfo.option2ch(boardType).autoThreadSelectMode = AutoThreadSelectMode.fewest;
                        break;
                    default:
                        break;
                }
            }

            //AA対応
            optionInfo.realive.NotVisibleAAFlag = chkExceptAACond.Checked;
            // Saved as typed. The dialog itself does not check the text.
            optionInfo.realive.AAChars = txtAAChars.Text;
            // Whole because the spinner has no decimal places, so it lies between 10 and 100.
            optionInfo.realive.LeastAACharCount = Decimal.ToInt32(numAACharCount.Value);

            //NGリストを更新します。
            List<NGInfo> wkNgList = new List<NGInfo>();
            // The old list is kept before the reassignment so that entries added to ngList while
            // the dialog was open can still be found after the rebuild.
            List<NGInfo> wkOldNgList = realiveHistory.ngList;
            // Rows are read in display order. Deleted rows are gone, added rows come at the end,
            // and edited rows carry the NGInfo returned by NGBox in their Tag.
            foreach (ListViewItem wkListViewItem in lstNGList.Items)
            {
                NGInfo info = (NGInfo)wkListViewItem.Tag;
                wkNgList.Add(info);
            }
            // ngList is replaced by a new list object in list-view order, so any holder of the old
            // reference keeps the old contents.
            realiveHistory.ngList = wkNgList;

            // realiveHistory.ngListに登録されていないNGであり、
            // 追い出し予定にあるデータがある場合はここでrealiveHistoryに登録しなおす
            // ★★追い出し予定中ののNGの編集をモード中に変更することを想定していないため
            for (int i = openNgCount; i < wkOldNgList.Count; i++)
            {
                // Only indices from openNgCount upward are checked, which are the entries appended
                // to ngList after the dialog loaded it. Example: the dialog opened with 3 entries
                // and the list grew to 5, so indices 3 and 4 are examined.
                NGInfo ngInfo = wkOldNgList[i];
                if (ngInfo.isPenultyOut && !realiveHistory.ngList.Contains(ngInfo))
                {
                    // A recovered entry is appended after every row from the list view.
                    realiveHistory.ngList.Add(ngInfo);
                }
            }

            //グラフビューオプション
            if (ShareCodeUtils.isShareLevel3(optionInfo,orderStartDate))
            {
                // Set again here, as setGraphOption already did on load, and only when the graph
                // options are actually saved.
                realiveHistory.isGraphOption = true;

                optionInfo.graphViewOption.commentGraphColor = this.cmbCommentGraphColor.Text;
                optionInfo.graphViewOption.isTimeLine = this.chkTimeLineView.Checked;
                optionInfo.graphViewOption.timeLineColor = this.cmbTimeLineColor.Text;
                optionInfo.graphViewOption.isSumGraph = this.chkSumGraphView.Checked;
                optionInfo.graphViewOption.sumGraphColor = this.cmbSumGraphColor.Text;

                // An index of -1 matches no case and leaves chartViewMode unchanged.
                switch (this.cmbGraphViewMode.SelectedIndex)
                {
                    case 0:
                        optionInfo.graphViewOption.chartViewMode = LiveChartViewEnum.realtime;
                        break;
                    case 1:
                        optionInfo.graphViewOption.chartViewMode = LiveChartViewEnum.allview;
                        break;
                    default:
                        break;
                }

                // Cast to int because numRealTimeInterval has no decimal places. The graph drawing
                // interval keeps its one decimal place as a decimal.
                optionInfo.graphViewOption.liveGraphViewRange = (int)this.numRealTimeInterval.Value;
                // Stored as a decimal, so a value such as 2.5 keeps its fraction.
                optionInfo.graphViewOption.graphViewInterval = this.numGraphViewInterval.Value;

            }

        }

        /// <summary>
        /// [NGを追加]ボタンをクリックした時に実行されるイベントハンドラです。
        /// NGボックスを初期表示で表示させます。
        /// NGボックスで[OK]ボタンを押すと、実況画面上に表示されているNGリストが変更されます。
        /// </summary>
        void btnNGAdd_Click(object sender, EventArgs e)
        {
            // The current list view and openNgCount are passed to NGBox together with the history.
            // The row is added here, only after NGBox returns OK.
            NGBox ngBox = new NGBox(realiveHistory, lstNGList, this.openNgCount);
            // If the box is closed with anything other than OK, the list and ngModifyFlg are not
            // changed.
            if (ngBox.ShowDialog() == DialogResult.OK)
            {
                ListViewItem wk = null;
                switch (ngBox.ngInfo.ngType)
                {
                    case NGInfoType.id:
                        wk = lstNGList.Items.Add("id");
                        break;
                    case NGInfoType.comment:
                        wk = lstNGList.Items.Add("comment");
                        break;
                    default:
                        break;
                }
                // Same as on open: an ngType other than id or comment leaves wk null, and this
                // line throws.
                wk.SubItems.Add(ngBox.ngInfo.text);
                if (ngBox.ngInfo.isRegExp)
                    wk.SubItems.Add("使用");
                else
                    wk.SubItems.Add("未使用");

                // Without this Tag the new entry would be missing from ngList when setOptionInfo
                // rebuilds it.
                wk.Tag = ngBox.ngInfo;

                //NGリストが変更されたことを記憶します。
                this.ngModifyFlg = true;
            }
        }

        /// <summary>
        /// [NGを編集]ボタンをクリックした時に実行されるイベントハンドラです。
        /// 実況画面上に表示されているNGリストで選択されているNG情報を編集する事ができます。
        /// NGリストで選択されているNGリストをNGボックスに初期表示で表示させます。
        /// NGボックスで[OK]ボタンを押すと、実況画面上に表示されているNGリストが変更されます。
        /// </summary>
        void btnNGEdit_Click(object sender, EventArgs e)
        {
            // Editing needs exactly one selected row. An empty or multiple selection shows a
            // message and stops here.
            if (lstNGList.SelectedItems.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "編集するNG情報を設定してください。", this.Text);
                return;
            }
            else if (lstNGList.SelectedItems.Count > 1)
            {
                MessageDlgUtil.ShowErrorMessage(this, "編集するNG情報を一つだけ選択してください。", this.Text);
                return;
            }

            // The count is exactly one at this point, so index 0 is the single selected row.
            ListViewItem wk = lstNGList.SelectedItems[0];
            NGInfo info = (NGInfo)wk.Tag;

            // This overload also hands NGBox the row's current NGInfo, so the box can start from
            // the existing values.
            NGBox ngBox = new NGBox(realiveHistory, lstNGList, info, this.openNgCount);
            if (ngBox.ShowDialog() == DialogResult.OK)
            {
                // SubItems.Clear also drops the first sub-item, which is the item's own text. The
                // Text set below restores it, and then the text and regex columns are added again
                // in column order.
                wk.SubItems.Clear();
                switch (ngBox.ngInfo.ngType)
                {
                    case NGInfoType.id:
                        wk.Text = "id";
                        break;
                    case NGInfoType.comment:
                        wk.Text = "comment";
                        break;
                    default:
                        break;
                }
                wk.SubItems.Add(ngBox.ngInfo.text);
                if (ngBox.ngInfo.isRegExp)
                    wk.SubItems.Add("使用");
                else
                    wk.SubItems.Add("未使用");

                // The row now carries NGBox's result. realiveHistory.ngList itself is not touched
                // until OK saves the rows.
                wk.Tag = ngBox.ngInfo;

                //NGリストが変更されたことを記憶します。
                this.ngModifyFlg = true;

            }
        }

        /// <summary>
        /// [NGを削除]ボタンをクリックした時に実行されるイベントハンドラです。
        /// 実況画面上に表示されているNGリストで選択されているNG情報を削除する事ができます。
        /// </summary>
        void btnNGDelete_Click(object sender, EventArgs e)
        {
            // With no selection, a message is shown and nothing is removed.
            if (lstNGList.SelectedItems.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "削除するNG情報を設定してください。", this.Text);
                return;
            }
            else
            {
                //取り合えず、先頭データを取って処理する
                int iSelected = lstNGList.SelectedItems.Count;
                // Each removal takes the selected item out of SelectedItems, so index 0 is always
                // the next one. The count is read first because SelectedItems shrinks as the loop
                // runs.
                for (int i = 0; i < iSelected; i++)
                {
                    ListViewItem wk = lstNGList.SelectedItems[0];
                    lstNGList.Items.Remove(wk);
                }
                // Shown once, after all selected rows are removed. The stored ngList changes only
                // if the dialog is later closed with OK.
                MessageDlgUtil.ShowInfoMessage("選択したNG情報を削除しました。", this.Text);

                //NGリストが変更されたことを記憶します。
                this.ngModifyFlg = true;
            }
        }

        /// <summary>
        /// 終了日時を指定のチェックボックスをクリックした際のイベントハンドラ
        /// </summary>
        private void chkEndDate_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs when setOptionDlg changes chkEndDate.Checked, because the assignment
            // raises this event whenever the value changes.
            setEndLiveDateEnabled();
        }
        /// <summary>
        /// 終了時刻を指定するchkEndDateチェック状態によって、コントロールの入力可・不可を切り替える
        /// </summary>
        private void setEndLiveDateEnabled()
        {
            // All four controls follow the checkbox. chkAutoEnd keeps its checked state while
            // disabled, but setOptionInfo saves false without an end date.
            DtpEndDateTime.Enabled = chkEndDate.Checked;
            upEndHour.Enabled = chkEndDate.Checked;
            upEndMinute.Enabled = chkEndDate.Checked;
            chkAutoEnd.Enabled = chkEndDate.Checked;
        }

        /// <summary>
        /// 実況終了時刻のDateTimeを返す
        /// </summary>
        private DateTime getLiveEndDateTime()
        {
            StringBuilder wk = new StringBuilder();
            // In this custom format the slash stands for the current culture's date separator, and
            // Parse below uses the same culture to read the string back.
            wk.Append(DtpEndDateTime.Value.ToString("yyyy/MM/dd")).Append(" ");
            // The hour and minute are zero-padded by hand to two digits, because
            // decimal.ToString() gives "9" rather than "09".
            if (upEndHour.Value < 10)
            {
                wk.Append("0");
            }
            // A whole-number decimal with no fraction prints without a decimal point, so 9 prints
            // as "9" and only needs the leading zero added above.
            wk.Append(upEndHour.Value.ToString()).Append(":");
            if (upEndMinute.Value < 10)
            {
                wk.Append("0");
            }
            wk.Append(upEndMinute.Value.ToString()).Append(":00");
            // The string is built as "yyyy/MM/dd HH:mm:00" and parsed with the current culture, so
            // only the date part of DtpEndDateTime is used; its time of day is ignored. Example: a
            // picker date of 2024/03/05 with hour 9 and minute 5 becomes "2024/03/05 09:05:00".
            return DateTime.Parse(wk.ToString());
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose also disposes the child controls that InitializeComponent added to the
            // form.
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.GroupBox groupNich;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown numNextPos;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupRealive;
        private System.Windows.Forms.NumericUpDown numInterval;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown numAACharCount;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtAAChars;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox chkExceptAACond;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown upCommentSpeed;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbColor;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown upLarge;
        private System.Windows.Forms.NumericUpDown upNormal;
        private System.Windows.Forms.NumericUpDown upSmall;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbLargeFont;
        private System.Windows.Forms.ComboBox cmbNormalFont;
        private System.Windows.Forms.ComboBox cmbSmallFont;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.NumericUpDown numRange;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.CheckBox chkCommentShadow;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button btnNGDelete;
        private System.Windows.Forms.Button btnNGEdit;
        private System.Windows.Forms.Button btnNGAdd;
        /// <summary>
        /// Holds the working copy of the NG list. Each row's Tag is its NGInfo, and the row order
        /// becomes the order of ngList when OK is pressed.
        /// </summary>
        private System.Windows.Forms.ListView lstNGList;
        private System.Windows.Forms.ColumnHeader columnNGType;
        private System.Windows.Forms.ColumnHeader columnText;
        private System.Windows.Forms.ColumnHeader ColumnRegExp;
        private System.Windows.Forms.NumericUpDown numUpDownTime;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.CheckBox chkSumGraphView;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox cmbSumGraphColor;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.CheckBox chkTimeLineView;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.ComboBox cmbTimeLineColor;
        private System.Windows.Forms.ComboBox cmbCommentGraphColor;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.NumericUpDown numGraphViewInterval;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.NumericUpDown numRealTimeInterval;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.ComboBox cmbGraphViewMode;
        private System.Windows.Forms.Label label42;
        /// <summary>
        /// DropDownList whose item order must match the mode switches in setOptionDlg and
        /// setOptionInfo.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbThreadAutoSelectMode;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox chkAutoEnd;
        private System.Windows.Forms.Label label15;
        /// <summary>
        /// upEndMinute accepts 0 to 59 and upEndHour accepts 0 to 23, so getLiveEndDateTime always
        /// builds a valid time of day.
        /// </summary>
        private System.Windows.Forms.NumericUpDown upEndMinute;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown upEndHour;
        private System.Windows.Forms.DateTimePicker DtpEndDateTime;
        /// <summary>
        /// Its CheckedChanged event is wired to chkEndDate_CheckedChanged, which enables or
        /// disables the end time controls.
        /// </summary>
        private System.Windows.Forms.CheckBox chkEndDate;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupNich = new System.Windows.Forms.GroupBox();
            this.cmbThreadAutoSelectMode = new System.Windows.Forms.ComboBox();
            this.label51 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.numNextPos = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.groupRealive = new System.Windows.Forms.GroupBox();
            this.numRange = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.numInterval = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.numAACharCount = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.txtAAChars = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.chkExceptAACond = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.numUpDownTime = new System.Windows.Forms.NumericUpDown();
            this.label36 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.upCommentSpeed = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkCommentShadow = new System.Windows.Forms.CheckBox();
            this.cmbColor = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.upLarge = new System.Windows.Forms.NumericUpDown();
            this.upNormal = new System.Windows.Forms.NumericUpDown();
            this.upSmall = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbLargeFont = new System.Windows.Forms.ComboBox();
            this.cmbNormalFont = new System.Windows.Forms.ComboBox();
            this.cmbSmallFont = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label32 = new System.Windows.Forms.Label();
            this.btnNGDelete = new System.Windows.Forms.Button();
            this.btnNGEdit = new System.Windows.Forms.Button();
            this.btnNGAdd = new System.Windows.Forms.Button();
            this.lstNGList = new System.Windows.Forms.ListView();
            this.columnNGType = new System.Windows.Forms.ColumnHeader();
            this.columnText = new System.Windows.Forms.ColumnHeader();
            this.ColumnRegExp = new System.Windows.Forms.ColumnHeader();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.numGraphViewInterval = new System.Windows.Forms.NumericUpDown();
            this.label44 = new System.Windows.Forms.Label();
            this.numRealTimeInterval = new System.Windows.Forms.NumericUpDown();
            this.label43 = new System.Windows.Forms.Label();
            this.cmbGraphViewMode = new System.Windows.Forms.ComboBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.chkSumGraphView = new System.Windows.Forms.CheckBox();
            this.label39 = new System.Windows.Forms.Label();
            this.cmbSumGraphColor = new System.Windows.Forms.ComboBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.chkTimeLineView = new System.Windows.Forms.CheckBox();
            this.label40 = new System.Windows.Forms.Label();
            this.cmbTimeLineColor = new System.Windows.Forms.ComboBox();
            this.cmbCommentGraphColor = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkAutoEnd = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.upEndMinute = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.upEndHour = new System.Windows.Forms.NumericUpDown();
            this.DtpEndDateTime = new System.Windows.Forms.DateTimePicker();
            this.chkEndDate = new System.Windows.Forms.CheckBox();
            this.tabPage5.SuspendLayout();
            this.groupNich.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNextPos)).BeginInit();
            this.groupRealive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAACharCount)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upCommentSpeed)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upSmall)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGraphViewInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRealTimeInterval)).BeginInit();
            this.groupBox12.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upEndMinute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upEndHour)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(109, 460);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(109, 28);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(296, 460);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(103, 29);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.groupNich);
            this.tabPage5.Controls.Add(this.groupRealive);
            this.tabPage5.Controls.Add(this.groupBox6);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(503, 328);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "実況設定";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // groupNich
            // 
            this.groupNich.Controls.Add(this.cmbThreadAutoSelectMode);
            this.groupNich.Controls.Add(this.label51);
            this.groupNich.Controls.Add(this.label17);
            this.groupNich.Controls.Add(this.numNextPos);
            this.groupNich.Controls.Add(this.label16);
            this.groupNich.Location = new System.Drawing.Point(17, 179);
            this.groupNich.Name = "groupNich";
            this.groupNich.Size = new System.Drawing.Size(466, 88);
            this.groupNich.TabIndex = 17;
            this.groupNich.TabStop = false;
            this.groupNich.Text = "次スレの選択方法(2chのみ）";
            // 
            // cmbThreadAutoSelectMode
            // 
            this.cmbThreadAutoSelectMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbThreadAutoSelectMode.FormattingEnabled = true;
            this.cmbThreadAutoSelectMode.Items.AddRange(new object[] {
            "手動で選択",
            "最も新しいスレッドを選択",
            "最も古いスレッドを選択",
            "最もレス数が多いスレッドを選択",
            "最もレス数が少ないスレッドを選択"});
            this.cmbThreadAutoSelectMode.Location = new System.Drawing.Point(164, 54);
            this.cmbThreadAutoSelectMode.Name = "cmbThreadAutoSelectMode";
            this.cmbThreadAutoSelectMode.Size = new System.Drawing.Size(255, 20);
            this.cmbThreadAutoSelectMode.TabIndex = 6;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(22, 57);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(121, 12);
            this.label51.TabIndex = 5;
            this.label51.Text = "次スレの自動選択モード";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(259, 26);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(115, 12);
            this.label17.TabIndex = 2;
            this.label17.Text = "以上のレスで一覧表示";
            // 
            // numNextPos
            // 
            this.numNextPos.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numNextPos.Location = new System.Drawing.Point(164, 24);
            this.numNextPos.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numNextPos.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numNextPos.Name = "numNextPos";
            this.numNextPos.Size = new System.Drawing.Size(81, 19);
            this.numNextPos.TabIndex = 1;
            this.numNextPos.Value = new decimal(new int[] {
            900,
            0,
            0,
            0});
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(22, 26);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(93, 12);
            this.label16.TabIndex = 0;
            this.label16.Text = "次スレ候補のリスト";
            // 
            // groupRealive
            // 
            this.groupRealive.Controls.Add(this.numRange);
            this.groupRealive.Controls.Add(this.label24);
            this.groupRealive.Controls.Add(this.label25);
            this.groupRealive.Controls.Add(this.numInterval);
            this.groupRealive.Controls.Add(this.label1);
            this.groupRealive.Location = new System.Drawing.Point(17, 104);
            this.groupRealive.Name = "groupRealive";
            this.groupRealive.Size = new System.Drawing.Size(466, 69);
            this.groupRealive.TabIndex = 16;
            this.groupRealive.TabStop = false;
            this.groupRealive.Text = "実況時の設定";
            // 
            // numRange
            // 
            this.numRange.DecimalPlaces = 1;
            this.numRange.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numRange.Location = new System.Drawing.Point(310, 21);
            this.numRange.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numRange.Name = "numRange";
            this.numRange.Size = new System.Drawing.Size(101, 19);
            this.numRange.TabIndex = 7;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(286, 23);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(17, 12);
            this.label24.TabIndex = 6;
            this.label24.Text = "±";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.ForeColor = System.Drawing.Color.Red;
            this.label25.Location = new System.Drawing.Point(21, 45);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(278, 12);
            this.label25.TabIndex = 5;
            this.label25.Text = "（基本間隔は1秒～10秒、変動幅は0～5秒で指定）";
            // 
            // numInterval
            // 
            this.numInterval.DecimalPlaces = 1;
            this.numInterval.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numInterval.Location = new System.Drawing.Point(167, 20);
            this.numInterval.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numInterval.Name = "numInterval";
            this.numInterval.Size = new System.Drawing.Size(108, 19);
            this.numInterval.TabIndex = 1;
            this.numInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "タイムラインの取得間隔";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label22);
            this.groupBox6.Controls.Add(this.numAACharCount);
            this.groupBox6.Controls.Add(this.label21);
            this.groupBox6.Controls.Add(this.txtAAChars);
            this.groupBox6.Controls.Add(this.label20);
            this.groupBox6.Controls.Add(this.chkExceptAACond);
            this.groupBox6.Location = new System.Drawing.Point(17, 18);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(466, 71);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "AAの扱い";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(397, 40);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(63, 12);
            this.label22.TabIndex = 6;
            this.label22.Text = "以上の場合";
            // 
            // numAACharCount
            // 
            this.numAACharCount.Location = new System.Drawing.Point(339, 37);
            this.numAACharCount.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numAACharCount.Name = "numAACharCount";
            this.numAACharCount.Size = new System.Drawing.Size(52, 19);
            this.numAACharCount.TabIndex = 5;
            this.numAACharCount.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(319, 40);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(14, 12);
            this.label21.TabIndex = 4;
            this.label21.Text = "を";
            // 
            // txtAAChars
            // 
            this.txtAAChars.Location = new System.Drawing.Point(72, 37);
            this.txtAAChars.Name = "txtAAChars";
            this.txtAAChars.Size = new System.Drawing.Size(241, 19);
            this.txtAAChars.TabIndex = 3;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(21, 40);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(45, 12);
            this.label20.TabIndex = 2;
            this.label20.Text = "AA文字";
            // 
            // chkExceptAACond
            // 
            this.chkExceptAACond.AutoSize = true;
            this.chkExceptAACond.Location = new System.Drawing.Point(23, 18);
            this.chkExceptAACond.Name = "chkExceptAACond";
            this.chkExceptAACond.Size = new System.Drawing.Size(252, 16);
            this.chkExceptAACond.TabIndex = 1;
            this.chkExceptAACond.Text = "以下のAA条件を満たすレスはコメント表示しない";
            this.chkExceptAACond.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(503, 328);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "表示設定";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.numUpDownTime);
            this.groupBox3.Controls.Add(this.label36);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.upCommentSpeed);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Location = new System.Drawing.Point(16, 203);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(472, 95);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "コメントの表示速度の設定";
            // 
            // numUpDownTime
            // 
            this.numUpDownTime.DecimalPlaces = 1;
            this.numUpDownTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numUpDownTime.Location = new System.Drawing.Point(325, 66);
            this.numUpDownTime.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUpDownTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownTime.Name = "numUpDownTime";
            this.numUpDownTime.Size = new System.Drawing.Size(120, 19);
            this.numUpDownTime.TabIndex = 8;
            this.numUpDownTime.Value = new decimal(new int[] {
            25,
            0,
            0,
            65536});
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(15, 68);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(254, 12);
            this.label36.TabIndex = 7;
            this.label36.Text = "上下コメントの表示時間（1～10秒の範囲で指定可）";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 46);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(160, 12);
            this.label9.TabIndex = 2;
            this.label9.Text = "20%から500%まで指定可能です。";
            // 
            // upCommentSpeed
            // 
            this.upCommentSpeed.Location = new System.Drawing.Point(325, 27);
            this.upCommentSpeed.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.upCommentSpeed.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.upCommentSpeed.Name = "upCommentSpeed";
            this.upCommentSpeed.Size = new System.Drawing.Size(120, 19);
            this.upCommentSpeed.TabIndex = 1;
            this.upCommentSpeed.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 29);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(266, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "速度倍率（100%が標準、値が大きいほど速くなります。）";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkCommentShadow);
            this.groupBox2.Controls.Add(this.cmbColor);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.upLarge);
            this.groupBox2.Controls.Add(this.upNormal);
            this.groupBox2.Controls.Add(this.upSmall);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.cmbLargeFont);
            this.groupBox2.Controls.Add(this.cmbNormalFont);
            this.groupBox2.Controls.Add(this.cmbSmallFont);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(16, 15);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(472, 182);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "表示フォントの設定（次回表示分から反映されます。）";
            // 
            // chkCommentShadow
            // 
            this.chkCommentShadow.AutoSize = true;
            this.chkCommentShadow.Location = new System.Drawing.Point(23, 160);
            this.chkCommentShadow.Name = "chkCommentShadow";
            this.chkCommentShadow.Size = new System.Drawing.Size(130, 16);
            this.chkCommentShadow.TabIndex = 13;
            this.chkCommentShadow.Text = "コメントに影を表示する";
            this.chkCommentShadow.UseVisualStyleBackColor = true;
            // 
            // cmbColor
            // 
            this.cmbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColor.FormattingEnabled = true;
            this.cmbColor.Items.AddRange(new object[] {
            "white",
            "red",
            "pink",
            "orange",
            "yellow",
            "green",
            "cyan",
            "blue",
            "purple",
            "black"});
            this.cmbColor.Location = new System.Drawing.Point(101, 127);
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.Size = new System.Drawing.Size(191, 20);
            this.cmbColor.TabIndex = 12;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(21, 130);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(60, 12);
            this.label18.TabIndex = 11;
            this.label18.Text = "コメントの色";
            // 
            // upLarge
            // 
            this.upLarge.Location = new System.Drawing.Point(331, 96);
            this.upLarge.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.upLarge.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.upLarge.Name = "upLarge";
            this.upLarge.Size = new System.Drawing.Size(120, 19);
            this.upLarge.TabIndex = 10;
            this.upLarge.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // upNormal
            // 
            this.upNormal.Location = new System.Drawing.Point(331, 67);
            this.upNormal.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.upNormal.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.upNormal.Name = "upNormal";
            this.upNormal.Size = new System.Drawing.Size(120, 19);
            this.upNormal.TabIndex = 9;
            this.upNormal.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // upSmall
            // 
            this.upSmall.Location = new System.Drawing.Point(331, 39);
            this.upSmall.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.upSmall.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.upSmall.Name = "upSmall";
            this.upSmall.Size = new System.Drawing.Size(120, 19);
            this.upSmall.TabIndex = 8;
            this.upSmall.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(340, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 12);
            this.label7.TabIndex = 7;
            this.label7.Text = "表示サイズ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(154, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 12);
            this.label6.TabIndex = 6;
            this.label6.Text = "表示フォント";
            // 
            // cmbLargeFont
            // 
            this.cmbLargeFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLargeFont.FormattingEnabled = true;
            this.cmbLargeFont.Location = new System.Drawing.Point(101, 96);
            this.cmbLargeFont.Name = "cmbLargeFont";
            this.cmbLargeFont.Size = new System.Drawing.Size(191, 20);
            this.cmbLargeFont.TabIndex = 5;
            // 
            // cmbNormalFont
            // 
            this.cmbNormalFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNormalFont.FormattingEnabled = true;
            this.cmbNormalFont.Location = new System.Drawing.Point(101, 67);
            this.cmbNormalFont.Name = "cmbNormalFont";
            this.cmbNormalFont.Size = new System.Drawing.Size(191, 20);
            this.cmbNormalFont.TabIndex = 4;
            // 
            // cmbSmallFont
            // 
            this.cmbSmallFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSmallFont.FormattingEnabled = true;
            this.cmbSmallFont.Location = new System.Drawing.Point(101, 39);
            this.cmbSmallFont.Name = "cmbSmallFont";
            this.cmbSmallFont.Size = new System.Drawing.Size(191, 20);
            this.cmbSmallFont.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "巨大フォント";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "普通フォント";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "小フォント";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(13, 90);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(511, 354);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label32);
            this.tabPage1.Controls.Add(this.btnNGDelete);
            this.tabPage1.Controls.Add(this.btnNGEdit);
            this.tabPage1.Controls.Add(this.btnNGAdd);
            this.tabPage1.Controls.Add(this.lstNGList);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(503, 328);
            this.tabPage1.TabIndex = 5;
            this.tabPage1.Text = "実況別NG設定";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(11, 15);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(105, 12);
            this.label32.TabIndex = 11;
            this.label32.Text = "実況別NG設定一覧";
            // 
            // btnNGDelete
            // 
            this.btnNGDelete.Location = new System.Drawing.Point(402, 129);
            this.btnNGDelete.Name = "btnNGDelete";
            this.btnNGDelete.Size = new System.Drawing.Size(90, 30);
            this.btnNGDelete.TabIndex = 10;
            this.btnNGDelete.Text = "削除";
            this.btnNGDelete.UseVisualStyleBackColor = true;
            this.btnNGDelete.Click += new System.EventHandler(this.btnNGDelete_Click);
            // 
            // btnNGEdit
            // 
            this.btnNGEdit.Location = new System.Drawing.Point(402, 84);
            this.btnNGEdit.Name = "btnNGEdit";
            this.btnNGEdit.Size = new System.Drawing.Size(90, 29);
            this.btnNGEdit.TabIndex = 9;
            this.btnNGEdit.Text = "編集";
            this.btnNGEdit.UseVisualStyleBackColor = true;
            this.btnNGEdit.Click += new System.EventHandler(this.btnNGEdit_Click);
            // 
            // btnNGAdd
            // 
            this.btnNGAdd.Location = new System.Drawing.Point(402, 39);
            this.btnNGAdd.Name = "btnNGAdd";
            this.btnNGAdd.Size = new System.Drawing.Size(90, 28);
            this.btnNGAdd.TabIndex = 8;
            this.btnNGAdd.Text = "追加";
            this.btnNGAdd.UseVisualStyleBackColor = true;
            this.btnNGAdd.Click += new System.EventHandler(this.btnNGAdd_Click);
            // 
            // lstNGList
            // 
            this.lstNGList.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lstNGList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnNGType,
            this.columnText,
            this.ColumnRegExp});
            this.lstNGList.FullRowSelect = true;
            this.lstNGList.Location = new System.Drawing.Point(13, 39);
            this.lstNGList.Name = "lstNGList";
            this.lstNGList.Size = new System.Drawing.Size(373, 224);
            this.lstNGList.TabIndex = 7;
            this.lstNGList.UseCompatibleStateImageBehavior = false;
            this.lstNGList.View = System.Windows.Forms.View.Details;
            // 
            // columnNGType
            // 
            this.columnNGType.Text = "種別";
            this.columnNGType.Width = 80;
            // 
            // columnText
            // 
            this.columnText.Text = "設定内容";
            this.columnText.Width = 200;
            // 
            // ColumnRegExp
            // 
            this.ColumnRegExp.Text = "正規表現";
            this.ColumnRegExp.Width = 80;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox14);
            this.tabPage3.Controls.Add(this.label37);
            this.tabPage3.Controls.Add(this.label38);
            this.tabPage3.Controls.Add(this.groupBox12);
            this.tabPage3.Controls.Add(this.groupBox13);
            this.tabPage3.Controls.Add(this.cmbCommentGraphColor);
            this.tabPage3.Controls.Add(this.label41);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(503, 328);
            this.tabPage3.TabIndex = 6;
            this.tabPage3.Text = "グラフビュー";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.numGraphViewInterval);
            this.groupBox14.Controls.Add(this.label44);
            this.groupBox14.Controls.Add(this.numRealTimeInterval);
            this.groupBox14.Controls.Add(this.label43);
            this.groupBox14.Controls.Add(this.cmbGraphViewMode);
            this.groupBox14.Controls.Add(this.label42);
            this.groupBox14.Location = new System.Drawing.Point(15, 213);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(472, 104);
            this.groupBox14.TabIndex = 41;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "実況グラフの設定";
            // 
            // numGraphViewInterval
            // 
            this.numGraphViewInterval.DecimalPlaces = 1;
            this.numGraphViewInterval.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numGraphViewInterval.Location = new System.Drawing.Point(233, 74);
            this.numGraphViewInterval.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numGraphViewInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numGraphViewInterval.Name = "numGraphViewInterval";
            this.numGraphViewInterval.Size = new System.Drawing.Size(120, 19);
            this.numGraphViewInterval.TabIndex = 10;
            this.numGraphViewInterval.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(16, 76);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(102, 12);
            this.label44.TabIndex = 9;
            this.label44.Text = "グラフ描画間隔（秒）";
            // 
            // numRealTimeInterval
            // 
            this.numRealTimeInterval.Location = new System.Drawing.Point(233, 46);
            this.numRealTimeInterval.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numRealTimeInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRealTimeInterval.Name = "numRealTimeInterval";
            this.numRealTimeInterval.Size = new System.Drawing.Size(120, 19);
            this.numRealTimeInterval.TabIndex = 8;
            this.numRealTimeInterval.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(16, 48);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(193, 12);
            this.label43.TabIndex = 7;
            this.label43.Text = "リアルタイムモードのグラフ表示時間（分）";
            // 
            // cmbGraphViewMode
            // 
            this.cmbGraphViewMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGraphViewMode.FormattingEnabled = true;
            this.cmbGraphViewMode.Items.AddRange(new object[] {
            "リアルタイムモード",
            "全体表示モード"});
            this.cmbGraphViewMode.Location = new System.Drawing.Point(233, 18);
            this.cmbGraphViewMode.Name = "cmbGraphViewMode";
            this.cmbGraphViewMode.Size = new System.Drawing.Size(191, 20);
            this.cmbGraphViewMode.TabIndex = 6;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(16, 21);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(81, 12);
            this.label42.TabIndex = 0;
            this.label42.Text = "初期表示モード";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(13, 12);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(90, 12);
            this.label37.TabIndex = 40;
            this.label37.Text = "グラフビューの設定";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label38.ForeColor = System.Drawing.Color.Red;
            this.label38.Location = new System.Drawing.Point(109, 12);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(102, 12);
            this.label38.TabIndex = 39;
            this.label38.Text = "（シェアウェア機能）";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.chkSumGraphView);
            this.groupBox12.Controls.Add(this.label39);
            this.groupBox12.Controls.Add(this.cmbSumGraphColor);
            this.groupBox12.Location = new System.Drawing.Point(15, 137);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(472, 70);
            this.groupBox12.TabIndex = 38;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "累計グラフの設定";
            // 
            // chkSumGraphView
            // 
            this.chkSumGraphView.AutoSize = true;
            this.chkSumGraphView.Location = new System.Drawing.Point(13, 18);
            this.chkSumGraphView.Name = "chkSumGraphView";
            this.chkSumGraphView.Size = new System.Drawing.Size(266, 16);
            this.chkSumGraphView.TabIndex = 17;
            this.chkSumGraphView.Text = "累計グラフを表示する（グラフビューで変更可能です）";
            this.chkSumGraphView.UseVisualStyleBackColor = true;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(14, 40);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(76, 12);
            this.label39.TabIndex = 16;
            this.label39.Text = "累計グラフの色";
            // 
            // cmbSumGraphColor
            // 
            this.cmbSumGraphColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSumGraphColor.FormattingEnabled = true;
            this.cmbSumGraphColor.Items.AddRange(new object[] {
            "white",
            "red",
            "pink",
            "orange",
            "yellow",
            "green",
            "cyan",
            "blue",
            "purple",
            "black"});
            this.cmbSumGraphColor.Location = new System.Drawing.Point(133, 37);
            this.cmbSumGraphColor.Name = "cmbSumGraphColor";
            this.cmbSumGraphColor.Size = new System.Drawing.Size(191, 20);
            this.cmbSumGraphColor.TabIndex = 15;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.chkTimeLineView);
            this.groupBox13.Controls.Add(this.label40);
            this.groupBox13.Controls.Add(this.cmbTimeLineColor);
            this.groupBox13.Location = new System.Drawing.Point(15, 57);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(472, 73);
            this.groupBox13.TabIndex = 37;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "タイムラインの設定";
            // 
            // chkTimeLineView
            // 
            this.chkTimeLineView.AutoSize = true;
            this.chkTimeLineView.Location = new System.Drawing.Point(13, 18);
            this.chkTimeLineView.Name = "chkTimeLineView";
            this.chkTimeLineView.Size = new System.Drawing.Size(278, 16);
            this.chkTimeLineView.TabIndex = 19;
            this.chkTimeLineView.Text = "タイムラインを表示する（グラフビューで変更可能です。）";
            this.chkTimeLineView.UseVisualStyleBackColor = true;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(14, 43);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(80, 12);
            this.label40.TabIndex = 17;
            this.label40.Text = "タイムラインの色";
            // 
            // cmbTimeLineColor
            // 
            this.cmbTimeLineColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimeLineColor.FormattingEnabled = true;
            this.cmbTimeLineColor.Items.AddRange(new object[] {
            "white",
            "red",
            "pink",
            "orange",
            "yellow",
            "green",
            "cyan",
            "blue",
            "purple",
            "black"});
            this.cmbTimeLineColor.Location = new System.Drawing.Point(133, 40);
            this.cmbTimeLineColor.Name = "cmbTimeLineColor";
            this.cmbTimeLineColor.Size = new System.Drawing.Size(191, 20);
            this.cmbTimeLineColor.TabIndex = 18;
            // 
            // cmbCommentGraphColor
            // 
            this.cmbCommentGraphColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommentGraphColor.FormattingEnabled = true;
            this.cmbCommentGraphColor.Items.AddRange(new object[] {
            "white",
            "red",
            "pink",
            "orange",
            "yellow",
            "green",
            "cyan",
            "blue",
            "purple",
            "black"});
            this.cmbCommentGraphColor.Location = new System.Drawing.Point(148, 31);
            this.cmbCommentGraphColor.Name = "cmbCommentGraphColor";
            this.cmbCommentGraphColor.Size = new System.Drawing.Size(191, 20);
            this.cmbCommentGraphColor.TabIndex = 36;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(26, 34);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(85, 12);
            this.label41.TabIndex = 35;
            this.label41.Text = "コメントグラフの色";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chkAutoEnd);
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Controls.Add(this.upEndMinute);
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Controls.Add(this.upEndHour);
            this.groupBox5.Controls.Add(this.DtpEndDateTime);
            this.groupBox5.Controls.Add(this.chkEndDate);
            this.groupBox5.Location = new System.Drawing.Point(13, 12);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(507, 72);
            this.groupBox5.TabIndex = 11;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "実況日時の設定";
            // 
            // chkAutoEnd
            // 
            this.chkAutoEnd.AutoSize = true;
            this.chkAutoEnd.Location = new System.Drawing.Point(20, 43);
            this.chkAutoEnd.Name = "chkAutoEnd";
            this.chkAutoEnd.Size = new System.Drawing.Size(153, 16);
            this.chkAutoEnd.TabIndex = 18;
            this.chkAutoEnd.Text = "実況を自動的に終了させる";
            this.chkAutoEnd.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(431, 21);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(17, 12);
            this.label15.TabIndex = 17;
            this.label15.Text = "分";
            // 
            // upEndMinute
            // 
            this.upEndMinute.Location = new System.Drawing.Point(380, 18);
            this.upEndMinute.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.upEndMinute.Name = "upEndMinute";
            this.upEndMinute.Size = new System.Drawing.Size(45, 19);
            this.upEndMinute.TabIndex = 16;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(357, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "時";
            // 
            // upEndHour
            // 
            this.upEndHour.Location = new System.Drawing.Point(302, 18);
            this.upEndHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.upEndHour.Name = "upEndHour";
            this.upEndHour.Size = new System.Drawing.Size(49, 19);
            this.upEndHour.TabIndex = 14;
            // 
            // DtpEndDateTime
            // 
            this.DtpEndDateTime.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.DtpEndDateTime.Location = new System.Drawing.Point(156, 18);
            this.DtpEndDateTime.Name = "DtpEndDateTime";
            this.DtpEndDateTime.Size = new System.Drawing.Size(140, 19);
            this.DtpEndDateTime.TabIndex = 13;
            // 
            // chkEndDate
            // 
            this.chkEndDate.AutoSize = true;
            this.chkEndDate.Location = new System.Drawing.Point(20, 18);
            this.chkEndDate.Name = "chkEndDate";
            this.chkEndDate.Size = new System.Drawing.Size(129, 16);
            this.chkEndDate.TabIndex = 12;
            this.chkEndDate.Text = "実況終了日時を指定";
            this.chkEndDate.UseVisualStyleBackColor = true;
            this.chkEndDate.CheckedChanged += new System.EventHandler(this.chkEndDate_CheckedChanged);
            // 
            // RealiveOptionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 503);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RealiveOptionDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "実況設定";
            this.tabPage5.ResumeLayout(false);
            this.groupNich.ResumeLayout(false);
            this.groupNich.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNextPos)).EndInit();
            this.groupRealive.ResumeLayout(false);
            this.groupRealive.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAACharCount)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upCommentSpeed)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upSmall)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGraphViewInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRealTimeInterval)).EndInit();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upEndMinute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upEndHour)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
