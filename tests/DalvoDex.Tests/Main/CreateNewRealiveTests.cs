using System;
using System.Net;
using System.Net.Sockets;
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
        public void a_linked_session_is_found_by_its_melnelin_id_after_a_restart()
        {
            using (TestDir dir = new TestDir())
            {
                Startup.setPath(dir.Path);
                DateTime start = DateTime.Now.AddDays(1);
                RealiveApiInfo api = new RealiveApiInfo { realiveId = "r200", realiveName = "タグ実況", startDate = start, endDate = start.AddHours(1) };
                api.media = new RealiveMediaInfo { mediaType = MediaInfoEnum.mediaTwitter, hashTag = "#jikkyo" };

                runMainForm(main => main.createNewRealive(api, 1));

                RealiveInfo linked = loadRealiveList().getMelneLinLinkRealiveInfo("r200");
                Assert.NotNull(linked);
                Assert.Equal(RealiveType.melnelin, linked.realiveType);
                Assert.Equal("#jikkyo", linked.liveMedia.HashTag);
            }
        }

        /// <summary>
        /// Builds MainForm as Program.Main does on an empty data folder, runs the action while the
        /// form is shown, closes the information box it raises as the user would, then closes the
        /// form so its workers stop.
        /// </summary>
        private static void runMainForm(Action<MainForm> action)
        {
            OptionInfo optionInfo = new OptionInfo();
            IniFileInfo iniFileInfo = new IniFileInfo();
            iniFileInfo.mainTcpPort = Startup.freePort();
            RealiveList realiveList = new RealiveList();
            RealiveHistoryList2 historyList = new RealiveHistoryList2(optionInfo);
            historyList.realiveList = realiveList;
            realiveList.historyList = historyList;
            MainForm main = new MainForm(optionInfo, iniFileInfo, realiveList, historyList, new CommandLineInfo());
            main.Show();
            Timer closer = new Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f != main)
                    {
                        f.Close();
                        return;
                    }
                }
            };
            closer.Start();
            try
            {
                action(main);
            }
            finally
            {
                closer.Stop();
                main.Close();
            }
        }

        private static RealiveList loadRealiveList()
        {
            RealiveList loaded = new RealiveList();
            loaded.LoadFromFile();
            return loaded;
        }
    }
}
