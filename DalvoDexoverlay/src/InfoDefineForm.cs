using System;
using System.Windows.Forms;
using DalvoDex.MelneLin.data;

namespace DalvoDex.overlay
{
    /// <summary>
    /// インフォメーション詳細表示画面(ユーザー別インフォメーションも同じ画面で表示する)
    /// </summary>
    public partial class InfoDefineForm : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="info">表示するインフォメーション</param>
        public InfoDefineForm(InformationInfo info)
        {
            InitializeComponent();

            txtTitle.Text = info.title;
            txtDate.Text = info.createDate.ToString("yyyy/MM/dd HH:mm");
            // The notice body may use LF only; the multi-line TextBox needs CRLF to break lines.
            txtInformation.Text = (info.information ?? "").Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
