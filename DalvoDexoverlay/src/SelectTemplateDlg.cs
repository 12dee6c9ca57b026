using System;
using System.Windows.Forms;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay
{
    /// <summary>
    /// アプリケーションテンプレートの選択ダイアログ
    /// </summary>
    public partial class SelectTemplateDlg : Form
    {
        /// <summary>選択したテンプレート</summary>
        public TemplateInfo selectTemplate { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="templateList">テンプレート一覧</param>
        public SelectTemplateDlg(TemplateList templateList)
        {
            InitializeComponent();

            foreach (TemplateInfo info in templateList.templates)
            {
                this.lstTemplate.Items.Add(info);
            }
            if (this.lstTemplate.Items.Count > 0)
            {
                this.lstTemplate.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// OKボタン押下処理
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.lstTemplate.SelectedIndex == -1)
            {
                MessageDlgUtil.ShowErrorMessage(this, "テンプレートを選択してください。", this.Text);
                return;
            }
            this.selectTemplate = (TemplateInfo)this.lstTemplate.SelectedItem;
            // OK is set only here, after the checks: Mono closes a modal form as soon as a button
            // with its own DialogResult is clicked, before the Click handler can refuse.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// テンプレートのダブルクリックで決定する
        /// </summary>
        private void lstTemplate_DoubleClick(object sender, EventArgs e)
        {
            if (this.lstTemplate.SelectedIndex != -1)
            {
                btnOk.PerformClick();
            }
        }
    }
}
