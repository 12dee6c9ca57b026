/*
 * Lets the user edit an OptionInfo in place: the constructor fills the font lists and copies every
 * stored value into the controls, and the OK handler checks the input and the share code before
 * setOptionInfo writes the controls back into the same object and sets DialogResult. The Twitter
 * PIN flow spans two button clicks and keeps one TwitterLib in a field between them. The resulting
 * access tokens wait in fields until OK. Rows of the NG list and the command filter list carry
 * their data objects in Tag, and setOptionInfo rebuilds both lists from those Tags in row order.
 * isNGModify tells the caller whether NG rows were added, edited or deleted.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Windows.Forms;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;
using Quarivex.lib.twitter;
using evrolin.shareware.data;

namespace DalvoDex.overlay
{
	/// <summary>
	/// オプション設定ダイアログ。OKで受け取ったオプション情報をそのまま書き換える
	/// </summary>
	public partial class OptionDlg : Form
	{
        /// <summary>
        /// NGリストを変更したかどうか
        /// </summary>
        public bool isNGModify { get; private set; }

        /// <summary>
        /// The caller's object itself, not a copy: setOptionDlg reads from it and setOptionInfo
        /// writes into it, so the caller sees the new values through its own reference after OK.
        /// </summary>
        private OptionInfo optionInfo = null;

        // PINコード認証中のTwitterLib（認証ページを開いたインスタンスでPINを送る）
        private TwitterLib twitterLib = null;
        /// <summary>
        /// Starts from the stored tokens in setOptionDlg and is replaced by a PIN exchange. Only
        /// setOptionInfo copies these into optionInfo.twitter, so a new authentication is kept only
        /// if OK then passes every check.
        /// </summary>
        private string twitterAccessToken = null;
        private string twitterAccessTokenSecret = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public OptionDlg(OptionInfo optionInfo)
		{
			// Must run before init, because init fills the combo boxes and other controls that it
			// creates.
			InitializeComponent();

            this.optionInfo = optionInfo;
            // Becomes true on any NG add, edit or delete and is never reset, so it stays true even
            // when the dialog then closes without OK.
            isNGModify = false;

			init();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		private void init()
		{
            // Each installed family name goes into all three combo boxes, so the three lists hold
            // the same names in the same order.
            var installedFonts = new InstalledFontCollection();
            // The font lists are filled before setOptionDlg assigns Text, so a saved font that is
            // not installed leaves SelectedIndex at -1 and BtnOkClick asks for a choice.
            foreach (var fontFamily in installedFonts.Families)
            {
                cmbSmallFont.Items.Add(fontFamily.Name);
                cmbNormalFont.Items.Add(fontFamily.Name);
                cmbLargeFont.Items.Add(fontFamily.Name);
            }

            // Runs after the lists are filled, so assigning a stored font name to Text can select
            // the matching item.
            setOptionDlg();
		}

        /// <summary>
		/// ｏｋボタン押下イベント
		/// </summary>
		private void BtnOkClick(object sender, EventArgs e)
		{
            // btnOk carries no DialogResult: the result is set only once every check has passed,
            // because under Mono a modal form that got OK closes even if None is set afterwards.
            // Nothing is written to optionInfo before that.
            string message = validate();
            // validate stops at the first failing check and has already switched to that check's
            // tab, so only one message is shown per press.
            if (message != null)
            {
                MessageDlgUtil.ShowErrorMessage(this, message, Text);
                return;
            }
            // The && chain stops at the first panel that fails, so its tab pair stays visible
            // while the panel shows its own message. Panels with a null option are skipped.
            if (!validate2ch(tabPage4, option2chnet) || !validate2ch(tabPage5, option2chsc) || !validate2ch(tabPage12, optionOpen2ch))
            {
                return;
            }

            // An empty code keeps the trial. Any other code must pass the licence check.
            AnalyzeInfo analyzeInfo = null;
            string shareCode = txtShareCode.Text.Trim();
            // Trimmed first, so a code made only of spaces counts as empty and keeps or returns to
            // the trial.
            if (shareCode.Length > 0)
            {
                try
                {
                    // A code that fails the check is reported by the exception. The licence tab is
                    // shown, the dialog stays open and optionInfo is not touched.
                    analyzeInfo = ShareCodeUtils.shareCodeAnalyze(shareCode);
                }
                catch (Exception ex)
                {
                    tabControl1.SelectedTab = tabPage11;
                    MessageDlgUtil.ShowErrorMessage(this, "シェアウェアコードの認証に失敗しました。\n" + ex.Message, Text);
                    return;
                }
            }

            // Runs only after the share code has passed, because from here on the caller's object
            // is changed.
            setOptionInfo();
            // An empty box clears any stored code and analysis and sets isShareWare to false, so
            // emptying the field and pressing OK drops an earlier registration.
            if (analyzeInfo != null)
            {
                optionInfo.shareCode = shareCode;
                optionInfo.shareCodeAnalyze = analyzeInfo;
                optionInfo.isShareWare = true;
            }
            else
            {
                optionInfo.shareCode = null;
                optionInfo.shareCodeAnalyze = null;
                optionInfo.isShareWare = false;
            }
            // Assigning a result other than None to a modal form closes it. ShowDialog then
            // returns OK to the caller.
            DialogResult = DialogResult.OK;
		}

        /// <summary>
        /// 入力チェック。エラーの場合はそのタブを表示してメッセージを返す
        /// </summary>
        private string validate()
        {
            // The checks run in a fixed order: the three fonts, then the comment path, the Twitter
            // keys and the command filter. This order decides which error is shown first when
            // several apply.
            if (cmbSmallFont.SelectedIndex == -1)
            {
                tabControl1.SelectedTab = tabPage1;
                return "小フォントを指定してください。";
            }
            if (cmbNormalFont.SelectedIndex == -1)
            {
                tabControl1.SelectedTab = tabPage1;
                return "普通フォントを指定してください。";
            }
            if (cmbLargeFont.SelectedIndex == -1)
            {
                tabControl1.SelectedTab = tabPage1;
                return "巨大フォントを指定してください。";
            }
            // Trimmed here and again when it is stored, so a path made only of spaces is rejected.
            if (txtCommentPath.Text.Trim().Length == 0)
            {
                tabControl1.SelectedTab = tabPage2;
                return "コメントファイルの保存先を指定してください。";
            }
            // MainForm compares the keys with Equals after OK, so with the user's own
            // application both keys must be set.
            if (chkMyTwitter.Checked
                && (txtConsumerKey.Text.Trim().Length == 0 || txtConsumerSecret.Text.Trim().Length == 0))
            {
                tabControl1.SelectedTab = tabPage6;
                return "TwitterアプリケーションのConsumer KeyとConsumer Secretを入力してください。";
            }
            // saveToFile writes the command list whenever the filter is used.
            if (chkCommandFilter.Checked && lstCommandFilter.Items.Count == 0)
            {
                // Only the count is checked here. Each row was already checked against an empty or
                // duplicate command when it was added.
                tabControl1.SelectedTab = tabPage10;
                return "コマンドフィルターのコマンドを追加してください。";
            }
            return null;
        }

        /// <summary>
        /// 2chの設定パネルの入力チェック（メッセージはパネルが表示する）
        /// </summary>
        private bool validate2ch(TabPage tabPage, DalvoDex.overlay.control.Option2chControl option2chControl)
        {
            // A null option means the panel is disabled, so it passes without the tabs being
            // switched.
            if (option2chControl.option2ch == null) return true;
            // Both tab levels are switched before the check, so a message from the panel appears
            // over that panel. When the check passes, the tabs stay on it while BtnOkClick goes on
            // to the next check.
            tabControl1.SelectedTab = tabPage3;
            tabControl2.SelectedTab = tabPage;
            return option2chControl.validate();
        }

        /// <summary>
        /// オプションダイアログの表示
        /// </summary>
        private void setOptionDlg()
        {
            // Assigning Text selects the item with that name when the list has one. Otherwise
            // SelectedIndex stays -1.
            cmbSmallFont.Text = optionInfo.smallFont;
            // NumericUpDown.Value throws when the value is outside its range: sizes 8 to 50,
            // speed 20 to 500, up/down time 1 to 10, AA count at least 10.
            upSmall.Value = optionInfo.smallSize;
            cmbNormalFont.Text = optionInfo.normalFont;
            upNormal.Value = optionInfo.normalSize;
            cmbLargeFont.Text = optionInfo.largeFont;
            upLarge.Value = optionInfo.largeSize;
            upCommentSpeed.Value = optionInfo.commentSpeed;
            cmbColor.Text = optionInfo.commentColor;
            chkCommentShadow.Checked = optionInfo.commentShadow;
            numUpDownTime.Value = optionInfo.upDownViewTime;

            // These go into NumericUpDown controls too, so a stored value outside a control's
            // range throws here, just as the sizes above do.
            numCountDown.Value = optionInfo.realive.CountDownInterval;
            numCommentListLimit.Value = optionInfo.realive.CommentListboxLimit;
            txtCommentPath.Text = optionInfo.realive.LiveCommentPath;
            numCommentFileSize.Value = optionInfo.realive.LiveCommentFileSize;
            chkExceptAACond.Checked = optionInfo.realive.NotVisibleAAFlag;
            txtAAChars.Text = optionInfo.realive.AAChars;
            numAACharCount.Value = optionInfo.realive.LeastAACharCount;

            // A null option (2ch.net when no session uses it) disables its panel.
            option2chnet.setOption(optionInfo.option2chnet);
            option2chsc.setOption(optionInfo.option2chsc);
            optionOpen2ch.setOption(optionInfo.optionOpen2ch);

            // Setting Checked may not change the box's state, so setTwitterEnabled is still called
            // below to make the enabled state match.
            chkMyTwitter.Checked = optionInfo.twitter.isMyTwitter;
            txtConsumerKey.Text = optionInfo.twitter.consumerKey;
            txtConsumerSecret.Text = optionInfo.twitter.consumerSecret;
            twitterAccessToken = optionInfo.twitter.accessToken;
            twitterAccessTokenSecret = optionInfo.twitter.accessTokenSecret;
            // A saved file gives an empty token when none was ever obtained.
            if (!string.IsNullOrEmpty(twitterAccessToken))
            {
                lblTwitterAuth.Text = "認証済み";
            }
            else
            {
                lblTwitterAuth.Text = "未認証";
            }
            // Stored in milliseconds, shown in seconds with one decimal place.
            numTwitterInterval.Value = (decimal)optionInfo.twitter.TimeLineInterval / 1000;
            numTwitterRange.Value = (decimal)optionInfo.twitter.TimeLineRange / 1000;
            // Enables or disables the key and PIN controls to match the box that was just set.
            setTwitterEnabled();

            txtNicoMail.Text = optionInfo.optionNico.loginMailAddress;
            txtNicoPassword.Text = optionInfo.optionNico.password;

            // Cleared first, so the list shows only the rows of the current ngList.
            lstNGList.Items.Clear();
            foreach (NGInfo ngInfo in optionInfo.ngList)
            {
                // Add("") creates an empty row, and setNGItem then fills its text, sub-items and
                // Tag.
                ListViewItem listViewItem = lstNGList.Items.Add("");
                setNGItem(listViewItem, ngInfo);
            }

            setGraphOption();
            setPenaltyOption();

            // The status cases are tested in order: a registered share code wins over the trial
            // state, and a null trialCode means no trial has been recorded yet.
            txtShareCode.Text = optionInfo.shareCode;
            if (optionInfo.isShareWare)
            {
                lblShareStatus.Text = "シェアウェア登録済みです。";
            }
            else if (optionInfo.trialCode == null)
            {
                lblShareStatus.Text = "設定を保存すると、今から" + ShareCodeUtils.trialLimitDay + "日間の試用期間が始まります。";
            }
            else if (ShareCodeUtils.isTrial(optionInfo.trialDate, DateTime.Now))
            {
                // trialDate is passed to isTrial together with the current time and is shown as
                // the end of the trial.
                lblShareStatus.Text = "試用期間中です（" + optionInfo.trialDate.ToString("yyyy/MM/dd HH:mm") + "まで）。";
            }
            else
            {
                lblShareStatus.Text = "試用期間が終了しています。";
            }
        }

        /// <summary>
        /// グラフオプションの表示
        /// </summary>
        private void setGraphOption()
        {
            cmbCommentGraphColor.Text = optionInfo.graphViewOption.commentGraphColor;
            chkTimeLineView.Checked = optionInfo.graphViewOption.isTimeLine;
            cmbTimeLineColor.Text = optionInfo.graphViewOption.timeLineColor;
            chkSumGraphView.Checked = optionInfo.graphViewOption.isSumGraph;
            cmbSumGraphColor.Text = optionInfo.graphViewOption.sumGraphColor;
            // Only realtime and allview map to an index. Any other value leaves the selection as
            // the designer set it.
            switch (optionInfo.graphViewOption.chartViewMode)
            {
                case LiveChartViewEnum.realtime:
                    cmbGraphViewMode.SelectedIndex = 0;
                    break;
                case LiveChartViewEnum.allview:
                    cmbGraphViewMode.SelectedIndex = 1;
                    break;
            }
            numRealTimeInterval.Value = optionInfo.graphViewOption.liveGraphViewRange;
            numGraphViewInterval.Value = optionInfo.graphViewOption.graphViewInterval;

            // Without level 3 the graph controls show the stored values but cannot be changed.
            groupGraph.Enabled = ShareCodeUtils.isShareLevel3(optionInfo, DateTime.Now);
        }

        /// <summary>
        /// ペナルティアウトの表示。使用しないフィルターはnullのことがあり、その時は既定値のまま
        /// </summary>
        private void setPenaltyOption()
        {
            // The check boxes are set every time, but a filter's numeric boxes are filled only
            // when its object exists.
            chkCountFilter.Checked = optionInfo.isCountFilter;
            if (optionInfo.countFilter != null)
            {
                numCountInterval.Value = optionInfo.countFilter.limitInterval;
                numCountLimit.Value = optionInfo.countFilter.limitCount;
            }
            chkCommentFilter.Checked = optionInfo.isCommentFilter;
            if (optionInfo.commentFilter != null)
            {
                numCommentInterval.Value = optionInfo.commentFilter.limitInterval;
                numCommentLimit.Value = optionInfo.commentFilter.limitCount;
            }
            chkCommandFilter.Checked = optionInfo.isCommandFilter;
            lstCommandFilter.Items.Clear();
            if (optionInfo.commandFilterList != null)
            {
                foreach (PenaltyOut penaltyOut in optionInfo.commandFilterList)
                {
                    // Each filter is cloned, so the rows never share objects with
                    // optionInfo.commandFilterList. setOptionInfo later replaces that list as a
                    // whole.
                    addCommandItem(penaltyOut.clone());
                }
            }
        }

        /// <summary>
        /// オプションの設定
        /// </summary>
        private void setOptionInfo()
        {
            // Font names come from Text, and validate has already made sure that each one selects
            // an item.
            optionInfo.smallFont = cmbSmallFont.Text;
            optionInfo.smallSize = upSmall.Value;
            optionInfo.normalFont = cmbNormalFont.Text;
            optionInfo.normalSize = upNormal.Value;
            optionInfo.largeFont = cmbLargeFont.Text;
            optionInfo.largeSize = upLarge.Value;
            optionInfo.commentSpeed = upCommentSpeed.Value;
            optionInfo.commentColor = cmbColor.Text;
            optionInfo.commentShadow = chkCommentShadow.Checked;
            optionInfo.upDownViewTime = numUpDownTime.Value;

            // decimal.ToInt32 truncates any fraction toward zero, for example 12.9 becomes 12.
            optionInfo.realive.CountDownInterval = decimal.ToInt32(numCountDown.Value);
            optionInfo.realive.CommentListboxLimit = decimal.ToInt32(numCommentListLimit.Value);
            optionInfo.realive.LiveCommentPath = txtCommentPath.Text.Trim();
            optionInfo.realive.LiveCommentFileSize = decimal.ToInt32(numCommentFileSize.Value);
            optionInfo.realive.NotVisibleAAFlag = chkExceptAACond.Checked;
            optionInfo.realive.AAChars = txtAAChars.Text;
            optionInfo.realive.LeastAACharCount = decimal.ToInt32(numAACharCount.Value);

            // getOption2ch returns null for a disabled panel, so 2ch.net stays null then.
            optionInfo.option2chnet = option2chnet.getOption2ch();
            optionInfo.option2chsc = option2chsc.getOption2ch();
            optionInfo.optionOpen2ch = optionOpen2ch.getOption2ch();

            optionInfo.twitter.isMyTwitter = chkMyTwitter.Checked;
            // Blank or whitespace-only keys are stored as null rather than as an empty string.
            optionInfo.twitter.consumerKey = emptyToNull(txtConsumerKey.Text);
            optionInfo.twitter.consumerSecret = emptyToNull(txtConsumerSecret.Text);
            // The fields hold either the tokens read at start or the ones from a later PIN
            // exchange.
            optionInfo.twitter.accessToken = twitterAccessToken;
            optionInfo.twitter.accessTokenSecret = twitterAccessTokenSecret;
            // Turns the seconds shown back into ms: 2.5 becomes 2500 and 30 becomes 30000.
            optionInfo.twitter.TimeLineInterval = decimal.ToInt32(numTwitterInterval.Value * 1000);
            optionInfo.twitter.TimeLineRange = decimal.ToInt32(numTwitterRange.Value * 1000);

            optionInfo.optionNico.loginMailAddress = emptyToNull(txtNicoMail.Text);
            optionInfo.optionNico.password = emptyToNull(txtNicoPassword.Text);

            // A new list is built in row order and replaces the old one, so deleted rows drop out
            // and added rows are kept.
            List<NGInfo> ngInfoList = new List<NGInfo>();
            foreach (ListViewItem item in lstNGList.Items)
            {
                ngInfoList.Add((NGInfo)item.Tag);
            }
            optionInfo.ngList = ngInfoList;

            // Disabled means the user lacks share level 3. The stored graph settings then keep
            // their values.
            if (groupGraph.Enabled)
            {
                optionInfo.graphViewOption.commentGraphColor = cmbCommentGraphColor.Text;
                optionInfo.graphViewOption.isTimeLine = chkTimeLineView.Checked;
                optionInfo.graphViewOption.timeLineColor = cmbTimeLineColor.Text;
                optionInfo.graphViewOption.isSumGraph = chkSumGraphView.Checked;
                optionInfo.graphViewOption.sumGraphColor = cmbSumGraphColor.Text;
                // A SelectedIndex of -1 matches neither case, so the stored mode is left as it
                // was.
                switch (cmbGraphViewMode.SelectedIndex)
                {
                    case 0:
                        optionInfo.graphViewOption.chartViewMode = LiveChartViewEnum.realtime;
                        break;
                    case 1:
                        optionInfo.graphViewOption.chartViewMode = LiveChartViewEnum.allview;
                        break;
                }
                optionInfo.graphViewOption.liveGraphViewRange = decimal.ToInt32(numRealTimeInterval.Value);
                optionInfo.graphViewOption.graphViewInterval = numGraphViewInterval.Value;
            }

            // A filter in use always has its object, because saveToFile and Clone read it then.
            optionInfo.isCountFilter = chkCountFilter.Checked;
            // When unchecked, only the flag is cleared. The earlier filter object stays in
            // optionInfo.countFilter.
            if (chkCountFilter.Checked)
            {
                optionInfo.countFilter = createPenaltyOut(PenaltyOutType.countfilter, numCountInterval.Value, numCountLimit.Value, null);
            }
            optionInfo.isCommentFilter = chkCommentFilter.Checked;
            if (chkCommentFilter.Checked)
            {
                optionInfo.commentFilter = createPenaltyOut(PenaltyOutType.commentfilter, numCommentInterval.Value, numCommentLimit.Value, null);
            }
            optionInfo.isCommandFilter = chkCommandFilter.Checked;
            // The command list is always replaced from the rows, even when the command filter is
            // off.
            List<PenaltyOut> commandFilterList = new List<PenaltyOut>();
            foreach (ListViewItem item in lstCommandFilter.Items)
            {
                commandFilterList.Add((PenaltyOut)item.Tag);
            }
            optionInfo.commandFilterList = commandFilterList;
        }

        /// <summary>
        /// Trims the text and turns blank text into null. Trim throws on null, so this is only
        /// given TextBox text.
        /// </summary>
        private static string emptyToNull(string text)
        {
            text = text.Trim();
            return text.Length == 0 ? null : text;
        }

        /// <summary>
        /// Builds a new filter object from the numeric boxes and truncates the decimals. The count
        /// and comment filters pass null for the command.
        /// </summary>
        private static PenaltyOut createPenaltyOut(PenaltyOutType type, decimal limitInterval, decimal limitCount, string command)
        {
            PenaltyOut penaltyOut = new PenaltyOut();
            penaltyOut.type = type;
            penaltyOut.limitInterval = decimal.ToInt32(limitInterval);
            penaltyOut.limitCount = decimal.ToInt32(limitCount);
            penaltyOut.command = command;
            return penaltyOut;
        }

        /// <summary>
        /// コメントファイル保存先の参照ボタン押下イベント
        /// </summary>
        private void btnCommentPath_Click(object sender, EventArgs e)
        {
            // The browser opens at the current text. On cancel the text box is left unchanged.
            folderBrowserDialog1.SelectedPath = txtCommentPath.Text;
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                txtCommentPath.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// 自分のTwitterアプリケーションを使うかどうかの切り替え
        /// </summary>
        private void chkMyTwitter_CheckedChanged(object sender, EventArgs e)
        {
            setTwitterEnabled();
        }

        /// <summary>
        /// There is no built-in application key, so the keys and the PIN flow are usable only with
        /// the user's own application.
        /// </summary>
        private void setTwitterEnabled()
        {
            // Unchecking only disables these controls. The keys and tokens stay, and setOptionInfo
            // still saves them.
            txtConsumerKey.Enabled = chkMyTwitter.Checked;
            txtConsumerSecret.Enabled = chkMyTwitter.Checked;
            btnTwitterPin.Enabled = chkMyTwitter.Checked;
            txtPinCode.Enabled = chkMyTwitter.Checked;
            btnTwitterAuth.Enabled = chkMyTwitter.Checked;
        }

        /// <summary>
        /// 認証ページを開くボタン押下イベント。ブラウザでPINコードを表示させる
        /// </summary>
        private void btnTwitterPin_Click(object sender, EventArgs e)
        {
            // The same key check as validate, but here it only shows a message and does not switch
            // tabs.
            if (txtConsumerKey.Text.Trim().Length == 0 || txtConsumerSecret.Text.Trim().Length == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "TwitterアプリケーションのConsumer KeyとConsumer Secretを入力してください。", Text);
                return;
            }
            // The same instance must send the PIN, because it keeps the request token.
            twitterLib = new TwitterLib(txtConsumerKey.Text.Trim(), txtConsumerSecret.Text.Trim());
            try
            {
                Cursor = Cursors.WaitCursor;
                twitterLib.getPinCode();
            }
            catch (Exception ex)
            {
                // Dropping the instance makes btnTwitterAuth ask for a new page instead of sending
                // a PIN through a request that failed.
                twitterLib = null;
                MessageDlgUtil.ShowErrorMessage(this, "Twitterの認証ページを開けませんでした。\n" + ex.Message, Text);
                return;
            }
            finally
            {
                // Restores the cursor on success and on failure alike, because the catch returns
                // early.
                Cursor = Cursors.Default;
            }
            MessageDlgUtil.ShowInfoMessage(this, "ブラウザで表示されたPINコードを入力して、認証ボタンを押してください。");
        }

        /// <summary>
        /// 認証ボタン押下イベント。PINコードでアクセストークンを取得する
        /// </summary>
        private void btnTwitterAuth_Click(object sender, EventArgs e)
        {
            // A null instance means no page was opened successfully, or the last PIN exchange
            // already completed.
            if (twitterLib == null)
            {
                MessageDlgUtil.ShowErrorMessage(this, "先に認証ページを開いてPINコードを取得してください。", Text);
                return;
            }
            if (txtPinCode.Text.Trim().Length == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "PINコードを入力してください。", Text);
                return;
            }
            TwitterAccount account = null;
            try
            {
                Cursor = Cursors.WaitCursor;
                string accessToken;
                string accessTokenSecret;
                twitterLib.GetOAuthAccessTokenWithPIN(txtPinCode.Text.Trim(), out accessToken, out accessTokenSecret);
                // The tokens are copied into the fields before the account lookup. If
                // getCredensial then throws, the new tokens stay in the fields and twitterLib is
                // kept.
                twitterAccessToken = accessToken;
                twitterAccessTokenSecret = accessTokenSecret;
                account = twitterLib.getCredensial(accessToken, accessTokenSecret);
            }
            catch (Exception ex)
            {
                MessageDlgUtil.ShowErrorMessage(this, "Twitterの認証に失敗しました。\n" + ex.Message, Text);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // After success the instance is discarded, so a further authentication has to open a
            // new page first.
            twitterLib = null;
            txtPinCode.Text = "";
            // A null account still counts as authenticated. The label then just leaves out the
            // screen name.
            if (account != null)
            {
                lblTwitterAuth.Text = "認証済み（@" + account.ScreenName + "）";
            }
            else
            {
                lblTwitterAuth.Text = "認証済み";
            }
            MessageDlgUtil.ShowInfoMessage(this, "Twitterの認証が完了しました。");
        }

        /// <summary>
        /// NGリストの行に内容を表示する
        /// </summary>
        private void setNGItem(ListViewItem listViewItem, NGInfo ngInfo)
        {
            // After clearing, the columns are rebuilt in header order: type as Text, then text,
            // then regex.
            listViewItem.SubItems.Clear();
            // Only the id and comment types set the row's Text. Another type leaves Text as it
            // was.
            switch (ngInfo.ngType)
            {
                case NGInfoType.id:
                    listViewItem.Text = "id";
                    break;

                case NGInfoType.comment:
                    listViewItem.Text = "comment";
                    break;
            }
            // The text goes in the second column and the regex flag in the third.
            listViewItem.SubItems.Add(ngInfo.text);
            if (ngInfo.isRegExp)
            {
                listViewItem.SubItems.Add("使用");
            }
            else
            {
                listViewItem.SubItems.Add("未使用");
            }
            // The Tag holds the NGInfo itself. setOptionInfo rebuilds ngList from these Tags.
            listViewItem.Tag = ngInfo;
        }

        /// <summary>
        /// NG設定追加ボタン押下イベント
        /// </summary>
        private void btnNGAdd_Click(object sender, EventArgs e)
        {
            // On OK a new row is appended and the flag is set. On cancel the list and the flag
            // stay as they were.
            NGBox ngBox = new NGBox(lstNGList);
            if (ngBox.ShowDialog() == DialogResult.OK)
            {
                ListViewItem listViewItem = lstNGList.Items.Add("");
                setNGItem(listViewItem, ngBox.ngInfo);
                isNGModify = true;
            }
        }

        /// <summary>
        /// NG設定編集ボタン押下イベント
        /// </summary>
        private void btnNGEdit_Click(object sender, EventArgs e)
        {
            // Editing needs exactly one selected row. Both zero rows and several rows are refused
            // with different messages.
            if (lstNGList.SelectedItems.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "編集するNG設定を設定してください。", Text);
                return;
            }
            else if (lstNGList.SelectedItems.Count > 1)
            {
                MessageDlgUtil.ShowErrorMessage(this, "編集するNG設定を一つだけ選択してください。", Text);
                return;
            }

            ListViewItem listViewItem = lstNGList.SelectedItems[0];
            // The row's current NGInfo is passed in. On OK setNGItem redraws that same row and
            // puts ngBox.ngInfo in its Tag.
            NGBox ngBox = new NGBox(lstNGList, (NGInfo)listViewItem.Tag);
            if (ngBox.ShowDialog() == DialogResult.OK)
            {
                setNGItem(listViewItem, ngBox.ngInfo);
                isNGModify = true;
            }
        }

        /// <summary>
        /// NG設定削除ボタン押下イベント
        /// </summary>
        private void btnNGDelete_Click(object sender, EventArgs e)
        {
            if (lstNGList.SelectedItems.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "削除するNG設定を設定してください。", Text);
                return;
            }
            else if (MessageDlgUtil.ShowConfirmMessage(this, "選択したNG設定を削除してもよろしいですか？", Text) != DialogResult.Yes)
            {
                return;
            }

            // Item [0] is always removed, because each removal shrinks SelectedItems.
            int count = lstNGList.SelectedItems.Count;
            for (int index = 0; index < count; index++)
            {
                lstNGList.Items.Remove(lstNGList.SelectedItems[0]);
            }
            // Set after the loop, so one deletion of several rows counts as one change.
            isNGModify = true;
            MessageDlgUtil.ShowInfoMessage("選択したNG設定を削除しました。", Text);
        }

        /// <summary>
        /// コマンドフィルターの行を追加する
        /// </summary>
        private void addCommandItem(PenaltyOut penaltyOut)
        {
            // The command is the row's text, followed by the interval and count columns. The Tag
            // is read by setOptionInfo and by the duplicate check.
            ListViewItem listViewItem = lstCommandFilter.Items.Add(penaltyOut.command);
            listViewItem.SubItems.Add(penaltyOut.limitInterval.ToString());
            listViewItem.SubItems.Add(penaltyOut.limitCount.ToString());
            listViewItem.Tag = penaltyOut;
        }

        /// <summary>
        /// コマンドフィルター追加ボタン押下イベント
        /// </summary>
        private void btnCommandAdd_Click(object sender, EventArgs e)
        {
            string command = txtCommand.Text.Trim();
            if (command.Length == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "コマンドを入力してください。", Text);
                return;
            }
            // Uses exact, case-sensitive string equality on the trimmed command, so "!a" and "!A"
            // can both be added.
            foreach (ListViewItem item in lstCommandFilter.Items)
            {
                if (((PenaltyOut)item.Tag).command == command)
                {
                    MessageDlgUtil.ShowErrorMessage(this, "同じコマンドが既に登録されています。", Text);
                    return;
                }
            }
            // The interval and count are taken from the numeric boxes at the moment of adding.
            // This dialog has no way to edit a row afterwards.
            addCommandItem(createPenaltyOut(PenaltyOutType.commandfilter, numCommandInterval.Value, numCommandLimit.Value, command));
            // Only the command box is cleared, so the interval and count can be reused for the
            // next command.
            txtCommand.Text = "";
        }

        /// <summary>
        /// コマンドフィルター削除ボタン押下イベント
        /// </summary>
        private void btnCommandDelete_Click(object sender, EventArgs e)
        {
            // Unlike the NG list, there is no confirmation. The removal reaches optionInfo only if
            // OK succeeds.
            if (lstCommandFilter.SelectedItems.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "削除するコマンドを選択してください。", Text);
                return;
            }
            // The count is taken first, and each pass removes SelectedItems[0], because every
            // removal shrinks the selection.
            int count = lstCommandFilter.SelectedItems.Count;
            for (int index = 0; index < count; index++)
            {
                lstCommandFilter.Items.Remove(lstCommandFilter.SelectedItems[0]);
            }
        }
    }
}
