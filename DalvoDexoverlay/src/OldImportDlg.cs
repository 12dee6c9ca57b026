/*
 * A fixed-size wait window with no close box that shows a centered message and paints itself as
 * soon as it becomes visible.
 */
using System;
using System.Windows.Forms;

namespace DalvoDex.overlay
{
    /// <summary>
    /// 旧形式の実況履歴を変換している間に表示する待機画面
    /// </summary>
    public partial class OldImportDlg : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OldImportDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 変換はUIスレッドで続けて行われ、メッセージが処理されないため、表示された時点で描画しておく。
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // Calling the base first keeps VisibleChanged handlers firing.
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                // Refresh paints right away; Invalidate alone would wait for a paint message.
                this.Refresh();
            }
        }
    }
}
