/*
 * Version dialog; the version label is filled from HttpService after the form's controls exist.
 */
using System;
using System.Windows.Forms;
using DalvoDex.MelneLin.api;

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
            // Must follow InitializeComponent, which creates lblVersion.
            lblVersion.Text = "バージョン " + HttpService.dalvodex_overlay_version;
        }
    }
}
