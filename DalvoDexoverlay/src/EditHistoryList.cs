/*
 * Provides a two-pane editor for the saved history entries held in a RealiveHistoryList2. The left
 * TreeView mirrors the category hierarchy and the right TreeView lists the entries of whichever
 * category is selected. In the category tree the root node's Tag is null and every other node's
 * Tag is its RealiveHistory; each handler branches on that null to choose between a category's
 * childs list and the top-level historyList. Cut and copy store the source node in the buffer
 * field. The two paste handlers then either clone the source (copy) or detach it (cut), attach it
 * under the selected category, rebuild the tree nodes and ask MainForm to update the overlay menu.
 * Each structural change ends with historyList.saveToFile, so the model, both trees and the
 * overlay menu must all be updated before that call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalvoDex.overlay.utils;
using DalvoDex.overlay.data;

namespace DalvoDex.overlay
{
	/// <summary>
	/// 実況履歴の管理画面です。
	/// </summary>
	public class EditHistoryList : System.Windows.Forms.Form
	{
		/// <summary>
		/// The model is edited in place: every Tag in both trees points at an object reachable from
		/// this list, and each structural change is persisted through its saveToFile.
		/// </summary>
		private DalvoDex.overlay.data.RealiveHistoryList2 historyList;
		/// <summary>
		/// ルートディレクトリノードの表示テキスト
		/// </summary>
		private const string ROOT_NODETEXT = "実況履歴";
		/// <summary>
		/// Prefix for generated category names; NewFolderMenuItem_Click appends 1, 2, 3 and so on
		/// until the name check returns false.
		/// </summary>
		private const string NEW_CATEGORY   = "新しいカテゴリ";
		/// <summary>
		/// 切り取りもしくはコピー中ディレクトリ情報
		/// </summary>
		private EditHistoryBuffer buffer;
		/// <summary>
		/// メインフォーム
		/// </summary>
		private MainForm mainForm;
		/// <summary>
		/// 機能開始日時
		/// </summary>
		private DateTime orderStartDate;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.SplitContainer splitContainer1;
		/// <summary>
		/// Left pane: one root node with a null Tag, and below it one node per category whose Tag
		/// is that RealiveHistory.
		/// </summary>
		private System.Windows.Forms.TreeView treeViewCategory;
		/// <summary>
		/// Right pane: a flat list of the selected category's entries, each node tagged with its
		/// RealiveHistory; the up/down handlers reorder these nodes together with the model.
		/// </summary>
		private System.Windows.Forms.TreeView treeViewHistory;
		/// <summary>
		/// カテゴリコンテクストメニュー
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenuCategory;
		/// <summary>
		/// Category context menu items; folderContextMenuStrip_Opening recomputes their Enabled
		/// state each time the menu opens.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem NewFolderMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem CutFolderMenuItem;
		private System.Windows.Forms.ToolStripMenuItem CopyFolderMenuItem;
		private System.Windows.Forms.ToolStripMenuItem PasteFolderMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem DeleteFolderMenuItem;
		/// <summary>
		/// 項目コンテクストメニュー
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip itemContextMenuStrip;
		/// <summary>
		/// Entry context menu items; itemContextMenuStrip_Opening recomputes their Enabled state
		/// each time the menu opens.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem ItemEditMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ItemCutMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ItemCopyMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ItemPasteMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem ItemDeleteMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem upFolderMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DownFolderMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem UpItemMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DownItemMenuItem;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem FileStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem CloseStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mnuProperty;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem ItemMenuCreatePackage;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mnuHelp;
#region コンストラクタ&デストラクタ

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="mainForm">メインフォーム</param>
		/// <param name="historyList">実況履歴リスト</param>
		public EditHistoryList(MainForm mainForm, RealiveHistoryList2 historyList)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			//機能開始日時の記録
			orderStartDate = DateTime.Now;

			// Used to mirror structural changes into the overlay menu and the main window's
			// category tree.
			this.mainForm = mainForm;
			// Must be assigned before setCategoryTreeView runs, because that method reads it to
			// build the category tree.
			this.historyList = historyList;
			//カテゴリTreeViewの作成
			setCategoryTreeView();

			// Starts empty, so both paste items stay disabled until a cut or copy fills it.
			buffer = null;
		}
		#endregion
	
		#endregion

#region カテゴリ操作群

		////////////////////////////////////////////////////////////
		// カテゴリ操作群
		////////////////////////////////////////////////////////////

		/// <summary>
		/// カテゴリのTreeView構造を構築する
		/// </summary>
		private void setCategoryTreeView() {
			//登録初期化
			this.treeViewCategory.Nodes.Clear();

			//ルートノードの作成
			System.Windows.Forms.TreeNode childNode;
			DalvoDex.overlay.data.RealiveHistory category;
			
			// The root node gets no Tag; that null is how every handler recognises the top level.
			System.Windows.Forms.TreeNode rootNode = new System.Windows.Forms.TreeNode(ROOT_NODETEXT);
			//ルートフォルダの作成
			for(int i=0;historyList!=null && i<this.historyList.historyList.Count;i++) {
				// Only category entries become nodes here; top-level entries appear in the right
				// pane when the root is selected.
				category = this.historyList.historyList[i];
				if(category.dataType == RealiveDataType.category) {
					childNode = new TreeNode(category.categoryName);
					childNode.Tag = category;
					rootNode.Nodes.Add(childNode);
					//子フォルダの設定
					setChildCategoryTreeView(category,childNode);
				}
			}

			//ルートフォルダをTreeViewに追加する
			this.treeViewCategory.Nodes.Add(rootNode);
			// Expanding the root shows the first level of categories at once.
			rootNode.Expand();
			// Setting SelectedNode raises AfterSelect, which fills the right pane with the
			// top-level entries.
			this.treeViewCategory.SelectedNode = rootNode;
		}
		#region setChildCategoryTreeView 子カテゴリノード作成
		/// <summary>
		/// 子カテゴリノード作成
		/// </summary>
		/// <param name="category">RealiveHistoryカテゴリノード</param>
		/// <param name="folderNode">カテゴリTreeノード</param>
		private void setChildCategoryTreeView(RealiveHistory category,TreeNode folderNode){
			System.Windows.Forms.TreeNode childNode;
			DalvoDex.overlay.data.RealiveHistory childCategory;

			// A null childs list is treated as empty; the depth-first recursion keeps nested
			// categories in model order under their parent node.
			for(int i=0;category.childs!=null && i<category.childs.Count;i++) {
				childCategory = category.childs[i];
				if(childCategory.dataType == RealiveDataType.category) {
					childNode = new TreeNode(childCategory.categoryName);
					childNode.Tag = childCategory;
					folderNode.Nodes.Add(childNode);
					//子フォルダの設定
					setChildCategoryTreeView(childCategory,childNode);
				}
			}
		}
		#endregion

		/// <summary>
		/// カテゴリの選択変更イベント-履歴リストを表示する
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void treeViewCategory_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) {
			// The root node (null Tag) lists the top-level entries; any other node lists that
			// category's children.
			if(e.Node.Tag != null) {
				RealiveHistory category = (RealiveHistory)e.Node.Tag;
				//カテゴリに所属する実況履歴の表示
				setFavoriteListTreeView(category);
			} else {
				//カテゴリに所属しない実況履歴の表示
				setRootFavoriteListTreeView();
			}
		}
		
		#region setRootFavoriteListTreeView ルートの実況履歴TreeView作成
		/// <summary>
		/// ルートの実況履歴TreeView作成
		/// </summary>
		private void setRootFavoriteListTreeView() {
			System.Windows.Forms.TreeNode childNode;
			DalvoDex.overlay.data.RealiveHistory child;
			
			//TreeView初期化
			this.treeViewHistory.Nodes.Clear();

			//ルートに所属する実況履歴の作成
			for(int i=0;this.historyList.historyList!=null && i<this.historyList.historyList.Count;i++) {
				child = this.historyList.historyList[i];
				if(child.dataType == RealiveDataType.realive) {
					// Entries whose isRealive flag is set are left out, so they cannot be selected
					// for edit, cut, copy or delete in this pane.
					if (!child.isRealive) {
						// isErrorRealive is only checked for entries that are already loaded;
						// unloaded ones are shown by name and are not loaded here.
						if(child.isLoad) {
							if(RealiveUtils.isErrorRealive(child)) {
								// Flagged entries get an [Error] suffix and red text; for example,
								// an entry named A is shown as A[Error].
								childNode=new TreeNode(child.realiveInfo.RealiveName + "[Error]");
								childNode.ForeColor = Color.Red;
							}
							else {
								childNode=new TreeNode(child.realiveInfo.RealiveName);
							}
						}
						else {
							childNode=new TreeNode(child.realiveInfo.RealiveName);
						}

						childNode.Tag = child;
						this.treeViewHistory.Nodes.Add(childNode);
					}

				}
			}
		
		}
		#endregion

		#region setFavoriteListTreeView 実況履歴TreeView作成
		/// <summary>
		/// 実況履歴TreeView作成
		/// </summary>
		/// <param name="category">RealiveHistoryカテゴリ</param>
		private void setFavoriteListTreeView(RealiveHistory category) {
			System.Windows.Forms.TreeNode childNode;
			DalvoDex.overlay.data.RealiveHistory child;
			
			//TreeView初期化
			this.treeViewHistory.Nodes.Clear();

			//カテゴリに所属する実況履歴の作成
			for(int i=0;category.childs!=null && i<category.childs.Count;i++) {
				child = category.childs[i];
				// Unlike the top-level list, entries inside a category are shown by plain name,
				// with no load and no error check.
				if(child.dataType == RealiveDataType.realive ) {
					if (!child.isRealive) {
						childNode=new TreeNode(child.realiveInfo.RealiveName);
						childNode.Tag = child;
						this.treeViewHistory.Nodes.Add(childNode);
					}

				}
			}
		
		}
		#endregion

#endregion

#region	メニューイベントハンドラ
		
		////////////////////////////////////////////////////////////
		// ファイルメニュー
		////////////////////////////////////////////////////////////
		/// <summary>
		/// ウインドウを閉じる
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void CloseStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		////////////////////////////////////////////////////////////
		// カテゴリコンテクストメニュー
		////////////////////////////////////////////////////////////

		/// <summary>
		/// フォルダ作成を行う
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void NewFolderMenuItem_Click(object sender, System.EventArgs e)
		{
			string name = "";
			DalvoDex.overlay.data.RealiveHistory category;
			//選択の階層を見る
			System.Windows.Forms.TreeNode selectNode = this.treeViewCategory.SelectedNode;
			if(selectNode == null) {
				selectNode = this.treeViewCategory.Nodes[ROOT_NODETEXT];
			}
			// A null parent means the new category goes at the top level.
			DalvoDex.overlay.data.RealiveHistory parent = (DalvoDex.overlay.data.RealiveHistory)selectNode.Tag;

			//カテゴリ名作成
			int no = 1;
			// Generates the first free name at the target level: if the names ending in 1 and 2
			// are already taken there, no goes 1, 2, 3 and the result ends in 3. Each level is
			// checked separately, so the same number can appear in different categories.
			while(true) {
				name = NEW_CATEGORY + no.ToString();
				if(parent != null) {
					if(parent.isCategoryNameCheck(name) == false) break;
				} else {
					if(this.historyList.isCategoryNameCheck(name) == false) break;
				}
				no ++;
			}

			//ノード作成
			TreeNode newNode = new TreeNode(name);

			// The menu update for a nested category happens only when the parent already has a
			// menuItem; the top-level branch calls createHistoryCategoryMenu unconditionally.
			if(parent != null) {
				//現在ノード下にカテゴリ作成
				category = parent.addCategory(name);
				if(parent.menuItem != null) {
					mainForm.createHistoryCategoryMenu(parent.menuItem,category);
				}
			} else {
				//ルートにカテゴリ作成
				category = this.historyList.addCategory(name);
				mainForm.createHistoryCategoryMenu(category);
			}
			// The Tag links the new node to the model object, so later handlers on this node act
			// on that category.
			newNode.Tag = category;

			//TreeViewにノードの追加
			selectNode.Nodes.Add(newNode);

			//ファイルに保存
			this.historyList.saveToFile();

		}
		/// <summary>
		/// 切り取りを行う
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void CutFolderMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TreeNode selectNode = this.treeViewCategory.SelectedNode;

			// An empty selection and the root are both refused, so only a tagged category node can
			// reach the buffer; order code 0 makes the paste handlers treat it as a move.
			if(selectNode == null) {
				MessageDlgUtil.ShowErrorMessage(this,"カテゴリが選択されていません。");
				return;
			}
			if(selectNode.Tag == null) {
				MessageDlgUtil.ShowErrorMessage(this,"ルートカテゴリは切り取りできません。");
				return;
			}
			// If isRealiveCheck returns true for the selected category, the cut is refused and the
			// buffer keeps whatever it held before.
			if(((RealiveHistory)selectNode.Tag).isRealiveCheck()) {
				MessageDlgUtil.ShowErrorMessage(this,"実況中データを含むカテゴリの操作はできません。",
					 this.Text);
				return;
			}

			//切り取り情報
			buffer = new EditHistoryBuffer(selectNode,0);
		}
		/// <summary>
		/// 実況履歴の切り取りを行う
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void ItemCutMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TreeNode selectNode = this.treeViewHistory.SelectedNode;

			if(selectNode == null) {
				MessageDlgUtil.ShowErrorMessage(this,"実況履歴が選択されていません。");
				return;
			}
			// Besides the entry node, the category node selected right now is passed in; for cuts,
			// the paste handlers read buffer.ParentNode to find the list the entry is detached
			// from. Code 0 marks a cut.
			buffer = new EditHistoryBuffer(selectNode,this.treeViewCategory.SelectedNode,0);
		}
		/// <summary>
		/// フォルダのコピーを行う
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void CopyFolderMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TreeNode selectNode = this.treeViewCategory.SelectedNode;

			if(selectNode == null) {
				MessageDlgUtil.ShowErrorMessage(this,"カテゴリが選択されていません。");
				return;
			}
			if(selectNode.Tag == null) {
				MessageDlgUtil.ShowErrorMessage(this,"ルートカテゴリはコピーできません。");
				return;
			}
			// Same guards as cut; the buffer gets order code 1, which makes paste insert a clone
			// and leave the original in place.
			if(((RealiveHistory)selectNode.Tag).isRealiveCheck()) {
				MessageDlgUtil.ShowErrorMessage(this,"実況中データを含むカテゴリの操作はできません。");
				return;
			}

			//コピー情報
			buffer = new EditHistoryBuffer(selectNode,1);
		}
		/// <summary>
		/// 実況履歴のコピーを行う
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void ItemCopyMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TreeNode selectNode = this.treeViewHistory.SelectedNode;

			if(selectNode == null) {
				MessageDlgUtil.ShowErrorMessage(this,"実況履歴が選択されていません。");
				return;
			}
			// Order code 1: paste loads the entry if needed and adds a clone, leaving the original
			// where it is.
			buffer = new EditHistoryBuffer(selectNode,this.treeViewCategory.SelectedNode,1);
		}
		/// <summary>
		/// カテゴリの削除を行う
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void DeleteFolderMenuItem_Click(object sender, System.EventArgs e)
		{
			//選択ノードの検索
			System.Windows.Forms.TreeNode selectNode = this.treeViewCategory.SelectedNode;

			if(selectNode == null) {
				MessageDlgUtil.ShowErrorMessage(this,"カテゴリが選択されていません。");
				return;
			}
			if(selectNode.Tag == null) {
				MessageDlgUtil.ShowErrorMessage(this,"ルートカテゴリは削除できません。");
				return;
			}
			DalvoDex.overlay.data.RealiveHistory category = (DalvoDex.overlay.data.RealiveHistory)selectNode.Tag;
	
			// loadCategory runs before isRealiveCheck and before the confirmation; if it throws,
			// the user sees a load error and nothing has been changed.
			try {
				category.loadCategory();
			}
			catch {
				MessageDlgUtil.ShowErrorMessage(this,"カテゴリ情報のロードでエラーが発生しました。");
				return;
			}

			if(category.isRealiveCheck()) {
				MessageDlgUtil.ShowErrorMessage(this,"実況中データを含むカテゴリの操作はできません。");
				return;
			}

			// Only a Yes answer proceeds; any other result leaves the model, the menu and the tree
			// untouched.
			if(MessageDlgUtil.ShowConfirmMessage(this,"カテゴリを削除するとカテゴリ内の実況履歴も全て削除されます。"+
				"削除してもよろしいですか？","カテゴリの削除") == DialogResult.Yes) {
				// OKを押された場合の処理
				//選択ノードの親の検索
				System.Windows.Forms.TreeNode parentNode = selectNode.Parent;
				// The parent node's Tag decides which list owns the category: null means the
				// top-level historyList.
				DalvoDex.overlay.data.RealiveHistory parentCategory = 
					(DalvoDex.overlay.data.RealiveHistory)parentNode.Tag;

				//カテゴリ情報の削除
				category.remove();

				// Nested categories are detached from the parent's childs and removed through the
				// removeHistoryMenu overload that takes the parent's menuItem.
				if(parentCategory != null) {
					parentCategory.childs.Remove(category);

					//オーバーレイメニューからカテゴリ情報を削除/category削除
					mainForm.removeHistoryMenu(parentCategory.menuItem,category);

				} else {
					this.historyList.historyList.Remove(category);
					//オーバーレイメニューからカテゴリ情報を削除/category削除
					mainForm.removeHistoryMenu(category);
				}

				//表示の更新
				parentNode.Nodes.Remove(selectNode);

				//ファイルに保存
				this.historyList.saveToFile();

				// メッセージダイアログ表示
				MessageDlgUtil.ShowInfoMessage(this,"カテゴリを削除しました。");
			}

		}
		/// <summary>
		/// 実況履歴の削除を行う
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void ItemDeleteMenuItem_Click(object sender, System.EventArgs e)
		{
			//選択ノードの検索
			System.Windows.Forms.TreeNode selectNode = this.treeViewHistory.SelectedNode;

			if(selectNode == null) {
				MessageDlgUtil.ShowErrorMessage(this,"カテゴリが選択されていません。");
				return;
			}
			DalvoDex.overlay.data.RealiveHistory history = (DalvoDex.overlay.data.RealiveHistory)selectNode.Tag;
			// Loads the entry if it is not yet loaded, before isPlaying is read; a load failure
			// aborts before any confirmation.
			try{
				if(!history.isLoad){
					history.loadFromFile();
				}
			}
			catch {
				MessageDlgUtil.ShowErrorMessage(this,"実況履歴のロードでエラーが発生しました。");
				return;
			}
			//再生中の場合は削除できない
			if(history.isPlaying) {
				// Entries that are playing are refused before the confirmation dialog.
				MessageDlgUtil.ShowErrorMessage(this,"再生中の実況履歴は削除できません。", this.Text);
				return;
			}

			if(MessageDlgUtil.ShowConfirmMessage(this,selectNode.Text+"を削除してもよろしいですか？",
				"実況履歴の削除") == DialogResult.Yes) {
				// OKを押された場合の処理
				//選択ノードの親の検索
				System.Windows.Forms.TreeNode parentNode = this.treeViewCategory.SelectedNode;
				// The owning category is taken from the current left-pane selection, since the
				// right pane only shows that category's entries.
				if(parentNode == null) {
					parentNode = this.treeViewCategory.Nodes[ROOT_NODETEXT];
				}
				DalvoDex.overlay.data.RealiveHistory parentCategory = 
					(DalvoDex.overlay.data.RealiveHistory)parentNode.Tag;

				// history.remove runs first; then the entry is detached from its owning list and
				// overlay menu, and finally its node is removed and the list saved.
				history.remove();

				//リストから実況履歴の削除
				if(parentCategory != null) {
					parentCategory.childs.Remove(history);

					//オーバーレイメニューから履歴情報を削除/historyを削除
					mainForm.removeHistoryMenu(parentCategory.menuItem,history);

				} else {
					this.historyList.historyList.Remove(history);
					//オーバーレイメニューから履歴情報を削除/historyを削除
					mainForm.removeHistoryMenu(history);
				}

				//表示の更新
				treeViewHistory.Nodes.Remove(selectNode);
				//ファイルに保存
				this.historyList.saveToFile();

				// メッセージダイアログ表示
				MessageDlgUtil.ShowInfoMessage(this,history.realiveInfo.RealiveName+"を削除しました。");
			}

		}
		/// <summary>
		/// 貼りつけを行う
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void PasteFolderMenuItem_Click(object sender, System.EventArgs e)
		{
			// With nothing buffered, paste does nothing. A paste refused by the checks below
			// leaves the buffer intact so another target can be tried; only the live-data refusals
			// clear it.
			if(buffer==null) return;

			TreeNode targetNode = buffer.Target;
			DalvoDex.overlay.data.RealiveHistory targetCategory = (DalvoDex.overlay.data.RealiveHistory)targetNode.Tag;

			// For a copy, targetCategory is replaced by a clone after loading; from here on it
			// names the object to be inserted, which for a cut is the original itself.
			switch(targetCategory.dataType) {
				case RealiveDataType.category:
					// If isRealiveCheck returns true for the category, the paste is refused and
					// the buffer is cleared, so the category must be cut or copied again.
					if(targetCategory.isRealiveCheck()) {
						MessageDlgUtil.ShowErrorMessage(this,"実況中データを含むカテゴリの操作はできません。",
							 this.Text);
						buffer = null;
						return;
					}
					if(buffer.OrderType == 1) {
						targetCategory.loadCategory();
						targetCategory = targetCategory.clone();
					}
					break;
				case RealiveDataType.realive:
					// A single entry with isRealive set is refused in the same way, and the buffer
					// is cleared as well.
					if(targetCategory.isRealive) {
						MessageDlgUtil.ShowErrorMessage(this,"実況中データの操作はできません。",
							 this.Text);
						buffer = null;
						return;
					}
					if(buffer.OrderType == 1) {
						if(!targetCategory.isLoad) {
							targetCategory.loadFromFile();
						}
						targetCategory = targetCategory.clone();
					}
					break;
			}

			//選択の階層を見る
			System.Windows.Forms.TreeNode selectNode = this.treeViewCategory.SelectedNode;
			if(selectNode == null) {
				MessageDlgUtil.ShowErrorMessage(this,"カテゴリが選択されていません。");
				return;
			}
			DalvoDex.overlay.data.RealiveHistory selectCategory = (DalvoDex.overlay.data.RealiveHistory)selectNode.Tag;
			// A null selectCategory is the root. The object must not already be in the destination
			// list, which blocks pasting a cut item back where it came from.
			if(selectCategory == null) {
				//ルート
				if(this.historyList.historyList.Contains(targetCategory)) {
					MessageDlgUtil.ShowErrorMessage(this,"同一カテゴリに貼りつけることはできません。");
					return;
				}
			}
			else {
				if(selectCategory.childs.Contains(targetCategory)) {
					MessageDlgUtil.ShowErrorMessage(this,"同一カテゴリに貼りつけることはできません。");
					return;
				}
			}

			// TargetType 0 handles a category from the left pane, whose nodes are rebuilt with
			// cloneCategoryNode; TargetType 1 handles a single entry, added as one node in the
			// right pane.
			switch(buffer.TargetType) {
				case 0:
					// Pasting a category onto its own node is refused.
					if(selectNode == buffer.Target) {
						MessageDlgUtil.ShowErrorMessage(this,"コピーもしくは切り取り先のカテゴリに貼りつけることはできません。");
						return;
					}
					// For a cut only, a destination for which
					// isParentCatgeoryCheck(targetCategory) is true is refused, which is the case
					// the message names as a child of the cut category.
					if(buffer.OrderType == 0 && selectCategory != null && selectCategory.isParentCatgeoryCheck(targetCategory)) {
						MessageDlgUtil.ShowErrorMessage(this,"切り取りカテゴリの子カテゴリに貼りつけることはできません。");
						return;
					}

					// Name clashes are checked at the destination level: the selected category's
					// children, or the top-level list.
					if(selectCategory!=null){
						if(selectCategory.isCategoryNameCheck(targetCategory.categoryName)) {
							MessageDlgUtil.ShowErrorMessage(this,"対象カテゴリには同じ名称のカテゴリが既にあるので貼り付けできません。");
							return;
						}
					}
					else{
						if(this.historyList.isCategoryNameCheck(targetCategory.categoryName)) {
							MessageDlgUtil.ShowErrorMessage(this,"対象カテゴリには同じ名称のカテゴリが既にあるので貼り付けできません。");
							return;
						}
					}

					// menuItem is saved into oldMenuItem before setHistoryMenuItem runs, so the
					// cut branch below can still remove the old overlay entry. The owner link,
					// category, is set to the destination, or to null for the top level.
					if(selectCategory != null) {
						targetCategory.oldMenuItem = targetCategory.menuItem;
						selectCategory.childs.Add(targetCategory);
						targetCategory.category = selectCategory;
						mainForm.setHistoryMenuItem(targetCategory,selectCategory.menuItem);
					} else {
						targetCategory.oldMenuItem = targetCategory.menuItem;
						targetCategory.category = null;
						this.historyList.historyList.Add(targetCategory);
						mainForm.setHistoryMenuItem(targetCategory);
					}

					//対象Treeのコピー貼りつけ
					this.cloneCategoryNode(selectNode,targetCategory);

					//ファイル保存
					if(buffer.OrderType == 1) {
						//コピー時ファイル保存
						this.historyList.recreate(targetCategory);
					}
					// A cut detaches the original from its old parent, found as the buffered
					// node's tree parent; a null Tag on that parent means the top-level list. The
					// source node leaves the left tree only after the new nodes were built under
					// the destination.
					if(buffer.OrderType == 0) {
						//切り取り時は、移動前のカテゴリから削除する

						//親が、カテゴリの場合
						TreeNode parent = buffer.Target.Parent;
						RealiveHistory parentCategory = (RealiveHistory)parent.Tag;
						if(targetCategory.oldMenuItem != null) {
							//オーバーレイメニューから古い場所のカテゴリを削除
							if(parentCategory != null) {
								mainForm.removeHistoryMenu(parentCategory.menuItem,targetCategory.oldMenuItem);
							} else {
								mainForm.removeHistoryMenu(targetCategory.oldMenuItem);
							}
							targetCategory.oldMenuItem = null;
						}
						if(parentCategory != null) {
							parentCategory.childs.Remove(targetCategory);
						} else {
							this.historyList.historyList.Remove(targetCategory);
						}
						parent.Nodes.Remove(buffer.Target);
					}
					//バッファーの削除
					buffer.Terminate = true;

					break;
				// Entry paste: same attach steps as the category case, then one node carrying the
				// buffered node's text is appended to the right pane.
				case 1:
					if(selectCategory != null) {
						targetCategory.oldMenuItem = targetCategory.menuItem;
						selectCategory.childs.Add(targetCategory);
						targetCategory.category = selectCategory;
						mainForm.setHistoryMenuItem(targetCategory,selectCategory.menuItem);
					} else {
						targetCategory.oldMenuItem = targetCategory.menuItem;
						targetCategory.category = null;
						this.historyList.historyList.Add(targetCategory);
						mainForm.setHistoryMenuItem(targetCategory);
					}

					//対象Treeのコピー貼りつけ
					this.treeViewHistory.Nodes.Add(buffer.Target.Text).Tag = targetCategory;

					//ファイル保存
					if(buffer.OrderType == 1) {
						//コピー時ファイル保存
						this.historyList.recreate(targetCategory);
					}
					// For a cut, the old owner comes from buffer.ParentNode instead of a tree
					// parent, because entry nodes sit at the top level of the right pane.
					if(buffer.OrderType == 0) {
						//切り取り

						//親がカテゴリの場合
						RealiveHistory category = (RealiveHistory)buffer.ParentNode.Tag;
						if(category != null) {
							if(targetCategory.oldMenuItem != null) {
								//オーバーレイメニューから古い場所の項目を削除
								category.menuItem.DropDownItems.Remove(targetCategory.oldMenuItem);
								targetCategory.oldMenuItem = null;
							}
							category.childs.Remove(targetCategory);
						} else {
							if(targetCategory.oldMenuItem != null) {
								mainForm.removeHistoryMenu(targetCategory.oldMenuItem);
								targetCategory.oldMenuItem = null;
							}
							this.historyList.historyList.Remove(targetCategory);
						}
					}
					//バッファーの削除
					buffer.Terminate = true;

					break;
			}

			//バッファーの削除
			if(buffer.Terminate) {
				buffer = null;
			}

			//ファイルに保存
			this.historyList.saveToFile();
		}
		#region cloneCategoryNode カテゴリノードのクローン作成

		/// <summary>
		/// カテゴリノードのクローン作成
		/// </summary>
		/// <param name="parentNode">親TreeNode</param>
		/// <param name="realiveHistory">RealiveHistory</param>
		private void cloneCategoryNode(TreeNode parentNode,RealiveHistory realiveHistory) {
			//コピーノードの作成
			TreeNode newNode = parentNode.Nodes.Add(realiveHistory.categoryName);
			// The subtree is rebuilt from the model instead of copying TreeNodes, so the new Tags
			// point at the inserted object, which is a clone when copying.
			newNode.Tag = realiveHistory;

			// Only category children get nodes; entries stay in the model and appear in the right
			// pane when their category is selected.
			foreach(RealiveHistory childHistory in realiveHistory.childs) {
				if(childHistory.dataType == RealiveDataType.category) {
					//子カテゴリのクローン
					cloneCategoryNode(newNode,childHistory);
				}
			}
		}
		#endregion

		/// <summary>
		/// Validates a category rename, then applies it to the main window's counterpart, to the
		/// model and to the overlay menu, and saves.
		/// </summary>
		private void treeViewCategory_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			RealiveHistory parentCategory = null;
			// Label is null when the edit ends without a new text, so nothing is saved.
			if(e.Label == null) {
				e.CancelEdit = true;
				return;
			}
			// Names that are only whitespace are refused; for example, "  " trims to length 0.
			if(e.Label.Trim().Length == 0) {
				MessageDlgUtil.ShowErrorMessage(this,"カテゴリの名前が指定されていません。");
				e.CancelEdit = true;
				return;
			}

			// ノードの名前を変更する。
			DalvoDex.overlay.data.RealiveHistory category = (DalvoDex.overlay.data.RealiveHistory)e.Node.Tag;
			// The parent node decides which level the clash check runs against; a null parent Tag
			// falls through to the top-level list.
			TreeNode parentNode = e.Node.Parent;
			if(parentNode != null) {
				parentCategory = (DalvoDex.overlay.data.RealiveHistory)parentNode.Tag;
			}
			if(parentCategory != null) {
				// The category being renamed is passed as the second argument here, unlike the
				// one-argument call in NewFolderMenuItem_Click.
				if(parentCategory.isCategoryNameCheck(e.Label,category)) {
					MessageDlgUtil.ShowErrorMessage(this,"既にある名称のカテゴリもしくは実況履歴の名称に変更できません。");
					e.CancelEdit = true;
					return;
				}
			} else {
				if(this.historyList.isCategoryNameCheck(e.Label,category)) {
					MessageDlgUtil.ShowErrorMessage(this,"既にある名称のカテゴリもしくは実況履歴の名称に変更できません。");
					e.CancelEdit = true;
					return;
				}
			}

			//カテゴリ名称の変更
			if(category != null) {

				// メインウィンドウカテゴリの表示更新
				RealiveInfo convCategory = this.historyList.realiveList.convertCategory(category,false);

				// convertCategory maps the history category to a counterpart in realiveList; when
				// one is returned, its name and its node in the main window's tree are renamed
				// too.
				if(convCategory!=null) {
					convCategory.categoryName = e.Label;
					//メインウィンドウのカテゴリTreeViewの表示更新
					TreeNode mainTreeViewNode = mainForm.getCategoryTreeNode(convCategory,false);
					if(mainTreeViewNode != null) {
						mainTreeViewNode.Text = convCategory.categoryName;
					}
				}

				// 履歴のカテゴリ名称変更
				category.categoryName = e.Label;

				//オーバーレイメニューの変更
				if(category.menuItem != null) {
					// Keeps the overlay menu label in step with the new name.
					category.menuItem.Text = e.Label;
				}
			}

			//編集を確定する
			e.CancelEdit = false;
			// CancelEdit false lets the TreeView keep the typed label, which now matches the saved
			// model.
			this.historyList.saveToFile();
		}
		/// <summary>
		/// 実況履歴の移動を行う
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void ItemPasteMenuItem_Click(object sender, System.EventArgs e)
		{
			// Paste from the entry menu; it accepts both buffered categories (TargetType 0) and
			// entries (TargetType 1) and follows the same attach, rebuild and detach order as
			// PasteFolderMenuItem_Click.
			if(buffer==null) return;

			TreeNode targetNode = buffer.Target;
			DalvoDex.overlay.data.RealiveHistory historyItem = (DalvoDex.overlay.data.RealiveHistory)targetNode.Tag;
			TreeNode selectNode = treeViewCategory.SelectedNode;
			if(selectNode == null) {
				MessageDlgUtil.ShowErrorMessage(this,"カテゴリが選択されていません。");
				return;
			}
			DalvoDex.overlay.data.RealiveHistory selectItem = (DalvoDex.overlay.data.RealiveHistory)selectNode.Tag;
			switch(buffer.TargetType) {
				case 0:
					// For a copy the category is loaded and cloned before the duplicate check, so
					// the check sees the clone.
					if(buffer.OrderType == 1) {
						historyItem.loadCategory();
						historyItem = historyItem.clone();
					}

					//対象カテゴリに既に対象アイテムが存在しているかチェック
					if(selectItem == null) {
						//ルート
						if(this.historyList.historyList.Contains(historyItem)) {
							MessageDlgUtil.ShowErrorMessage(this,"同一カテゴリに貼りつけることはできません。");
							return;
						}
					}
					else {
						if(selectItem.childs.Contains(historyItem)) {
							MessageDlgUtil.ShowErrorMessage(this,"同一カテゴリに貼りつけることはできません。");
							return;
						}
					}
					if(selectNode == buffer.Target) {
						MessageDlgUtil.ShowErrorMessage(this,"コピーもしくは切り取り先のカテゴリに貼りつけることはできません。");
						return;
					}
					// A cut whose destination satisfies isParentCatgeoryCheck(historyItem) is
					// refused; a copy skips this test.
					if(buffer.OrderType == 0 && selectItem != null && selectItem.isParentCatgeoryCheck(historyItem)) {
						MessageDlgUtil.ShowErrorMessage(this,"切り取りカテゴリの子カテゴリに貼りつけることはできません。");
						return;
					}
					// oldMenuItem is captured before setHistoryMenuItem so the cut branch can
					// still remove the old overlay entry.
					if(selectItem != null) {
						historyItem.oldMenuItem = historyItem.menuItem;
						selectItem.childs.Add(historyItem);
						mainForm.setHistoryMenuItem(historyItem,selectItem.menuItem);
					} else {
						historyItem.oldMenuItem = historyItem.menuItem;
						this.historyList.historyList.Add(historyItem);
						mainForm.setHistoryMenuItem(historyItem);
					}

					//対象Treeのコピー貼りつけ
					this.cloneCategoryNode(selectNode,historyItem);

					//ファイル保存
					if(buffer.OrderType == 1) {
						//コピー時ファイル保存
						this.historyList.recreate(historyItem);
					}
					// A cut detaches the category from its buffered node's tree parent and then
					// removes that node from the left tree.
					if(buffer.OrderType == 0) {
						//切り取り

						//親がカテゴリの場合
						TreeNode parent = buffer.Target.Parent;
						RealiveHistory parentItem = (RealiveHistory)parent.Tag;
						if(historyItem.oldMenuItem != null) {
							if(parentItem != null) {
								mainForm.removeHistoryMenu(parentItem.menuItem,historyItem.oldMenuItem);
							} else {
								mainForm.removeHistoryMenu(historyItem.oldMenuItem);
							}
							historyItem.oldMenuItem = null;
						}
						if(parentItem != null) {
							parentItem.childs.Remove(historyItem);
						} else {
							this.historyList.historyList.Remove(historyItem);
						}

						parent.Nodes.Remove(buffer.Target);
					}

					//バッファーの削除
					buffer.Terminate = true;

					break;
				case 1:
					// The entry is loaded only when isLoad is false, then cloned, so a copy never
					// shares the original object.
					if(buffer.OrderType == 1) {
						if(!historyItem.isLoad) {
							historyItem.loadFromFile();
						}
						historyItem = historyItem.clone();
					}
					//対象カテゴリに既に対象アイテムが存在しているかチェック
					if(selectItem == null) {
						//ルート
						if(this.historyList.historyList.Contains(historyItem)) {
							MessageDlgUtil.ShowErrorMessage(this,"同一カテゴリに貼りつけることはできません。");
							return;
						}
					}
					else {
						if(selectItem.childs.Contains(historyItem)) {
							MessageDlgUtil.ShowErrorMessage(this,"同一カテゴリに貼りつけることはできません。");
							return;
						}
					}

					// Same attach steps as the category case, and the owner link is set to the
					// destination or to null.
					if(selectItem != null) {
						historyItem.oldMenuItem = historyItem.menuItem;
						selectItem.childs.Add(historyItem);
						historyItem.category = selectItem;
						mainForm.setHistoryMenuItem(historyItem,selectItem.menuItem);
					} else {
						historyItem.oldMenuItem = historyItem.menuItem;
						historyItem.category = null;
						this.historyList.historyList.Add(historyItem);
						mainForm.setHistoryMenuItem(historyItem);
					}

					//対象Treeのコピー貼りつけ
					this.treeViewHistory.Nodes.Add(buffer.Target.Text).Tag = historyItem;

					//ファイル保存
					if(buffer.OrderType == 1) {
						//コピー時ファイル保存
						this.historyList.recreate(historyItem);
					}

					// The old owner comes from buffer.ParentNode; nested owners lose the old menu
					// item from their DropDownItems, and top-level ones lose it through
					// mainForm.removeHistoryMenu.
					if(buffer.OrderType == 0) {
						//切り取り時は、移動前のカテゴリから削除する
						RealiveHistory category = (RealiveHistory)buffer.ParentNode.Tag;
						if(category != null) {
							if(historyItem.oldMenuItem != null) {
								category.menuItem.DropDownItems.Remove(historyItem.oldMenuItem);
								historyItem.oldMenuItem = null;
							}
							category.childs.Remove(historyItem);
						} else {
							if(historyItem.oldMenuItem != null) {
								mainForm.removeHistoryMenu(historyItem.oldMenuItem);
								historyItem.oldMenuItem = null;
							}
							this.historyList.historyList.Remove(historyItem);
						}
					}
					//バッファーの削除
					buffer.Terminate = true;

					break;
			}

			//バッファーの削除
			if(buffer.Terminate) {
				buffer = null;
			}

			//ファイルに保存
			this.historyList.saveToFile();
		}

		/// <summary>
		/// カテゴリの順序を１つあげる
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void upFolderMenuItem_Click(object sender, System.EventArgs e)
		{
			//選択ノードの検索
			TreeNode selectNode = this.treeViewCategory.SelectedNode;

			if(selectNode == null) {
				MessageDlgUtil.ShowErrorMessage(this,"カテゴリが選択されていません。");
				return;
			}
			DalvoDex.overlay.data.RealiveHistory category = (DalvoDex.overlay.data.RealiveHistory)selectNode.Tag;
			// The root node carries no model object, so it cannot be moved.
			if(category == null) {
				MessageDlgUtil.ShowErrorMessage(this,"ルートカテゴリは移動できません。");
				return;
			}

			//選択ノードの親の検索
			TreeNode parentNode = selectNode.Parent;
			// parentNode exists because only the root has a null Tag, and the root was rejected
			// above.
			DalvoDex.overlay.data.RealiveHistory parentCategory = (DalvoDex.overlay.data.RealiveHistory)parentNode.Tag;

			//ノードの順序
			int index = parentNode.Nodes.IndexOf(selectNode);
			// Already first: nothing moves and nothing is saved.
			if(index == 0) {
				//最初だったら戻る
				return;
			}

			//1つ前のノードのカテゴリを取得する
			RealiveHistory preCategory = (RealiveHistory)parentNode.Nodes[index-1].Tag;

			//現在ノードを削除し、現在の位置-1の位置に再作成する
			parentNode.Nodes.Remove(selectNode);

			// Remove, then Insert(index-1): from index 2 the node goes to 1, ahead of preCategory,
			// which was read from index-1 before the removal.
			parentNode.Nodes.Insert(index-1,selectNode);

			//順序を一つ上げる
			if(parentCategory != null) {
				//カテゴリのメニューを上げる
				parentCategory.upItem(category,preCategory);
			} else {
				// A null parent Tag means the top level, so the top-level list is reordered with
				// the same neighbour the tree used.
				this.historyList.upItem(category,preCategory);
			}

			//ファイルに保存
			this.historyList.saveToFile();
		}
		/// <summary>
		/// カテゴリの順序を１つ下げる
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void DownFolderMenuItem_Click(object sender, System.EventArgs e)
		{
			//選択ノードの検索
			TreeNode selectNode = this.treeViewCategory.SelectedNode;

			if(selectNode == null) {
				MessageDlgUtil.ShowErrorMessage(this,"カテゴリが選択されていません。");
				return;
			}
			DalvoDex.overlay.data.RealiveHistory category = (DalvoDex.overlay.data.RealiveHistory)selectNode.Tag;
			if(category == null) {
				MessageDlgUtil.ShowErrorMessage(this,"ルートカテゴリは移動できません。");
				return;
			}

			//選択ノードの親の検索
			TreeNode parentNode = selectNode.Parent;
			DalvoDex.overlay.data.RealiveHistory parentCategory = (DalvoDex.overlay.data.RealiveHistory)parentNode.Tag;

			//ノードの順序
			int index = parentNode.Nodes.IndexOf(selectNode);
			// Already last: with 3 siblings, index 2 ends the handler here.
			if(index == parentNode.Nodes.Count-1) {
				//最後だったら戻る
				return;
			}

			//1つ後のノードのカテゴリを取得する
			RealiveHistory folDat = (RealiveHistory)parentNode.Nodes[index+1].Tag;

			//現在ノードを削除し、現在の位置+1の位置に再作成する
			parentNode.Nodes.Remove(selectNode);

			// After Remove, the node that was at index+1 slides down to index; inserting at
			// index+1 puts the selected node just after it, so among three siblings index 0
			// becomes 1.
			parentNode.Nodes.Insert(index+1,selectNode);

			//順序を一つ下げる
			if(parentCategory != null) {
				//カテゴリのメニューを下げる
				parentCategory.downItem(category,folDat);
			} else {
				this.historyList.downItem(category,folDat);
			}

			//ファイルに保存
			this.historyList.saveToFile();
		}
		/// <summary>
		/// 実況履歴の順序を１つあげる
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void UpItemMenuItem_Click(object sender, System.EventArgs e)
		{
			//選択カテゴリの検索
			DalvoDex.overlay.data.RealiveHistory categoryDat = null;
			// The owning category comes from the left-pane selection; no selection or a null Tag
			// reorders the top-level list.
			TreeNode selectNode = this.treeViewCategory.SelectedNode;
			if(selectNode != null) {
				categoryDat = (DalvoDex.overlay.data.RealiveHistory)selectNode.Tag;
			}

			//選択ノードの検索
			TreeNode targetNode = this.treeViewHistory.SelectedNode;
			if(targetNode == null) {
				MessageDlgUtil.ShowErrorMessage(this,"実況履歴が選択されていません。");
				return;
			}

			DalvoDex.overlay.data.RealiveHistory targetItem = (DalvoDex.overlay.data.RealiveHistory)targetNode.Tag;

			//ノードの順序
			int index = this.treeViewHistory.Nodes.IndexOf(targetNode);
			// Already first: nothing moves and nothing is saved.
			if(index == 0) {
				//最初だったら戻る
				return;
			}

			//1つ前のノードの実況履歴を取得する
			RealiveHistory preItem =(RealiveHistory)treeViewHistory.Nodes[index-1].Tag;

			//現在ノードを削除し、現在の位置-1の位置に再作成する
			this.treeViewHistory.Nodes.Remove(targetNode);

			// Same remove-and-insert step as the category move: from index 3 the node goes to 2,
			// and preItem is the entry that was at 2.
			this.treeViewHistory.Nodes.Insert(index-1,targetNode);

			//順序を一つ上げる
			if(categoryDat != null) {
				//カテゴリのメニューを上げる
				categoryDat.upItem(targetItem,preItem);
			} else {
				this.historyList.upItem(targetItem,preItem);
			}

			//ファイルに保存
			this.historyList.saveToFile();
		}
		/// <summary>
		/// 実況履歴の順序を１つ下げる
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void DownItemMenuItem_Click(object sender, System.EventArgs e)
		{
			//選択カテゴリの検索
			DalvoDex.overlay.data.RealiveHistory categoryDat = null;
			TreeNode selectNode = this.treeViewCategory.SelectedNode;
			if(selectNode != null) {
				categoryDat = (DalvoDex.overlay.data.RealiveHistory)selectNode.Tag;
			}

			//選択ノードの検索
			TreeNode targetNode = this.treeViewHistory.SelectedNode;
			if(targetNode == null) {
				MessageDlgUtil.ShowErrorMessage(this,"実況履歴が選択されていません。");
				return;
			}

			DalvoDex.overlay.data.RealiveHistory targetItem = (DalvoDex.overlay.data.RealiveHistory)targetNode.Tag;

			//ノードの順序
			int index = this.treeViewHistory.Nodes.IndexOf(targetNode);
			// Last entry: no move. With 4 entries, index 3 stops here.
			if(index == this.treeViewHistory.Nodes.Count-1) {
				//最後だったら戻る
				return;
			}

			//1つ後のノードの実況履歴を取得する
			RealiveHistory folDat =(RealiveHistory)treeViewHistory.Nodes[index+1].Tag;

			//現在ノードを削除し、現在の位置+1の位置に再作成する
			treeViewHistory.Nodes.Remove(targetNode);

			// Inserting at index+1 after the removal places the entry just behind its former
			// successor, folDat.
			treeViewHistory.Nodes.Insert(index+1,targetNode);

			//順序を一つ下げる
			if(categoryDat != null) {
				//カテゴリのメニューを下げる
				categoryDat.downItem(targetItem,folDat);
			} else {
				this.historyList.downItem(targetItem,folDat);
			}

			//ファイルに保存
			this.historyList.saveToFile();
		}
		/// <summary>
		/// 実況履歴の編集を行う
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void ItemEditMenuItem_Click(object sender, System.EventArgs e)
		{
			//選択ノードの検索
			System.Windows.Forms.TreeNode selectNode = this.treeViewHistory.SelectedNode;

			if(selectNode == null) {
				MessageDlgUtil.ShowErrorMessage(this,"実況履歴が選択されていません。");
				return;
			}
			DalvoDex.overlay.data.RealiveHistory history = (DalvoDex.overlay.data.RealiveHistory)selectNode.Tag;
			// The entry is loaded only if needed; a load failure aborts before the playing check
			// and the dialog.
			try{
				if(!history.isLoad){
					history.loadFromFile();
				}
			}
			catch {
				MessageDlgUtil.ShowErrorMessage(this,"実況履歴のロードでエラーが発生しました。");
				return;
			}
			//再生中の場合は編集できない
			if(history.isPlaying) {
				MessageDlgUtil.ShowErrorMessage(this,"再生中の実況履歴の編集はできません。", this.Text);
				return;
			}

			//選択ノードの親の検索
			System.Windows.Forms.TreeNode parentNode = this.treeViewCategory.SelectedNode;
			if(parentNode != null) {
				DalvoDex.overlay.data.RealiveHistory parentCategory = 
					(DalvoDex.overlay.data.RealiveHistory)parentNode.Tag;
			}

			// The dialog receives the history object. After OK, the node and the overlay menu take
			// the name from history.realiveInfo, and the entry is saved with its own saveToFile,
			// not the list's.
			EditHistoryDlg editDlg = new EditHistoryDlg(history,mainForm);
			DialogResult result = editDlg.ShowDialog();
			if(result == DialogResult.OK) {

				//表示の更新
				selectNode.Text = history.realiveInfo.RealiveName;
				//オーバーレイメニューを編集する
				if(history.menuItem != null) {
					history.menuItem.Text = history.realiveInfo.RealiveName;
				}

				//ファイルに保存
				history.saveToFile();
			}
		}

		/// <summary>
		/// フォルダコンテキストメニューオープン
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void folderContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//無効項目の表示切替
			//メニューの切り替え
			for(int i=0;i<this.contextMenuCategory.Items.Count;i++) {
				// Every item is re-enabled first and then disabled by the tests below, so state
				// from a previous opening does not carry over.
				this.contextMenuCategory.Items[i].Enabled = true;
			}
			if(this.treeViewCategory.SelectedNode == null) {
				this.NewFolderMenuItem.Enabled = false;
				this.CutFolderMenuItem.Enabled = false;
				this.CopyFolderMenuItem.Enabled = false;
				this.PasteFolderMenuItem.Enabled = false;
				this.DeleteFolderMenuItem.Enabled = false;
				this.upFolderMenuItem.Enabled = false;
				this.DownFolderMenuItem.Enabled = false;
			}
			// With the root selected (null Tag), only new category and paste remain, and paste
			// only when something is buffered.
			if(this.treeViewCategory.SelectedNode.Tag == null) {
				this.CutFolderMenuItem.Enabled = false;
				this.CopyFolderMenuItem.Enabled = false;
				this.PasteFolderMenuItem.Enabled = this.buffer!=null;
				this.DeleteFolderMenuItem.Enabled = false;
				this.upFolderMenuItem.Enabled = false;
				this.DownFolderMenuItem.Enabled = false;
			}
			// Final override: paste is disabled whenever the buffer is empty, whatever the tests
			// above set.
			if(buffer == null) {
				this.PasteFolderMenuItem.Enabled = false;
			}
		}
		/// <summary>
		/// 項目コンテキストメニューオープン
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void itemContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//無効項目の表示切替
			//メニューの切り替え
			for(int i=0;i<this.itemContextMenuStrip.Items.Count;i++) {
				// Every item is re-enabled first, then disabled by the tests below.
				this.itemContextMenuStrip.Items[i].Enabled = true;
			}
			// With no entry selected, only property, package and paste stay enabled, and paste
			// only with a buffer.
			if(this.treeViewHistory.SelectedNode == null) {
				this.ItemEditMenuItem.Enabled = false;
				this.ItemCutMenuItem.Enabled = false;
				this.ItemCopyMenuItem.Enabled = false;
				this.ItemPasteMenuItem.Enabled = this.buffer!=null;
				this.ItemDeleteMenuItem.Enabled = false;
				this.UpItemMenuItem.Enabled = false;
				this.DownItemMenuItem.Enabled = false;
			}
			if(buffer == null) {
				this.ItemPasteMenuItem.Enabled = false;
			}
		}

		#endregion

		/// <summary>
		/// フォルダ名編集前
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void treeViewCategory_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			DalvoDex.overlay.data.RealiveHistory category = (DalvoDex.overlay.data.RealiveHistory)e.Node.Tag;

			// Only the root node has a null Tag, so this stops the root from being renamed.
			if(category == null) {
				MessageDlgUtil.ShowErrorMessage(this,"実況履歴の名前は編集できません。");
				e.CancelEdit = true;
				return;
			}
		}
		#region mnuProperty_Click 実況履歴のプロパティ


		/// <summary>
		/// 実況履歴のプロパティ
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void mnuProperty_Click(object sender, System.EventArgs e)
		{
			//選択ノードの検索
			System.Windows.Forms.TreeNode selectNode = this.treeViewHistory.SelectedNode;

			if(selectNode == null) {
				MessageDlgUtil.ShowErrorMessage(this,"実況履歴が選択されていません。", this.Text);
				return;
			}
			DalvoDex.overlay.data.RealiveHistory history = (DalvoDex.overlay.data.RealiveHistory)selectNode.Tag;
			// Loading and showing the dialog share one try, so an exception from either shows a
			// single error.
			try{
				if(!history.isLoad){
					history.loadFromFile();
				}
				RealivePropertyForm dialog = new RealivePropertyForm(history);
				dialog.ShowDialog();
			}
			catch {
				MessageDlgUtil.ShowErrorMessage(this,"実況履歴のプロパティ表示中にエラーが発生しました。");
				return;
			}

		}
		#endregion

		#region ItemMenuCreatePackage_Click 実況履歴パッケージの作成を行う

		/// <summary>
		/// 実況履歴パッケージの作成を行う
		/// </summary>
		/// <param name="sender">イベント発生イベントソース</param>
		/// <param name="e">イベントハンドラ</param>
		private void ItemMenuCreatePackage_Click(object sender, System.EventArgs e)
		{
			//選択ノードの検索
			System.Windows.Forms.TreeNode selectNode = this.treeViewHistory.SelectedNode;

			if(selectNode == null) {
				MessageDlgUtil.ShowErrorMessage(this,"実況履歴が選択されていません。", this.Text);
				return;
			}
			DalvoDex.overlay.data.RealiveHistory history = (DalvoDex.overlay.data.RealiveHistory)selectNode.Tag;
			// The outer try covers loading, the error check and the dialog; the inner try around
			// createPackage reports its own failure.
			try{
				if(!history.isLoad){
					history.loadFromFile();
				}
				// Entries flagged by isErrorRealive are refused before the package dialog opens.
				if(RealiveUtils.isErrorRealive(history)) {
					MessageDlgUtil.ShowErrorMessage(this,"この実況履歴はパッケージ作成できません。", this.Text);
					return;
				}


				RealivePackageDlg dialog = new RealivePackageDlg();
				// Only OK continues; the package settings come from dialog.recordPackageInfo.
				DialogResult result = dialog.ShowDialog(this);
				if(result == DialogResult.OK) {
					try {
						RecordPackageInfo info = dialog.recordPackageInfo;
						history.createPackage(info);

						//正常終了メッセージ
						MessageDlgUtil.ShowInfoMessage("実況履歴パッケージを作成しました。",this.Text);
					}
					catch {
						MessageDlgUtil.ShowErrorMessage(this,"実況履歴作成中にエラーが発生しました。", this.Text);
						return;
					}
				}
			}
			catch {
				MessageDlgUtil.ShowErrorMessage(this,"実況履歴パッケージ作成中にエラーが発生しました。");
				return;
			}

		}
		#endregion

		private void mnuHelp_Click(object sender, System.EventArgs e)
		{
		
		}
		#region Disposeメソッド - 使用されているリソースすべてをクリーンアップする
		/// <summary>
		/// 使用されているリソースすべてをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds the context menus created with it in InitializeComponent, so
			// disposing it releases them along with the form.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。 
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.treeViewCategory = new System.Windows.Forms.TreeView();
			this.contextMenuCategory = new System.Windows.Forms.ContextMenuStrip(components);
			this.NewFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.CutFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CopyFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.PasteFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.DeleteFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.upFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DownFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewHistory = new System.Windows.Forms.TreeView();
			this.itemContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(components);
			this.mnuProperty = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.ItemMenuCreatePackage = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.ItemEditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ItemCutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ItemCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ItemPasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.ItemDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.UpItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DownItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.FileStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CloseStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.contextMenuCategory.SuspendLayout();
			this.itemContextMenuStrip.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 26);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.treeViewCategory);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.treeViewHistory);
			this.splitContainer1.Size = new System.Drawing.Size(732, 576);
			this.splitContainer1.SplitterDistance = 244;
			this.splitContainer1.TabIndex = 0;
			// 
			// treeViewCategory
			// 
			this.treeViewCategory.ContextMenuStrip = this.contextMenuCategory;
			this.treeViewCategory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewCategory.HideSelection = false;
			this.treeViewCategory.LabelEdit = true;
			this.treeViewCategory.Location = new System.Drawing.Point(0, 0);
			this.treeViewCategory.Name = "treeViewCategory";
			this.treeViewCategory.Size = new System.Drawing.Size(244, 576);
			this.treeViewCategory.TabIndex = 0;
			this.treeViewCategory.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewCategory_BeforeLabelEdit);
			this.treeViewCategory.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewCategory_AfterLabelEdit);
			this.treeViewCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCategory_AfterSelect);
			// 
			// contextMenuCategory
			// 
			this.contextMenuCategory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewFolderMenuItem,
            this.toolStripMenuItem1,
            this.CutFolderMenuItem,
            this.CopyFolderMenuItem,
            this.PasteFolderMenuItem,
            this.toolStripMenuItem2,
            this.DeleteFolderMenuItem,
            this.toolStripMenuItem4,
            this.upFolderMenuItem,
            this.DownFolderMenuItem});
			this.contextMenuCategory.Name = "folderContextMenuStrip";
			this.contextMenuCategory.Size = new System.Drawing.Size(187, 176);
			this.contextMenuCategory.Opening += new System.ComponentModel.CancelEventHandler(this.folderContextMenuStrip_Opening);
			// 
			// NewFolderMenuItem
			// 
			this.NewFolderMenuItem.Name = "NewFolderMenuItem";
			this.NewFolderMenuItem.Size = new System.Drawing.Size(186, 22);
			this.NewFolderMenuItem.Text = "新しいカテゴリ(&F)";
			this.NewFolderMenuItem.Click += new System.EventHandler(this.NewFolderMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(183, 6);
			// 
			// CutFolderMenuItem
			// 
			this.CutFolderMenuItem.Name = "CutFolderMenuItem";
			this.CutFolderMenuItem.Size = new System.Drawing.Size(186, 22);
			this.CutFolderMenuItem.Text = "切り取り(&T)";
			this.CutFolderMenuItem.Click += new System.EventHandler(this.CutFolderMenuItem_Click);
			// 
			// CopyFolderMenuItem
			// 
			this.CopyFolderMenuItem.Name = "CopyFolderMenuItem";
			this.CopyFolderMenuItem.Size = new System.Drawing.Size(186, 22);
			this.CopyFolderMenuItem.Text = "コピー(&C)";
			this.CopyFolderMenuItem.Click += new System.EventHandler(this.CopyFolderMenuItem_Click);
			// 
			// PasteFolderMenuItem
			// 
			this.PasteFolderMenuItem.Name = "PasteFolderMenuItem";
			this.PasteFolderMenuItem.Size = new System.Drawing.Size(186, 22);
			this.PasteFolderMenuItem.Text = "貼りつけ(&P)";
			this.PasteFolderMenuItem.Click += new System.EventHandler(this.PasteFolderMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(183, 6);
			// 
			// DeleteFolderMenuItem
			// 
			this.DeleteFolderMenuItem.Name = "DeleteFolderMenuItem";
			this.DeleteFolderMenuItem.Size = new System.Drawing.Size(186, 22);
			this.DeleteFolderMenuItem.Text = "削除(&D)";
			this.DeleteFolderMenuItem.Click += new System.EventHandler(this.DeleteFolderMenuItem_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(183, 6);
			// 
			// upFolderMenuItem
			// 
			this.upFolderMenuItem.Name = "upFolderMenuItem";
			this.upFolderMenuItem.Size = new System.Drawing.Size(186, 22);
			this.upFolderMenuItem.Text = "順序を1つ上げる(&U)";
			this.upFolderMenuItem.Click += new System.EventHandler(this.upFolderMenuItem_Click);
			// 
			// DownFolderMenuItem
			// 
			this.DownFolderMenuItem.Name = "DownFolderMenuItem";
			this.DownFolderMenuItem.Size = new System.Drawing.Size(186, 22);
			this.DownFolderMenuItem.Text = "順序を1つ下げる(&O)";
			this.DownFolderMenuItem.Click += new System.EventHandler(this.DownFolderMenuItem_Click);
			// 
			// treeViewHistory
			// 
			this.treeViewHistory.ContextMenuStrip = this.itemContextMenuStrip;
			this.treeViewHistory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewHistory.HideSelection = false;
			this.treeViewHistory.Location = new System.Drawing.Point(0, 0);
			this.treeViewHistory.Name = "treeViewHistory";
			this.treeViewHistory.ShowLines = false;
			this.treeViewHistory.ShowRootLines = false;
			this.treeViewHistory.Size = new System.Drawing.Size(484, 576);
			this.treeViewHistory.TabIndex = 0;
			// 
			// itemContextMenuStrip
			// 
			this.itemContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuProperty,
            this.toolStripSeparator2,
            this.ItemMenuCreatePackage,
            this.toolStripSeparator3,
            this.ItemEditMenuItem,
            this.ItemCutMenuItem,
            this.ItemCopyMenuItem,
            this.ItemPasteMenuItem,
            this.toolStripMenuItem3,
            this.ItemDeleteMenuItem,
            this.toolStripMenuItem5,
            this.UpItemMenuItem,
            this.DownItemMenuItem});
			this.itemContextMenuStrip.Name = "itemContextMenuStrip";
			this.itemContextMenuStrip.Size = new System.Drawing.Size(238, 248);
			this.itemContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.itemContextMenuStrip_Opening);
			// 
			// mnuProperty
			// 
			this.mnuProperty.Name = "mnuProperty";
			this.mnuProperty.Size = new System.Drawing.Size(237, 22);
			this.mnuProperty.Text = "プロパティ";
			this.mnuProperty.Click += new System.EventHandler(this.mnuProperty_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(234, 6);
			// 
			// ItemMenuCreatePackage
			// 
			this.ItemMenuCreatePackage.Name = "ItemMenuCreatePackage";
			this.ItemMenuCreatePackage.Size = new System.Drawing.Size(237, 22);
			this.ItemMenuCreatePackage.Text = "実況履歴パッケージの作成(&F)";
			this.ItemMenuCreatePackage.Click += new System.EventHandler(this.ItemMenuCreatePackage_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(234, 6);
			// 
			// ItemEditMenuItem
			// 
			this.ItemEditMenuItem.Name = "ItemEditMenuItem";
			this.ItemEditMenuItem.Size = new System.Drawing.Size(237, 22);
			this.ItemEditMenuItem.Text = "編集(&E)";
			this.ItemEditMenuItem.Click += new System.EventHandler(this.ItemEditMenuItem_Click);
			// 
			// ItemCutMenuItem
			// 
			this.ItemCutMenuItem.Name = "ItemCutMenuItem";
			this.ItemCutMenuItem.Size = new System.Drawing.Size(237, 22);
			this.ItemCutMenuItem.Text = "切り取り(&T)";
			this.ItemCutMenuItem.Click += new System.EventHandler(this.ItemCutMenuItem_Click);
			// 
			// ItemCopyMenuItem
			// 
			this.ItemCopyMenuItem.Name = "ItemCopyMenuItem";
			this.ItemCopyMenuItem.Size = new System.Drawing.Size(237, 22);
			this.ItemCopyMenuItem.Text = "コピー(&C)";
			this.ItemCopyMenuItem.Click += new System.EventHandler(this.ItemCopyMenuItem_Click);
			// 
			// ItemPasteMenuItem
			// 
			this.ItemPasteMenuItem.Name = "ItemPasteMenuItem";
			this.ItemPasteMenuItem.Size = new System.Drawing.Size(237, 22);
			this.ItemPasteMenuItem.Text = "貼りつけ(&P)";
			this.ItemPasteMenuItem.Click += new System.EventHandler(this.ItemPasteMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(234, 6);
			// 
			// ItemDeleteMenuItem
			// 
			this.ItemDeleteMenuItem.Name = "ItemDeleteMenuItem";
			this.ItemDeleteMenuItem.Size = new System.Drawing.Size(237, 22);
			this.ItemDeleteMenuItem.Text = "削除(&D)";
			this.ItemDeleteMenuItem.Click += new System.EventHandler(this.ItemDeleteMenuItem_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(234, 6);
			// 
			// UpItemMenuItem
			// 
			this.UpItemMenuItem.Name = "UpItemMenuItem";
			this.UpItemMenuItem.Size = new System.Drawing.Size(237, 22);
			this.UpItemMenuItem.Text = "順序を一つ上げる(&U)";
			this.UpItemMenuItem.Click += new System.EventHandler(this.UpItemMenuItem_Click);
			// 
			// DownItemMenuItem
			// 
			this.DownItemMenuItem.Name = "DownItemMenuItem";
			this.DownItemMenuItem.Size = new System.Drawing.Size(237, 22);
			this.DownItemMenuItem.Text = "順序を一つ下げる(&O)";
			this.DownItemMenuItem.Click += new System.EventHandler(this.DownItemMenuItem_Click);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileStripMenuItem,
            this.ヘルプHToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(732, 26);
			this.menuStrip1.TabIndex = 3;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// FileStripMenuItem
			// 
			this.FileStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CloseStripMenuItem});
			this.FileStripMenuItem.Name = "FileStripMenuItem";
			this.FileStripMenuItem.Size = new System.Drawing.Size(85, 22);
			this.FileStripMenuItem.Text = "ファイル(&F)";
			// 
			// CloseStripMenuItem
			// 
			this.CloseStripMenuItem.Name = "CloseStripMenuItem";
			this.CloseStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.CloseStripMenuItem.Text = "終了(&X)";
			this.CloseStripMenuItem.Click += new System.EventHandler(this.CloseStripMenuItem_Click);
			// 
			// ヘルプHToolStripMenuItem
			// 
			this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelp});
			this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
			this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(75, 22);
			this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
			// 
			// mnuHelp
			// 
			this.mnuHelp.Name = "mnuHelp";
			this.mnuHelp.Size = new System.Drawing.Size(160, 22);
			this.mnuHelp.Text = "この画面の説明";
			this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
			// 
			// EditHistoryList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(732, 602);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.Name = "EditHistoryList";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "実況履歴の管理";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.contextMenuCategory.ResumeLayout(false);
			this.itemContextMenuStrip.ResumeLayout(false);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
