/*
 * A modal dialog that edits one RealiveHistory. The constructor clones the application info, lists
 * the installed fonts and loads every control through setHistoryDlg, initAppInfo and
 * setGraphOption. The path, overlay, position-mode and template handlers write only into that
 * clone. The overlay form is created on first use and closed in FormClosing. OK runs validate and
 * then setHistoryInfo, which copies the controls and the clone into realiveHistory. Cancel and a
 * failed check leave the stored history unchanged.
 */
namespace DalvoDex.overlay
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using DalvoDex.overlay.data;
	using DalvoDex.overlay.utils;

	/// <summary>
	/// Edits one RealiveHistory. The application settings are edited on the object returned by
	/// basicClone, and that object is only assigned back to realiveInfo in setHistoryInfo.
	/// </summary>
	public class EditHistoryDlg : Form {
		/// <summary>
		/// Used as the window title and as the title of warnings and confirmations. Errors from
		/// validate and the NG buttons pass this.Text, which InitializeComponent sets to this same
		/// string.
		/// </summary>
		private const String alart_title = "実況履歴編集";
		/// <summary>
		/// The history being edited. Its name, options, NG list and application info are changed
		/// only in setHistoryInfo.
		/// </summary>
		private RealiveHistory realiveHistory;
		/// <summary>
		/// Null until ShowOverlayForm first creates it. Set back to null when the dialog closes.
		/// </summary>
		private OverlayForm overlayForm;
		/// <summary>
		/// Receives new template menu entries and the applicationClose call made on closing.
		/// </summary>
		private MainForm mainForm;
		/// <summary>
		/// A working copy that the overlay, path and position-mode handlers change freely before
		/// OK. On Cancel it is passed only to applicationClose.
		/// </summary>
		private ApplicationInfo appInfo;
		private DateTime orderStartDate;

		/// <summary>
		/// These five indices follow the order of the five items added to cmbPositionMode in
		/// InitializeComponent.
		/// </summary>
		private const int cmb_index_appfixed = 0;
		private const int cmb_index_bothlefttop = 1;
		private const int cmb_index_bothrightbottom = 2;
		private const int cmb_index_topfixed = 3;
		private const int cmb_index_bottomfixed = 4;

		private IContainer components;
		private Button btnCancel;
		private Button btnOk;
		private FolderBrowserDialog folderBrowserDialog1;
		private GroupBox groupBox6;
		private Label label22;
		private NumericUpDown numAACharCount;
		private Label label21;
		private TextBox txtAAChars;
		private Label label20;
		private CheckBox chkExceptAACond;
		private GroupBox groupBox3;
		private Label label9;
		private NumericUpDown upCommentSpeed;
		private Label label8;
		private GroupBox groupBox2;
		private ComboBox cmbColor;
		private Label label18;
		private NumericUpDown upLarge;
		private NumericUpDown upNormal;
		private NumericUpDown upSmall;
		private Label label7;
		private Label label6;
		private ComboBox cmbLargeFont;
		private ComboBox cmbNormalFont;
		private ComboBox cmbSmallFont;
		private Label label5;
		private Label label4;
		private Label label3;
		private CheckBox chkCommentShadow;
		private TextBox txtRealiveName;
		private Label label2;
		private GroupBox groupBox1;
		private TextBox txtArgs;
		private Label label10;
		private Button btnPathDlg;
		private TextBox txtAppPath;
		private Label label11;
		private OpenFileDialog openFileDialog1;
		private GroupBox groupBox4;
		private Button btnAddTemplate;
		private Button btnViewOverlay;
		private Label lblPosition;
		private Label label1;
		private Button btnSetPos;
		private TabPage tabPage5;
		private TabPage tabPage2;
		private TabControl tabControl1;
		private ComboBox cmbPositionMode;
		private Label label14;
		private TabPage tabPage1;
		private Label label32;
		private Button btnNGDelete;
		private Button btnNGEdit;
		private Button btnNGAdd;
		private ListView lstNGList;
		private ColumnHeader columnNGType;
		private ColumnHeader columnText;
		private ColumnHeader ColumnRegExp;
		private NumericUpDown numUpDownTime;
		private Label label36;
		private TabPage tabPage3;
		private Label label37;
		private Label label38;
		private GroupBox groupBox12;
		private CheckBox chkSumGraphView;
		private Label label39;
		private ComboBox cmbSumGraphColor;
		private GroupBox groupBox13;
		private CheckBox chkTimeLineView;
		private Label label40;
		private ComboBox cmbTimeLineColor;
		private ComboBox cmbCommentGraphColor;
		private Label label41;

		/// <summary>
		/// Everything is loaded here, so callers only call ShowDialog and read DialogResult.
		/// realiveHistory.realiveInfo.appInfo and realiveHistory.optionInfo are dereferenced during
		/// construction, so they must not be null.
		/// </summary>
		public EditHistoryDlg(RealiveHistory realiveHistory, MainForm mainForm) {
			InitializeComponent();
			// Taken once so the share-level check that enables the graph controls and the check
			// that saves them use the same date and cannot disagree.
			this.orderStartDate = DateTime.Now;
			this.realiveHistory = realiveHistory;
			this.mainForm = mainForm;
			// Must be set before init(), because init reaches initAppInfo, which reads appInfo.
			this.appInfo = realiveHistory.realiveInfo.appInfo.basicClone();
			init();
		}

		private void init() {
			// The three font lists are filled before setHistoryDlg sets their Text. A saved font
			// that is not installed then leaves SelectedIndex at -1, which validate reports.
			System.Drawing.Text.InstalledFontCollection collection = new System.Drawing.Text.InstalledFontCollection();
			foreach (FontFamily ff in collection.Families) {
				cmbSmallFont.Items.Add(ff.Name);
				cmbNormalFont.Items.Add(ff.Name);
				cmbLargeFont.Items.Add(ff.Name);
			}
			setHistoryDlg();
			// The view button starts disabled because no overlay exists yet. ShowOverlayForm
			// enables it once an overlay has been placed.
			btnViewOverlay.Text = "Overlayを非表示";
			btnViewOverlay.Enabled = false;
		}

		/// <summary>
		/// The name comes from realiveInfo, but the path and arguments come from the cloned
		/// appInfo, so later edits stay off the stored object.
		/// </summary>
		private void initAppInfo() {
			RealiveInfo realive = realiveHistory.realiveInfo;
			txtRealiveName.Text = realive.RealiveName;
			txtAppPath.Text = appInfo.AppPath;
			txtArgs.Text = appInfo.Args;
			// This overload only formats the diff values already in appInfo. Unlike the public
			// overload, it does not consult the overlay, which does not exist yet.
			showLockOnInfo(appInfo);
			// Setting SelectedIndex raises cmbPositionMode_SelectedIndexChanged, which writes the
			// same mode back and refreshes the position label. An unknown mode leaves the combo
			// unselected.
			switch (appInfo.positionMode) {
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
			}
		}

		/// <summary>
		/// Recomputes the diff values from the overlay's position, then refreshes the label.
		/// </summary>
		public void showLockOnInfo() {
			if(appInfo != null) {
				TransUtils.setDiffRectInfo(overlayForm, appInfo);
				showLockOnInfo(appInfo);
			}
		}
		
		/// <summary>
		/// Formats the four diff values into a single label text. For example, diffs 10, 20, 650
		/// and 500 give "Left:10,Top:20,Right:650,Bottom:500".
		/// </summary>
		private void showLockOnInfo(ApplicationInfo appInfo) {
			lblPosition.Text = "";
			StringBuilder buf = new StringBuilder();
			buf.Append("Left:").Append(appInfo.diffLeft).Append(",");
			buf.Append("Top:").Append(appInfo.diffTop).Append(",");
			buf.Append("Right:").Append(appInfo.diffRight).Append(",");
			buf.Append("Bottom:").Append(appInfo.diffBottom);
			lblPosition.Text = buf.ToString();
		}

		/// <summary>
		/// OK is set only at the end of this handler, so the dialog stays open after a failed
		/// check.
		/// </summary>
		private void BtnOkClick(object sender, EventArgs e) {
			String message = validate();
			if(message != null) {
				// A visible overlay is hidden through its button handler, so the button text also
				// switches to its show state before the error appears.
				if(overlayForm != null) {
					if(overlayForm.Visible) {
						btnViewOverlay_Click(sender, e);
					}
				}
				MessageDlgUtil.ShowErrorMessage(this, message, this.Text);
				// None keeps the modal dialog open so the user can correct the field that validate
				// focused.
				this.DialogResult = DialogResult.None;
				return;
			}

			// Reached only when validate returns null, so the stored history is written only from
			// input that passed the checks.
			setHistoryInfo();
			this.DialogResult = DialogResult.OK;
		}
		
		/// <summary>
		/// Returns the first failing rule's message and focuses that control. A null return means
		/// every rule passed.
		/// </summary>
		private String validate() {
			// Trim means a name of only spaces fails. A name that passes is saved as typed,
			// untrimmed.
			if(txtRealiveName.Text.Trim().Length == 0) {
				txtRealiveName.Focus();
				return "実況名が設定されていません。";
			}
			if(txtAppPath.Text.Trim().Length == 0) {
				txtAppPath.Focus();
				return "アプリケーションパスが設定されていません。";
			}
			
			// The font combos use DropDownList style, so -1 means no installed font is selected.
			if(cmbSmallFont.SelectedIndex == -1) {
				cmbSmallFont.Focus();
				return "小フォントを指定してください。";
			}
			if(cmbNormalFont.SelectedIndex == -1) {
				cmbNormalFont.Focus();
				return "普通フォントを指定してください。";
			}
			if(cmbLargeFont.SelectedIndex == -1) {
				cmbLargeFont.Focus();
				return "巨大フォントを指定してください。";
			}
			return null;
		}

		private void setHistoryDlg() {
			initAppInfo();
			
			cmbSmallFont.Text = realiveHistory.optionInfo.smallFont;
			// NumericUpDown.Value throws when outside Minimum–Maximum. The ranges are sizes 8–50,
			// speed 20–500, up/down time 1–10 and AA count at least 10, so out-of-range saved
			// values fail here.
			upSmall.Value = realiveHistory.optionInfo.smallSize;
			cmbNormalFont.Text = realiveHistory.optionInfo.normalFont;
			upNormal.Value = realiveHistory.optionInfo.normalSize;
			cmbLargeFont.Text = realiveHistory.optionInfo.largeFont;
			upLarge.Value = realiveHistory.optionInfo.largeSize;
			upCommentSpeed.Value = realiveHistory.optionInfo.commentSpeed;
			// The colour combos are DropDownList with ten fixed names. A saved colour outside
			// those names leaves the combo unselected, and validate does not check these combos.
			cmbColor.Text = realiveHistory.optionInfo.commentColor;
			chkCommentShadow.Checked = realiveHistory.optionInfo.commentShadow;
			// This field has one decimal place and steps of 0.1. Its designer default is 2.5.
			numUpDownTime.Value = realiveHistory.optionInfo.upDownViewTime;
			
			//AA設定の反映
			chkExceptAACond.Checked = this.realiveHistory.optionInfo.realive.NotVisibleAAFlag;
			txtAAChars.Text = this.realiveHistory.optionInfo.realive.AAChars;
			this.numAACharCount.Value = this.realiveHistory.optionInfo.realive.LeastAACharCount;
			
			//NG情報設定の反映
			lstNGList.Items.Clear();
			// Each row keeps its NGInfo in Tag. setHistoryInfo rebuilds ngList from those Tags in
			// display order.
			foreach(NGInfo ngInfo in realiveHistory.ngList) {
				ListViewItem item = null;
				// The type column shows "id" or "comment". btnNGAdd_Click and btnNGEdit_Click
				// build rows the same way, so a change to the row layout must be made in all three
				// places.
				switch(ngInfo.ngType) {
				case NGInfoType.id:
					item = lstNGList.Items.Add("id");
					break;
				case NGInfoType.comment:
					item = lstNGList.Items.Add("comment");
					break;
				}
				item.SubItems.Add(ngInfo.text);
				if(ngInfo.isRegExp) {
					item.SubItems.Add("使用");
				} else {
					item.SubItems.Add("未使用");
				}
				item.Tag = ngInfo;
			}
			//グラフ関連の反映
			setGraphOption();
		}
		
		private void setGraphOption() {
			// The saved graph values are loaded whatever the share level, so a user without level
			// 3 still sees them.
			cmbCommentGraphColor.Text = realiveHistory.optionInfo.graphViewOption.commentGraphColor;
			chkTimeLineView.Checked = realiveHistory.optionInfo.graphViewOption.isTimeLine;
			cmbTimeLineColor.Text = realiveHistory.optionInfo.graphViewOption.timeLineColor;
			chkSumGraphView.Checked = realiveHistory.optionInfo.graphViewOption.isSumGraph;
			cmbSumGraphColor.Text = realiveHistory.optionInfo.graphViewOption.sumGraphColor;
			
			// Without share level 3 the graph controls show the saved values but cannot be
			// changed.
			if(ShareCodeUtils.isShareLevel3(realiveHistory.optionInfo, orderStartDate)) {
				cmbCommentGraphColor.Enabled = true;
				chkTimeLineView.Enabled = true;
				cmbTimeLineColor.Enabled = true;
				chkSumGraphView.Enabled = true;
				cmbSumGraphColor.Enabled = true;
			} else {
				cmbCommentGraphColor.Enabled = false;
				chkTimeLineView.Enabled = false;
				cmbTimeLineColor.Enabled = false;
				chkSumGraphView.Enabled = false;
				cmbSumGraphColor.Enabled = false;
			}
		}

		private void setHistoryInfo() {
			// The name goes straight onto realiveInfo, while path and arguments go through the
			// clone, which then replaces realiveInfo.appInfo.
			realiveHistory.realiveInfo.RealiveName = txtRealiveName.Text;
			appInfo.AppPath = txtAppPath.Text;
			appInfo.Args = txtArgs.Text;
			// Only here does the edited application info replace the stored one.
			realiveHistory.realiveInfo.appInfo = appInfo;
			
			// With DropDownList style, Text is the selected font name. validate has already
			// ensured one is selected.
			realiveHistory.optionInfo.smallFont = cmbSmallFont.Text;
			realiveHistory.optionInfo.smallSize = upSmall.Value;
			realiveHistory.optionInfo.normalFont = cmbNormalFont.Text;
			realiveHistory.optionInfo.normalSize = upNormal.Value;
			realiveHistory.optionInfo.largeFont = cmbLargeFont.Text;
			realiveHistory.optionInfo.largeSize = upLarge.Value;
			realiveHistory.optionInfo.commentSpeed = upCommentSpeed.Value;
			realiveHistory.optionInfo.commentColor = cmbColor.Text;
			realiveHistory.optionInfo.commentShadow = chkCommentShadow.Checked;
			// Copied as the decimal shown, for example 2.5 seconds.
			realiveHistory.optionInfo.upDownViewTime = numUpDownTime.Value;
			
			//AA設定の反映
			this.realiveHistory.optionInfo.realive.NotVisibleAAFlag = chkExceptAACond.Checked;
			this.realiveHistory.optionInfo.realive.AAChars = txtAAChars.Text;
			// The control has no decimal places, so the conversion yields the whole number shown,
			// for example 10.
			this.realiveHistory.optionInfo.realive.LeastAACharCount = System.Decimal.ToInt32(numAACharCount.Value);
			
			//NG情報設定の反映
			List<NGInfo> ngInfoList = new List<NGInfo>();
			foreach(ListViewItem item in lstNGList.Items) {
				NGInfo ngInfo = (NGInfo)item.Tag;
				ngInfoList.Add(ngInfo);
			}
			realiveHistory.ngList = ngInfoList;
			
			//グラフ関連の反映
			if(ShareCodeUtils.isShareLevel3(realiveHistory.optionInfo, orderStartDate)) {
				realiveHistory.isGraphOption = true;
				realiveHistory.optionInfo.graphViewOption.commentGraphColor = cmbCommentGraphColor.Text;
				realiveHistory.optionInfo.graphViewOption.isTimeLine = chkTimeLineView.Checked;
				realiveHistory.optionInfo.graphViewOption.timeLineColor = cmbTimeLineColor.Text;
				realiveHistory.optionInfo.graphViewOption.isSumGraph = chkSumGraphView.Checked;
				realiveHistory.optionInfo.graphViewOption.sumGraphColor = cmbSumGraphColor.Text;
			}
		}
		
		/// <summary>
		/// txtAppPath is read-only, so this is the only way to change the path. An empty path is
		/// accepted without asking. A different path replaces the old one only if the user agrees
		/// to clear lockOnInfo. Picking the same path changes nothing.
		/// </summary>
		void btnPathDlg_Click(object sender, EventArgs e) {
			// Presetting FileName makes the file dialog start from the current path.
			this.openFileDialog1.FileName = this.txtAppPath.Text;
			if(this.openFileDialog1.ShowDialog() == DialogResult.OK) {
				// When no path was set, the choice is taken at once and any lockOnInfo on the
				// clone is kept.
				if(txtAppPath.Text.Length == 0) {
					this.txtAppPath.Text = this.openFileDialog1.FileName;
					return;
				}
				if(this.txtAppPath.Text != this.openFileDialog1.FileName) {
					if(MessageDlgUtil.ShowConfirmMessage(this, "アプリケーションが変更されました。ロックオン情報をクリアしてもよろしいですか？", alart_title) == DialogResult.Yes) {
						this.txtAppPath.Text = this.openFileDialog1.FileName;
						// Only the working copy loses its lock-on data. The stored history still
						// has it until OK.
						this.appInfo.lockOnInfo = null;
					}
				}
			}
		}
		
		void btnSetPos_Click(object sender, EventArgs e) {
			if(txtAppPath.Text.Trim().Length == 0) {
				MessageDlgUtil.ShowWarningMessage(this, "アプリケーションパスが設定されていません。", alart_title);
				return;
			}
			try {
				// GetApplicationProcess works from appInfo, so the current text is copied in
				// first. Any exception stops here and no overlay is shown.
				this.appInfo.AppPath = this.txtAppPath.Text;
				this.appInfo.Args = txtArgs.Text;
				TransUtils.GetApplicationProcess(appInfo);
			} catch(Exception) {
				MessageDlgUtil.ShowWarningMessage(this, "アプリケーションの起動に失敗しました。", alart_title);
				return;
			}
			
			// Reached only after the process call succeeded, so an overlay is never shown for an
			// application that failed to start.
			ShowOverlayForm();
		}
		
		/// <summary>
		/// The overlay is created on the first call and reused afterwards.
		/// </summary>
		public void ShowOverlayForm() {
			// The dialog passes itself to the overlay's constructor. Later calls reuse the same
			// form without calling Show again.
			if(overlayForm == null) {
				this.overlayForm = new OverlayForm(this);
				overlayForm.Show();
			}
			if(appInfo.lockOnInfo != null) {
				WinApiUtil.WinApiRect rect;
				// A zero return means the locked-on window's rectangle could not be read. The
				// method then returns before the label is updated or the view button is enabled.
				int ret = WinApiUtil.GetWindowRect(appInfo.lockOnInfo.Handle, out rect);
				if(ret == 0) { //ウィンドウサイズが取れない
					return;
				}
				
				// With a readable rectangle, placement is handed to TransUtils.setFormPosition
				// with the lock-on data in appInfo.
				TransUtils.setFormPosition(overlayForm, appInfo);
			} else {
				// Without lock-on the diff values are absolute. For example, diffLeft 100 and
				// diffRight 740 give a width of 640.
				overlayForm.Left = appInfo.diffLeft;
				overlayForm.Top = appInfo.diffTop;
				overlayForm.Width = appInfo.diffRight - appInfo.diffLeft;
				overlayForm.Height = appInfo.diffBottom - appInfo.diffTop;
			}
			showLockOnInfo(appInfo);
			btnViewOverlay.Enabled = true;
		}

		void btnAddTemplate_Click(object sender, EventArgs e) {
			// Path and arguments are copied first so the template is built from what the dialog
			// currently shows.
			this.appInfo.AppPath = this.txtAppPath.Text;
			this.appInfo.Args = txtArgs.Text;
			if(this.appInfo.AppPath == null || this.appInfo.AppPath.Trim().Length == 0) {
				MessageDlgUtil.ShowWarningMessage(this, "アプリケーション名が設定されていません。", alart_title);
				return;
			}
			//テンプレート名をダイアログから取得
			TemplateNameDlg dlg = new TemplateNameDlg();
			if(dlg.ShowDialog() == DialogResult.OK) {
				TemplateList tempInfoList = TemplateList.getInstance();
				// The template is added from the working copy, so it includes edits that have not
				// yet been confirmed with OK.
				TemplateInfo newTempInfo = tempInfoList.Add(dlg.templateName, this.appInfo);
				
				//テンプレートに追加
				tempInfoList.saveToFile();
				//メイン画面のテンプレートメニューに反映
				this.mainForm.createTemplateMenu(newTempInfo);
				//Overlay表示中の場合は非表示にする
				if(overlayForm != null) {
					if(overlayForm.Visible) {
						btnViewOverlay_Click(sender, e);
					}
				}
				
				MessageDlgUtil.ShowWarningMessage(this, "テンプレートに追加しました。", alart_title);
			}
		}
		
		/// <summary>
		/// With no overlay the button is disabled. A visible overlay is hidden. A hidden overlay is
		/// shown again only after the application process is obtained.
		/// </summary>
		void btnViewOverlay_Click(object sender, EventArgs e) {
			if(overlayForm == null) {
				btnViewOverlay.Enabled = false;
				btnViewOverlay.Text = "Overlayを表示";
				return;
			}
			if(overlayForm.Visible) {
				// Hiding keeps the overlay object, so showing it again reuses the same form.
				overlayForm.Visible = false;
				btnViewOverlay.Text = "Overlayを表示";
				return;
			}
			
			try {
				this.appInfo.AppPath = this.txtAppPath.Text;
				this.appInfo.Args = txtArgs.Text;
				TransUtils.GetApplicationProcess(appInfo);
			} catch(Exception) {
				MessageDlgUtil.ShowWarningMessage(this, "アプリケーションの起動に失敗しました。", alart_title);
				return;
			}
			// Visible is set before ShowOverlayForm runs. Because overlayForm already exists,
			// ShowOverlayForm only repositions it and refreshes the label.
			overlayForm.Visible = true;
			ShowOverlayForm();
			btnViewOverlay.Text = "Overlayを非表示";
		}
		
		/// <summary>
		/// This runs however the dialog closes, Cancel included, so the overlay is closed and
		/// applicationClose is called every time.
		/// </summary>
		void EditHistoryDlg_FormClosing(object sender, FormClosingEventArgs e) {
			if(overlayForm != null) {
				// Clearing the field means any later call finds no overlay and will not reuse a
				// closed form.
				overlayForm.Close();
				overlayForm = null;
			}
			if(mainForm != null) {
				// Receives the working copy whether the dialog closed with OK or Cancel.
				mainForm.applicationClose(appInfo);
			}
		}
		
		/// <summary>
		/// The indices follow the item order of cmbPositionMode and must stay in step with the
		/// switch in initAppInfo.
		/// </summary>
		void cmbPositionMode_SelectedIndexChanged(object sender, EventArgs e) {
			// An index of -1 matches no case and leaves positionMode unchanged, but the position
			// label is still refreshed.
			switch (this.cmbPositionMode.SelectedIndex) {
			case cmb_index_appfixed:
				this.appInfo.positionMode = PositionMode.targetLeftTopRightBottom;
				break;
			case cmb_index_bothlefttop:
				this.appInfo.positionMode = PositionMode.targetBothLeftTop;
				break;
			case cmb_index_bothrightbottom:
				this.appInfo.positionMode = PositionMode.targetBothRightBottom;
				break;
			case cmb_index_topfixed:
				this.appInfo.positionMode = PositionMode.targetTopFixed;
				break;
			case cmb_index_bottomfixed:
				this.appInfo.positionMode = PositionMode.targetBottomFixed;
				break;
			}
			this.showLockOnInfo();
		}

		/// <summary>
		/// The position mode combo starts disabled in the designer, and only this method enables
		/// it.
		/// </summary>
		public void setOverlayModeEnabled(bool isVisible) {
			// The parameter controls only whether the position mode can be changed. It does not
			// show or hide anything.
			cmbPositionMode.Enabled = isVisible;
		}
		
		void btnNGAdd_Click(object sender, EventArgs e) {
			// NGBox receives the list view itself, and its ngInfo is read only after OK.
			NGBox ngBox = new NGBox(lstNGList);
			if(ngBox.ShowDialog() == DialogResult.OK) {
				//データ追加
				ListViewItem item = null;
				switch(ngBox.ngInfo.ngType) {
				case NGInfoType.id:
					item = lstNGList.Items.Add("id");
					break;
				case NGInfoType.comment:
					item = lstNGList.Items.Add("comment");
					break;
				}
				item.SubItems.Add(ngBox.ngInfo.text);
				if(ngBox.ngInfo.isRegExp) {
					item.SubItems.Add("使用");
				} else {
					item.SubItems.Add("未使用");
				}
				item.Tag = ngBox.ngInfo;
			}
		}
		
		void btnNGEdit_Click(object sender, EventArgs e) {
			// Editing needs exactly one selected row. Zero or several rows give different error
			// messages.
			if(this.lstNGList.SelectedItems.Count == 0) {
				MessageDlgUtil.ShowErrorMessage(this, "編集するNG情報を設定してください。", this.Text);
				return;
			} else if(this.lstNGList.SelectedItems.Count > 1) {
				MessageDlgUtil.ShowErrorMessage(this, "編集するNG情報を一つだけ選択してください。", this.Text);
				return;
			}
			ListViewItem item = lstNGList.SelectedItems[0];
			NGInfo op_ngInfo = (NGInfo)item.Tag;
			
			NGBox ngBox = new NGBox(lstNGList, op_ngInfo);
			if(ngBox.ShowDialog() == DialogResult.OK) {
				//データ設定
				item.SubItems.Clear();
				switch(ngBox.ngInfo.ngType) {
				case NGInfoType.id:
					item.Text = "id";
					break;
				case NGInfoType.comment:
					item.Text = "comment";
					break;
				}
				item.SubItems.Add(ngBox.ngInfo.text);
				if(ngBox.ngInfo.isRegExp) {
					item.SubItems.Add("使用");
				} else {
					item.SubItems.Add("未使用");
				}
				// The Tag now holds the object from NGBox, and setHistoryInfo saves that object.
				item.Tag = ngBox.ngInfo;
			}
		}
		
		void btnNGDelete_Click(object sender, EventArgs e) {
			if(this.lstNGList.SelectedItems.Count == 0) {
				MessageDlgUtil.ShowErrorMessage(this, "削除するNG情報を設定してください。", this.Text);
				return;
			}
			// The count is taken first because each removal shrinks SelectedItems. Index 0 is
			// always the next item still selected.
			int count = this.lstNGList.SelectedItems.Count;
			for(int i = 0; i < count; i++) {
				ListViewItem chkItem = this.lstNGList.SelectedItems[0];
				this.lstNGList.Items.Remove(chkItem);
			}
			MessageDlgUtil.ShowInfoMessage("選択したNG情報を削除しました。", this.Text);
		}

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires OK, the position-mode combo, the overlay and NG buttons,
		/// and FormClosing to this class's handlers. btnCancel has DialogResult.Cancel, so it
		/// closes the dialog without reaching setHistoryInfo. This must run before the constructor
		/// touches any control.
		/// </summary>
		private void InitializeComponent() {
			this.btnOk = new Button();
			this.btnCancel = new Button();
			this.folderBrowserDialog1 = new FolderBrowserDialog();
			this.groupBox6 = new GroupBox();
			this.label22 = new Label();
			this.numAACharCount = new NumericUpDown();
			this.label21 = new Label();
			this.txtAAChars = new TextBox();
			this.label20 = new Label();
			this.chkExceptAACond = new CheckBox();
			this.groupBox3 = new GroupBox();
			this.label9 = new Label();
			this.upCommentSpeed = new NumericUpDown();
			this.label8 = new Label();
			this.groupBox2 = new GroupBox();
			this.chkCommentShadow = new CheckBox();
			this.cmbColor = new ComboBox();
			this.label18 = new Label();
			this.upLarge = new NumericUpDown();
			this.upNormal = new NumericUpDown();
			this.upSmall = new NumericUpDown();
			this.label7 = new Label();
			this.label6 = new Label();
			this.cmbLargeFont = new ComboBox();
			this.cmbNormalFont = new ComboBox();
			this.cmbSmallFont = new ComboBox();
			this.label5 = new Label();
			this.label4 = new Label();
			this.label3 = new Label();
			this.txtRealiveName = new TextBox();
			this.label2 = new Label();
			this.groupBox1 = new GroupBox();
			this.txtArgs = new TextBox();
			this.label10 = new Label();
			this.btnPathDlg = new Button();
			this.txtAppPath = new TextBox();
			this.label11 = new Label();
			this.openFileDialog1 = new OpenFileDialog();
			this.groupBox4 = new GroupBox();
			this.cmbPositionMode = new ComboBox();
			this.label14 = new Label();
			this.btnAddTemplate = new Button();
			this.btnViewOverlay = new Button();
			this.lblPosition = new Label();
			this.label1 = new Label();
			this.btnSetPos = new Button();
			this.tabPage5 = new TabPage();
			this.tabPage2 = new TabPage();
			this.tabControl1 = new TabControl();
			this.tabPage1 = new TabPage();
			this.label32 = new Label();
			this.btnNGDelete = new Button();
			this.btnNGEdit = new Button();
			this.btnNGAdd = new Button();
			this.lstNGList = new ListView();
			this.columnNGType = new ColumnHeader();
			this.columnText = new ColumnHeader();
			this.ColumnRegExp = new ColumnHeader();
			this.numUpDownTime = new NumericUpDown();
			this.label36 = new Label();
			this.tabPage3 = new TabPage();
			this.label37 = new Label();
			this.label38 = new Label();
			this.groupBox12 = new GroupBox();
			this.chkSumGraphView = new CheckBox();
			this.label39 = new Label();
			this.cmbSumGraphColor = new ComboBox();
			this.groupBox13 = new GroupBox();
			this.chkTimeLineView = new CheckBox();
			this.label40 = new Label();
			this.cmbTimeLineColor = new ComboBox();
			this.cmbCommentGraphColor = new ComboBox();
			this.label41 = new Label();
			this.groupBox6.SuspendLayout();
			((ISupportInitialize)(this.numAACharCount)).BeginInit();
			this.groupBox3.SuspendLayout();
			((ISupportInitialize)(this.upCommentSpeed)).BeginInit();
			this.groupBox2.SuspendLayout();
			((ISupportInitialize)(this.upLarge)).BeginInit();
			((ISupportInitialize)(this.upNormal)).BeginInit();
			((ISupportInitialize)(this.upSmall)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((ISupportInitialize)(this.numUpDownTime)).BeginInit();
			this.tabPage3.SuspendLayout();
			this.groupBox12.SuspendLayout();
			this.groupBox13.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Location = new Point(102, 559);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new Size(109, 28);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new EventHandler(this.BtnOkClick);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(309, 558);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(103, 29);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.label22);
			this.groupBox6.Controls.Add(this.numAACharCount);
			this.groupBox6.Controls.Add(this.label21);
			this.groupBox6.Controls.Add(this.txtAAChars);
			this.groupBox6.Controls.Add(this.label20);
			this.groupBox6.Controls.Add(this.chkExceptAACond);
			this.groupBox6.Location = new Point(17, 18);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new Size(466, 71);
			this.groupBox6.TabIndex = 1;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "AAの扱い";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new Point(397, 40);
			this.label22.Name = "label22";
			this.label22.Size = new Size(63, 12);
			this.label22.TabIndex = 6;
			this.label22.Text = "以上の場合";
			// 
			// numAACharCount
			// 
			this.numAACharCount.Location = new Point(339, 37);
			this.numAACharCount.Minimum = new decimal(new int[] {10, 0, 0, 0});
			this.numAACharCount.Name = "numAACharCount";
			this.numAACharCount.Size = new Size(52, 19);
			this.numAACharCount.TabIndex = 5;
			this.numAACharCount.Value = new decimal(new int[] {10, 0, 0, 0});
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new Point(319, 40);
			this.label21.Name = "label21";
			this.label21.Size = new Size(14, 12);
			this.label21.TabIndex = 4;
			this.label21.Text = "を";
			// 
			// txtAAChars
			// 
			this.txtAAChars.Location = new Point(72, 37);
			this.txtAAChars.Name = "txtAAChars";
			this.txtAAChars.Size = new Size(241, 19);
			this.txtAAChars.TabIndex = 3;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new Point(21, 40);
			this.label20.Name = "label20";
			this.label20.Size = new Size(45, 12);
			this.label20.TabIndex = 2;
			this.label20.Text = "AA文字";
			// 
			// chkExceptAACond
			// 
			this.chkExceptAACond.AutoSize = true;
			this.chkExceptAACond.Location = new Point(23, 18);
			this.chkExceptAACond.Name = "chkExceptAACond";
			this.chkExceptAACond.Size = new Size(252, 16);
			this.chkExceptAACond.TabIndex = 1;
			this.chkExceptAACond.Text = "以下のAA条件を満たすレスはコメント表示しない";
			this.chkExceptAACond.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.numUpDownTime);
			this.groupBox3.Controls.Add(this.label36);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.upCommentSpeed);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Location = new Point(16, 203);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new Size(472, 88);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "コメントの表示速度の設定";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new Point(15, 42);
			this.label9.Name = "label9";
			this.label9.Size = new Size(160, 12);
			this.label9.TabIndex = 2;
			this.label9.Text = "20%から500%まで指定可能です。";
			// 
			// upCommentSpeed
			// 
			this.upCommentSpeed.Location = new Point(325, 22);
			this.upCommentSpeed.Maximum = new decimal(new int[] {500, 0, 0, 0});
			this.upCommentSpeed.Minimum = new decimal(new int[] {20, 0, 0, 0});
			this.upCommentSpeed.Name = "upCommentSpeed";
			this.upCommentSpeed.Size = new Size(120, 19);
			this.upCommentSpeed.TabIndex = 1;
			this.upCommentSpeed.Value = new decimal(new int[] {100, 0, 0, 0});
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new Point(15, 24);
			this.label8.Name = "label8";
			this.label8.Size = new Size(266, 12);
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
			this.groupBox2.Location = new Point(16, 15);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(472, 182);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "表示フォントの設定（次回表示分から反映されます。）";
			// 
			// chkCommentShadow
			// 
			this.chkCommentShadow.AutoSize = true;
			this.chkCommentShadow.Location = new Point(23, 160);
			this.chkCommentShadow.Name = "chkCommentShadow";
			this.chkCommentShadow.Size = new Size(130, 16);
			this.chkCommentShadow.TabIndex = 13;
			this.chkCommentShadow.Text = "コメントに影を表示する";
			this.chkCommentShadow.UseVisualStyleBackColor = true;
			// 
			// cmbColor
			// 
			this.cmbColor.DropDownStyle = ComboBoxStyle.DropDownList;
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
			this.cmbColor.Location = new Point(101, 127);
			this.cmbColor.Name = "cmbColor";
			this.cmbColor.Size = new Size(191, 20);
			this.cmbColor.TabIndex = 12;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new Point(21, 130);
			this.label18.Name = "label18";
			this.label18.Size = new Size(60, 12);
			this.label18.TabIndex = 11;
			this.label18.Text = "コメントの色";
			// 
			// upLarge
			// 
			this.upLarge.Location = new Point(331, 96);
			this.upLarge.Maximum = new decimal(new int[] {50, 0, 0, 0});
			this.upLarge.Minimum = new decimal(new int[] {8, 0, 0, 0});
			this.upLarge.Name = "upLarge";
			this.upLarge.Size = new Size(120, 19);
			this.upLarge.TabIndex = 10;
			this.upLarge.Value = new decimal(new int[] {8, 0, 0, 0});
			// 
			// upNormal
			// 
			this.upNormal.Location = new Point(331, 67);
			this.upNormal.Maximum = new decimal(new int[] {50, 0, 0, 0});
			this.upNormal.Minimum = new decimal(new int[] {8, 0, 0, 0});
			this.upNormal.Name = "upNormal";
			this.upNormal.Size = new Size(120, 19);
			this.upNormal.TabIndex = 9;
			this.upNormal.Value = new decimal(new int[] {8, 0, 0, 0});
			// 
			// upSmall
			// 
			this.upSmall.Location = new Point(331, 39);
			this.upSmall.Maximum = new decimal(new int[] {50, 0, 0, 0});
			this.upSmall.Minimum = new decimal(new int[] {8, 0, 0, 0});
			this.upSmall.Name = "upSmall";
			this.upSmall.Size = new Size(120, 19);
			this.upSmall.TabIndex = 8;
			this.upSmall.Value = new decimal(new int[] {8, 0, 0, 0});
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new Point(340, 18);
			this.label7.Name = "label7";
			this.label7.Size = new Size(58, 12);
			this.label7.TabIndex = 7;
			this.label7.Text = "表示サイズ";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new Point(154, 18);
			this.label6.Name = "label6";
			this.label6.Size = new Size(62, 12);
			this.label6.TabIndex = 6;
			this.label6.Text = "表示フォント";
			// 
			// cmbLargeFont
			// 
			this.cmbLargeFont.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbLargeFont.FormattingEnabled = true;
			this.cmbLargeFont.Location = new Point(101, 96);
			this.cmbLargeFont.Name = "cmbLargeFont";
			this.cmbLargeFont.Size = new Size(191, 20);
			this.cmbLargeFont.TabIndex = 5;
			// 
			// cmbNormalFont
			// 
			this.cmbNormalFont.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbNormalFont.FormattingEnabled = true;
			this.cmbNormalFont.Location = new Point(101, 67);
			this.cmbNormalFont.Name = "cmbNormalFont";
			this.cmbNormalFont.Size = new Size(191, 20);
			this.cmbNormalFont.TabIndex = 4;
			// 
			// cmbSmallFont
			// 
			this.cmbSmallFont.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbSmallFont.FormattingEnabled = true;
			this.cmbSmallFont.Location = new Point(101, 39);
			this.cmbSmallFont.Name = "cmbSmallFont";
			this.cmbSmallFont.Size = new Size(191, 20);
			this.cmbSmallFont.TabIndex = 3;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new Point(21, 99);
			this.label5.Name = "label5";
			this.label5.Size = new Size(62, 12);
			this.label5.TabIndex = 2;
			this.label5.Text = "巨大フォント";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new Point(21, 70);
			this.label4.Name = "label4";
			this.label4.Size = new Size(62, 12);
			this.label4.TabIndex = 1;
			this.label4.Text = "普通フォント";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new Point(21, 42);
			this.label3.Name = "label3";
			this.label3.Size = new Size(50, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "小フォント";
			// 
			// txtRealiveName
			// 
			this.txtRealiveName.Location = new Point(79, 6);
			this.txtRealiveName.MaxLength = 100;
			this.txtRealiveName.Name = "txtRealiveName";
			this.txtRealiveName.Size = new Size(440, 19);
			this.txtRealiveName.TabIndex = 15;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(14, 9);
			this.label2.Name = "label2";
			this.label2.Size = new Size(41, 12);
			this.label2.TabIndex = 14;
			this.label2.Text = "実況名";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtArgs);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.btnPathDlg);
			this.groupBox1.Controls.Add(this.txtAppPath);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Location = new Point(14, 34);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(505, 65);
			this.groupBox1.TabIndex = 13;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "アプリケーションの設定";
			// 
			// txtArgs
			// 
			this.txtArgs.Location = new Point(121, 39);
			this.txtArgs.Name = "txtArgs";
			this.txtArgs.Size = new Size(348, 19);
			this.txtArgs.TabIndex = 10;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new Point(6, 42);
			this.label10.Name = "label10";
			this.label10.Size = new Size(98, 12);
			this.label10.TabIndex = 9;
			this.label10.Text = "アプリケーション引数";
			// 
			// btnPathDlg
			// 
			this.btnPathDlg.Location = new Point(475, 13);
			this.btnPathDlg.Name = "btnPathDlg";
			this.btnPathDlg.Size = new Size(24, 23);
			this.btnPathDlg.TabIndex = 7;
			this.btnPathDlg.Text = "…";
			this.btnPathDlg.UseVisualStyleBackColor = true;
			this.btnPathDlg.Click += new EventHandler(this.btnPathDlg_Click);
			// 
			// txtAppPath
			// 
			this.txtAppPath.Location = new Point(121, 15);
			this.txtAppPath.Name = "txtAppPath";
			this.txtAppPath.ReadOnly = true;
			this.txtAppPath.Size = new Size(348, 19);
			this.txtAppPath.TabIndex = 6;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new Point(6, 18);
			this.label11.Name = "label11";
			this.label11.Size = new Size(98, 12);
			this.label11.TabIndex = 5;
			this.label11.Text = "アプリケーション設定";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.cmbPositionMode);
			this.groupBox4.Controls.Add(this.label14);
			this.groupBox4.Controls.Add(this.btnAddTemplate);
			this.groupBox4.Controls.Add(this.btnViewOverlay);
			this.groupBox4.Controls.Add(this.lblPosition);
			this.groupBox4.Controls.Add(this.label1);
			this.groupBox4.Controls.Add(this.btnSetPos);
			this.groupBox4.Location = new Point(16, 105);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new Size(503, 118);
			this.groupBox4.TabIndex = 16;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "OverLayの設定";
			// 
			// cmbPositionMode
			// 
			this.cmbPositionMode.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbPositionMode.Enabled = false;
			this.cmbPositionMode.FormattingEnabled = true;
			this.cmbPositionMode.Items.AddRange(new object[] {
				"アプリケーションに合わせて表示",
				"左上を基準に固定表示",
				"右下を基準に固定表示",
				"上部を基準に高さ固定で表示",
				"下部を基準に高さ固定で表示"});
			this.cmbPositionMode.Location = new Point(16, 47);
			this.cmbPositionMode.Name = "cmbPositionMode";
			this.cmbPositionMode.Size = new Size(222, 20);
			this.cmbPositionMode.TabIndex = 22;
			this.cmbPositionMode.SelectedIndexChanged += new EventHandler(this.cmbPositionMode_SelectedIndexChanged);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new Point(18, 23);
			this.label14.Name = "label14";
			this.label14.Size = new Size(125, 12);
			this.label14.TabIndex = 21;
			this.label14.Text = "レイヤー座標の設定方法";
			// 
			// btnAddTemplate
			// 
			this.btnAddTemplate.Location = new Point(378, 90);
			this.btnAddTemplate.Name = "btnAddTemplate";
			this.btnAddTemplate.Size = new Size(114, 23);
			this.btnAddTemplate.TabIndex = 18;
			this.btnAddTemplate.Text = "テンプレートに追加";
			this.btnAddTemplate.UseVisualStyleBackColor = true;
			this.btnAddTemplate.Click += new EventHandler(this.btnAddTemplate_Click);
			// 
			// btnViewOverlay
			// 
			this.btnViewOverlay.Location = new Point(394, 61);
			this.btnViewOverlay.Name = "btnViewOverlay";
			this.btnViewOverlay.Size = new Size(98, 23);
			this.btnViewOverlay.TabIndex = 17;
			this.btnViewOverlay.Text = "Overlayを非表示";
			this.btnViewOverlay.UseVisualStyleBackColor = true;
			this.btnViewOverlay.Click += new EventHandler(this.btnViewOverlay_Click);
			// 
			// lblPosition
			// 
			this.lblPosition.AutoSize = true;
			this.lblPosition.Location = new Point(80, 101);
			this.lblPosition.Name = "lblPosition";
			this.lblPosition.Size = new Size(35, 12);
			this.lblPosition.TabIndex = 15;
			this.lblPosition.Text = "label9";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(10, 101);
			this.label1.Name = "label1";
			this.label1.Size = new Size(53, 12);
			this.label1.TabIndex = 14;
			this.label1.Text = "相対座標";
			// 
			// btnSetPos
			// 
			this.btnSetPos.Location = new Point(394, 18);
			this.btnSetPos.Name = "btnSetPos";
			this.btnSetPos.Size = new Size(98, 23);
			this.btnSetPos.TabIndex = 9;
			this.btnSetPos.Text = "Overlayの設定";
			this.btnSetPos.UseVisualStyleBackColor = true;
			this.btnSetPos.Click += new EventHandler(this.btnSetPos_Click);
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.groupBox6);
			this.tabPage5.Location = new Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Padding = new Padding(3);
			this.tabPage5.Size = new Size(503, 297);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "実況設定";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox3);
			this.tabPage2.Controls.Add(this.groupBox2);
			this.tabPage2.Location = new Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new Padding(3);
			this.tabPage2.Size = new Size(503, 297);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "表示設定";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Location = new Point(16, 229);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new Size(511, 323);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label32);
			this.tabPage1.Controls.Add(this.btnNGDelete);
			this.tabPage1.Controls.Add(this.btnNGEdit);
			this.tabPage1.Controls.Add(this.btnNGAdd);
			this.tabPage1.Controls.Add(this.lstNGList);
			this.tabPage1.Location = new Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new Padding(3);
			this.tabPage1.Size = new Size(503, 297);
			this.tabPage1.TabIndex = 5;
			this.tabPage1.Text = "実況別NG設定";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new Point(11, 15);
			this.label32.Name = "label32";
			this.label32.Size = new Size(105, 12);
			this.label32.TabIndex = 16;
			this.label32.Text = "実況別NG設定一覧";
			// 
			// btnNGDelete
			// 
			this.btnNGDelete.Location = new Point(402, 129);
			this.btnNGDelete.Name = "btnNGDelete";
			this.btnNGDelete.Size = new Size(90, 30);
			this.btnNGDelete.TabIndex = 15;
			this.btnNGDelete.Text = "削除";
			this.btnNGDelete.UseVisualStyleBackColor = true;
			this.btnNGDelete.Click += new EventHandler(this.btnNGDelete_Click);
			// 
			// btnNGEdit
			// 
			this.btnNGEdit.Location = new Point(402, 84);
			this.btnNGEdit.Name = "btnNGEdit";
			this.btnNGEdit.Size = new Size(90, 29);
			this.btnNGEdit.TabIndex = 14;
			this.btnNGEdit.Text = "編集";
			this.btnNGEdit.UseVisualStyleBackColor = true;
			this.btnNGEdit.Click += new EventHandler(this.btnNGEdit_Click);
			// 
			// btnNGAdd
			// 
			this.btnNGAdd.Location = new Point(402, 39);
			this.btnNGAdd.Name = "btnNGAdd";
			this.btnNGAdd.Size = new Size(90, 28);
			this.btnNGAdd.TabIndex = 13;
			this.btnNGAdd.Text = "追加";
			this.btnNGAdd.UseVisualStyleBackColor = true;
			this.btnNGAdd.Click += new EventHandler(this.btnNGAdd_Click);
			// 
			// lstNGList
			// 
			this.lstNGList.AccessibleRole = AccessibleRole.None;
			this.lstNGList.Columns.AddRange(new ColumnHeader[] {
				this.columnNGType,
				this.columnText,
				this.ColumnRegExp});
			this.lstNGList.FullRowSelect = true;
			this.lstNGList.Location = new Point(13, 39);
			this.lstNGList.Name = "lstNGList";
			this.lstNGList.Size = new Size(373, 224);
			this.lstNGList.TabIndex = 12;
			this.lstNGList.UseCompatibleStateImageBehavior = false;
			this.lstNGList.View = View.Details;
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
			// numUpDownTime
			// 
			this.numUpDownTime.DecimalPlaces = 1;
			this.numUpDownTime.Increment = new decimal(new int[] {1, 0, 0, 65536});
			this.numUpDownTime.Location = new Point(325, 62);
			this.numUpDownTime.Maximum = new decimal(new int[] {10, 0, 0, 0});
			this.numUpDownTime.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numUpDownTime.Name = "numUpDownTime";
			this.numUpDownTime.Size = new Size(120, 19);
			this.numUpDownTime.TabIndex = 6;
			this.numUpDownTime.Value = new decimal(new int[] {25, 0, 0, 65536});
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Location = new Point(15, 64);
			this.label36.Name = "label36";
			this.label36.Size = new Size(254, 12);
			this.label36.TabIndex = 5;
			this.label36.Text = "上下コメントの表示時間（1～10秒の範囲で指定可）";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.label37);
			this.tabPage3.Controls.Add(this.label38);
			this.tabPage3.Controls.Add(this.groupBox12);
			this.tabPage3.Controls.Add(this.groupBox13);
			this.tabPage3.Controls.Add(this.cmbCommentGraphColor);
			this.tabPage3.Controls.Add(this.label41);
			this.tabPage3.Location = new Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new Padding(3);
			this.tabPage3.Size = new Size(503, 297);
			this.tabPage3.TabIndex = 6;
			this.tabPage3.Text = "グラフビュー";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Location = new Point(14, 19);
			this.label37.Name = "label37";
			this.label37.Size = new Size(90, 12);
			this.label37.TabIndex = 34;
			this.label37.Text = "グラフビューの設定";
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
			this.label38.ForeColor = Color.Red;
			this.label38.Location = new Point(111, 19);
			this.label38.Name = "label38";
			this.label38.Size = new Size(102, 12);
			this.label38.TabIndex = 33;
			this.label38.Text = "（シェアウェア機能）";
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.chkSumGraphView);
			this.groupBox12.Controls.Add(this.label39);
			this.groupBox12.Controls.Add(this.cmbSumGraphColor);
			this.groupBox12.Location = new Point(16, 179);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new Size(472, 85);
			this.groupBox12.TabIndex = 32;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "累計グラフの設定";
			// 
			// chkSumGraphView
			// 
			this.chkSumGraphView.AutoSize = true;
			this.chkSumGraphView.Location = new Point(16, 28);
			this.chkSumGraphView.Name = "chkSumGraphView";
			this.chkSumGraphView.Size = new Size(266, 16);
			this.chkSumGraphView.TabIndex = 17;
			this.chkSumGraphView.Text = "累計グラフを表示する（グラフビューで変更可能です）";
			this.chkSumGraphView.UseVisualStyleBackColor = true;
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Location = new Point(14, 57);
			this.label39.Name = "label39";
			this.label39.Size = new Size(76, 12);
			this.label39.TabIndex = 16;
			this.label39.Text = "累計グラフの色";
			// 
			// cmbSumGraphColor
			// 
			this.cmbSumGraphColor.DropDownStyle = ComboBoxStyle.DropDownList;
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
			this.cmbSumGraphColor.Location = new Point(133, 54);
			this.cmbSumGraphColor.Name = "cmbSumGraphColor";
			this.cmbSumGraphColor.Size = new Size(191, 20);
			this.cmbSumGraphColor.TabIndex = 15;
			// 
			// groupBox13
			// 
			this.groupBox13.Controls.Add(this.chkTimeLineView);
			this.groupBox13.Controls.Add(this.label40);
			this.groupBox13.Controls.Add(this.cmbTimeLineColor);
			this.groupBox13.Location = new Point(16, 76);
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.Size = new Size(472, 88);
			this.groupBox13.TabIndex = 31;
			this.groupBox13.TabStop = false;
			this.groupBox13.Text = "タイムラインの設定";
			// 
			// chkTimeLineView
			// 
			this.chkTimeLineView.AutoSize = true;
			this.chkTimeLineView.Location = new Point(16, 27);
			this.chkTimeLineView.Name = "chkTimeLineView";
			this.chkTimeLineView.Size = new Size(278, 16);
			this.chkTimeLineView.TabIndex = 19;
			this.chkTimeLineView.Text = "タイムラインを表示する（グラフビューで変更可能です。）";
			this.chkTimeLineView.UseVisualStyleBackColor = true;
			// 
			// label40
			// 
			this.label40.AutoSize = true;
			this.label40.Location = new Point(16, 56);
			this.label40.Name = "label40";
			this.label40.Size = new Size(80, 12);
			this.label40.TabIndex = 17;
			this.label40.Text = "タイムラインの色";
			// 
			// cmbTimeLineColor
			// 
			this.cmbTimeLineColor.DropDownStyle = ComboBoxStyle.DropDownList;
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
			this.cmbTimeLineColor.Location = new Point(133, 53);
			this.cmbTimeLineColor.Name = "cmbTimeLineColor";
			this.cmbTimeLineColor.Size = new Size(191, 20);
			this.cmbTimeLineColor.TabIndex = 18;
			// 
			// cmbCommentGraphColor
			// 
			this.cmbCommentGraphColor.DropDownStyle = ComboBoxStyle.DropDownList;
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
			this.cmbCommentGraphColor.Location = new Point(149, 47);
			this.cmbCommentGraphColor.Name = "cmbCommentGraphColor";
			this.cmbCommentGraphColor.Size = new Size(191, 20);
			this.cmbCommentGraphColor.TabIndex = 30;
			// 
			// label41
			// 
			this.label41.AutoSize = true;
			this.label41.Location = new Point(30, 50);
			this.label41.Name = "label41";
			this.label41.Size = new Size(85, 12);
			this.label41.TabIndex = 29;
			this.label41.Text = "コメントグラフの色";
			// 
			// EditHistoryDlg
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(535, 599);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.txtRealiveName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditHistoryDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = alart_title;
			this.FormClosing += new FormClosingEventHandler(this.EditHistoryDlg_FormClosing);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			((ISupportInitialize)(this.numAACharCount)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((ISupportInitialize)(this.upCommentSpeed)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((ISupportInitialize)(this.upLarge)).EndInit();
			((ISupportInitialize)(this.upNormal)).EndInit();
			((ISupportInitialize)(this.upSmall)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			((ISupportInitialize)(this.numUpDownTime)).EndInit();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.groupBox12.ResumeLayout(false);
			this.groupBox12.PerformLayout();
			this.groupBox13.ResumeLayout(false);
			this.groupBox13.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
