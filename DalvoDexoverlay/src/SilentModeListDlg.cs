/*
 * Shows the silent-mode entries of a shared process list in a four-column ListView and offers a
 * right-click menu to edit, refresh or end them. The constructor keeps the list and fills the view
 * through init. Each row's Tag holds its RealiveProcessInfo, which the edit and end handlers read
 * back and look up in the shared list to detect entries that are gone. Ending an entry does not
 * touch the shared list here. It calls the onEndSilentProcess delegate, which the owner must
 * assign after construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay
{
    public class SilentModeListDlg : Form
    {
        /// <summary>
        /// Signature of the callback run when the user ends an entry that is still present in the
        /// shared list.
        /// </summary>
        public delegate void EndSilentProcessDelegate(RealiveProcessInfo realiveProcessInfo);

        /// <summary>
        /// Shared process list: rows are built from it, and edit and end check it to decide whether
        /// a row is stale.
        /// </summary>
        private RealiveProcessList realiveProcessList;
        /// <summary>
        /// Public field the owner assigns; while it is null, ending an entry only removes its row
        /// from the view.
        /// </summary>
        public EndSilentProcessDelegate onEndSilentProcess;

        private System.ComponentModel.IContainer components;
        private ListView lstRealiveList;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem mnuRealiveEdit;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuRealiveEnd;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuNewInfoUpdate;

        public SilentModeListDlg(RealiveProcessList realiveProcessList)
        {
            InitializeComponent();
            // Cleared after the designer setup, so a handler has to be attached after the
            // constructor returns.
            this.onEndSilentProcess = null;
            this.realiveProcessList = realiveProcessList;
            init();
        }

        /// <summary>
        /// Rebuilds the view from scratch, so entries added to or removed from the shared list
        /// since the last build appear or vanish; entries in any other run mode are skipped.
        /// </summary>
        private void init()
        {
            lstRealiveList.Items.Clear();
            foreach (RealiveProcessInfo info in realiveProcessList.processList)
            {
                // サイレントモードのみ
                if (info.realiveRunMode == RealiveRunMode.silent)
                {
                    addRealiveListView(info);
                }
            }
        }

        private void mnuNewInfoUpdate_Click(object sender, EventArgs e)
        {
            init();
        }

        private void mnuRealiveEdit_Click(object sender, EventArgs e)
        {
            // Editing works on exactly one row; none selected or two or more selected each stop
            // here with an error message.
            if (lstRealiveList.SelectedItems.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "実況編集する実況を選択してください。");
                return;
            }

            if (lstRealiveList.SelectedItems.Count >= 2)
            {
                MessageDlgUtil.ShowErrorMessage(this, "実況編集する実況を一つだけ選択してください。");
                return;
            }

            ListViewItem lItem = lstRealiveList.SelectedItems[0];
            RealiveProcessInfo info = (RealiveProcessInfo)lItem.Tag;
            // Not found means the entry left the shared list after this row was built, so the
            // stale row is dropped instead of opening the editor.
            if (realiveProcessList.processList.IndexOf(info) == -1)
            {
                MessageDlgUtil.ShowErrorMessage(this, "選択した実況は終了しています。");
                lstRealiveList.Items.Remove(lItem);
                return;
            }

            RealiveHistory history = info.realiveHistory;
            // The current time is passed to the option dialog, and the row is redrawn from the
            // history only when the dialog returns OK.
            RealiveOptionDlg dlg = new RealiveOptionDlg(history, history.optionInfo, DateTime.Now);
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                setRealiveListView(lItem, info);
            }
        }

        /// <summary>
        /// Builds a row in column order: name, start time, scheduled end time or "未定" when the
        /// schedule has no end date, then media label.
        /// </summary>
        private ListViewItem addRealiveListView(RealiveProcessInfo realiveProcessInfo)
        {
            RealiveHistory history = realiveProcessInfo.realiveHistory;
            ListViewItem item = this.lstRealiveList.Items.Add(history.realiveInfo.RealiveName);
            item.SubItems.Add(history.startDate.ToString("yyyy/MM/dd HH:mm"));
            if (history.realiveInfo.scheduleInfo.once.isEndDate)
            {
                item.SubItems.Add(history.realiveInfo.scheduleInfo.once.endDate.ToString("yyyy/MM/dd HH:mm"));
            }
            else
            {
                item.SubItems.Add("未定");
            }
            // Stays empty for any media or board type not matched below, so that column shows
            // blank.
            string mediaName = "";
            switch (history.realiveInfo.liveMedia.media)
            {
                case LiveMediaEnum.live2ch:
                    switch (history.realiveInfo.liveMedia.boardType)
                    {
                        case Quarivex.lib.lib2ch.Board2chType.net:
                            mediaName = "2ch.net";
                            break;
                        case Quarivex.lib.lib2ch.Board2chType.sc:
                            mediaName = "2ch.sc";
                            break;
                        case Quarivex.lib.lib2ch.Board2chType.open:
                            mediaName = "オープン2ch";
                            break;
                    }
                    break;
                case LiveMediaEnum.twitter:
                    mediaName = "Twitter";
                    break;
                case LiveMediaEnum.liveNico:
                    mediaName = "ニコニコ実況";
                    break;
            }
            item.SubItems.Add(mediaName);
            // Edit and end read this Tag back to find the entry behind the row.
            item.Tag = realiveProcessInfo;

            return item;
        }

        /// <summary>
        /// Rewrites an existing row with the same column rules as addRealiveListView; the two must
        /// change together to keep columns aligned.
        /// </summary>
        private void setRealiveListView(ListViewItem lItem, RealiveProcessInfo realiveProcessInfo)
        {
            RealiveHistory history = realiveProcessInfo.realiveHistory;
            // Text is set right after the clear so the name fills the first column and the three
            // adds fill the rest in order.
            lItem.SubItems.Clear();
            lItem.Text = history.realiveInfo.RealiveName;
            lItem.SubItems.Add(history.startDate.ToString("yyyy/MM/dd HH:mm"));
            if (history.realiveInfo.scheduleInfo.once.isEndDate)
            {
                lItem.SubItems.Add(history.realiveInfo.scheduleInfo.once.endDate.ToString("yyyy/MM/dd HH:mm"));
            }
            else
            {
                lItem.SubItems.Add("未定");
            }
            string mediaName = "";
            switch (history.realiveInfo.liveMedia.media)
            {
                case LiveMediaEnum.live2ch:
                    switch (history.realiveInfo.liveMedia.boardType)
                    {
                        case Quarivex.lib.lib2ch.Board2chType.net:
                            mediaName = "2ch.net";
                            break;
                        case Quarivex.lib.lib2ch.Board2chType.sc:
                            mediaName = "2ch.sc";
                            break;
                        case Quarivex.lib.lib2ch.Board2chType.open:
                            mediaName = "オープン2ch";
                            break;
                    }
                    break;
                case LiveMediaEnum.twitter:
                    mediaName = "Twitter";
                    break;
                case LiveMediaEnum.liveNico:
                    mediaName = "ニコニコ実況";
                    break;
            }
            lItem.SubItems.Add(mediaName);
            lItem.Tag = realiveProcessInfo;
        }

        private void mnuRealiveEnd_Click(object sender, EventArgs e)
        {
            // アイテムが選択されていなかったらエラー
            if (lstRealiveList.SelectedItems.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "実況終了する実況を選択してください。");
                return;
            }

            // A single confirmation covers every selected row.
            if (MessageDlgUtil.ShowConfirmMessage(this, "選択した実況を終了してもよろしいですか？") == DialogResult.Yes)
            {

                    // Always takes the first selected row. Removing it from Items also drops it
                    // from the selection, so with three rows selected the loop runs three times
                    // and then stops.
                    while (lstRealiveList.SelectedItems.Count > 0)
                    {
                        ListViewItem lItem = lstRealiveList.SelectedItems[0];
                        RealiveProcessInfo info = (RealiveProcessInfo)lItem.Tag;

                        // 削除済みだった場合は何もしない
                        if (realiveProcessList.processList.IndexOf(info) != -1)
                        {
                            if (onEndSilentProcess != null)
                            {
                                onEndSilentProcess(info);
                            }
                        }
                        // リストビューアイテムから要素を削除
                        lstRealiveList.Items.Remove(lItem);
                    }
                    // Shown after the loop even when no handler was attached or every selected
                    // entry had already ended.
                    MessageDlgUtil.ShowInfoMessage(this, "選択した実況を終了しました。");
            }
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, which was created with it, so disposing it also
            // frees the menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナのサポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lstRealiveList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuRealiveEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNewInfoUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRealiveEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstRealiveList
            // 
            this.lstRealiveList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.lstRealiveList.ContextMenuStrip = this.contextMenuStrip1;
            this.lstRealiveList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstRealiveList.FullRowSelect = true;
            this.lstRealiveList.Location = new System.Drawing.Point(0, 0);
            this.lstRealiveList.Name = "lstRealiveList";
            this.lstRealiveList.Size = new System.Drawing.Size(562, 382);
            this.lstRealiveList.TabIndex = 0;
            this.lstRealiveList.UseCompatibleStateImageBehavior = false;
            this.lstRealiveList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "実況名";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "実況開始時間";
            this.columnHeader2.Width = 130;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "実況終了予定時間";
            this.columnHeader3.Width = 130;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "メディア種別";
            this.columnHeader4.Width = 120;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRealiveEdit,
            this.toolStripSeparator1,
            this.mnuNewInfoUpdate,
            this.toolStripMenuItem1,
            this.mnuRealiveEnd});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(173, 82);
            // 
            // mnuRealiveEdit
            // 
            this.mnuRealiveEdit.Name = "mnuRealiveEdit";
            this.mnuRealiveEdit.Size = new System.Drawing.Size(172, 22);
            this.mnuRealiveEdit.Text = "実況編集(&E)";
            this.mnuRealiveEdit.Click += new System.EventHandler(this.mnuRealiveEdit_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(169, 6);
            // 
            // mnuNewInfoUpdate
            // 
            this.mnuNewInfoUpdate.Name = "mnuNewInfoUpdate";
            this.mnuNewInfoUpdate.Size = new System.Drawing.Size(172, 22);
            this.mnuNewInfoUpdate.Text = "最新の情報に更新";
            this.mnuNewInfoUpdate.Click += new System.EventHandler(this.mnuNewInfoUpdate_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(169, 6);
            // 
            // mnuRealiveEnd
            // 
            this.mnuRealiveEnd.Name = "mnuRealiveEnd";
            this.mnuRealiveEnd.Size = new System.Drawing.Size(172, 22);
            this.mnuRealiveEnd.Text = "実況終了(&X)";
            this.mnuRealiveEnd.Click += new System.EventHandler(this.mnuRealiveEnd_Click);
            // 
            // SilentModeListDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 382);
            this.Controls.Add(this.lstRealiveList);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SilentModeListDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "サイレント実況リスト";
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
