using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalvoDex.overlay.utils;
using Quarivex.lib.lib2ch;

namespace DalvoDex.overlay
{
    /// <summary>
    /// 掲示板のスレッド選択ダイアログ
    /// </summary>
    public partial class ThreadListDlg : Form
    {
        /// <summary>選択したスレッド</summary>
        public ThreadListInfo selectThread { get; private set; }

        private Board2chInfo boardInfo;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="boardInfo">スレッド一覧を表示する掲示板</param>
        public ThreadListDlg(Board2chInfo boardInfo)
        {
            InitializeComponent();

            this.boardInfo = boardInfo;
            this.Text = "スレッドの選択（" + boardInfo.boardName + "）";
        }

        /// <summary>
        /// スレッド一覧の取得をワーカースレッドで開始する
        /// </summary>
        public void setThreadThreadList()
        {
            // The handle is created here, on the UI thread, so the worker's Invoke cannot come
            // before it exists; ShowDialog then runs the queued call.
            IntPtr handle = this.Handle;
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(setThreadList));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Runs on the worker thread; every touch of a control goes through Invoke.
        /// </summary>
        private void setThreadList()
        {
            MethodInvoker show;
            try
            {
                List<ThreadListInfo> threadList = boardInfo.getThreadList();
                show = new MethodInvoker(() => {
                    lstThread.BeginUpdate();
                    lstThread.Items.Clear();
                    foreach (ThreadListInfo info in threadList)
                    {
                        ListViewItem item = new ListViewItem(info.threadTitle);
                        item.SubItems.Add(info.count.ToString());
                        item.SubItems.Add(info.createDate == DateTime.MinValue ? "" : info.createDate.ToString("yyyy/MM/dd HH:mm"));
                        item.Tag = info;
                        lstThread.Items.Add(item);
                    }
                    lstThread.EndUpdate();
                    btnOk.Enabled = true;
                });
            }
            catch
            {
                show = new MethodInvoker(() => {
                    MessageDlgUtil.ShowErrorMessage(this, "スレッド一覧取得処理でエラーが発生しました。", this.Text);
                    this.Close();
                });
            }
            // Nothing is shown when the dialog was closed (its window gone) before the answer came.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                try
                {
                    this.Invoke(show);
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>
        /// OKボタン押下処理
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (lstThread.SelectedItems.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "スレッドを選択してください。", this.Text);
                return;
            }
            this.selectThread = (ThreadListInfo)lstThread.SelectedItems[0].Tag;
            // OK is set only here, after the checks: Mono closes a modal form as soon as a button
            // with its own DialogResult is clicked, before the Click handler can refuse.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// スレッドのダブルクリックで決定する
        /// </summary>
        private void lstThread_DoubleClick(object sender, EventArgs e)
        {
            if (btnOk.Enabled && lstThread.SelectedItems.Count > 0)
            {
                btnOk.PerformClick();
            }
        }
    }
}
