/*
 * Shows a dialog with two lists built from the result object passed to the constructor: general
 * notices and per-user notices. Each row shows a creation time and a title, and keeps its source
 * object in the row's Tag. The context-menu handlers read the selected row's Tag, fetch the full
 * entry through the shared API instance's information service, and open it in a detail form.
 * Per-user entries can also be deleted after a confirmation. Service failures are reported in
 * message boxes instead of being thrown to the caller.
 */
using System;
using System.Windows.Forms;
using DalvoDex.MelneLin.data;
using DalvoDex.MelneLin.api;
using DalvoDex.overlay.utils;
using DalvoDex.MelneLin.exception;

namespace DalvoDex.overlay
{
    public partial class MelneLinInfoDlg : Form
    {
        #region メンバ変数
        /// <summary>
        /// Set once in the constructor and read by setForm, so it and both of its lists must be
        /// non-null when the dialog is built.
        /// </summary>
        private InformationResultInfo resultInfo =null;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="resultInfo"></param>
        public MelneLinInfoDlg(InformationResultInfo resultInfo)
        {
            // This must run before setForm, because setForm fills the list views that this call
            // creates.
            InitializeComponent();

            this.resultInfo = resultInfo;

            // 画面初期化
            this.setForm();
        }

        #region フォーム制御関係
        /// <summary>
        /// フォーム初期化
        /// </summary>
        private void setForm()
        {
            this.lstInformation.Items.Clear();
            ListViewItem item;
            // Rows follow the list's order. The first column is createDate in 24-hour "yyyy-MM-dd
            // HH:mm:ss" form and the second is the title. The Tag holds the InformationInfo so
            // that mnuInfoDefine_Click can read its id back.
            foreach (InformationInfo info in this.resultInfo.informationList)
            {
                item = this.lstInformation.Items.Add(info.createDate.ToString("yyyy-MM-dd HH:mm:ss"));
                item.SubItems.Add(info.title);
                item.Tag = info;
            }

            // Uses the same layout as the general list. The Tag holds the UserInformation that the
            // view and delete handlers cast back from the row.
            this.lstUserInformation.Items.Clear();
            ListViewItem item2;
            foreach (UserInformation info in resultInfo.userInformationList)
            {
                item2 = this.lstUserInformation.Items.Add(info.createDate.ToString("yyyy-MM-dd HH:mm:ss"));
                item2.SubItems.Add(info.title);
                item2.Tag = info;
            }
        }
        #endregion

        #region イベント
        /// <summary>
        /// 閉じるボタンのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 一覧項目右クリックメニューのメニューイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuInfoDefine_Click(object sender, EventArgs e)
        {
            // The designer turns MultiSelect off, so at most one row is selected and index 0 is
            // that row.
            if (this.lstInformation.SelectedItems.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "表示するインフォメーションを選択してください。");
                return;
            }

            InformationInfo info = (InformationInfo)this.lstInformation.SelectedItems[0].Tag;
            try
            {
                InformationService info_service = MelneLinApi.getInstance().inforamtionService;
                // The row's summary object is replaced by whatever open returns for its id, and
                // the detail form is built from that fetched object.
                info = info_service.open(info.informationId);
                InfoDefineForm dlg = new InfoDefineForm(info);
                dlg.ShowDialog(this);
            }
            catch (MelneLinException te)
            {
                // MelneLinException messages are passed on to the user; any other exception gets the
                // generic text only.
                MessageDlgUtil.ShowErrorMessage(this, "インフォメーション詳細取得に失敗しました。（原因：" + te.Message + "）");
            }
            catch (Exception)
            {
                MessageDlgUtil.ShowErrorMessage(this, "インフォメーション詳細取得に失敗しました。");
            }
        }

        /// <summary>
        /// ユーザー別一覧項目右クリックメニューのメニューイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuUserInfoDefine_Click(object sender, EventArgs e)
        {
            if (this.lstUserInformation.SelectedItems.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "表示するインフォメーションを選択してください。");
                return;
            }

            // The cast relies on setForm having put a UserInformation in every row's Tag.
            UserInformation info = (UserInformation)this.lstUserInformation.SelectedItems[0].Tag;
            try
            {
                InformationService info_service = MelneLinApi.getInstance().inforamtionService;
                // Uses the per-user call openUserInformation instead of open, with the same
                // replace-then-show flow as the general list.
                info = info_service.openUserInformation(info.informationId);
                InfoDefineForm dlg = new InfoDefineForm(info);
                dlg.ShowDialog(this);
            }
            catch (MelneLinException te)
            {
                MessageDlgUtil.ShowErrorMessage(this, "インフォメーション詳細取得に失敗しました。（原因：" + te.Message + "）");
            }
            catch (Exception)
            {
                MessageDlgUtil.ShowErrorMessage(this, "インフォメーション詳細取得に失敗しました。");
            }
        }

        /// <summary>
        /// ユーザー別一覧項目右クリックメニューメニュー削除のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuUserInfoDelete_Click(object sender, EventArgs e)
        {
            if (this.lstUserInformation.SelectedItems.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "削除するインフォメーションを選択してください。");
                return;
            }

            UserInformation info = (UserInformation)this.lstUserInformation.SelectedItems[0].Tag;
            // Only a Yes answer goes on to delete; any other answer leaves the list unchanged.
            if (MessageDlgUtil.ShowConfirmMessage(this, "「" + info.title + "」を削除してもよろしいですか？") == DialogResult.Yes)
            {
                InformationService info_service = MelneLinApi.getInstance().inforamtionService;
                try
                {
                    info_service.deleteUserInfo(info.informationId);
                    // The row is removed only after deleteUserInfo returns without throwing, so a
                    // failed delete leaves the entry visible.
                    this.lstUserInformation.Items.Remove(this.lstUserInformation.SelectedItems[0]);
                    MessageDlgUtil.ShowInfoMessage(this, "インフォメーションを削除しました。");
                }
                catch (MelneLinException te)
                {
                    MessageDlgUtil.ShowErrorMessage(this, "インフォメーション削除に失敗しました。（原因：" + te.Message + "）");
                }
                catch (Exception)
                {
                    MessageDlgUtil.ShowErrorMessage(this, "インフォメーション削除に失敗しました。");
                }
            }
        }
        #endregion
    }
}
