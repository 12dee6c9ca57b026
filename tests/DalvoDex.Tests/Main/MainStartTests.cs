using System;
using System.Collections.Generic;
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
    /// Runs the main program as Program.Main does after its single-instance check: Program.StartUp
    /// reads the data folder, the command line is analysed, MainForm is shown. A timer plays the
    /// user in the modal windows: each new one goes to answer; a message box has its text kept and
    /// is closed with OK.
    /// </summary>
    public class MainStart : IDisposable
    {
        public List<string> messages = new List<string>();
        public List<Form> dialogs = new List<Form>();
        public OptionInfo optionInfo;
        public IniFileInfo iniFileInfo;
        public RealiveList realiveList;
        public RealiveHistoryList2 historyList;
        private Timer timer = new Timer { Interval = 100 };

        public MainStart(Action<Form> answer)
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (!form.Visible || !form.Modal || dialogs.Contains(form)) continue;
                    dialogs.Add(form);
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(form));
                        form.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        // After this tick: Mono fires no tick while a handler runs a modal loop.
                        form.BeginInvoke(new MethodInvoker(() => answer(form)));
                    }
                    return;
                }
            };
            timer.Start();
        }

        /// <summary>Returns the shown MainForm once its Shown handler has run, or null when StartUp fails.</summary>
        public MainForm start(params string[] args)
        {
            optionInfo = new OptionInfo();
            iniFileInfo = new IniFileInfo();
            realiveList = new RealiveList();
            historyList = new RealiveHistoryList2(optionInfo);
            MethodInfo startUp = typeof(MainForm).Assembly.GetType("DalvoDex.overlay.Program")
                .GetMethod("StartUp", BindingFlags.NonPublic | BindingFlags.Static);
            if (!(bool)startUp.Invoke(null, new object[] { optionInfo, iniFileInfo, realiveList, historyList }))
            {
                return null;
            }
            CommandLineInfo cmdInfo = CommandLineUtils.analyze(new[] { "DalvoDexoverlay.exe" }.Concat(args).ToArray());
            MainForm main = new MainForm(optionInfo, iniFileInfo, realiveList, historyList, cmdInfo);
            bool shown = false;
            main.Shown += (s, e) => shown = true;
            main.Show();
            waitFor(() => shown);
            return main;
        }

        public static void waitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        public static T get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static ToolStripMenuItem menu(Form form, string top, string item)
        {
            ToolStripMenuItem topItem = (ToolStripMenuItem)form.MainMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == top);
            return (ToolStripMenuItem)topItem.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == item);
        }

        /// <summary>The default fonts are not installed here, so OK needs fonts chosen first.</summary>
        public static void pressOk(OptionDlg dlg, Action<OptionDlg> edit)
        {
            foreach (string name in new[] { "cmbSmallFont", "cmbNormalFont", "cmbLargeFont" })
            {
                get<ComboBox>(dlg, name).SelectedIndex = 0;
            }
            edit(dlg);
            get<Button>(dlg, "btnOk").PerformClick();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    [Collection("startup")]
    public class MainStartTests
    {
        [Fact]
        public void first_start_asks_for_the_settings_then_starts_the_trial_and_opens_the_main_window()
        {
            using (TestDir dir = new TestDir())
            using (MainStart run = new MainStart(form => MainStart.pressOk((OptionDlg)form, dlg => { })))
            {
                Startup.setPath(dir.Path);
                MainForm main = run.start();
                string[] menus = main.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                main.Close();

                Assert.IsType<OptionDlg>(run.dialogs[0]);
                Assert.Equal(new[] { "本ソフトウェアはシェアウェアですが、使用開始から14日間は試用期間としてシェアウェア機能を使用することが可能です。"
                    + "\n試用期間後も使用したい場合はシェアウェアライセンスを取得してください。" }, run.messages);
                Assert.True(File.Exists(dir.file("overlayoption.xml")));
                Assert.Equal(new[] { "ファイル(&F)", "実況(&R)", "実況履歴(&H)", "テンプレート(&M)", "ツール(&T)", "ヘルプ(&H)" }, menus);
            }
        }

        [Fact]
        public void a_first_start_left_with_cancel_saves_nothing_and_tells_of_no_ended_trial()
        {
            using (TestDir dir = new TestDir())
            using (MainStart run = new MainStart(form => form.Close()))
            {
                Startup.setPath(dir.Path);
                MainForm main = run.start();
                string status = MainStart.get<ToolStripStatusLabel>(main, "lblStatus").Text;
                main.Close();

                Assert.IsType<OptionDlg>(Assert.Single(run.dialogs));
                Assert.False(File.Exists(dir.file("overlayoption.xml")));
                Assert.Equal("", status);
            }
        }

        [Fact]
        public void a_setting_changed_in_tools_settings_is_shown_again_at_the_next_start()
        {
            using (TestDir dir = new TestDir())
            {
                Startup.setPath(dir.Path);
                new OptionInfo().saveToFile();
                using (MainStart run = new MainStart(form => MainStart.pressOk((OptionDlg)form,
                    dlg => MainStart.get<NumericUpDown>(dlg, "numCountDown").Value = 120)))
                {
                    MainForm main = run.start();
                    MainStart.menu(main, "ツール(&T)", "設定(&O)").PerformClick();
                    main.Close();
                }
                decimal shown = 0;
                using (MainStart run = new MainStart(form =>
                {
                    shown = MainStart.get<NumericUpDown>(form, "numCountDown").Value;
                    form.Close();
                }))
                {
                    MainForm main = run.start();
                    Assert.Empty(run.dialogs);
                    MainStart.menu(main, "ツール(&T)", "設定(&O)").PerformClick();
                    main.Close();
                }
                Assert.Equal(120, shown);
            }
        }

        [Fact]
        public void dash_s_starts_the_saved_session_it_names()
        {
            using (TestDir dir = new TestDir())
            using (MainStart run = new MainStart(form => { }))
            {
                Startup.setPath(dir.Path);
                new OptionInfo().saveToFile();
                // A 2ch one-off session whose automatic end has passed: LiveStart records it as
                // ended at once and starts no process.
                RealiveList list = new RealiveList();
                RealiveInfo info = new RealiveInfo();
                info.RealiveName = "終わった実況";
                info.liveMedia.media = LiveMediaEnum.live2ch;
                info.liveMedia.boardType = Board2chType.sc;
                info.liveMedia.boardInfo = new Board2chInfo("番組実況", "http://127.0.0.1/live/", Board2chType.sc);
                info.scheduleInfo.once = new OnceScheduleInfo { liveDate = DateTime.Now.AddHours(-2), isEndDate = true, autoEndMode = true, endDate = DateTime.Now.AddHours(-1) };
                list.makeId(info);
                list.Add(info);
                list.SaveToFile();

                MainForm main = run.start("-s", info.Id);
                Assert.Equal(new string[0], run.messages);
                main.Close();

                Assert.Empty(run.messages);
                RealiveHistory history = Assert.Single(run.historyList.historyList);
                Assert.Equal(info.Id, history.realiveInfo.Id);
                RealiveHistoryList2 saved = new RealiveHistoryList2(new OptionInfo());
                saved.loadFromFile4();
                Assert.Equal(history.historyId, Assert.Single(saved.historyList).historyId);
            }
        }

        [Fact]
        public void an_unknown_switch_is_shown_as_an_error()
        {
            using (TestDir dir = new TestDir())
            using (MainStart run = new MainStart(form => { }))
            {
                Startup.setPath(dir.Path);
                new OptionInfo().saveToFile();
                MainForm main = run.start("-x");
                main.Close();
                Assert.Equal(new[] { "不正なコマンドラインです。（引数：-x）" }, run.messages);
            }
        }

        [Fact]
        public void closing_the_window_keeps_its_bounds_for_the_next_start()
        {
            using (TestDir dir = new TestDir())
            using (MainStart run = new MainStart(form => { }))
            {
                Startup.setPath(dir.Path);
                new OptionInfo().saveToFile();
                MainForm main = run.start();
                main.Bounds = new Rectangle(40, 30, 800, 500);
                main.Close();

                IniFileInfo saved = new IniFileInfo();
                saved.loadFromFile();
                Assert.Equal(new[] { 40, 30, 800, 500 }, new[] { saved.left, saved.top, saved.width, saved.height });
                main = run.start();
                Rectangle restored = main.Bounds;
                main.Close();
                Assert.Equal(new Rectangle(40, 30, 800, 500), restored);
            }
        }
    }
}
