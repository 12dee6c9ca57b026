using System;
using System.Windows.Forms;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay
{
    /// <summary>
    /// テンプレート名入力ダイアログ
    /// </summary>
    public partial class TemplateNameDlg : Form
    {
        /// <summary>入力したテンプレート名</summary>
        public string templateName { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TemplateNameDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OKボタン押下処理：未入力と既存テンプレート名との重複を拒否する
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string name = this.txtTemplateName.Text.Trim();
            string message = null;
            if (name.Length == 0)
            {
                message = "テンプレート名が設定されていません。";
            }
            else if (!TemplateList.getInstance().checkName(name, null))
            {
                message = "同じ名前のテンプレートが既に登録されています。";
            }
            if (message != null)
            {
                MessageDlgUtil.ShowErrorMessage(this, message, this.Text);
                this.txtTemplateName.Focus();
                return;
            }
            this.templateName = name;
            // OK is set only here, after the checks: Mono closes a modal form as soon as a button
            // with its own DialogResult is clicked, before the Click handler can refuse.
            this.DialogResult = DialogResult.OK;
        }
    }
}
