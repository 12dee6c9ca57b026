/*
 * Runs the main window's session jobs through its private handlers, with UiDriver answering the
 * dialogs and message boxes. Each test then checks the list box, the in-memory list and the saved
 * session file. Every test gets a fresh data folder through start, which writes an option file and
 * may seed sessions before the main window opens. Creation, refusal of a nameless session,
 * renaming, deleting and a repeating schedule are driven by menu handlers. The two past-due cases
 * are driven by the started window's own countdown timer, so they wait on the message loop instead
 * of clicking.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DalvoDex.overlay;
using DalvoDex.overlay.data;
using Quarivex.lib.lib2ch;
using Xunit;

namespace DalvoDex.Tests.Main
{
    /// <summary>
    /// The session jobs of the main window (新規実況, 新規繰返し実況, 実況の編集, 実況の削除 and the
    /// scheduler), run through MainForm's own handlers with UiDriver playing the user.
    /// </summary>
    [Collection("startup")]
    public class SessionJobTests
    {
        [Fact]
        public void a_new_session_with_a_start_date_is_listed_and_saved()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                MainForm main = start(dir);
                ui.then<NewRealive>(dlg => {
                    UiDriver.get<TextBox>(dlg, "txtRealiveName").Text = "月曜の実況";
                    UiDriver.get<TextBox>(dlg, "txtAppPath").Text = "/usr/bin/xclock";
                    UiDriver.get<CheckBox>(dlg, "chkLiveDate").Checked = true;
                    // The picker supplies only the day and upHour/upMinute supply the time, so the
                    // saved start is tomorrow at 20:00, as asserted below.
                    UiDriver.get<DateTimePicker>(dlg, "DtpRealiveDateTime").Value = DateTime.Today.AddDays(1);
                    UiDriver.get<NumericUpDown>(dlg, "upHour").Value = 20;
                    UiDriver.get<NumericUpDown>(dlg, "upMinute").Value = 0;
                    UiDriver.get<RadioButton>(dlg, "radioTwitter").Checked = true;
                    UiDriver.get<TextBox>(dlg, "txtHashTag").Text = "#jikkyo";
                    UiDriver.get<Button>(dlg, "btnOk").PerformClick();
                }).answer(DialogResult.OK);

                UiDriver.click(main, "mnuNewOnceRealive_Click");
                string[] rows = listed(main);
                main.Close();

                Assert.Equal(new[] { "実況を作成しました。" }, ui.messages);
                Assert.Equal(new[] { "月曜の実況" }, rows);
                RealiveInfo saved = load().realiveList.Single();
                Assert.Equal("月曜の実況", saved.RealiveName);
                Assert.Equal(DateTime.Today.AddDays(1).AddHours(20), saved.scheduleInfo.once.liveDate);
                Assert.Equal("#jikkyo", saved.liveMedia.HashTag);
            }
        }

        [Fact]
        public void a_new_session_without_a_name_is_refused_and_the_dialog_stays_open()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                MainForm main = start(dir);
                // The first OK fails validation and its message is answered. The second step finds
                // a NewRealive again, which proves the dialog stayed open, and its cancel ends the
                // job.
                ui.then<NewRealive>(dlg => UiDriver.get<Button>(dlg, "btnOk").PerformClick())
                  .answer(DialogResult.OK)
                  .then<NewRealive>(dlg => UiDriver.get<Button>(dlg, "btnCancel").PerformClick());

                UiDriver.click(main, "mnuNewOnceRealive_Click");
                int count = main.realiveList.realiveList.Count;
                main.Close();

                // ui.done confirms that all three queued steps ran; the count of 0 shows the
                // cancelled dialog added nothing.
                Assert.True(ui.done);
                Assert.Equal(new[] { "実況名が設定されていません。" }, ui.messages);
                Assert.Equal(0, count);
            }
        }

        [Fact]
        public void editing_a_session_renames_it_in_the_list_and_the_file()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                MainForm main = start(dir, session("実況A", DateTime.Today.AddDays(1).AddHours(20)));
                // Row 0 is selected before the handler runs, as a user would before choosing edit.
                UiDriver.get<ListBox>(main, "lstRealive").SelectedIndex = 0;
                ui.then<NewRealive>(dlg => {
                    UiDriver.get<TextBox>(dlg, "txtRealiveName").Text = "実況B";
                    UiDriver.get<Button>(dlg, "btnOk").PerformClick();
                }).answer(DialogResult.OK);

                UiDriver.click(main, "mnuEditRealive_Click");
                string[] rows = listed(main);
                main.Close();

                Assert.Equal(new[] { "実況を変更しました。" }, ui.messages);
                Assert.Equal(new[] { "実況B" }, rows);
                Assert.Equal("実況B", load().realiveList.Single().RealiveName);
            }
        }

        [Fact]
        public void deleting_a_session_removes_it_from_the_list_and_the_file()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                MainForm main = start(dir, session("実況A", DateTime.Today.AddDays(1).AddHours(20)));
                UiDriver.get<ListBox>(main, "lstRealive").SelectedIndex = 0;
                // Two message boxes in order: Yes to the delete question, then OK to the
                // confirmation.
                ui.answer(DialogResult.Yes).answer(DialogResult.OK);

                UiDriver.click(main, "mnuDeleteRealive_Click");
                string[] rows = listed(main);
                main.Close();

                Assert.Equal(new[] { "実況（実況A）を削除してもよろしいですか？", "実況（実況A）を削除しました。" }, ui.messages);
                Assert.Empty(rows);
                Assert.Empty(load().realiveList);
            }
        }

        [Fact]
        public void a_new_repeating_session_gets_its_next_start_from_the_schedule()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                MainForm main = start(dir);
                // Three hours ahead, so the timer only plans the session and does not start it.
                DateTime later = DateTime.Now.AddHours(3);
                int hour = later.Hour;
                ui.then<ScheduleRealiveDlg>(dlg => {
                    UiDriver.get<TextBox>(dlg, "txtRealiveName").Text = "毎日の実況";
                    UiDriver.get<ComboBox>(dlg, "cmbRunMode").SelectedIndex = 0;
                    UiDriver.get<TextBox>(dlg, "txtAppPath").Text = "/usr/bin/xclock";
                    UiDriver.get<DateTimePicker>(dlg, "dtpStartDate").Value = DateTime.Today;
                    UiDriver.get<DateTimePicker>(dlg, "dtpEndDate").Value = DateTime.Today.AddDays(7);
                    UiDriver.get<NumericUpDown>(dlg, "numStartHour").Value = hour;
                    UiDriver.get<NumericUpDown>(dlg, "numStartMinute").Value = 0;
                    // The modulo keeps the end hour within 0..23: with later at 23:xx the window
                    // runs from 23:00 to 0:00.
                    UiDriver.get<NumericUpDown>(dlg, "numEndHour").Value = (hour + 1) % 24;
                    UiDriver.get<NumericUpDown>(dlg, "numEndMinute").Value = 0;
                    UiDriver.get<RadioButton>(dlg, "radioTwitter").Checked = true;
                    UiDriver.get<TextBox>(dlg, "txtHashTag").Text = "#jikkyo";
                    UiDriver.get<Button>(dlg, "btnOk").PerformClick();
                }).answer(DialogResult.OK);

                UiDriver.click(main, "mnuNewRepeatRealive_Click");
                // The timer handler is called once directly before nextRealiveDate is read.
                UiDriver.click(main, "countDownTimer_Tick");
                RealiveInfo info = main.realiveList.realiveList.Single();
                main.Close();

                Assert.Equal(new[] { "実況を作成しました。" }, ui.messages);
                Assert.Equal(RealiveScheduleMode.daily, info.scheduleInfo.scheduleMode);
                // Example: at 14:30 now, later is 17:30 and the expected start is today 17:00. At
                // 22:30 now, later is 1:30 tomorrow and the expected start is tomorrow 1:00, still
                // inside the seven-day range.
                NextRealiveDateInfo next = info.nextRealiveDate;
                Assert.False(next.error || next.limitOver);
                // Daily from today at hour:00 for an hour: the first start still ahead is that hour
                // of the day three hours from now.
                Assert.Equal(later.Date.AddHours(hour), next.startDate);
            }
        }

        [Fact]
        public void the_timer_asks_about_a_past_due_session_and_a_refused_start_takes_a_new_date()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                // A start one minute in the past lets the main window's own timer find the session
                // overdue, with no handler clicked.
                MainForm main = start(dir, session("実況A", DateTime.Now.AddMinutes(-1)));
                DateTime newDate = DateTime.Today.AddDays(1).AddHours(21);
                // No to starting it, No to deleting it, then the ChangeLiveDateDlg that follows
                // receives the new date.
                ui.answer(DialogResult.No).answer(DialogResult.No)
                  .then<ChangeLiveDateDlg>(dlg => {
                      UiDriver.get<DateTimePicker>(dlg, "dtpLiveDate").Value = newDate;
                      UiDriver.get<Button>(dlg, "btnOk").PerformClick();
                  });

                // The timer fires on its own schedule, so the test polls the in-memory date for at
                // most 15 seconds.
                UiDriver.waitFor(() => main.realiveList.realiveList[0].scheduleInfo.once.liveDate == newDate, 15);
                main.Close();

                Assert.Equal("実況Aの実況予定時間を既に過ぎています。実況を開始しますか？", ui.messages[0]);
                Assert.Equal("実況を削除するか、実況日時の変更を行う必要があります。実況（実況A）を削除しますか？", ui.messages[1]);
                // The reload shows that the changed date also reached the file.
                Assert.Equal(newDate, load().realiveList.Single().scheduleInfo.once.liveDate);
            }
        }

        [Fact]
        public void the_timer_starts_a_past_due_session_with_auto_start_without_asking()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                RealiveInfo due = session("実況A", DateTime.Now.AddMinutes(-10));
                due.scheduleInfo.once.autoStartMode = true;
                // Its end has passed too, so LiveStart records it as ended and launches no box.
                due.scheduleInfo.once.isEndDate = true;
                due.scheduleInfo.once.endDate = DateTime.Now.AddMinutes(-1);
                due.scheduleInfo.once.autoEndMode = true;
                MainForm main = start(dir, due);

                // The history gaining its one entry shows the timer has acted. No message step is
                // queued, and the empty messages list confirms nothing was asked.
                UiDriver.waitFor(() => main.historyList.historyList.Count == 1, 15);
                string status = UiDriver.get<ToolStripStatusLabel>(main, "lblStatus").Text;
                main.Close();

                Assert.Empty(ui.messages);
                Assert.Equal("実況A", main.historyList.historyList.Single().realiveInfo.RealiveName);
                Assert.Equal("実況（実況A）は終了時刻を経過したため、自動的に終了しました。", status);
                // The ended one-off session is gone from the saved file.
                Assert.Empty(load().realiveList);
            }
        }

        /// <summary>
        /// A one-off 2ch session as the main window stores it; 2ch passes liveValidate without an
        /// account.
        /// </summary>
        private static RealiveInfo session(string name, DateTime liveDate)
        {
            RealiveInfo info = new RealiveInfo();
            info.RealiveName = name;
            info.appInfo.AppPath = "/usr/bin/xclock";
            info.scheduleInfo.once = new OnceScheduleInfo();
            // liveDateFlag is set so that liveDate is used as the start date; the past-due tests
            // depend on it.
            info.scheduleInfo.once.liveDateFlag = true;
            info.scheduleInfo.once.liveDate = liveDate;
            info.liveMedia.media = LiveMediaEnum.live2ch;
            info.liveMedia.boardType = Board2chType.sc;
            info.liveMedia.boardInfo = new Board2chInfo("番組実況", "http://127.0.0.1/live/", Board2chType.sc);
            info.liveMedia.thread = "実況スレ";
            return info;
        }

        /// <summary>
        /// Saves the sessions and a trial option file in the data folder, then starts the main
        /// window as Program.Main does.
        /// </summary>
        private static MainForm start(TestDir dir, params RealiveInfo[] sessions)
        {
            Startup.setPath(dir.Path);
            new OptionInfo().saveToFile();
            // With no sessions no list file is written, and the creation tests then see an empty
            // list.
            if (sessions.Length > 0)
            {
                RealiveList seed = new RealiveList();
                foreach (RealiveInfo info in sessions)
                {
                    // makeId runs before Add for each session, so every seeded session carries an
                    // id in the file the main window loads.
                    seed.makeId(info);
                    seed.Add(info);
                }
                seed.SaveToFile();
            }
            // MainStartTests.start gets no dir here because Startup.setPath above already points
            // at it.
            return MainStartTests.start();
        }

        private static string[] listed(MainForm main)
        {
            // Rows are the items' ToString texts, which the tests compare with session names.
            return UiDriver.get<ListBox>(main, "lstRealive").Items.Cast<object>().Select(item => item.ToString()).ToArray();
        }

        private static RealiveList load()
        {
            // A fresh RealiveList reads the saved file from the path that start set, so it
            // reflects what was written rather than the main window's memory.
            RealiveList list = new RealiveList();
            list.LoadFromFile();
            return list;
        }
    }
}
