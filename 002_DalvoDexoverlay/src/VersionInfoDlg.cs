using System;
using System.Windows.Forms;

namespace DalvoDex.overlay
{
    /// <summary>
    /// バージョン情報ダイアログ
    /// </summary>
    public partial class VersionInfoDlg : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VersionInfoDlg()
        {
            InitializeComponent();
            lblVersion.Text = "バージョン " + Application.ProductVersion;
        }
    }
}
