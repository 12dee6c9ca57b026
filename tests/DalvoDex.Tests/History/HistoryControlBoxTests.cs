/*
 * Drives the history playback box end to end in this process. A hidden main form's
 * RealiveMessageWorker acts as the main program on a free TCP port: it answers the box's start
 * request with a one-minute recorded 2ch history and logs the modify and end messages the box
 * sends back. Each test begins from a box that has loaded that history, presses its private
 * controls through reflection, and pumps the message loop while the box's timers and sockets work.
 * Dispose closes the box and its comment list before stopping the worker.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DalvoDex.overlay;
using DalvoDex.overlay.core;
using DalvoDex.overlay.data;
using DalvoDex.overlay.message;
using evrolin.shareware;
using Quarivex.lib.lib2ch;
using Xunit;

using DalvoDex.Tests.Main;

namespace DalvoDex.Tests.History
{
    /// <summary>
    /// The history box (HistoryControlBox) in this process, started as Program.Main starts it,
    /// against a main port served here by a RealiveMessageWorker that answers as the main program
    /// does.
    /// </summary>
    [Collection("startup")]
    public class HistoryControlBoxTests : IDisposable
    {
        /// <summary>
        /// Status text the box shows once the history is loaded; the constructor waits for it.
        /// </summary>
        private const string ready = "実況準備ができたら、再生ボタンをクリックしてください。";
        private readonly DateTime start = new DateTime(2026, 12, 14, 20, 0, 0);
        private readonly TestDir dir = new TestDir();
        private readonly Form main = new Form();
        private readonly RealiveMessageWorker mainWorker;
        private readonly List<RealiveMessage> received = new List<RealiveMessage>();
        private readonly HistoryControlBox box;
        private readonly int boxPort;


        /// <summary>
        /// A one-minute 2ch recording with a post every 2 seconds; ids cycle through id0..id4.
        /// The options carry the 14-day trial that the main program sets at first start.
        /// </summary>
        private RealiveHistory recordedHistory()
        {
            RealiveInfo realiveInfo = new RealiveInfo();
            realiveInfo.RealiveName = "録画実況";
            realiveInfo.liveMedia.media = LiveMediaEnum.live2ch;
            realiveInfo.liveMedia.boardType = Board2chType.sc;
            realiveInfo.liveMedia.boardInfo = new Board2chInfo("番組実況", "http://127.0.0.1/live/", Board2chType.sc);
            realiveInfo.scheduleInfo.once = new OnceScheduleInfo();
            OptionInfo optionInfo = new OptionInfo();
            CodeLogic codeLogic = new CodeLogic();
            // The date, the random parameter and the code must match. getTrialDate decodes the
            // code with the parameter, checks its hash, and refuses an end date more than 14 days
            // ahead.
            optionInfo.trialDate = DateTime.Now.AddDays(14);
            optionInfo.trialParam = codeLogic.createTrialParam();
            optionInfo.trialCode = codeLogic.trialCodePublish(optionInfo.trialDate, optionInfo.trialParam);
            RealiveHistory history = new RealiveHistory(new RealiveHistoryList2(optionInfo), realiveInfo, optionInfo);
            history.startDate = start;
            history.endDate = start.AddMinutes(1);
            StringBuilder dat = new StringBuilder();
            // s runs 2, 4, …, 58, giving 29 posts. The id is s/2 % 5, so s/2 = 1..29 gives id1 to
            // id4 six times each and id0 five times.
            for (int s = 2; s < 60; s += 2)
            {
                // Each post is one line in 2ch dat field order: name<>mail<>date, time and
                // ID<>body<>thread title.
                dat.Append("名無し<>sage<>2026/12/14(月) " + start.AddSeconds(s).ToString("HH:mm:ss") + ".00 ID:id" + (s / 2 % 5) + "<> c" + s + " <>実況スレ\n");
            }
            string file = dir.file("1.dat");
            File.WriteAllText(file, dat.ToString(), new UTF8Encoding(false));
            history.fileList.Add(file);
            return history;
        }

        /// <summary>
        /// Starts the box and waits until it has taken the history from the main side and loaded
        /// its file (OpenForm closes itself when done).
        /// </summary>
        public HistoryControlBoxTests()
        {
            // The data path is process-wide, so it is pointed at this test's folder before
            // anything reads it.
            Startup.setPath(dir.Path);
            RealiveHistory history = recordedHistory();
            int mainPort = Startup.freePort();
            boxPort = Startup.freePort();
            // Reading Handle makes the hidden main form create its window before the form is given
            // to the worker; the form is never shown.
            IntPtr handle = main.Handle;
            mainWorker = new RealiveMessageWorker(main, mainPort);
            // Answers the start request as main does. The reply goes to the port the request names
            // and carries the history, main's port and this process id. Sending from a new thread
            // keeps the worker's handler from waiting on the box.
            mainWorker.onRealiveStart += m =>
            {
                RealiveStartMessage reply = new RealiveStartMessage();
                reply.tcpPort = m.tcpPort;
                reply.realiveHistory = history;
                reply.iniFileInfo = new IniFileInfo();
                reply.iniFileInfo.mainTcpPort = mainPort;
                reply.appProcessId = Process.GetCurrentProcess().Id;
                new Thread(() => reply.sendTcp(m.tcpPort)).Start();
            };
            mainWorker.onRealiveModify += m => received.Add(m);
            // Logs the box's end message, then sends an end message with the same history back to
            // the box's port.
            mainWorker.onRealiveEnd += m =>
            {
                received.Add(m);
                new Thread(() => new RealiveEndMessage { realiveHistory = m.realiveHistory }.sendTcp(boxPort)).Start();
            };
            mainWorker.doStart();
            box = new HistoryControlBox(boxPort, mainPort);
            box.Show();
            pumpUntil(() => status() == ready);
        }

        public void Dispose()
        {
            // A test may already have ended the box. Only a live box is asked to close, and the
            // pump lets its closing run.
            if (!box.IsDisposed)
            {
                box.closeControl();
                pumpUntil(() => box.IsDisposed);
            }
            // The comment list only hides when closed, and would stay among the open forms of the
            // process (the box's own process ends instead).
            if (box.commentListBox != null) box.commentListBox.Dispose();
            // The worker stops only after the box is gone, so messages the box sends while closing
            // still have a listener.
            mainWorker.doEnd();
            main.Dispose();
            dir.Dispose();
        }

        /// <summary>
        /// Pumps the WinForms message loop in 20 ms steps until done holds or 20 seconds pass. On
        /// timeout it returns quietly, so the assertion after it is what fails.
        /// </summary>
        private static void pumpUntil(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static void pumpFor(int milliseconds)
        {
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            pumpUntil(() => DateTime.Now >= until);
        }

        /// <summary>
        /// Reads a private instance field by name from the object's runtime type. A wrong name
        /// makes GetField return null and the call throw NullReferenceException.
        /// </summary>
        private static T field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private string status()
        {
            return field<StatusStrip>(box, "statusStrip1").Items[0].Text;
        }

        private void click(string button)
        {
            field<ToolStripButton>(box, button).PerformClick();
        }


        [Fact]
        public void the_box_loads_the_history_main_hands_over_then_plays_pauses_and_seeks()
        {
            Assert.Equal(ready, status());
            Assert.Equal(29, box.historyWorker.commentList.Count);

            click("btnPlay");
            pumpFor(2500);
            // After 2.5 s of play the position is about 2; the 1 to 4 range allows for timer
            // timing. The post at 2 s has been shown, so it has left commentList.
            Assert.InRange(box.currentPosition, 1, 4);
            Assert.True(box.historyWorker.commentList.Count < 29);

            click("btnLivePause");
            int paused = box.currentPosition;
            pumpFor(3000);
            Assert.Equal(paused, box.currentPosition);
            // Play resumes where it paused: the paused time is not replayed.
            click("btnPlay");
            pumpFor(1500);
            Assert.InRange(box.currentPosition, paused, paused + 2);

            TrackBar trackBar = field<TrackBar>(box, "playTrackBar");
            trackBar.Value = 40;
            // Setting Value raises no Scroll event, so the protected OnScroll is invoked by
            // reflection to make the box seek as a drag would.
            typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(trackBar, new object[] { EventArgs.Empty });
            Assert.Equal("00:00:40", field<Label>(box, "lblCurrentTime").Text);
            // After the seek to 40 s, only posts from 39 s on remain to be shown; 39 leaves one
            // second of margin.
            Assert.All(box.historyWorker.commentList, c => Assert.True(c.commentDate >= start.AddSeconds(39)));
        }

        [Fact]
        public void an_NG_set_from_the_comment_list_hides_the_comment_and_goes_back_to_main_when_the_box_ends()
        {
            click("btnPlay");
            click("btnCommentBox");
            CommentListBox list = box.commentListBox;
            ListView rows = field<ListView>(list, "listComment");
            pumpUntil(() => rows.Items.Count > 0);
            RealiveComment first = (RealiveComment)rows.Items[rows.Items.Count - 1].Tag;
            rows.Items[rows.Items.Count - 1].Selected = true;
            // answeringYes runs the click while answering yes to each message box and returns the
            // box texts. The one expected is the confirmation naming the id.
            List<string> messages = UiDriver.answeringYes(() => field<ToolStripMenuItem>(list, "menuNGId").PerformClick());

            Assert.Equal(new[] { "「" + first.userId + "」をNGに追加しますか？" }, messages.ToArray());
            // allCommentList holds every loaded post, shown or not, so every post with that id is
            // checked. A count of 6 means the id is one of id1 to id4.
            List<RealiveComment> sameId = box.historyWorker.allCommentList.FindAll(c => c.userId == first.userId);
            Assert.Equal(6, sameId.Count);
            Assert.All(sameId, c => Assert.True(c.NGFlag));

            // Pause stops the session after a confirmation; the box then sends its end message and
            // closes.
            messages = UiDriver.answeringYes(() => click("btnPause"));
            pumpUntil(() => box.IsDisposed);
            Assert.Equal(new[] { "実況を中止しますか？" }, messages.ToArray());
            // Only this end message arrived, so adding the NG sent no modify message, and the NG
            // entry travels in the end message's history.
            RealiveEndMessage end = Assert.IsType<RealiveEndMessage>(Assert.Single(received));
            Assert.Equal(first.userId, Assert.Single(end.realiveHistory.ngList).text);
            Assert.True(box.IsDisposed);
        }

        [Fact]
        public void editing_the_history_in_the_box_sends_the_edited_history_to_the_main_side()
        {
            using (UiDriver ui = new UiDriver())
            {
                // then handles the option dialog when it opens. The click below opens it modally,
                // so the click must run inside the using.
                ui.then<HistoryOptionDlg>(dlg =>
                {
                    // The saved fonts are not installed here, so the user picks one.
                    field<ComboBox>(dlg, "cmbSmallFont").SelectedIndex = 0;
                    field<ComboBox>(dlg, "cmbNormalFont").SelectedIndex = 0;
                    field<ComboBox>(dlg, "cmbLargeFont").SelectedIndex = 0;
                    field<NumericUpDown>(dlg, "upCommentSpeed").Value = 150;
                    field<Button>(dlg, "btnOk").PerformClick();
                });
                click("btnOption");
            }
            pumpUntil(() => received.Count == 1);

            RealiveModifyMessage modify = Assert.IsType<RealiveModifyMessage>(Assert.Single(received));
            Assert.Equal(box.historyWorker.realiveHistory.historyId, modify.historyId);
            Assert.Equal(150, modify.realiveHistory.optionInfo.commentSpeed);
            Assert.Equal(150, box.historyWorker.optionInfo.commentSpeed);
        }

        [Fact]
        public void the_graph_opens_within_the_trial_and_saves_an_image()
        {
            ToolStripButton graph = field<ToolStripButton>(box, "btnGraph");
            Assert.True(graph.Enabled);
            graph.PerformClick();
            GraphView view = field<GraphView>(box, "graphView");
            Assert.True(view.Visible);

            using (UiDriver ui = new UiDriver())
            {
                // The save dialog is handled as a Form: its editable combo box takes the path and
                // its Save button is pressed. answer gives OK to the notice shown after saving.
                ui.then<Form>(dialog =>
                {
                    // The save dialog: a file name typed into its name box, then Save.
                    foreach (Control c in all(dialog))
                    {
                        ComboBox name = c as ComboBox;
                        if (name != null && name.DropDownStyle == ComboBoxStyle.DropDown) name.Text = dir.file("graph.png");
                    }
                    foreach (Control c in all(dialog))
                    {
                        if (c is Button && c.Text == "Save") ((Button)c).PerformClick();
                    }
                }).answer(DialogResult.OK);
                field<Button>(view, "btnSaveGraphImage").PerformClick();
                Assert.Equal(new[] { "グラフイメージを保存しました。" }, ui.messages);
            }
            string saved = Assert.Single(Directory.GetFiles(dir.Path, "graph*"));
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(saved))
            {
                Assert.True(image.Width > 0);
            }
        }

        /// <summary>
        /// Yields every descendant depth-first, each control before its children, so controls
        /// nested inside panels are found too.
        /// </summary>
        private static IEnumerable<Control> all(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in all(c)) yield return child;
            }
        }
    }
}
