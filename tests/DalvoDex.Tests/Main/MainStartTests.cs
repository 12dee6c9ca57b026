/*
 * Runs the main program's start-up and window jobs the way Program.Main does, with UiDriver
 * answering dialogs and message boxes. The internal start helper invokes the private
 * Program.StartUp through reflection to load the data folder, analyses the given arguments with
 * the program name in front, and builds and shows MainForm. It returns once the Shown handler has
 * run. The other test classes use the same helper, and start(dir) first points the data path at
 * the test folder and saves a blank option file. The tests cover the first start with and without
 * OK, the -s and -r switches, an unknown switch, and keeping the window bounds between starts.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalvoDex.overlay;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;
using Quarivex.lib.lib2ch;
using Xunit;

namespace DalvoDex.Tests.Main
{
    /// <summary>
    /// Start-up and window jobs of the main program, run as Program.Main runs them after its
    /// single-instance check, with UiDriver playing the user.
    /// </summary>
    [Collection("startup")]
    public class MainStartTests
    {
        [Fact]
        public void first_start_asks_for_the_settings_then_starts_the_trial_and_opens_the_main_window()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                // No option file is saved, so the start treats this as a first start and opens
                // OptionDlg.
                Startup.setPath(dir.Path);
                // The queue fills the option dialog and presses OK with a countdown of 60, then
                // acknowledges the trial message with OK.
                ui.then<OptionDlg>(dlg => pressOk(dlg, 60)).answer(DialogResult.OK);
                MainForm main = start();
                main.Close();

                Assert.True(ui.done);
                Assert.Equal(new[] { "本ソフトウェアはシェアウェアですが、使用開始から14日間は試用期間としてシェアウェア機能を使用することが可能です。"
                    + "\n試用期間後も使用したい場合はシェアウェアライセンスを取得してください。" }, ui.messages);
                // overlayoption.xml holds the trial, which the program reads back as running.
                OptionInfo saved = new OptionInfo();
                saved.loadFromFile();
                // The trial date is about 14 days after the start. Checking that it is more than
                // 13 days ahead leaves a margin for the time the test itself takes.
                Assert.True(saved.trialDate > DateTime.Now.AddDays(13));
                Assert.True(ShareCodeUtils.isShareLevel4(saved, DateTime.Now));
            }
        }

        [Fact]
        public void a_first_start_left_with_cancel_saves_nothing_and_tells_of_no_ended_trial()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                Startup.setPath(dir.Path);
                // Closing the dialog acts as a cancel, so no option file should be written.
                ui.then<OptionDlg>(dlg => dlg.Close());
                MainForm main = start();
                string status = UiDriver.get<ToolStripStatusLabel>(main, "lblStatus").Text;
                main.Close();

                Assert.True(ui.done);
                Assert.False(File.Exists(dir.file("overlayoption.xml")));
                // An empty status label means no message about an ended trial was shown.
                Assert.Equal("", status);
            }
        }

        [Fact]
        public void dash_s_starts_the_saved_session_it_names_and_names_an_unknown_id()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                Startup.setPath(dir.Path);
                // A saved option file skips the first-start dialog.
                new OptionInfo().saveToFile();
                // A 2ch one-off session whose automatic end has passed: LiveStart records it as
                // ended at once and starts no process.
                RealiveList list = new RealiveList();
                RealiveInfo info = new RealiveInfo();
                info.RealiveName = "終わった実況";
                info.liveMedia.media = LiveMediaEnum.live2ch;
                info.liveMedia.boardType = Board2chType.sc;
                info.liveMedia.boardInfo = new Board2chInfo("番組実況", "http://127.0.0.1/live/", Board2chType.sc);
                // The start was two hours ago and the end one hour ago, so the automatic end is
                // already past when -s runs.
                info.scheduleInfo.once = new OnceScheduleInfo { liveDate = DateTime.Now.AddHours(-2), isEndDate = true, autoEndMode = true, endDate = DateTime.Now.AddHours(-1) };
                // makeId gives the session the Id that -s passes on the command line.
                list.makeId(info);
                list.Add(info);
                // The list is saved so that StartUp reads it back from the data folder.
                list.SaveToFile();

                MainForm main = start("-s", info.Id);
                main.Close();

                Assert.Empty(ui.messages);
                RealiveHistory history = Assert.Single(main.historyList.historyList);
                Assert.Equal(info.Id, history.realiveInfo.Id);
                // The history list is loaded again from disk to show that the ended session was
                // saved there, with the same historyId.
                RealiveHistoryList2 saved = new RealiveHistoryList2(new OptionInfo());
                saved.loadFromFile4();
                Assert.Equal(history.historyId, Assert.Single(saved.historyList).historyId);

                // The index read back gives its history an Id only once recordInfo.xml is read.
                ui.answer(DialogResult.OK);
                start("-s", "nosuchid").Close();
                Assert.Equal(new[] { "コマンドラインで指定された実況IDは存在しません。(ID:nosuchid)" }, ui.messages);
            }
        }

        [Fact]
        public void dash_r_finds_a_history_inside_a_category_and_names_an_unknown_id()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                Startup.setPath(dir.Path);
                OptionInfo option = new OptionInfo();
                option.saveToFile();
                RealiveHistoryList2 list = new RealiveHistoryList2(option);
                RealiveInfo info = new RealiveInfo();
                info.RealiveName = "ドラマの実況";
                info.liveMedia.media = LiveMediaEnum.twitter;
                info.liveMedia.HashTag = "#drama";
                info.scheduleInfo.once = new OnceScheduleInfo();
                new RealiveList().makeId(info);
                RealiveHistory history = new RealiveHistory(list, info, option);
                history.setHistoryFileName(option);
                history.saveToFile();
                // The history sits inside a "ドラマ" category, not at the top of the list, so -r has
                // to search the categories.
                list.addCategory("ドラマ").childs.Add(history);
                list.saveToFile();
                // One OK is queued for each of the two starts below, each of which shows one
                // message.
                ui.answer(DialogResult.OK).answer(DialogResult.OK);

                // Without a linked application the found history is refused with its own message.
                start("-r", history.historyId).Close();
                // An Id that no history has gives the not-found message with that Id.
                start("-r", "h-none").Close();

                Assert.Equal(new[] { "連携アプリケーションの設定を行なってください。",
                    "コマンドラインで指定された実況履歴IDは存在しません。(ID:h-none)" }, ui.messages);
            }
        }

        [Fact]
        public void an_unknown_switch_is_shown_as_an_error()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                // The OK answers the error message that the unknown switch triggers.
                ui.answer(DialogResult.OK);
                MainForm main = start(dir, "-x");
                main.Close();
                Assert.Equal(new[] { "不正なコマンドラインです。（引数：-x）" }, ui.messages);
            }
        }

        [Fact]
        public void closing_the_window_keeps_its_bounds_for_the_next_start()
        {
            using (TestDir dir = new TestDir())
            {
                MainForm main = start(dir);
                main.Bounds = new Rectangle(40, 30, 800, 500);
                // Closing the form writes its bounds to the ini file, which is read back below.
                main.Close();

                IniFileInfo saved = new IniFileInfo();
                saved.loadFromFile();
                Assert.Equal(new[] { 40, 30, 800, 500 }, new[] { saved.left, saved.top, saved.width, saved.height });
                // start() without a folder reuses the same data path and keeps the ini file, so
                // the saved bounds apply to the new window.
                main = start();
                Rectangle restored = main.Bounds;
                main.Close();
                Assert.Equal(new Rectangle(40, 30, 800, 500), restored);
            }
        }

        /// <summary>
        /// The start on a test folder whose option file holds a fresh trial, as the first start's
        /// OK leaves it.
        /// </summary>
        internal static MainForm start(TestDir dir, params string[] args)
        {
            Startup.setPath(dir.Path);
            // A blank OptionInfo is saved first, which replaces any option file already in the
            // folder.
            new OptionInfo().saveToFile();
            return start(args);
        }

        /// <summary>
        /// Program.Main after its mutex: StartUp reads the data folder, the arguments are analysed
        /// and MainForm is shown; returns once its Shown handler (the command line) has run.
        /// </summary>
        internal static MainForm start(params string[] args)
        {
            OptionInfo optionInfo = new OptionInfo();
            IniFileInfo iniFileInfo = new IniFileInfo();
            RealiveList realiveList = new RealiveList();
            RealiveHistoryList2 historyList = new RealiveHistoryList2(optionInfo);
            // StartUp is private and static on Program, so reflection is the only way to call it
            // here. It fills the four objects from the data folder and must return true for the
            // start to go on.
            MethodInfo startUp = typeof(MainForm).Assembly.GetType("DalvoDex.overlay.Program")
                .GetMethod("StartUp", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.True((bool)startUp.Invoke(null, new object[] { optionInfo, iniFileInfo, realiveList, historyList }));
            // The program name goes first, because analyze is given the arguments with the
            // executable name in front.
            CommandLineInfo cmdInfo = CommandLineUtils.analyze(new[] { "DalvoDexoverlay.exe" }.Concat(args).ToArray());
            MainForm main = new MainForm(optionInfo, iniFileInfo, realiveList, historyList, cmdInfo);
            bool shown = false;
            // The handler is attached before Show so that the Shown event cannot be missed. The
            // wait then gives the command line handling time to run before the form is returned.
            main.Shown += (s, e) => shown = true;
            main.Show();
            UiDriver.waitFor(() => shown, 15);
            return main;
        }

        /// <summary>The default fonts are not installed here, so OK needs fonts chosen first.</summary>
        internal static void pressOk(OptionDlg dlg, int countDown)
        {
            foreach (string name in new[] { "cmbSmallFont", "cmbNormalFont", "cmbLargeFont" })
            {
                // Index 0 picks the first installed font in each of the three combo boxes.
                UiDriver.get<ComboBox>(dlg, name).SelectedIndex = 0;
            }
            // The countdown is set explicitly because the first-start test passes 60.
            UiDriver.get<NumericUpDown>(dlg, "numCountDown").Value = countDown;
            UiDriver.get<Button>(dlg, "btnOk").PerformClick();
        }
    }
}
