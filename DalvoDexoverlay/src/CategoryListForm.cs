/*
 * Shows the history categories as a tree under a root node and returns the one the user picks; the
 * root node stands for no category. The tree is built once in the constructor from the main form's
 * history list, and the category passed in is preselected. OK or a double-click on a node copies
 * the selected node's Tag into selectCategory and closes the dialog with OK.
 */
using System;
using System.Windows.Forms;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay
{
    /// <summary>
    /// 実況履歴のカテゴリ選択ダイアログ
    /// </summary>
    public partial class CategoryListForm : Form
    {
        /// <summary>ルートノードの表示名</summary>
        private const string ROOT_NODETEXT = "ルートカテゴリ";

        /// <summary>選択したカテゴリ（ルートはnull）</summary>
        public RealiveHistory selectCategory { get; private set; }

        private MainForm mainForm;

        /// <summary>
        /// コンストラクタ：ルートを選択状態で表示
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        public CategoryListForm(MainForm mainForm) : this(mainForm, null)
        {
        }

        /// <summary>
        /// コンストラクタ：選択中のカテゴリを選択状態で表示
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="current">選択中のカテゴリ</param>
        public CategoryListForm(MainForm mainForm, RealiveHistory current)
        {
            InitializeComponent();

            this.mainForm = mainForm;
            // This is set before the tree is built because setCategoryTreeView compares each
            // category with it to choose the initial selection.
            this.selectCategory = current;
            setCategoryTreeView();
        }

        /// <summary>
        /// カテゴリツリーの作成（EditHistoryList.setCategoryTreeViewと同じ構成：ルートノードのTagはnull）
        /// </summary>
        private void setCategoryTreeView()
        {
            this.treeViewCategory.Nodes.Clear();

            TreeNode rootNode = new TreeNode(ROOT_NODETEXT);
            this.treeViewCategory.Nodes.Add(rootNode);
            // The root is selected first so that it stays selected when current is null or is not
            // found in the tree.
            this.treeViewCategory.SelectedNode = rootNode;
            RealiveHistoryList2 historyList = this.mainForm.historyList;
            // A null history list yields a tree holding only the root.
            for (int i = 0; historyList != null && i < historyList.historyList.Count; i++)
            {
                setCategoryTreeView(historyList.historyList[i], rootNode);
            }
            rootNode.Expand();
        }

        /// <summary>
        /// カテゴリノードと子カテゴリノードの作成
        /// </summary>
        /// <param name="category">RealiveHistoryカテゴリノード</param>
        /// <param name="folderNode">親のTreeノード</param>
        private void setCategoryTreeView(RealiveHistory category, TreeNode folderNode)
        {
            // Non-category entries are skipped together with everything under them, so history
            // items never appear in the tree.
            if (category.dataType != RealiveDataType.category) return;

            TreeNode childNode = new TreeNode(category.categoryName);
            childNode.Tag = category;
            folderNode.Nodes.Add(childNode);
            // This compares references; expanding the parent makes the preselected node visible
            // under it.
            if (category == this.selectCategory)
            {
                this.treeViewCategory.SelectedNode = childNode;
                folderNode.Expand();
            }
            for (int i = 0; category.childs != null && i < category.childs.Count; i++)
            {
                setCategoryTreeView(category.childs[i], childNode);
            }
        }

        /// <summary>
        /// OKボタン押下処理
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.treeViewCategory.SelectedNode == null)
            {
                MessageDlgUtil.ShowErrorMessage(this, "カテゴリを選択してください。", this.Text);
                return;
            }
            // The root's Tag is null, so choosing the root sets selectCategory to null.
            this.selectCategory = (RealiveHistory)this.treeViewCategory.SelectedNode.Tag;
            // OK is set only here, after the checks: Mono closes a modal form as soon as a button
            // with its own DialogResult is clicked, before the Click handler can refuse.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// カテゴリのダブルクリックで決定する
        /// </summary>
        private void treeViewCategory_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The double-clicked node is selected first so that the OK handler reads it rather
            // than the previous selection.
            this.treeViewCategory.SelectedNode = e.Node;
            btnOk.PerformClick();
        }
    }
}
