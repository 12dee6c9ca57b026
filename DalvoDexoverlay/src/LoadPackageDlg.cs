/*
 * Loads a history package into the dialog, lets the user edit its name, application path,
 * arguments, overlay position mode and target category, and writes them back on OK. The
 * constructor resolves the package's tag path to a category, then init fills the controls from the
 * edited ApplicationInfo. The overlay is created on the first "Overlayの設定" click, shared by the
 * show/hide toggle and the position recalculation, and closed with the dialog. The combo box index
 * and PositionMode are mapped in both directions in two switches that must keep the same order as
 * the designer's item list.
 */
namespace DalvoDex.overlay
{
	using System;
	using System.Text;
	using System.Windows.Forms;
	using DalvoDex.overlay.data;
	using DalvoDex.overlay.utils;

	/// <summary>
	/// 実況履歴パッケージのロードダイアログです。
	/// 登録前の実況履歴の実況名、アプリケーション設定と登録先のカテゴリを指定します。
	/// アプリケーション設定はbasicCloneしたApplicationInfoで編集し、OKの時だけ戻します。
	/// </summary>
	public partial class LoadPackageDlg : Form {
		private const String alart_title = "実況履歴パッケージのロード";
		private const string ROOT_CATEGORY = "ルートカテゴリ";
		private RealiveHistory realiveHistory;
		private MainForm mainForm;
		private ApplicationInfo appInfo;
		private OverlayForm overlayForm;

		/// <summary>
		/// 登録先のカテゴリ(nullはルートカテゴリ)
		/// </summary>
		public RealiveHistory category { get; private set; }

		public LoadPackageDlg(RealiveHistory realiveHistory, MainForm mainForm) {
			InitializeComponent();
			this.realiveHistory = realiveHistory;
			this.mainForm = mainForm;
			// Every edit below goes to this basicClone result, and it is assigned back to
			// realiveInfo.appInfo only in BtnOkClick; Cancel leaves the package's own appInfo
			// untouched.
			this.appInfo = realiveHistory.realiveInfo.appInfo.basicClone();
			this.category = null;
			this.txtCategoryName.Text = ROOT_CATEGORY;
			// The package's tags name its category path, outermost first. The path is found level
			// by level among the history categories and made where missing, by convertCategory.
			RealiveInfo tagCategory = null;
			if (realiveHistory.tagNameList != null) {
				foreach (string tagName in realiveHistory.tagNameList) {
					// Each new node points to the previous one, so the last tag ends up innermost:
					// tags A, B give B whose category is A, and A's category is null.
					tagCategory = new RealiveInfo(tagName) { category = tagCategory };
				}
			}
			if (tagCategory != null) {
				this.category = mainForm.historyList.convertCategory(tagCategory);
				mainForm.createAllHistoryMenu(this.category);
				this.txtCategoryName.Text = this.category.getCategoryTreeName();
			}
			init();
		}

		private void init() {
			txtRealiveName.Text = realiveHistory.realiveInfo.RealiveName;
			txtAppPath.Text = appInfo.AppPath;
			txtArgs.Text = appInfo.Args;
			showLockOnInfo(appInfo);
			// Setting SelectedIndex raises SelectedIndexChanged, so the handler runs here too,
			// before any overlay exists. A mode that matches no case leaves the combo box with no
			// selection.
			switch (appInfo.positionMode) {
			case PositionMode.targetLeftTopRightBottom:
				cmbPositionMode.SelectedIndex = 0;
				break;
			case PositionMode.targetBothLeftTop:
				cmbPositionMode.SelectedIndex = 1;
				break;
			case PositionMode.targetBothRightBottom:
				cmbPositionMode.SelectedIndex = 2;
				break;
			case PositionMode.targetTopFixed:
				cmbPositionMode.SelectedIndex = 3;
				break;
			case PositionMode.targetBottomFixed:
				cmbPositionMode.SelectedIndex = 4;
				break;
			}
			btnViewOverlay.Text = "Overlayを非表示";
			// The toggle stays disabled until ShowOverlayForm has run once.
			btnViewOverlay.Enabled = false;
		}

