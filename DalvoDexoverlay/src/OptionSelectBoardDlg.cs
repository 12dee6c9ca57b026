/*
 * Shows a checkbox tree of categories and boards, fetched through Lib2ch for the given
 * Board2chType, and returns the boards the user checks. setThreadBoardList runs setBoardList on a
 * new thread, and the fetched list is drawn into treeBoard inside Invoke. After that, boards
 * already in selectList are pre-checked and the OK and Cancel buttons are enabled. On OK, the
 * checked boards are grouped under new category entries and stored back in selectList. Checking a
 * category checks or clears all of its children through the AfterCheck handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DalvoDex.overlay.utils;

using Quarivex.lib.lib2ch;

namespace DalvoDex.overlay
{
    public class OptionSelectBoardDlg : Form
    {

        #region プロパティ
        /// <summary>
        /// Parameterless delegate type, used here only to wrap the two lambdas that setBoardList
        /// passes to Invoke.
        /// </summary>
        public delegate void SelectBoardDelegate();

        /// <summary>
        /// These are the values of Board2chInfo.type. 1 marks a category whose boardList holds
        /// child entries, and 2 marks a single board. setBoardList(TreeNode, Board2chInfo) skips
        /// any other value, so such entries never reach the tree.
        /// </summary>
        private const int TYPE_CATEGORY = 1;
        private const int TYPE_BOARD = 2;

        /// <summary>
        /// Boards to pre-check when the list loads, grouped as category entries whose boardList
        /// holds the boards. After a successful OK it is replaced by the checked selection in the
        /// same shape, which the public getter exposes.
        /// </summary>
        public List<Board2chInfo> selectList { get; private set; }
        public Board2chType boardType { get; set; }
        #endregion

        #region 処理定義
        /// <summary>
        /// 掲示板選択エディットダイアログのコンストラクタ
        /// </summary>
        public OptionSelectBoardDlg(Board2chType boardType)
        {
            InitializeComponent();

            // With this constructor selectList stays null, so selectBoard returns at once and
            // nothing is pre-checked.
            this.boardType = boardType;
        }

        /// <summary>
        /// 掲示板選択エディットダイアログのコンストラクタ
        /// </summary>
        /// <param name="selectList">利用可能掲示板一覧</param>
        public OptionSelectBoardDlg(List<Board2chInfo> selectList,
            Board2chType boardType)
        {
            InitializeComponent();

            this.selectList = selectList;
            this.boardType = boardType;
            // A null argument becomes an empty list, which pre-checks nothing.
            if (this.selectList == null)
            {
                this.selectList = new List<Board2chInfo>();
            }
        }

        public void setThreadBoardList()
        {
            // Runs the board-list fetch off the UI thread. Every control change that follows it
            // goes through Invoke in setBoardList.
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(setBoardList));
            thread.Start();
        }

        public void setBoardList()
        {
            // Runs on the worker thread. Only getBoardInfoList is called here directly. treeBoard
            // and the buttons are touched only inside Invoke, because WinForms controls must be
            // changed on the thread that created them.
            Lib2ch lib2ch = new Lib2ch(boardType);
            try
            {
                List<Board2chInfo> boardList = lib2ch.getBoardInfoList();
                this.Invoke(new SelectBoardDelegate(() => { 
                    // Clearing first means a second call rebuilds the tree instead of appending
                    // duplicate nodes.
                    treeBoard.Nodes.Clear();
                    foreach (Board2chInfo boardInfo in boardList)
                    {
                        // A null parent makes each top-level entry a root node.
                        setBoardList(null, boardInfo);
                    }

                    // 利用可能掲示板を選択
                    this.selectBoard();

                    // Both buttons start disabled in InitializeComponent and are enabled only
                    // here. This happens after the tree is built and pre-checked, so OK cannot be
                    // pressed while the list is still loading.
                    btnOk.Enabled = true;
                    btnCancel.Enabled = true;

                    return;
                }));
            } 
            catch
            {
                // If the dialog was closed, or its handle was never created, before the fetch
                // failed, Invoke would throw. In that case the error is dropped and the thread
                // just ends.
                if (this.IsDisposed || !this.IsHandleCreated) return;
                this.Invoke(new SelectBoardDelegate(() => {
                    MessageDlgUtil.ShowErrorMessage(this,
                    "掲示板一覧取得処理でエラーが発生しました。",
                    this.Text);

                    // The dialog ends without an OK result, and selectList keeps whatever the
                    // constructor stored.
                    this.Close();

                    return;

                }));
            }
        }

        /// <summary>
        /// 掲示板をTreeViewに保存する。
        /// </summary>
        /// <param name="parentNode">親ノード</param>
        /// <param name="boardInfo">掲示板情報</param>
        private void setBoardList(TreeNode parentNode, Board2chInfo boardInfo)
        {
            // Creates one node per entry and keeps the Board2chInfo in Tag; later code reads Tag
            // back to tell categories from boards and to collect checked ones. A category is
            // always added at the root, even when reached by recursion. As a result, a board sits
            // either at the root or directly under a root category.
            switch (boardInfo.type)
            {
                case TYPE_CATEGORY:
                    TreeNode parentBoard = new TreeNode(boardInfo.categoryName);
                    parentBoard.Tag = boardInfo;
                    treeBoard.Nodes.Add(parentBoard);

                    // カテゴリ配下の掲示板を設定する。
                    foreach (Board2chInfo info in boardInfo.boardList)
                    {
                        this.setBoardList(parentBoard, info);
                    }
                    break;

                case TYPE_BOARD:
                    TreeNode node = new TreeNode(boardInfo.boardName);
                    node.Tag = boardInfo;
                    // A board from the top-level list has no parent and becomes a root node. A
                    // board reached through a category goes under that category's node.
                    if (parentNode != null)
                    {
                        parentNode.Nodes.Add(node);
                    }
                    else
                    {
                        this.treeBoard.Nodes.Add(node);
                    }
                    break;
            }
        }

        /// <summary>
        /// Matches each saved category entry to root category nodes by categoryName, then hands
        /// each match to the overload that checks its boards. Root-level board nodes are never
        /// pre-checked.
        /// </summary>
        private void selectBoard()
        {
            if (this.selectList == null) return;

            foreach (Board2chInfo selectInfo in this.selectList)
            {
                foreach (TreeNode node in this.treeBoard.Nodes)
                {
                    Board2chInfo info = (Board2chInfo)node.Tag;
                    if (selectInfo.type == info.type &&
                        selectInfo.type == TYPE_CATEGORY &&
                        selectInfo.categoryName.Equals(info.categoryName))
                    {
                        this.selectBoard(node, selectInfo);
                    }
                }
            }
        }

        /// <summary>
        /// 初期表示の掲示板のチェックボックスをONにする。
        /// </summary>
        /// <param name="parentNode">親ノード</param>
        /// <param name="parentBoard">親掲示板情報</param>
        private void selectBoard(TreeNode parentNode, Board2chInfo parentBoard)
        {
            // A child node is checked when any saved board in the same category has an equal
            // boardName or an equal boardUrl; either field alone is enough. selectCount counts the
            // checked children, and the parent box is decided inside the loop from the count so
            // far.
            int selectCount = 0;
            foreach (TreeNode node in parentNode.Nodes)
            {
                Board2chInfo info = (Board2chInfo)node.Tag;
                foreach (Board2chInfo selectInfo in parentBoard.boardList)
                {
                    if (info.type == selectInfo.type &&
                        info.type == TYPE_BOARD)
                    {
                        if (info.boardName.Equals(selectInfo.boardName) ||
                            info.boardUrl.Equals(selectInfo.boardUrl))
                        {
                            node.Checked = true;
                            selectCount++;
                            break;
                        }
                    }
                }

                if (selectCount > 0)
                {
                    // This is reached only at the last child when every child matched, e.g. 3
                    // matches among 3 children. Checking the parent then fires
                    // treeBoard_AfterCheck, which re-checks children that are already checked.
                    if (selectCount == parentNode.Nodes.Count)
                    {
                        parentNode.Checked = true;
                    }
                }
                else
                {
                    // The parent box stays cleared while no child has matched yet.
                    parentNode.Checked = false;
                }
            }
        }

        /// <summary>
        /// OKボタンがクリックされたときに、チェックされた掲示板を取得する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The result comes from the tree's current check state, not from selectList.
            List<Board2chInfo> list = this.selectBoardList();
            if (list.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this,
                "掲示板を選択してください。",
                this.Text);
                // The dialog stays open until at least one board is checked.
                this.DialogResult = DialogResult.None;
            }
            else
            {
                // selectList is replaced only here. Cancel, or closing after a fetch error, leaves
                // the constructor's list as it was.
                this.selectList = list;
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 選択された掲示板一覧を返却する。
        /// </summary>
        /// <returns></returns>
        private List<Board2chInfo> selectBoardList()
        {
            List<Board2chInfo> result = new List<Board2chInfo>();
            // Each root node yields one category entry or null. Nulls are dropped, so categories
            // with no checked board are left out.
            foreach (TreeNode treeNode in this.treeBoard.Nodes)
            {
                Board2chInfo info = this.selectBoardList(treeNode);
                if (info != null)
                {
                    result.Add(info);
                }
            }

            return result;
        }

        /// <summary>
        /// 選択された掲示板を返却する。
        /// </summary>
        /// <param name="treeNode">TreeNode</param>
        /// <returns></returns>
        private Board2chInfo selectBoardList(TreeNode treeNode)
        {
            Board2chInfo category = null;

            // The returned entry is a new Board2chInfo built from the node's categoryName, not the
            // Tag object itself. A root board node has no children, so it always yields null.
            category = new Board2chInfo(((Board2chInfo)treeNode.Tag).categoryName);
            foreach (TreeNode node in treeNode.Nodes)
            {
                Board2chInfo info = (Board2chInfo)node.Tag;
                if (node.Checked)
                {
                    category.boardList.Add(info);
                }
            }

            // A category with no checked board becomes null so the caller can skip it.
            if (category.boardList.Count == 0) category = null;

            return category;
        }

        /// <summary>
        /// チェックされたときに、下位のチェックをON/OFFする。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeBoard_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            int nodeType = ((Board2chInfo)node.Tag).type;
            // Only category nodes cascade, and checking a board never updates its category's box.
            // Setting child.Checked below fires AfterCheck once per child, and each of those calls
            // returns here because the children are boards.
            if (nodeType != TYPE_CATEGORY) return;

            foreach (TreeNode child in node.Nodes)
            {
                child.Checked = node.Checked;
            }
        }
        #endregion

        #region コンポーネント

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TreeView treeBoard;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.treeBoard = new System.Windows.Forms.TreeView();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOk);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 430);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(389, 60);
            this.panel2.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(202, 14);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(91, 34);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(65, 14);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(94, 34);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(389, 44);
            this.panel3.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(221, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "実況時に表示する掲示板を選択してください。";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.treeBoard);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 44);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(389, 386);
            this.panel1.TabIndex = 3;
            // 
            // treeBoard
            // 
            this.treeBoard.CheckBoxes = true;
            this.treeBoard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeBoard.Location = new System.Drawing.Point(0, 0);
            this.treeBoard.Name = "treeBoard";
            this.treeBoard.Size = new System.Drawing.Size(389, 386);
            this.treeBoard.TabIndex = 1;
            this.treeBoard.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeBoard_AfterCheck);
            // 
            // OptionSelectBoardDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(389, 490);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Name = "OptionSelectBoardDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "掲示板の選択";
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
