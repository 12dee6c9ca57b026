/*
 * A settings dialog that copies font, comment-speed, AA-filter, NG-list and graph-view settings
 * from an OptionInfo and a RealiveHistory into its controls, lets the user change them, and on OK
 * writes the control values back into those same objects. The constructor calls init, which fills
 * the font combo boxes from the installed fonts before setOptionDlg sets their text. The NG list
 * view serves as the working copy: add, edit and delete change only its rows, and setOptionInfo
 * rebuilds the history's list from the rows' Tags. After the dialog closes, callers can read three
 * flags to learn what changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Windows.Forms;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay
{
	/// <summary>
	/// ReaLive設定ダイアログ
	/// </summary>
	public partial class HistoryOptionDlg : Form
	{
        /// <summary>
        /// Passed to ShareCodeUtils.isShareLevel3 both when enabling the graph controls and when
        /// deciding whether to save graph settings.
        /// </summary>
        public DateTime orderStartDate { get; set; }
        /// <summary>
        /// Set true as soon as a row is added, edited or deleted, even if the dialog is later
        /// cancelled; the history's ngList itself is replaced only in setOptionInfo.
        /// </summary>
        public bool ngModifyFlg { get; private set; }
        /// <summary>
        /// True only after OK, when any font name or size differs from the value held before.
        /// </summary>
        public bool isFontModify { get; private set; }
        public bool isFontColorModify { get; private set; }

        /// <summary>
        /// The caller's object, changed in place when OK is pressed; Cancel leaves it as it was
        /// because nothing is written before setOptionInfo.
        /// </summary>
        private OptionInfo optionInfo = null;
        private RealiveHistory realiveHistory = null;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HistoryOptionDlg(RealiveHistory realiveHistory, OptionInfo optionInfo, DateTime orderStartDate)
		{
			// Must run first, because init and setOptionDlg read and fill the designer controls.
			InitializeComponent();

            this.orderStartDate = orderStartDate;
            this.optionInfo = optionInfo;
            this.realiveHistory = realiveHistory;

            ngModifyFlg = false;
            isFontModify = false;
            isFontColorModify = false;

			init();
		}
		
		/// <summary>
		/// 初期化
		/// </summary>
		private void init()
		{
            // The combo boxes use DropDownList, so the font names have to be items before
            // setOptionDlg assigns Text, or no saved font could be selected.
            var installedFonts = new InstalledFontCollection();
			var fontFamilys = installedFonts.Families;
            foreach (var fontFamily in fontFamilys)
            {
                cmbSmallFont.Items.Add(fontFamily.Name);
                cmbNormalFont.Items.Add(fontFamily.Name);
                cmbLargeFont.Items.Add(fontFamily.Name);
            }

            setOptionDlg();
		}

        /// <summary>
		/// ｏｋボタン押下イベント
		/// </summary>
		private void BtnOkClick(object sender, EventArgs e)
		{
			// The dialog closes with OK only once these checks pass. A saved font that is not
			// installed here also ends up at -1 and is caught by them.
			if (cmbSmallFont.SelectedIndex == -1)
			{
                MessageDlgUtil.ShowErrorMessage(this, "小フォントを指定してください。");
			    DialogResult = DialogResult.None;
			}
			else if (cmbNormalFont.SelectedIndex == -1)
			{
                MessageDlgUtil.ShowErrorMessage(this, "普通フォントを指定してください。");
			    DialogResult = DialogResult.None;
			}
			else if (cmbLargeFont.SelectedIndex == -1)
			{
                MessageDlgUtil.ShowErrorMessage(this, "巨大フォントを指定してください。");
			    DialogResult = DialogResult.None;
			}
			else
			{
                setOptionInfo();
                DialogResult = DialogResult.OK;
			}
		}

        /// <summary>
        /// オプションダイアログの表示
        /// </summary>
        private void setOptionDlg()
        {
            // Assigning a NumericUpDown value outside its designer range throws; for example, a
            // saved smallSize of 6 is below upSmall's minimum of 8, and a commentSpeed of 600 is
            // above upCommentSpeed's maximum of 500.
            cmbSmallFont.Text = optionInfo.smallFont;
            upSmall.Value = optionInfo.smallSize;
            cmbNormalFont.Text = optionInfo.normalFont;
            upNormal.Value = optionInfo.normalSize;
            cmbLargeFont.Text = optionInfo.largeFont;
            upLarge.Value = optionInfo.largeSize;
            upCommentSpeed.Value = optionInfo.commentSpeed;
            cmbColor.Text = optionInfo.commentColor;
            chkCommentShadow.Checked = optionInfo.commentShadow;
            numUpDownTime.Value = optionInfo.upDownViewTime;
            chkExceptAACond.Checked = optionInfo.realive.NotVisibleAAFlag;
            txtAAChars.Text = optionInfo.realive.AAChars;
            numAACharCount.Value = optionInfo.realive.LeastAACharCount;
            // Cleared first so the rows match realiveHistory.ngList exactly, one per entry in list
            // order.
            lstNGList.Items.Clear();
            foreach (NGInfo ngInfo in realiveHistory.ngList)
            {
                ListViewItem listViewItem = null;
                // The first column shows the type, the second the text, and the third "使用" or
                // "未使用" for the regex flag; the add and edit handlers build rows the same way.
                switch (ngInfo.ngType)
                {
                    case NGInfoType.id:
                        listViewItem = lstNGList.Items.Add("id");
                        break;
                    
                    case NGInfoType.comment:
                        listViewItem = lstNGList.Items.Add("comment");
                        break;
                }
                
                listViewItem.SubItems.Add(ngInfo.text);
                if (ngInfo.isRegExp)
                {
                    listViewItem.SubItems.Add("使用");
                }
                else
                {
                    listViewItem.SubItems.Add("未使用");
                }
                // The Tag keeps the NGInfo itself, which is what setOptionInfo collects back into
                // the history.
                listViewItem.Tag = ngInfo;
            }

            setGraphOption();
        }

        /// <summary>
        /// グラフオプションの取得
        /// </summary>
        private void setGraphOption()
        {
            cmbCommentGraphColor.Text = optionInfo.graphViewOption.commentGraphColor;
            chkTimeLineView.Checked = optionInfo.graphViewOption.isTimeLine;
            cmbTimeLineColor.Text = optionInfo.graphViewOption.timeLineColor;
            chkSumGraphView.Checked = optionInfo.graphViewOption.isSumGraph;
            cmbSumGraphColor.Text = optionInfo.graphViewOption.sumGraphColor;

            // Graph controls still show the saved values when disabled, but setOptionInfo only
            // writes them back under this same check.
            if (ShareCodeUtils.isShareLevel3(optionInfo, orderStartDate))
            {
                cmbCommentGraphColor.Enabled = true;
                chkTimeLineView.Enabled = true;
                cmbTimeLineColor.Enabled = true;
                chkSumGraphView.Enabled = true;
                cmbSumGraphColor.Enabled = true;

            }
            else
            {
                cmbCommentGraphColor.Enabled = false;
                chkTimeLineView.Enabled = false;
                cmbTimeLineColor.Enabled = false;
                chkSumGraphView.Enabled = false;
                cmbSumGraphColor.Enabled = false;
            }
        }

        /// <summary>
        /// オプションの設定
        /// </summary>
        private void setOptionInfo()
        {
            // The comparison has to run before the assignments below; done afterwards, every field
            // would already match and the flag would never be set.
            if (optionInfo.smallFont != cmbSmallFont.Text
                || optionInfo.smallSize != upSmall.Value
                || optionInfo.normalFont != cmbNormalFont.Text
                || optionInfo.normalSize != upNormal.Value
                || optionInfo.largeFont != cmbLargeFont.Text
                || optionInfo.largeSize != upLarge.Value)
            {
                isFontModify = true;
            }
            optionInfo.smallFont = cmbSmallFont.Text;
            optionInfo.smallSize = upSmall.Value;
            optionInfo.normalFont = cmbNormalFont.Text;
            optionInfo.normalSize = upNormal.Value;
            optionInfo.largeFont = cmbLargeFont.Text;
            optionInfo.largeSize = upLarge.Value;
            optionInfo.commentSpeed = upCommentSpeed.Value;
            // Only the comment color sets isFontColorModify; changes to shadow, speed or up/down
            // time set no flag.
            if (optionInfo.commentColor != cmbColor.Text)
            {
                isFontColorModify = true;
            }
            optionInfo.commentColor = cmbColor.Text;
            optionInfo.commentShadow = chkCommentShadow.Checked;
            optionInfo.upDownViewTime = numUpDownTime.Value;

            optionInfo.realive.NotVisibleAAFlag = chkExceptAACond.Checked;
            optionInfo.realive.AAChars = txtAAChars.Text;
            // numAACharCount has no decimal places and a minimum of 10, so the value is whole and
            // converts without loss.
            optionInfo.realive.LeastAACharCount = decimal.ToInt32(numAACharCount.Value);

            // Built in display order from the Tags, so deleted rows drop out and edited rows carry
            // the NGInfo returned by NGBox.
            List<NGInfo> ngInfoList = new List<NGInfo>();
            foreach (ListViewItem item in lstNGList.Items)
            {
                NGInfo ngInfo = (NGInfo)item.Tag;
                ngInfoList.Add(ngInfo);
            }
            realiveHistory.ngList = ngInfoList;
            
            // When the check fails, isGraphOption and the graph settings keep whatever values they
            // had before the dialog opened.
            if (ShareCodeUtils.isShareLevel3(optionInfo, orderStartDate))
            {
                realiveHistory.isGraphOption = true;
                optionInfo.graphViewOption.commentGraphColor = cmbCommentGraphColor.Text;
                optionInfo.graphViewOption.isTimeLine = chkTimeLineView.Checked;
                optionInfo.graphViewOption.timeLineColor = cmbTimeLineColor.Text;
                optionInfo.graphViewOption.isSumGraph = chkSumGraphView.Checked;
                optionInfo.graphViewOption.sumGraphColor = cmbSumGraphColor.Text;
            }
        }

        /// <summary>
        /// NG設定追加ボタン押下イベント
        /// </summary>
        private void btnNGAdd_Click(object sender, EventArgs e)
        {
            // NGBox receives the list view; a row is added only when it returns OK, and its ngInfo
            // becomes the row's Tag.
            NGBox ngBox = new NGBox(lstNGList);
            if (ngBox.ShowDialog() == DialogResult.OK)
            {
                ListViewItem listViewItem = null;
                switch (ngBox.ngInfo.ngType)
                {
                    case NGInfoType.id:
                        listViewItem = lstNGList.Items.Add("id");
                        break;

                    case NGInfoType.comment:
                        listViewItem = lstNGList.Items.Add("comment");
                        break;
                }

                listViewItem.SubItems.Add(ngBox.ngInfo.text);
                if (ngBox.ngInfo.isRegExp)
                {
                    listViewItem.SubItems.Add("使用");
                }
                else
                {
                    listViewItem.SubItems.Add("未使用");
                }
                listViewItem.Tag = ngBox.ngInfo;
                ngModifyFlg = true;
            }
        }

        /// <summary>
        /// NG設定編集ボタン押下イベント
        /// </summary>
        private void btnNGEdit_Click(object sender, EventArgs e)
        {
            // Editing needs exactly one selected row, since the NGBox is opened with a single
            // NGInfo.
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
            NGInfo ngInfo = (NGInfo)listViewItem.Tag;
            NGBox ngBox = new NGBox(lstNGList, ngInfo);
            if (ngBox.ShowDialog() == DialogResult.OK)
            {
                // The sub-items are rebuilt so that the text and regex columns are not appended
                // after the old ones; the type is then set through Text.
                listViewItem.SubItems.Clear();
                switch (ngBox.ngInfo.ngType)
                {
                    case NGInfoType.id:
                        listViewItem.Text = "id";
                        break;

                    case NGInfoType.comment:
                        listViewItem.Text = "comment";
                        break;
                }
                listViewItem.SubItems.Add(ngBox.ngInfo.text);
                if (ngBox.ngInfo.isRegExp)
                {
                    listViewItem.SubItems.Add("使用");
                }
                else
                {
                    listViewItem.SubItems.Add("未使用");
                }
                // The row now points to the NGInfo returned by NGBox, so the previous object is no
                // longer collected by setOptionInfo.
                listViewItem.Tag = ngBox.ngInfo;
                ngModifyFlg = true;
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
            
            // The count is taken once because each Remove also shrinks SelectedItems; with three
            // rows selected, the loop runs three times and removes whichever selected row is first
            // each time.
            int count = lstNGList.SelectedItems.Count;
            for (int index = 0; index < count; index++)
            {
                ListViewItem listViewItem = lstNGList.SelectedItems[0];
                lstNGList.Items.Remove(listViewItem);
            }
            // Set only after the user has confirmed and at least one row has been removed.
            ngModifyFlg = true;
            MessageDlgUtil.ShowInfoMessage("選択したNG設定を削除しました。", Text);
        }
    }
}
