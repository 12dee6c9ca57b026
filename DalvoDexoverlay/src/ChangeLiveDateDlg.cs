using System;
using System.Windows.Forms;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay
{
    /// <summary>
    /// 実況開始日時の変更ダイアログ
    /// </summary>
    public partial class ChangeLiveDateDlg : Form
    {
        /// <summary>
        /// 変更後の実況開始日時。OK以外で閉じた場合は変更前の開始日時のまま。
        /// </summary>
        public DateTime ResultDate { get; private set; }

        private MainForm mainForm;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="realiveInfo">開始日時を変更する実況</param>
        public ChangeLiveDateDlg(MainForm mainForm, RealiveInfo realiveInfo)
        {
            InitializeComponent();

            this.mainForm = mainForm;
            this.ResultDate = realiveInfo.scheduleInfo.once.liveDate;
            this.lblRealiveName.Text = "実況（" + realiveInfo.RealiveName + "）の開始日時を変更してください。";
            this.lblOldDate.Text = "現在の開始日時：" + this.ResultDate.ToString("yyyy/MM/dd HH:mm");
            this.dtpLiveDate.Value = this.ResultDate;
        }

        /// <summary>
        /// OKボタン押下処理：開始日時は現在日時からカウントダウン間隔より先でなければならない
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DateTime liveDate = this.dtpLiveDate.Value;
            liveDate = liveDate.Date.AddHours(liveDate.Hour).AddMinutes(liveDate.Minute);
            DateTime now = DateTime.Now;
            string message = null;
            if (liveDate <= now)
            {
                message = "実況開始日時に現在もしくは過去を指定できません。";
            }
            else if (liveDate <= now.AddSeconds(this.mainForm.optionInfo.realive.CountDownInterval))
            {
                message = "実況開始日時に直前の時間を指定できません。";
            }
            if (message != null)
            {
                MessageDlgUtil.ShowErrorMessage(this, message, this.Text);
                return;
            }
            this.ResultDate = liveDate;
            // OK is set only here, after the checks: Mono closes a modal form as soon as a button
            // with its own DialogResult is clicked, before the Click handler can refuse.
            this.DialogResult = DialogResult.OK;
        }
    }
}
