/*
 * Collects an output file name and the two include flags, and only a valid OK stores them as a
 * RecordPackageInfo in recordPackageInfo and closes with DialogResult.OK; Cancel leaves it null.
 */
using System;
using System.Windows.Forms;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay
{
	/// <summary>
	/// 実況履歴パッケージの作成ダイアログです。
	/// 出力するファイル名と、カテゴリ情報・NGリストを含めるかを指定します。
	/// </summary>
	public partial class RealivePackageDlg : Form
	{
		/// <summary>
		/// [OK]で確定したパッケージ作成情報
		/// </summary>
		public RecordPackageInfo recordPackageInfo { get; private set; }

		public RealivePackageDlg()
		{
			InitializeComponent();
			recordPackageInfo = null;
		}

		/// <summary>
		/// 出力先ファイル選択ボタン押下イベント
		/// </summary>
		private void btnFileDlg_Click(object sender, EventArgs e)
		{
			// Seeds the save dialog with the typed name; if the user cancels it, the text box
			// keeps its old text.
			saveFileDialog1.FileName = txtFileName.Text;
			if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				txtFileName.Text = saveFileDialog1.FileName;
			}
		}

		/// <summary>
		/// OKボタン押下イベント
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			// A blank or whitespace-only name shows an error and keeps the dialog open; a name
			// like " a.rpk " is stored trimmed as "a.rpk".
			if (txtFileName.Text.Trim().Length == 0)
			{
				MessageDlgUtil.ShowErrorMessage(this, "実況履歴パッケージのファイル名が設定されていません。", Text);
				return;
			}
			RecordPackageInfo info = new RecordPackageInfo();
			info.fileName = txtFileName.Text.Trim();
			info.isCategory = chkCategory.Checked;
			info.isNGList = chkNGList.Checked;
			recordPackageInfo = info;
			DialogResult = DialogResult.OK;
		}
	}
}