		/// <summary>
		/// Overlayの位置から相対座標を計算しなおして表示します。
		/// </summary>
		public void showLockOnInfo() {
			if(appInfo != null) {
				// The offsets are recomputed from the current overlay before they are shown, so
				// the label follows the overlay's position.
				TransUtils.setDiffRectInfo(overlayForm, appInfo);
				showLockOnInfo(appInfo);
			}
		}

		private void showLockOnInfo(ApplicationInfo appInfo) {
			StringBuilder buf = new StringBuilder();
			// Produces text such as "Left:10,Top:20,Right:300,Bottom:200".
			buf.Append("Left:").Append(appInfo.diffLeft).Append(",");
			buf.Append("Top:").Append(appInfo.diffTop).Append(",");
			buf.Append("Right:").Append(appInfo.diffRight).Append(",");
			buf.Append("Bottom:").Append(appInfo.diffBottom);
			lblPosition.Text = buf.ToString();
		}

		/// <summary>
		/// 位置の設定方法はOverlayの表示中だけ変更できます。
		/// </summary>
		public void setOverlayModeEnabled(bool isVisible) {
			cmbPositionMode.Enabled = isVisible;
		}

		private void BtnOkClick(object sender, EventArgs e) {
			String message = validate();
			if(message != null) {
				// A visible overlay is hidden through the toggle handler, so the button text
				// switches to "Overlayを表示" along with it.
				if(overlayForm != null && overlayForm.Visible) {
					btnViewOverlay_Click(sender, e);
				}
				MessageDlgUtil.ShowErrorMessage(this, message, this.Text);
				return;
			}
			realiveHistory.realiveInfo.RealiveName = txtRealiveName.Text;
			appInfo.AppPath = txtAppPath.Text;
			appInfo.Args = txtArgs.Text;
			realiveHistory.realiveInfo.appInfo = appInfo;
			// Setting DialogResult closes the modal dialog, which runs LoadPackageDlg_FormClosing.
			this.DialogResult = DialogResult.OK;
		}

		private String validate() {
			// Whitespace-only text counts as empty. The first failing field gets focus, and only
			// its message is returned.
			if(txtRealiveName.Text.Trim().Length == 0) {
				txtRealiveName.Focus();
				return "実況名が設定されていません。";
			}
			if(txtAppPath.Text.Trim().Length == 0) {
				txtAppPath.Focus();
				return "アプリケーションパスが設定されていません。";
			}
			return null;
		}

		/// <summary>
		/// カテゴリ選択ボタンクリック処理
		/// </summary>
		void btnCategorySelect_Click(object sender, EventArgs e) {
			CategoryListForm dlg;
			if (this.category != null) {
				// Passing the current category lets the selection dialog start from it. A null
				// selectCategory afterwards means the root category.
				dlg = new CategoryListForm(this.mainForm, this.category);
			} else {
				dlg = new CategoryListForm(this.mainForm);
			}
			if (dlg.ShowDialog() == DialogResult.OK) {
				this.category = dlg.selectCategory;
				if (this.category != null) {
					this.txtCategoryName.Text = this.category.getCategoryTreeName();
				} else {
					this.txtCategoryName.Text = ROOT_CATEGORY;
				}
			}
		}

