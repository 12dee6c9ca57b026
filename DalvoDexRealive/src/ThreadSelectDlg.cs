/*
 * Lets the user pick one thread from a board's thread list. The list is fetched when the form is
 * first shown. OK or a double-click turns the selected entry into a ThreadInfo and closes the
 * dialog with OK. A failed fetch shows an error and leaves the list empty, and OK with nothing
 * selected warns and keeps the dialog open.
 */
using System;
using System.Windows.Forms;

using DalvoDex.overlay.utils;
using Quarivex.lib.lib2ch;

namespace DalvoDex.overlay
{
    /// <summary>
    /// 実況する2ちゃんねるのスレッドを板のスレッド一覧から選ぶダイアログ
    /// </summary>
    public partial class ThreadSelectDlg : Form
    {
        private const string alert_title = "DalvoDex Overlay";

        private Board2chInfo boardInfo;

        /// <summary>
        /// 選んだスレッド
        /// </summary>
        public ThreadInfo threadInfo { get; private set; }

        public ThreadSelectDlg(Board2chInfo boardInfo)
        {
            InitializeComponent();
            this.boardInfo = boardInfo;
        }

        private void ThreadSelectDlg_Shown(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The fetch runs synchronously inside the Shown handler, so the wait cursor stays
                // until every entry has been added or the fetch has failed.
                foreach (ThreadListInfo info in boardInfo.getThreadList())
                {
                    lstThread.Items.Add(info);
                }
            }
            catch (Exception)
            {
                MessageDlgUtil.ShowErrorMessage(this, "スレッド一覧の取得に失敗しました。", alert_title);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ThreadListInfo info = lstThread.SelectedItem as ThreadListInfo;
            // A double-click on empty space also reaches here with no selection, so it gets the
            // same warning.
            if (info == null)
            {
                MessageDlgUtil.ShowWarningMessage(this, "スレッドを選択してください。", alert_title);
                return;
            }
            threadInfo = new ThreadInfo(info);
            DialogResult = DialogResult.OK;
        }
    }
}
