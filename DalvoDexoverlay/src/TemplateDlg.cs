/*
 * Edits one template in a modal dialog. Application settings are edited on a copy (appInfo) and
 * written back to the template only when OK passes validation; Delete instead returns
 * DialogResult.Yes. The overlay buttons copy the path and arguments into that copy, start or find
 * the application through TransUtils, and then show one OverlayForm. Its position is turned into
 * the relative coordinates shown in lblPosition. Closing the dialog in any way closes the overlay
 * and hands the copy to MainForm to close the application.
 */
namespace DalvoDex.overlay
{
	using System;
	using System.Text;
	using System.Windows.Forms;
	using DalvoDex.overlay.data;
	using DalvoDex.overlay.utils;

	/// <summary>
	/// テンプレートの編集ダイアログです。
	/// OKで保存、DialogResult.Yesで削除を返します。アプリケーション設定はbasicCloneした
	/// ApplicationInfoで編集し、OKの時だけテンプレートに戻します。
	/// </summary>
	public partial class TemplateDlg : Form {
		private const String alart_title = "テンプレートの編集";
		private MainForm mainForm;
		private TemplateInfo templateInfo;
		/// <summary>
		/// Working copy edited by every handler; the template's own appInfo stays unchanged until
		/// BtnOkClick assigns this copy back.
		/// </summary>
		private ApplicationInfo appInfo;
		/// <summary>
		/// Null until the first ShowOverlayForm call, and set back to null in FormClosing.
		/// </summary>
		private OverlayForm overlayForm;

		public TemplateDlg(MainForm mainForm, TemplateInfo templateInfo) {
			InitializeComponent();
			this.mainForm = mainForm;
			this.templateInfo = templateInfo;
			this.appInfo = templateInfo.appInfo.basicClone();
			// 登録前の新規テンプレートは削除できない
			btnDelete.Enabled = TemplateList.getInstance().templates.Contains(templateInfo);
			init();
		}

		private void init() {
			txtTemplateName.Text = templateInfo.name;
			txtAppPath.Text = appInfo.AppPath;
			txtArgs.Text = appInfo.Args;
			showLockOnInfo(appInfo);
			// A mode outside these five leaves the combo with no selection. Setting an index
			// raises cmbPositionMode_SelectedIndexChanged, which writes the same mode back and
			// recomputes the coordinates.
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
			btnViewOverlay.Enabled = false;
		}

		/// <summary>
		/// Overlayの位置から相対座標を計算しなおして表示します。
		/// </summary>
		public void showLockOnInfo() {
			if(appInfo != null) {
				TransUtils.setDiffRectInfo(overlayForm, appInfo);
				showLockOnInfo(appInfo);
			}
		}

		private void showLockOnInfo(ApplicationInfo appInfo) {
			StringBuilder buf = new StringBuilder();
			// Example: diff values 10, 20, 310 and 220 show as
			// "Left:10,Top:20,Right:310,Bottom:220".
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
				// A failed check hides a visible overlay through the same toggle as the button, so
				// the button text switches to "Overlayを表示".
				if(overlayForm != null && overlayForm.Visible) {
					btnViewOverlay_Click(sender, e);
				}
				MessageDlgUtil.ShowErrorMessage(this, message, this.Text);
				return;
			}
			templateInfo.name = txtTemplateName.Text.Trim();
			appInfo.AppPath = txtAppPath.Text;
			appInfo.Args = txtArgs.Text;
			// Only this line makes the edited copy, including its lock-on and position data, part
			// of the template.
			templateInfo.appInfo = appInfo;
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Returns the first failing message after focusing its field, or null when all three
		/// checks pass.
		/// </summary>
		private String validate() {
			if(txtTemplateName.Text.Trim().Length == 0) {
				txtTemplateName.Focus();
				return "テンプレート名が設定されていません。";
			}
			if(!TemplateList.getInstance().checkName(txtTemplateName.Text.Trim(), templateInfo)) {
				txtTemplateName.Focus();
				return "同じ名前のテンプレートが既に存在します。";
			}
			if(txtAppPath.Text.Trim().Length == 0) {
				txtAppPath.Focus();
				return "アプリケーションパスが設定されていません。";
			}
			return null;
		}

		void btnDelete_Click(object sender, EventArgs e) {
			if(MessageDlgUtil.ShowConfirmMessage(this, "テンプレート：" + templateInfo.name + "を削除してもよろしいですか？", alart_title) == DialogResult.Yes) {
				// Yes is the caller's signal to remove the template, as distinct from OK, which
				// means save.
				this.DialogResult = DialogResult.Yes;
			}
		}

		void btnPathDlg_Click(object sender, EventArgs e) {
			this.openFileDialog1.FileName = this.txtAppPath.Text;
			if(this.openFileDialog1.ShowDialog() == DialogResult.OK) {
				// With no path set yet there is no lock-on data tied to it, so the file is taken
				// without asking.
				if(txtAppPath.Text.Length == 0) {
					this.txtAppPath.Text = this.openFileDialog1.FileName;
					return;
				}
				// Choosing the same file does nothing. Declining the prompt keeps both the old
				// path and its lock-on data.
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
				// The process lookup reads the path and arguments from appInfo, so the current
				// text is copied there first.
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
				this.overlayForm = new OverlayForm(this);
				overlayForm.Show();
			}
			if(appInfo.lockOnInfo != null) {
				WinApiUtil.WinApiRect rect;
				int ret = WinApiUtil.GetWindowRect(appInfo.lockOnInfo.Handle, out rect);
				// If the rectangle cannot be read, the overlay is neither positioned nor enabled
				// for toggling.
				if(ret == 0) { //ウィンドウサイズが取れない
					return;
				}
				TransUtils.setFormPosition(overlayForm, appInfo);
			} else {
				// Without lock-on data the diff values are used as screen coordinates. For
				// example, diffLeft 10 and diffRight 310 give a width of 300.
				overlayForm.Left = appInfo.diffLeft;
				overlayForm.Top = appInfo.diffTop;
				overlayForm.Width = appInfo.diffRight - appInfo.diffLeft;
				overlayForm.Height = appInfo.diffBottom - appInfo.diffTop;
			}
			showLockOnInfo(appInfo);
			btnViewOverlay.Enabled = true;
		}

		void btnViewOverlay_Click(object sender, EventArgs e) {
			// The overlay does not exist yet, so there is nothing to toggle.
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
			// Before the overlay is shown again, the application is started or found again, as in
			// btnSetPos_Click.
			try {
				this.appInfo.AppPath = this.txtAppPath.Text;
				this.appInfo.Args = txtArgs.Text;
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
		void TemplateDlg_FormClosing(object sender, FormClosingEventArgs e) {
			if(overlayForm != null) {
				overlayForm.Close();
				overlayForm = null;
			}
			if(mainForm != null) {
				// Runs for OK, Cancel and Delete alike, and always passes the working copy.
				mainForm.applicationClose(appInfo);
			}
		}

		void cmbPositionMode_SelectedIndexChanged(object sender, EventArgs e) {
			switch (this.cmbPositionMode.SelectedIndex) {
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
			// The new mode changes how the overlay position maps to relative coordinates, so they
			// are recomputed at once.
			this.showLockOnInfo();
		}
	}
}
