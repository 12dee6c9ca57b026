using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;
using Quarivex.lib.lib2ch;

namespace DalvoDex.overlay
{
    /// <summary>
    /// 実況する掲示板の選択ダイアログ（1板を選択）
    /// </summary>
    public partial class SelectBoardDlg : Form
    {
        /// <summary>選択した掲示板（呼出元が設定した板を初期選択にする）</summary>
        public Board2chInfo selectBoard { get; set; }

        private Board2chType boardType;
        /// <summary>オプションで利用可能掲示板を絞り込んでいる場合の一覧（絞り込まない場合はnull）</summary>
        private List<Board2chInfo> selectList = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="optionInfo">オプション情報</param>
        /// <param name="boardType">掲示板種別</param>
        public SelectBoardDlg(OptionInfo optionInfo, Board2chType boardType)
        {
            InitializeComponent();

            this.boardType = boardType;
            Option2ch option2ch = optionInfo.option2ch(boardType);
            if (option2ch != null && option2ch.viewSelectBoard)
            {
                this.selectList = option2ch.selectList;
            }
        }

        /// <summary>
        /// 掲示板一覧の取得をワーカースレッドで開始する（OptionSelectBoardDlgと同じ取得処理）
        /// </summary>
        public void setThreadBoardList()
        {
            // The handle is created here, on the UI thread, so the worker's Invoke cannot come
            // before it exists; ShowDialog then runs the queued call.
            IntPtr handle = this.Handle;
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(setBoardList));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Runs on the worker thread; every touch of a control goes through Invoke.
        /// </summary>
        private void setBoardList()
        {
            MethodInvoker show;
            try
            {
                List<Board2chInfo> boardList = new Lib2ch(boardType).getBoardInfoList();
                show = new MethodInvoker(() => {
                    treeBoard.Nodes.Clear();
                    foreach (Board2chInfo boardInfo in boardList)
                    {
                        setBoardList(boardInfo);
                    }
                    btnOk.Enabled = true;
                });
            }
            catch
            {
                show = new MethodInvoker(() => {
                    MessageDlgUtil.ShowErrorMessage(this, "掲示板一覧取得処理でエラーが発生しました。", this.Text);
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
        /// カテゴリと配下の掲示板をTreeViewに追加する。利用可能掲示板の指定があれば、その板だけを追加する。
        /// </summary>
        /// <param name="category">カテゴリ情報</param>
        private void setBoardList(Board2chInfo category)
        {
            if (category.type != Board2chInfo.TYPE_CATEGORY) return;

            TreeNode parentNode = new TreeNode(category.categoryName);
            parentNode.Tag = category;
            foreach (Board2chInfo info in category.boardList)
            {
                if (info.type != Board2chInfo.TYPE_BOARD || !isViewBoard(category, info)) continue;

                TreeNode node = new TreeNode(info.boardName);
                node.Tag = info;
                parentNode.Nodes.Add(node);
                if (isSameBoard(this.selectBoard, info))
                {
                    treeBoard.SelectedNode = node;
                }
            }
            // A category left without boards by the option's list is not shown.
            if (parentNode.Nodes.Count > 0)
            {
                treeBoard.Nodes.Add(parentNode);
                if (treeBoard.SelectedNode != null && treeBoard.SelectedNode.Parent == parentNode)
                {
                    parentNode.Expand();
                }
            }
        }

        /// <summary>
        /// 利用可能掲示板に含まれるか（カテゴリ名と、板名またはURLで判定：OptionSelectBoardDlgと同じ基準）
        /// </summary>
        private bool isViewBoard(Board2chInfo category, Board2chInfo board)
        {
            if (this.selectList == null) return true;

            foreach (Board2chInfo selectCategory in this.selectList)
            {
                if (selectCategory.type != Board2chInfo.TYPE_CATEGORY || !selectCategory.categoryName.Equals(category.categoryName)) continue;
                foreach (Board2chInfo selectInfo in selectCategory.boardList)
                {
                    if (isSameBoard(selectInfo, board)) return true;
                }
            }
            return false;
        }

        private static bool isSameBoard(Board2chInfo a, Board2chInfo b)
        {
            return a != null && a.type == Board2chInfo.TYPE_BOARD &&
                (b.boardName.Equals(a.boardName) || b.boardUrl.Equals(a.boardUrl));
        }

        /// <summary>
        /// OKボタン押下処理
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            TreeNode node = treeBoard.SelectedNode;
            if (node == null || ((Board2chInfo)node.Tag).type != Board2chInfo.TYPE_BOARD)
            {
                MessageDlgUtil.ShowErrorMessage(this, "掲示板を選択してください。", this.Text);
                return;
            }
            this.selectBoard = (Board2chInfo)node.Tag;
            // OK is set only here, after the checks: Mono closes a modal form as soon as a button
            // with its own DialogResult is clicked, before the Click handler can refuse.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 掲示板のダブルクリックで決定する
        /// </summary>
        private void treeBoard_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (btnOk.Enabled && ((Board2chInfo)e.Node.Tag).type == Board2chInfo.TYPE_BOARD)
            {
                treeBoard.SelectedNode = e.Node;
                btnOk.PerformClick();
            }
        }
    }
}
