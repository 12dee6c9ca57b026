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
        public MelneLinFormTests(Standin standin)
        {
        }

        [Fact]
        public void search_lists_the_found_sessions_and_copy_as_new_makes_a_local_one()
        {
            string tags = null;
            using (TestDir dir = new TestDir())
            using (MainStart run = new MainStart(form =>
            {
                tags = MainStart.get<ListView>(form, "lstProperty").Items.Cast<ListViewItem>().First(i => i.Text == "タグ").SubItems[1].Text;
                form.Close();
            }))
            {
                Startup.setPath(dir.Path);
                new OptionInfo().saveToFile();
                MainForm main = run.start();
                // The seed's sessions have started already, so the scheduler would ask about the copy.
                MainStart.get<Timer>(main, "countDownTimer").Enabled = false;
                MelneLinSearchForm search = new MelneLinSearchForm(main);
                search.Show();
                MainStart.get<TextBox>(search, "txtKeyword").Text = "実況";
                MainStart.get<Button>(search, "btnRealiveSearch").PerformClick();
                ListView found = MainStart.get<ListView>(search, "lstSearchresult");
                string[] names = found.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                found.Items[0].Selected = true;
                MainStart.get<ToolStripMenuItem>(search, "mnuRealiveDefine").PerformClick();
                // The menu offers a copy only of a session that starts after the countdown; the
                // seed has none, so the item is clicked without opening the menu.
                MainStart.get<ToolStripMenuItem>(search, "mnuNewCopyRealive").PerformClick();
                search.Close();
                main.Close();

                Assert.Equal(new[] { "年末特番を実況", "サッカー実況" }, names);
                Assert.Equal("特番 NHK", tags);
                Assert.Equal(new[] { "実況を作成しました。" }, run.messages);
                RealiveList saved = new RealiveList();
                saved.LoadFromFile();
                RealiveInfo copy = Assert.Single(saved.realiveList);
                Assert.Equal("年末特番を実況", copy.RealiveName);
                Assert.Equal("NHK総合を常に実況し続けるスレ", copy.liveMedia.thread);
            }
        }

        [Fact]
        public void an_information_item_opens_in_its_own_window()
        {
            string title = null;
            using (MainStart run = new MainStart(form =>
            {
                title = MainStart.get<TextBox>(form, "txtTitle").Text;
                form.Close();
            }))
            {
                MelneLinInfoDlg dlg = new MelneLinInfoDlg(MelneLinApi.getInstance().inforamtionService.selectInformationList());
                dlg.Show();
                MainStart.get<ListView>(dlg, "lstInformation").Items[0].Selected = true;
                MainStart.get<ToolStripMenuItem>(dlg, "mnuInfoDefine").PerformClick();
                dlg.Close();

                Assert.Empty(run.messages);
                Assert.Equal("メンテナンスのお知らせ", title);
            }
        }
    }
}