		void btnPathDlg_Click(object sender, EventArgs e) {
			this.openFileDialog1.FileName = this.txtAppPath.Text;
			if(this.openFileDialog1.ShowDialog() == DialogResult.OK) {
				// An empty path takes the chosen file without confirmation. Choosing the same file
				// does nothing, and declining the prompt keeps the old path and its lock-on info.
				if(txtAppPath.Text.Length == 0) {
					this.txtAppPath.Text = this.openFileDialog1.FileName;
					return;
				}
				if(this.txtAppPath.Text != this.openFileDialog1.FileName) {
					if(MessageDlgUtil.ShowConfirmMessage(this, "アプリケーションが変更されました。ロックオン情報をクリアしてもよろしいですか？", alart_title) == DialogResult.Yes) {
						this.txtAppPath.Text = this.openFileDialog1.FileName;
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
				// Path and arguments are copied into appInfo first because GetApplicationProcess
				// receives appInfo. Any exception shows a warning and no overlay is shown.
				this.appInfo.AppPath = this.txtAppPath.Text;
				this.appInfo.Args = txtArgs.Text;
				TransUtils.GetApplicationProcess(appInfo);
			} catch(Exception) {
				MessageDlgUtil.ShowWarningMessage(this, "アプリケーションの起動に失敗しました。", alart_title);
				return;
			}
			ShowOverlayForm();
		}

		/// <summary>
		/// Overlayは最初の呼び出しで作成し、以降は使い回します。
		/// </summary>
		public void ShowOverlayForm() {
			if(overlayForm == null) {
				// The overlay receives this dialog in its constructor.
				this.overlayForm = new OverlayForm(this);
				overlayForm.Show();
			}
			if(appInfo.lockOnInfo != null) {
				WinApiUtil.WinApiRect rect;
				// GetWindowRect returns 0 when the window's rectangle cannot be read. The overlay
				// is then left where it is and the label is not updated. The rectangle itself is
				// only used for this check.
				int ret = WinApiUtil.GetWindowRect(appInfo.lockOnInfo.Handle, out rect);
				if(ret == 0) { //ウィンドウサイズが取れない
					return;
				}
				TransUtils.setFormPosition(overlayForm, appInfo);
			} else {
				overlayForm.Left = appInfo.diffLeft;
				overlayForm.Top = appInfo.diffTop;
				// Without lock-on info the offsets are used directly as position and size: Left
				// 100, Top 50, Right 500, Bottom 350 gives a 400 by 300 overlay at (100, 50).
				overlayForm.Width = appInfo.diffRight - appInfo.diffLeft;
				overlayForm.Height = appInfo.diffBottom - appInfo.diffTop;
			}
			showLockOnInfo(appInfo);
			btnViewOverlay.Enabled = true;
		}

		void btnViewOverlay_Click(object sender, EventArgs e) {
			// With no overlay yet there is nothing to toggle, so the button is disabled again.
			if(overlayForm == null) {
				btnViewOverlay.Enabled = false;
				btnViewOverlay.Text = "Overlayを表示";
				return;
			}
			if(overlayForm.Visible) {
				overlayForm.Visible = false;
				btnViewOverlay.Text = "Overlayを表示";
				return;
			}
			try {
				this.appInfo.AppPath = this.txtAppPath.Text;
				this.appInfo.Args = txtArgs.Text;
				// The application process is obtained again before the overlay is shown.
				TransUtils.GetApplicationProcess(appInfo);
			} catch(Exception) {
				MessageDlgUtil.ShowWarningMessage(this, "アプリケーションの起動に失敗しました。", alart_title);
				return;
			}
			overlayForm.Visible = true;
			ShowOverlayForm();
			btnViewOverlay.Text = "Overlayを非表示";
		}

		/// <summary>
		/// どの閉じ方でもOverlayを閉じ、起動したアプリケーションを終了します。
		/// </summary>
		void LoadPackageDlg_FormClosing(object sender, FormClosingEventArgs e) {
			if(overlayForm != null) {
				// This runs for OK, Cancel and the close box alike. The field is cleared so a
				// later ShowOverlayForm would create a new overlay.
				overlayForm.Close();
				overlayForm = null;
			}
			if(mainForm != null) {
				mainForm.applicationClose(appInfo);
			}
		}

		void cmbPositionMode_SelectedIndexChanged(object sender, EventArgs e) {
			switch (this.cmbPositionMode.SelectedIndex) {
			// The indexes must stay in the same order as the switch in init and the designer's
			// item list.
			case 0:
				this.appInfo.positionMode = PositionMode.targetLeftTopRightBottom;
				break;
			case 1:
				this.appInfo.positionMode = PositionMode.targetBothLeftTop;
				break;
			case 2:
				this.appInfo.positionMode = PositionMode.targetBothRightBottom;
				break;
			case 3:
				this.appInfo.positionMode = PositionMode.targetTopFixed;
				break;
			case 4:
				this.appInfo.positionMode = PositionMode.targetBottomFixed;
				break;
			}
			this.showLockOnInfo();
		}
	}
}
