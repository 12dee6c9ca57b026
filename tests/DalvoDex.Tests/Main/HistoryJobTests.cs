/*
 * Drives the main window's template menu and the history management window the way a user would,
 * then checks the files on disk as well as the controls. Each test calls start, which points
 * Startup at a fresh TestDir, saves default options, records any named histories there and empties
 * the template list before opening the main window. Every dialog and message box a click will open
 * is queued on UiDriver first, with then for dialogs and answer for message boxes, in the order
 * they will appear. The click comes next, and user.done and user.messages are checked afterwards.
 * Saved state is read back from disk with loadHistoryList and loadFromFile, not taken from the
 * window's objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DalvoDex.overlay;
using DalvoDex.overlay.data;
using Xunit;

namespace DalvoDex.Tests.Main
{
    /// <summary>
    /// The template, history management and history package jobs of the main program, driven
    /// through its menus and dialogs with UiDriver playing the user.
    /// </summary>
    [Collection("startup")]
    public class HistoryJobTests
    {
        /// <summary>A finished Twitter session, recorded as the program records one.</summary>
        private static RealiveHistory record(RealiveHistoryList2 historyList, OptionInfo option, string name)
        {
            RealiveInfo session = new RealiveInfo();
            session.RealiveName = name;
            session.liveMedia.media = LiveMediaEnum.twitter;
            session.liveMedia.HashTag = "#yoru";
            session.appInfo.AppPath = "/usr/bin/xterm";
            session.scheduleInfo.once = new OnceScheduleInfo();
            // The session gets its id from makeId before a RealiveHistory is built from it,
            // because historyId is used for the folder name just below.
            new RealiveList().makeId(session);
            RealiveHistory history = new RealiveHistory(historyList, session, option);
            // The comment folder is named after historyId under the options' LiveCommentPath,
            // joined with a backslash.
            string folder = option.realive.LiveCommentPath + "\\" + history.historyId;
            Directory.CreateDirectory(folder);
            // This single empty results file is what the copy and package tests later compare byte
            // for byte.
            File.WriteAllText(folder + "\\comment.json", "{\"results\":[]}\n");
            history.fileList.Add(folder + "\\comment.json");
            // The history file name is set only after fileList holds the comment file, and before
            // either save.
            history.setHistoryFileName(option);
            // Start and end lie an hour apart and both are in the past.
            history.startDate = DateTime.Now.AddHours(-2);
            history.endDate = DateTime.Now.AddHours(-1);
            historyList.Add(history);
            // Both the history's own file and the list file are written, so the main window
            // started afterwards finds the history.
            history.saveToFile();
            historyList.saveToFile();
            return history;
        }

        /// <summary>Starts the main window on a test folder holding the given recorded histories.</summary>
        private static MainForm start(TestDir dir, params string[] histories)
        {
            Startup.setPath(dir.Path);
            OptionInfo saved = new OptionInfo();
            // Default options are saved into the test folder before the history list and the main
            // window read it.
            saved.saveToFile();
            RealiveHistoryList2 recorded = new RealiveHistoryList2(saved);
            foreach (string name in histories)
            {
                record(recorded, saved, name);
            }
            // The list returned by getInstance is emptied so that templates left by an earlier
            // test do not appear in this window's menu.
            TemplateList.getInstance().templates.Clear();
            return MainStartTests.start();
        }

        private static RealiveHistoryList2 loadHistoryList()
        {
            // A new list built on default options reads what is on disk, so assertions see only
            // what the window actually saved.
            RealiveHistoryList2 list = new RealiveHistoryList2(new OptionInfo());
            list.loadFromFile4();
            return list;
        }

        /// <summary>Selects a node as a click does, raising AfterSelect even when it is selected.</summary>
        private static void select(TreeView tree, TreeNode node)
        {
            tree.SelectedNode = null;
            tree.SelectedNode = node;
        }

        private static TreeNode find(TreeNodeCollection nodes, string text)
        {
            // Only this level is searched, not child nodes. With no match it returns null, and
            // select would then pass that null on.
            foreach (TreeNode node in nodes)
            {
                if (node.Text == text) return node;
            }
            return null;
        }

        private static void close(MainForm main)
        {
            // The main window is closed and then disposed because MainStartTests.start opened it
            // and each test opens a new one.
            main.Close();
            main.Dispose();
        }

        [Fact]
        public void a_new_template_is_saved_gets_a_menu_item_and_is_edited_and_deleted_from_it()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver user = new UiDriver())
            {
                MainForm main = start(dir);
                ToolStripMenuItem mnuTemplate = UiDriver.get<ToolStripMenuItem>(main, "mnuTemplate");
                // The existing menu items are counted first. The new template's item is expected
                // at index before, at the end of the drop-down.
                int before = mnuTemplate.DropDownItems.Count;
                // This is queued before the click: the TemplateDlg that the New Template menu
                // opens gets a name, an app path and OK.
                user.then<TemplateDlg>(dlg => {
                    UiDriver.get<TextBox>(dlg, "txtTemplateName").Text = "テレビ";
                    UiDriver.get<TextBox>(dlg, "txtAppPath").Text = "/usr/bin/xterm";
                    UiDriver.get<Button>(dlg, "btnOk").PerformClick();
                });
                // UiDriver.click calls the handler with that name on the main window.
                UiDriver.click(main, "mnuNewTemplate_Click");
                Assert.Equal(before + 1, mnuTemplate.DropDownItems.Count);
                ToolStripItem item = mnuTemplate.DropDownItems[before];
                Assert.Equal("テレビ", item.Text);
                // The template is saved to overlay_template.xml in the data folder.
                Assert.Contains("テレビ", File.ReadAllText(dir.file("overlay_template.xml")));

                // This tries the same name again. OK brings up the duplicate-name message,
                // answered OK, and then the dialog is shown again and cancelled. The menu keeps a
                // single "テレビ" item.
                user.then<TemplateDlg>(dlg => {
                    UiDriver.get<TextBox>(dlg, "txtTemplateName").Text = "テレビ";
                    UiDriver.get<TextBox>(dlg, "txtAppPath").Text = "/usr/bin/xclock";
                    UiDriver.get<Button>(dlg, "btnOk").PerformClick();
                }).answer(DialogResult.OK).then<TemplateDlg>(dlg => UiDriver.get<Button>(dlg, "btnCancel").PerformClick());
                UiDriver.click(main, "mnuNewTemplate_Click");
                Assert.True(user.done);
                // This is the first message the driver has answered in this test, so it sits at
                // index 0.
                Assert.Equal("同じ名前のテンプレートが既に存在します。", user.messages[0]);
                Assert.Equal(before + 1, mnuTemplate.DropDownItems.Count);

                // Clicking the template's own item opens TemplateDlg for editing. Only the name
                // changes, so the saved filename stays /usr/bin/xterm and not the /usr/bin/xclock
                // typed in the refused attempt.
                user.then<TemplateDlg>(dlg => {
                    UiDriver.get<TextBox>(dlg, "txtTemplateName").Text = "映画";
                    UiDriver.get<Button>(dlg, "btnOk").PerformClick();
                });
                item.PerformClick();
                // The same menu item object is renamed in place rather than replaced.
                Assert.Equal("映画", item.Text);
                string file = File.ReadAllText(dir.file("overlay_template.xml"));
                Assert.Contains("name=\"映画\"", file);
                Assert.Contains("filename=\"/usr/bin/xterm\"", file);

                // Delete is confirmed with Yes, and the message after it is answered OK. The item
                // goes away and the count returns to before.
                user.then<TemplateDlg>(dlg => UiDriver.get<Button>(dlg, "btnDelete").PerformClick())
                    .answer(DialogResult.Yes).answer(DialogResult.OK);
                item.PerformClick();
                Assert.True(user.done);
                Assert.Equal(before, mnuTemplate.DropDownItems.Count);
                Assert.DoesNotContain("映画", File.ReadAllText(dir.file("overlay_template.xml")));
                close(main);
            }
        }

        [Fact]
        public void history_management_saves_new_renamed_reordered_and_deleted_categories_and_pastes_none_into_its_own_sub_category()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver user = new UiDriver())
            {
                MainForm main = start(dir);
                // In the first pass, two categories are created under the root, the second is
                // renamed "ドラマ" and moved up, and the one named "新しいカテゴリ1" is deleted. Root is
                // selected again before the second New so that both land directly under it.
                user.then<EditHistoryList>(list => {
                    TreeView tree = UiDriver.get<TreeView>(list, "treeViewCategory");
                    TreeNode root = tree.Nodes[0];
                    select(tree, root);
                    UiDriver.click(list, "NewFolderMenuItem_Click");
                    select(tree, root);
                    UiDriver.click(list, "NewFolderMenuItem_Click");
                    TreeNode second = root.Nodes[1];
                    // The AfterLabelEdit handler is not public, so it is called through reflection
                    // with the args a label edit raises. The node text is then set by hand because
                    // WinForms applies an edited label only after the event, which does not happen
                    // on a direct call.
                    MethodInfo rename = list.GetType().GetMethod("treeViewCategory_AfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance);
                    rename.Invoke(list, new object[] { tree, new NodeLabelEditEventArgs(second, "ドラマ") });
                    second.Text = "ドラマ";
                    select(tree, second);
                    // Moving ドラマ up puts it first under the root.
                    UiDriver.click(list, "upFolderMenuItem_Click");
                    select(tree, find(root.Nodes, "新しいカテゴリ1"));
                    UiDriver.click(list, "DeleteFolderMenuItem_Click");
                }).answer(DialogResult.Yes).answer(DialogResult.OK)
                  .then<EditHistoryList>(list => {
                    // A cut category cannot be pasted into its own sub-category.
                    TreeView tree = UiDriver.get<TreeView>(list, "treeViewCategory");
                    TreeNode drama = find(tree.Nodes[0].Nodes, "ドラマ");
                    select(tree, drama);
                    // A child category is made under ドラマ so there is a sub-category to paste into.
                    UiDriver.click(list, "NewFolderMenuItem_Click");
                    select(tree, drama);
                    UiDriver.click(list, "CutFolderMenuItem_Click");
                    select(tree, drama.Nodes[0]);
                    // Pasting ドラマ into its own child is refused with a message answered OK. That
                    // message is messages[2].
                    UiDriver.click(list, "ItemPasteMenuItem_Click");
                }).answer(DialogResult.OK)
                  .then<EditHistoryList>(list => list.Close());
                UiDriver.click(main, "mnuEditHistory_Click");
                Assert.True(user.done);

                Assert.Equal("切り取りカテゴリの子カテゴリに貼りつけることはできません。", user.messages[2]);
                // The refused paste leaves the tree as it was: one top entry, ドラマ, holding the
                // child made in the second pass, and the deleted category is gone.
                RealiveHistoryList2 saved = loadHistoryList();
                Assert.Single(saved.historyList);
                Assert.Equal("ドラマ", saved.historyList[0].categoryName);
                Assert.Equal("新しいカテゴリ1", Assert.Single(saved.historyList[0].childs).categoryName);
                close(main);
            }
        }

        [Fact]
        public void history_management_copies_cuts_pastes_and_reorders_histories()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver user = new UiDriver())
            {
                MainForm main = start(dir, "朝の実況", "夜の実況");
                // One new category is made under the root. 朝の実況 is copied into it, 夜の実況 is cut
                // from the root and pasted into it, and then 夜の実況 is moved up inside the category.
                user.then<EditHistoryList>(list => {
                    TreeView tree = UiDriver.get<TreeView>(list, "treeViewCategory");
                    TreeView items = UiDriver.get<TreeView>(list, "treeViewHistory");
                    TreeNode root = tree.Nodes[0];
                    select(tree, root);
                    UiDriver.click(list, "NewFolderMenuItem_Click");
                    TreeNode categoryNode = root.Nodes[0];
                    select(items, find(items.Nodes, "朝の実況"));
                    UiDriver.click(list, "ItemCopyMenuItem_Click");
                    select(tree, categoryNode);
                    UiDriver.click(list, "ItemPasteMenuItem_Click");
                    // The root is selected again so the history list shows the root's items before
                    // 夜の実況 is looked up there.
                    select(tree, root);
                    select(items, find(items.Nodes, "夜の実況"));
                    UiDriver.click(list, "ItemCutMenuItem_Click");
                    select(tree, categoryNode);
                    UiDriver.click(list, "ItemPasteMenuItem_Click");
                    // With the category selected, the history list shows its items: the copy of
                    // 朝の実況 and then 夜の実況. Moving 夜の実況 up puts it first.
                    select(items, find(items.Nodes, "夜の実況"));
                    UiDriver.click(list, "UpItemMenuItem_Click");
                    list.Close();
                });
                UiDriver.click(main, "mnuEditHistory_Click");
                Assert.True(user.done);

                RealiveHistoryList2 saved = loadHistoryList();
                // The root keeps the original 朝の実況 and the category. 夜の実況 left the root because it
                // was cut, not copied.
                Assert.Equal(2, saved.historyList.Count);
                RealiveHistory morning = saved.historyList[0];
                RealiveHistory category = saved.historyList[1];
                Assert.Equal("朝の実況", morning.realiveInfo.RealiveName);
                Assert.Equal(RealiveDataType.category, category.dataType);
                Assert.Equal(2, category.childs.Count);
                Assert.Equal("夜の実況", category.childs[0].realiveInfo.RealiveName);
                RealiveHistory copy = category.childs[1];
                Assert.Equal("朝の実況", copy.realiveInfo.RealiveName);
                // The copy is a separate history with its own id, not a second link to the
                // original.
                Assert.NotEqual(morning.historyId, copy.historyId);
                // fileList is compared only after each history is loaded from its own file. The
                // copy has its own comment file with the same content.
                copy.loadFromFile();
                morning.loadFromFile();
                Assert.NotEqual(morning.fileList[0], copy.fileList[0]);
                Assert.Equal(File.ReadAllText(morning.fileList[0]), File.ReadAllText(copy.fileList[0]));
                close(main);
            }
        }

        [Fact]
        public void editing_a_history_saves_an_NG_entry_added_through_NGBox()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver user = new UiDriver())
            {
                MainForm main = start(dir, "夜の実況");
                // Editing the only history opens EditHistoryDlg. The first OK is pressed with an
                // empty name and brings up a message answered OK, and the dialog is then handled
                // again.
                user.then<EditHistoryList>(list => {
                    TreeView items = UiDriver.get<TreeView>(list, "treeViewHistory");
                    select(items, items.Nodes[0]);
                    UiDriver.click(list, "ItemEditMenuItem_Click");
                    list.Close();
                }).then<EditHistoryDlg>(dlg => {
                    UiDriver.get<TextBox>(dlg, "txtRealiveName").Text = "";
                    UiDriver.get<Button>(dlg, "btnOk").PerformClick();
                }).answer(DialogResult.OK).then<EditHistoryDlg>(dlg => {
                    UiDriver.get<TextBox>(dlg, "txtRealiveName").Text = "夜の実況(編集)";
                    // The NG Add handler opens NGBox, and the edit dialog is handled once more
                    // after the box closes.
                    UiDriver.click(dlg, "btnNGAdd_Click");
                }).then<NGBox>(box => {
                    // Index 1 of cmbNGType is saved as NGInfoType.comment, as the assertion below
                    // shows.
                    UiDriver.get<ComboBox>(box, "cmbNGType").SelectedIndex = 1;
                    UiDriver.get<TextBox>(box, "txtNGText").Text = "ネタバレ.*";
                    UiDriver.get<CheckBox>(box, "chkRegExp").Checked = true;
                    UiDriver.get<Button>(box, "btnOk").PerformClick();
                }).then<EditHistoryDlg>(dlg => {
                    // Any font combo with no selection is given its first entry before OK is
                    // pressed.
                    foreach (string font in new string[] { "cmbSmallFont", "cmbNormalFont", "cmbLargeFont" })
                    {
                        ComboBox combo = UiDriver.get<ComboBox>(dlg, font);
                        if (combo.SelectedIndex == -1) combo.SelectedIndex = 0;
                    }
                    UiDriver.get<Button>(dlg, "btnOk").PerformClick();
                });
                UiDriver.click(main, "mnuEditHistory_Click");
                Assert.True(user.done);
                // The empty-name message is the only message in the whole run, so the later OK and
                // the NG entry passed without one.
                Assert.Equal(new[] { "実況名が設定されていません。" }, user.messages);

                RealiveHistory saved = loadHistoryList().historyList[0];
                // ngList is checked after loadFromFile on the history's own file, where the edited
                // name and the NG entry were saved.
                saved.loadFromFile();
                Assert.Equal("夜の実況(編集)", saved.realiveInfo.RealiveName);
                Assert.Single(saved.ngList);
                Assert.Equal(NGInfoType.comment, saved.ngList[0].ngType);
                Assert.Equal("ネタバレ.*", saved.ngList[0].text);
                Assert.True(saved.ngList[0].isRegExp);
                close(main);
            }
        }

        [Fact]
        public void properties_show_the_history()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver user = new UiDriver())
            {
                MainForm main = start(dir, "夜の実況");
                // Each row of the property list is gathered as "label=value" from its first two
                // columns, to be checked after the window closes.
                List<string> shown = new List<string>();
                user.then<EditHistoryList>(list => {
                    TreeView items = UiDriver.get<TreeView>(list, "treeViewHistory");
                    select(items, items.Nodes[0]);
                    UiDriver.click(list, "mnuProperty_Click");
                    list.Close();
                }).then<RealivePropertyForm>(form => {
                    foreach (ListViewItem item in UiDriver.get<ListView>(form, "lstProperty").Items)
                    {
                        shown.Add(item.Text + "=" + item.SubItems[1].Text);
                    }
                    form.Close();
                });
                UiDriver.click(main, "mnuEditHistory_Click");
                Assert.True(user.done);
                Assert.Contains("実況名=夜の実況", shown);
                Assert.Contains("ハッシュタグ=#yoru", shown);
                Assert.Contains("アプリケーション=/usr/bin/xterm", shown);
                close(main);
            }
        }

        [Fact]
        public void a_created_package_loads_back_as_a_new_history()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver user = new UiDriver())
            {
                MainForm main = start(dir, "夜の実況");
                // The package is written into the test folder so it is removed with it.
                string package = dir.file("yoru.rpk");
                user.then<EditHistoryList>(list => {
                    TreeView items = UiDriver.get<TreeView>(list, "treeViewHistory");
                    select(items, items.Nodes[0]);
                    UiDriver.click(list, "ItemMenuCreatePackage_Click");
                    list.Close();
                }).then<RealivePackageDlg>(dlg => {
                    UiDriver.get<TextBox>(dlg, "txtFileName").Text = package;
                    UiDriver.get<Button>(dlg, "btnOk").PerformClick();
                }).answer(DialogResult.OK);
                UiDriver.click(main, "mnuEditHistory_Click");
                Assert.True(user.done);
                Assert.Equal("実況履歴パッケージを作成しました。", user.messages[0]);
                Assert.True(File.Exists(package));

                // Loading the package opens LoadPackageDlg filled with the recorded name. The name
                // is changed and the app path is set before OK.
                user.then<LoadPackageDlg>(dlg => {
                    Assert.Equal("夜の実況", UiDriver.get<TextBox>(dlg, "txtRealiveName").Text);
                    UiDriver.get<TextBox>(dlg, "txtRealiveName").Text = "夜の実況(再)";
                    UiDriver.get<TextBox>(dlg, "txtAppPath").Text = "/usr/bin/xterm";
                    UiDriver.get<Button>(dlg, "btnOk").PerformClick();
                }).answer(DialogResult.OK);
                // The package is loaded by calling the main window directly, with no menu click.
                main.loadPackageFile(package);
                Assert.True(user.done);
                // user is shared across both steps, so creation's message is messages[0] and this
                // one is messages[1].
                Assert.Equal("実況履歴を登録しました。", user.messages[1]);

                RealiveHistoryList2 saved = loadHistoryList();
                // The loaded package is added as a second entry with a new historyId. Its comment
                // file holds the same text that record wrote.
                Assert.Equal(2, saved.historyList.Count);
                RealiveHistory loaded = saved.historyList[1];
                loaded.loadFromFile();
                Assert.Equal("夜の実況(再)", loaded.realiveInfo.RealiveName);
                Assert.NotEqual(saved.historyList[0].historyId, loaded.historyId);
                Assert.Equal("{\"results\":[]}\n", File.ReadAllText(loaded.fileList[0]));
                close(main);
            }
        }
    }
}
