/*
 * Starts MainForm in a temporary directory and links a MelneLin session through createNewRealive.
 * The new entry is then edited through the NewRealive dialog and the form is closed. Finally the
 * saved list is read back from disk, the entry is looked up by its MelneLin id, and its type and
 * hash tag are checked.
 */
using System;
using System.Windows.Forms;
using DalvoDex.MelneLin.data;
using DalvoDex.overlay;
using DalvoDex.overlay.data;
using Xunit;

namespace DalvoDex.Tests.Main
{
    /// <summary>
    /// MelneLinSearchForm's "link" menu hands the session fetched from the service to
    /// MainForm.createNewRealive; this test hands it the same RealiveApiInfo directly ("copy as new"
    /// is driven through the form in MelneLinFormTests).
    /// </summary>
    [Collection("startup")]
    public class CreateNewRealiveTests
    {
        [Fact]
        public void a_linked_session_is_found_by_its_melnelin_id_after_an_edit_and_a_restart()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                MainForm main = MainStartTests.start(dir);
                // The session starts one day ahead and ends one hour after it starts.
                DateTime start = DateTime.Now.AddDays(1);
                RealiveApiInfo api = new RealiveApiInfo { realiveId = "r200", realiveName = "タグ実況", startDate = start, endDate = start.AddHours(1) };
                api.media = new RealiveMediaInfo { mediaType = MediaInfoEnum.mediaTwitter, hashTag = "#jikkyo" };

                UiDriver.answeringYes(() => main.createNewRealive(api, 1));
                UiDriver.get<ListBox>(main, "lstRealive").SelectedIndex = 0;
                // These steps are queued before the edit handler runs: fill in the app path and
                // press OK, then answer the next message box with OK and record its text.
                ui.then<NewRealive>(dlg => {
                    UiDriver.get<TextBox>(dlg, "txtAppPath").Text = "/usr/bin/xclock";
                    UiDriver.get<Button>(dlg, "btnOk").PerformClick();
                }).answer(DialogResult.OK);
                UiDriver.click(main, "mnuEditRealive_Click");
                main.Close();

                // The driver records any modal box no step expects with an "unexpected:" prefix,
                // so this single entry shows that only the edit confirmation appeared.
                Assert.Equal(new[] { "実況を変更しました。" }, ui.messages);

                // A new RealiveList reads the saved file, so the checks see what was written to
                // disk rather than main's in-memory list.
                RealiveList loaded = new RealiveList();
                loaded.LoadFromFile();
                RealiveInfo linked = loaded.getMelneLinLinkRealiveInfo("r200");
                Assert.NotNull(linked);
                Assert.Equal(RealiveType.melnelin, linked.realiveType);
                Assert.Equal("#jikkyo", linked.liveMedia.HashTag);
            }
        }
    }
}
