/*
 * Covers the main program's part in replaying a recorded history: the menu refusing a history with
 * no linked application, the main TCP port taking modify and end reports from a history box, and a
 * full run that starts the box as a separate process. Each test builds its own lists with prepare
 * and records one 2ch history with recordedHistory. It then creates MainForm directly on those
 * lists. Reports are sent from a background thread while the test thread pumps window messages
 * with pumpUntil, so the form can act on them. boxCopy reads the history file back, and the tests
 * use it to check what MainForm saved. They also check realiveProcessList and history.isPlaying.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DalvoDex.overlay;
using DalvoDex.overlay.core;
using DalvoDex.overlay.data;
using DalvoDex.overlay.message;
using DalvoDex.overlay.utils;
using Quarivex.lib.lib2ch;
using Xunit;

namespace DalvoDex.Tests.Main
{
    /// <summary>
    /// The main program's side of a history replay (実況履歴): the menu start, and the reports a
    /// history box sends over TCP.
    /// </summary>
    [Collection("startup")]
    public class HistoryReplayTests
    {

        /// <summary>
        /// A recorded 2ch session with one dat file, saved as the recorder leaves it and listed in
        /// the history list.
        /// </summary>
        private static RealiveHistory recordedHistory(TestDir dir, RealiveList realiveList, RealiveHistoryList2 historyList, string appPath)
        {
            RealiveInfo realiveInfo = new RealiveInfo();
            realiveInfo.RealiveName = "録画実況";
            realiveInfo.liveMedia.media = LiveMediaEnum.live2ch;
            realiveInfo.liveMedia.boardType = Board2chType.sc;
            // The board is an sc board on the loopback address, and the thread title matches the
            // one in the dat line below.
            realiveInfo.liveMedia.boardInfo = new Board2chInfo("番組実況", "http://127.0.0.1/live/", Board2chType.sc);
            realiveInfo.liveMedia.thread = "実況スレ";
            realiveInfo.scheduleInfo.once = new OnceScheduleInfo();
            realiveInfo.appInfo.AppPath = appPath;
            // Args is set so the history has linked-application arguments. appPath may be null for
            // the refusal test.
            realiveInfo.appInfo.Args = "linked";
            realiveList.makeId(realiveInfo);
            RealiveHistory history = new RealiveHistory(historyList, realiveInfo, historyList.optionInfo);
            history.startDate = new DateTime(2026, 12, 14, 20, 0, 0);
            history.endDate = history.startDate.AddMinutes(1);
            // The history's folder is named after its historyId inside the test folder.
            string folder = dir.file(history.historyId);
            Directory.CreateDirectory(folder);
            string dat = Path.Combine(folder, "1.dat");
            // One dat line with fields separated by "<>": name, mail, date and ID, body, and
            // thread title. It is written as UTF-8 without a byte order mark.
            File.WriteAllText(dat, "名無し<>sage<>2026/12/14(月) 20:00:10.00 ID:abc<> 始まった <>実況スレ\n", new UTF8Encoding(false));
            history.fileList.Add(dat);
            // The file name is set after fileList is filled, the history is saved, and only then
            // is it added to the list.
            history.setHistoryFileName(historyList.optionInfo);
            history.saveToFile();
            historyList.Add(history);
            return history;
        }

        /// <summary>
        /// The history box's own copy of the history, as it reads it from the file.
        /// </summary>
        private static RealiveHistory boxCopy(RealiveHistory history)
        {
            // Only historyFileName is copied, so every other value comes from the file as it is
            // now on disk.
            RealiveHistory copy = new RealiveHistory();
            copy.historyFileName = history.historyFileName;
            copy.loadFromFile();
            return copy;
        }

        /// <summary>
        /// The lists and settings Program.Main hands to MainForm, on an empty data folder.
        /// </summary>
        private static void prepare(TestDir dir, out RealiveList realiveList, out RealiveHistoryList2 historyList, out IniFileInfo iniFileInfo)
        {
            Startup.setPath(dir.Path);
            OptionInfo optionInfo = new OptionInfo();
            // Comment files go to the test folder, which is also the data folder set just above.
            optionInfo.realive.LiveCommentPath = dir.Path;
            iniFileInfo = new IniFileInfo();
            // The main window's TCP port and the start port each get a currently free port, so
            // runs do not collide on fixed numbers.
            iniFileInfo.mainTcpPort = Startup.freePort();
            iniFileInfo.startRealivePort = Startup.freePort();
            realiveList = new RealiveList();
            historyList = new RealiveHistoryList2(optionInfo);
            // The two lists are linked both ways, as MainForm expects to find them.
            historyList.realiveList = realiveList;
            realiveList.historyList = historyList;
        }

        private static void pumpUntil(Func<bool> done)
        {
            // This returns when done is true or after 15 seconds, whichever comes first. It never
            // fails by itself, so a timeout shows up in the assertions that follow. DoEvents lets
            // the form handle its messages between checks.
            DateTime until = DateTime.Now.AddSeconds(15);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }


        [Fact]
        public void a_history_without_a_linked_application_is_refused_with_its_message()
        {
            using (TestDir dir = new TestDir())
            {
                RealiveList realiveList;
                RealiveHistoryList2 historyList;
                IniFileInfo iniFileInfo;
                prepare(dir, out realiveList, out historyList, out iniFileInfo);
                // A null appPath leaves the history with no linked application.
                RealiveHistory history = recordedHistory(dir, realiveList, historyList, null);
                MainForm main = new MainForm(historyList.optionInfo, iniFileInfo, realiveList, historyList, new CommandLineInfo());
                main.Show();
                List<string> messages;
                try
                {
                    // The user answers Yes to the confirmation and OK to what follows.
                    messages = UiDriver.answeringYes(() => history.menuItem.PerformClick());
                }
                finally
                {
                    main.Close();
                }
                // The first message is the replay confirmation and the second is the request to
                // set up the linked application.
                Assert.Equal(new[] { "録画実況の実況を再生しますか？", "連携アプリケーションの設定を行なってください。" }, messages.ToArray());
                // Nothing was started: no process entry and no playing flag.
                Assert.Empty(main.realiveProcessList.processList);
                Assert.False(history.isPlaying);
            }
        }

        [Fact]
        public void a_change_reported_by_a_history_box_over_tcp_is_saved_to_recordInfo()
        {
            using (TestDir dir = new TestDir())
            {
                RealiveList realiveList;
                RealiveHistoryList2 historyList;
                IniFileInfo iniFileInfo;
                prepare(dir, out realiveList, out historyList, out iniFileInfo);
                RealiveHistory history = recordedHistory(dir, realiveList, historyList, "/usr/bin/xmessage");
                MainForm main = new MainForm(historyList.optionInfo, iniFileInfo, realiveList, historyList, new CommandLineInfo());
                main.Show();
                try
                {
                    // This stands for the box's edited copy: one NG entry added and the comment
                    // speed set to 150.
                    RealiveHistory edited = boxCopy(history);
                    edited.ngList.Add(new NGInfo { ngType = NGInfoType.comment, text = "ネタバレ" });
                    edited.optionInfo.commentSpeed = 150;
                    RealiveModifyMessage message = new RealiveModifyMessage();
                    message.historyId = edited.historyId;
                    message.realiveHistory = edited;
                    // The report goes to the main window's port from another thread, so the test
                    // thread stays free to pump messages.
                    new Thread(() => message.sendTcp(iniFileInfo.mainTcpPort)).Start();
                    // The wait is on the in-memory history, which MainForm updates from the
                    // report.
                    pumpUntil(() => history.ngList.Count == 1);
                }
                finally
                {
                    main.Close();
                }
                // Reading the file again shows that both the NG entry and the speed were saved,
                // not only held in memory.
                RealiveHistory saved = boxCopy(history);
                Assert.Equal("ネタバレ", Assert.Single(saved.ngList).text);
                Assert.Equal(150, saved.optionInfo.commentSpeed);
            }
        }

        [Fact]
        public void the_end_report_of_a_history_box_with_a_used_regex_NG_marks_the_history_not_playing_and_is_answered()
        {
            using (TestDir dir = new TestDir())
            using (Form box = new Form())
            // Should the report not arrive, closing asks about the playing history; the driver
            // refuses the question, so the test fails instead of waiting.
            using (UiDriver ui = new UiDriver())
            {
                RealiveList realiveList;
                RealiveHistoryList2 historyList;
                IniFileInfo iniFileInfo;
                prepare(dir, out realiveList, out historyList, out iniFileInfo);
                RealiveHistory history = recordedHistory(dir, realiveList, historyList, "/usr/bin/xmessage");
                MainForm main = new MainForm(historyList.optionInfo, iniFileInfo, realiveList, historyList, new CommandLineInfo());
                main.Show();
                // The box listens on the port the main program gave it.
                IntPtr handle = box.Handle;
                int boxPort = Startup.freePort();
                // A worker listens on boxPort in place of the box process, and onRealiveEnd keeps
                // the reply the main program sends.
                RealiveMessageWorker boxWorker = new RealiveMessageWorker(box, boxPort);
                RealiveEndMessage answer = null;
                boxWorker.onRealiveEnd += m => answer = m;
                boxWorker.doStart();
                // A process entry for boxPort is registered and the history is marked as playing,
                // as after a real start, so the end report has something to close.
                RealiveProcessInfo procInfo = new RealiveProcessInfo(RealiveProcessTypeEnum.History, history, boxPort);
                main.realiveProcessList.processList.Add(procInfo);
                history.isPlaying = true;
                try
                {
                    RealiveHistory ended = boxCopy(history);
                    // A regular-expression NG that the replay has used carries its compiled pattern.
                    ended.ngList.Add(new NGInfo { ngType = NGInfoType.id, text = "^abc$", isRegExp = true, regex = new Regex("^abc$") });
                    RealiveEndMessage message = new RealiveEndMessage();
                    message.historyId = ended.historyId;
                    message.realiveHistory = ended;
                    // The end report goes to the main port, and the wait lasts until the worker on
                    // boxPort receives the reply.
                    new Thread(() => message.sendTcp(iniFileInfo.mainTcpPort)).Start();
                    pumpUntil(() => answer != null);
                }
                finally
                {
                    // The worker is stopped before the main window closes, even if the wait timed
                    // out.
                    boxWorker.doEnd();
                    main.Close();
                }
                Assert.NotNull(answer);
                Assert.Equal(history.historyId, answer.realiveHistory.historyId);
                Assert.False(history.isPlaying);
                // The entry is marked Ended and removed from the list. The NG entry that carried a
                // compiled Regex is still saved with its pattern text.
                Assert.Equal(RealiveRunStatus.Ended, procInfo.runStatus);
                Assert.Empty(main.realiveProcessList.processList);
                Assert.Equal("^abc$", Assert.Single(boxCopy(history).ngList).text);
            }
        }

        /// <summary>
        /// The whole replay across processes: the menu starts bin's history box under mono, the
        /// box takes the history in the handshake and loads it, and its end report (sent when the
        /// main program ends it, as allEnd does) is answered so the box exits.
        /// </summary>
        [Fact]
        public void the_history_menu_starts_the_box_process_which_loads_the_history_and_ends_through_the_main_program()
        {
            using (TestDir dir = new TestDir())
            {
                // The program's folder: the built programs beside the data files.
                string bin = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
                // Every file in the build folder except the test assemblies is copied into the
                // test folder.
                foreach (string file in Directory.GetFiles(bin))
                {
                    if (!Path.GetFileName(file).StartsWith("DalvoDex.Tests")) File.Copy(file, dir.file(Path.GetFileName(file)));
                }
                RealiveList realiveList;
                RealiveHistoryList2 historyList;
                IniFileInfo iniFileInfo;
                prepare(dir, out realiveList, out historyList, out iniFileInfo);
                RealiveHistory history = recordedHistory(dir, realiveList, historyList, "/usr/bin/xmessage");
                MainForm main = new MainForm(historyList.optionInfo, iniFileInfo, realiveList, historyList, new CommandLineInfo());
                main.Show();
                RealiveProcessInfo procInfo = null;
                try
                {
                    // Yes to the confirmation starts the box process and adds its entry, which is
                    // fetched here.
                    UiDriver.answeringYes(() => history.menuItem.PerformClick());
                    procInfo = main.realiveProcessList.getRealiveProcessInfo(history);
                    Assert.True(history.isPlaying);
                    // This waits for a top-level window with the box's title. FindWindowEx with
                    // zero parent and child searches top-level windows.
                    pumpUntil(() => WinApiUtil.FindWindowEx(IntPtr.Zero, IntPtr.Zero, null, "実況履歴コントロールボックス【実況名：録画実況】") != IntPtr.Zero);
                    // The box's window being up does not yet move runStatus past Requested.
                    Assert.Equal(RealiveRunStatus.Requested, procInfo.runStatus);
                    // The box loads the file behind its modal OpenForm.
                    DateTime loaded = DateTime.Now.AddSeconds(3);
                    pumpUntil(() => DateTime.Now > loaded);

                    // The end message goes to the box's own port, not the main one. The box then
                    // reports back to the main program and exits.
                    RealiveEndMessage end = new RealiveEndMessage();
                    end.realiveHistory = history;
                    new Thread(() => end.sendTcp(procInfo.tcpPort)).Start();
                    // The wait lasts until both the playing flag has cleared and the box process
                    // has exited.
                    pumpUntil(() => !history.isPlaying && procInfo.process.HasExited);

                    Assert.False(history.isPlaying);
                    Assert.True(procInfo.process.HasExited);
                    Assert.Empty(main.realiveProcessList.processList);
                }
                finally
                {
                    // Cleanup runs even after a failed assertion. It kills a box that is still
                    // running and, if one was recorded in lockOnInfo, the linked application's
                    // process.
                    if (procInfo != null && !procInfo.process.HasExited) procInfo.process.Kill();
                    if (history.realiveInfo.appInfo.lockOnInfo != null) history.realiveInfo.appInfo.lockOnInfo.LockOnProcess.Kill();
                    main.Close();
                }
            }
        }
    }
}
