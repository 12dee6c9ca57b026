/*
 * Drives the MelneLin search and information windows through their private controls and menu
 * handlers, with UiDriver answering the windows they open. The search test starts the main window
 * in a temporary data folder and runs a keyword search. It then opens the first found row's
 * properties and copies that row as a new session. Finally it checks the listed names, the tag
 * row, the confirmation message and the single session saved to file. The information test opens
 * the first item of the information list in an InfoDefineForm and reads its title.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalvoDex.MelneLin.api;
using DalvoDex.overlay;
using DalvoDex.overlay.data;
using Xunit;

namespace DalvoDex.Tests.Main
{
    /// <summary>
    /// The TCNote screens against the MelneLin stand-in and its seed, with no account logged in
    /// (nothing in the program logs in).
    /// </summary>
    [Collection("standin")]
    public class MelneLinFormTests
    {
        /// <summary>
        /// The Standin fixture comes in through the collection; the constructor keeps nothing from
        /// it.
        /// </summary>
        public MelneLinFormTests(Standin standin)
        {
        }

        [Fact]
        public void search_lists_the_found_sessions_and_copy_as_new_makes_a_local_one()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                MainForm main = MainStartTests.start(dir);
                MelneLinSearchForm search = new MelneLinSearchForm(main);
                search.Show();
                UiDriver.get<TextBox>(search, "txtKeyword").Text = "実況";
                UiDriver.get<Button>(search, "btnRealiveSearch").PerformClick();
                ListView found = UiDriver.get<ListView>(search, "lstSearchresult");
                // Names come from the second column (SubItems[1]) and are read before any row is
                // selected, so the order compared at the end is the order the search produced.
                string[] names = found.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                found.Items[0].Selected = true;
                string tags = null;
                // The step reads the value column of the row whose first column is タグ and closes
                // the property window. The answer(OK) queued after it handles the message box that
                // the copy opens next, which is why only one message is recorded.
                ui.then<MelneLinRealivePropertyForm>(form => {
                    tags = UiDriver.get<ListView>(form, "lstProperty").Items.Cast<ListViewItem>().First(i => i.Text == "タグ").SubItems[1].Text;
                    form.Close();
                }).answer(DialogResult.OK);
                UiDriver.get<ToolStripMenuItem>(search, "mnuRealiveDefine").PerformClick();
                // The row's menu offers a copy only of a session that starts after the countdown,
                // as the first one does (Standin moves it to tomorrow).
                UiDriver.get<ContextMenuStrip>(search, "searchResultContextMenu").Show(found, Point.Empty);
                UiDriver.get<ToolStripMenuItem>(search, "mnuNewCopyRealive").PerformClick();
                search.Close();
                main.Close();

                Assert.Equal(new[] { "年末特番を実況", "サッカー実況" }, names);
                Assert.Equal("特番 NHK", tags);
                Assert.Equal(new[] { "実況を作成しました。" }, ui.messages);
                RealiveList saved = new RealiveList();
                saved.LoadFromFile();
                // Assert.Single also shows that the copy was the only session written, since
                // nothing else in this test adds one.
                RealiveInfo copy = Assert.Single(saved.realiveList);
                Assert.Equal("年末特番を実況", copy.RealiveName);
                Assert.Equal("NHK総合を常に実況し続けるスレ", copy.liveMedia.thread);
            }
        }

        [Fact]
        public void an_information_item_opens_in_its_own_window()
        {
            using (UiDriver ui = new UiDriver())
            {
                // The dialog is built straight from the list the API singleton returns, so this
                // test needs neither a TestDir nor a MainForm.
                MelneLinInfoDlg dlg = new MelneLinInfoDlg(MelneLinApi.getInstance().inforamtionService.selectInformationList());
                dlg.Show();
                UiDriver.get<ListView>(dlg, "lstInformation").Items[0].Selected = true;
                string title = null;
                ui.then<InfoDefineForm>(form => { title = UiDriver.get<TextBox>(form, "txtTitle").Text; form.Close(); });
                UiDriver.get<ToolStripMenuItem>(dlg, "mnuInfoDefine").PerformClick();
                dlg.Close();

                // ui.done shows that the InfoDefineForm step ran, so a null title cannot come from
                // the step being skipped.
                Assert.True(ui.done);
                Assert.Equal("メンテナンスのお知らせ", title);
            }
        }
    }
}
