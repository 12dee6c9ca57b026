/*
 * Runs MainForm sessions in display mode from start to end, with the test playing the display
 * side. Each test builds a MainForm on a temporary folder through MainStartTests.start, starts a
 * session with LiveStart, and looks up the session's process to get its TCP port. The 2ch and
 * niconico tests then open a RealiveMessageWorker on that port and talk to the main program's TCP
 * port with start, post, next-thread and end messages. They push data through the standin control
 * endpoints and wait on lists that the worker's events fill. The silent-list test instead drives
 * the session list and edit dialogs through UiDriver. All three close and dispose the form in
 * finally, so it is released even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using DalvoDex.overlay;
using DalvoDex.overlay.core;
using DalvoDex.overlay.data;
using DalvoDex.overlay.message;
using DalvoDex.overlay.NicoLiveAPI;
using DalvoDex.overlay.utils;
using Quarivex.lib.lib2ch;
using Xunit;

namespace DalvoDex.Tests.Main
{
    /// <summary>
    /// Sessions in display mode, with the test playing the live box on the session's port through
    /// its own RealiveMessageWorker, as DalvoDexRealive.exe does.
    /// </summary>
    [Collection("standin")]
    public class LiveDisplayTests
    {
        /// <summary>
        /// The same board URL is used to seed threads through the standin and to build the
        /// Board2chInfo the session reads, so both name the same board.
        /// </summary>
        private const string jupiterBoard = "http://uni.open2ch.net/livejupiter/";
        /// <summary>
        /// xUnit passes the shared Standin through the "standin" collection, and tests in one
        /// collection do not run in parallel with each other.
        /// </summary>
        private Standin standin;

        public LiveDisplayTests(Standin standin)
        {
            this.standin = standin;
        }

        [Fact]
        public void a_displayed_2ch_session_feeds_its_box_posts_from_it_and_moves_on_when_the_thread_ends()
        {
            using (TestDir dir = new TestDir())
            using (Form box = new Form())
            {
                MainForm form = MainStartTests.start(dir);
                // A short timeline interval keeps each read of the board well inside the 20-unit
                // waits used below.
                form.optionInfo.optionOpen2ch.TimeLineInterval = 300;
                // The worker stays null until it is built, so finally only calls doEnd on a worker
                // that exists.
                RealiveMessageWorker boxWorker = null;
                try
                {
                    // The cookie list for open boards writes to a file in the test folder, not to
                    // the user's data folder.
                    Cookie2chList.getInstance(Board2chType.open).fileName = dir.file("cookieopen.xml");
                    // A random six-hex-digit suffix keeps this run's thread titles apart from
                    // threads seeded by other tests on the same standin.
                    string title = "表示実況 " + Guid.NewGuid().ToString("N").Substring(0, 6);
                    // The second thread gets key + 1, and the next-thread handler relies on that
                    // to walk the keys in order.
                    long key = DateTimeUtils.getUnixTime(DateTime.Now);
                    // Both seeded titles start with the session's thread name, which is set to the
                    // bare title below, followed by " 1" and " 2". The first thread holds one post
                    // and the second holds the post expected after the switch.
                    standin.control("/2ch/thread", "{\"board\":\"" + jupiterBoard + "\",\"key\":\"" + key + "\",\"title\":\"" + title + " 1\",\"posts\":[\"一つ目\"]}");
                    standin.control("/2ch/thread", "{\"board\":\"" + jupiterBoard + "\",\"key\":\"" + (key + 1) + "\",\"title\":\"" + title + " 2\",\"posts\":[\"次スレです\"]}");
                    Board2chInfo board = new Board2chInfo("なんでも実況(ジュピター)", jupiterBoard, Board2chType.open);
                    RealiveInfo realiveInfo = new RealiveInfo();
                    realiveInfo.RealiveName = title;
                    realiveInfo.liveMedia.media = LiveMediaEnum.live2ch;
                    realiveInfo.liveMedia.boardType = Board2chType.open;
                    realiveInfo.liveMedia.boardInfo = board;
                    realiveInfo.liveMedia.thread = title;
                    // The linked application is this test's own window.
                    realiveInfo.appInfo.createLockOnInfo(Process.GetCurrentProcess(), form.Handle);
                    // The one-off schedule has no end date, so the test ends the session itself
                    // with the RealiveEndMessage below.
                    realiveInfo.scheduleInfo.once = new OnceScheduleInfo();

                    form.LiveStart(realiveInfo);
                    // LiveStart attaches a history to realiveInfo, and the running process is
                    // found by that history; its tcpPort is where the display side must listen.
                    RealiveProcessInfo procInfo = form.realiveProcessList.getRealiveProcessInfo(realiveInfo.realiveHistory);
                    RealiveHistory boxHistory = null;
                    List<string> shown = new List<string>();
                    List<PostCommentResponseMessage> responses = new List<PostCommentResponseMessage>();
                    long nextKey = key;
                    // Reading Handle creates the box form's window handle before the form is given
                    // to the worker, even though the box is never shown.
                    IntPtr handle = box.Handle;
                    boxWorker = new RealiveMessageWorker(box, procInfo.tcpPort);
                    // The start message carries the main program's history, and the next-thread
                    // handler reads the board's thread list from it, so that message has to arrive
                    // before any next-thread request.
                    boxWorker.onRealiveStart += m => boxHistory = m.realiveHistory;
                    // Contents are added in arrival order, and the assertion at the end checks
                    // that order exactly.
                    boxWorker.onReceiveComment += m => shown.AddRange(m.articleList.ConvertAll(a => a.contents));
                    boxWorker.onPostCommentResponse += m => responses.Add(m);
                    // The user picks the next thread of the board's list (the box's own copy of the
                    // board) each time the main program asks.
                    boxWorker.onNextThreadRequest += m => {
                        NichThreadInfoMessage response = new NichThreadInfoMessage();
                        response.orderType = RealiveMessageEnum.nextThreadResponse;
                        response.tcpPort = procInfo.tcpPort;
                        // nextKey++ yields the current key and then advances it, so successive
                        // requests pick key.dat and then (key + 1).dat. For example, with key 1000
                        // the first request returns 1000.dat and the next returns 1001.dat.
                        response.threadInfo = new ThreadInfo(boxHistory.realiveInfo.liveMedia.boardInfo.getThreadList().Find(t => t.datFile == (nextKey++) + ".dat"));
                        // The reply names the session's own port so the main program can route it
                        // to the session.
                        response.sendTcp(form.iniFileInfo.mainTcpPort);
                    };
                    // The worker starts listening before the hello is sent, so it is ready for the
                    // main program's reply to that hello.
                    boxWorker.doStart();
                    RealiveStartMessage hello = new RealiveStartMessage();
                    hello.tcpPort = procInfo.tcpPort;
                    hello.sendTcp(form.iniFileInfo.mainTcpPort);

                    // The first thread's post must reach the box before the test posts, so the
                    // order of shown is fixed.
                    UiDriver.waitFor(() => shown.Contains("一つ目"), 20);
                    PostCommentRequestMessage post = new PostCommentRequestMessage();
                    post.tcpPort = procInfo.tcpPort;
                    // Title and command are empty strings rather than null, and only the comment
                    // text matters to this test.
                    post.title = "";
                    post.comment = "箱から投稿";
                    post.command = "";
                    post.time = DateTimeUtils.getUnixTime(DateTime.Now);
                    post.sendTcp(form.iniFileInfo.mainTcpPort);
                    // The box's own post has to come back as a comment from the thread, not only
                    // as a post response.
                    UiDriver.waitFor(() => shown.Contains("箱から投稿"), 20);
                    // The datout control names only the first key, which forces the session off
                    // that thread and into the next-thread request handled above.
                    standin.control("/2ch/datout", "{\"board\":\"" + jupiterBoard + "\",\"key\":\"" + key + "\"}");
                    UiDriver.waitFor(() => shown.Contains("次スレです"), 20);
                    // The end message carries the box's copy of the history with its end date
                    // filled in.
                    boxHistory.endDate = DateTime.Now;
                    RealiveEndMessage end = new RealiveEndMessage();
                    end.historyId = boxHistory.historyId;
                    end.realiveHistory = boxHistory;
                    end.sendTcp(form.iniFileInfo.mainTcpPort);
                    RealiveHistory history = realiveInfo.realiveHistory;
                    // The wait is on the main program's own history object, which the end message
                    // is expected to stop.
                    UiDriver.waitFor(() => !history.isRealive, 20);

                    // Exactly one response is expected for the single post.
                    PostCommentResponseMessage posted = Assert.Single(responses);
                    Assert.True(posted.responseCode == HttpUtils.WRITE_OK, posted.message);
                    Assert.Equal(new[] { "一つ目", "箱から投稿", "次スレです" }, shown.ToArray());
                    Assert.False(history.isRealive);
                    Assert.False(RealiveUtils.isErrorRealive(history));
                    // One recorded file is expected per thread the session read, here the first
                    // thread and then the next one.
                    Assert.Equal(2, history.fileList.Count);
                    // The replay reads the first file as thread key.dat. It holds the first post
                    // and the box's post but not the next thread's post, so each thread is
                    // recorded in its own file.
                    ThreadInfo replay = new ThreadInfo(new ThreadListInfo(board, key + ".dat", "", 0));
                    Assert.Equal(new[] { "一つ目", "箱から投稿" }, replay.loadFile(history.fileList[0]).ConvertAll(a => a.contents).ToArray());
                }
                finally
                {
                    // The worker is ended before the form closes, so its port listener is not left
                    // running after the test.
                    if (boxWorker != null) boxWorker.doEnd();
                    form.Close();
                    form.Dispose();
                }
            }
        }
        [Fact]
        public void a_displayed_niconico_session_sends_the_channel_chats_to_its_box()
        {
            using (TestDir dir = new TestDir())
            using (Form box = new Form())
            using (UiDriver ui = new UiDriver())
            {
                MainForm form = MainStartTests.start(dir);
                // The credentials are set on the running form's options. Without them,
                // liveValidate refuses a niconico session, as LiveSessionTests checks.
                form.optionInfo.optionNico.loginMailAddress = "viewer@example.jp";
                form.optionInfo.optionNico.password = "jk-pass-1";
                RealiveMessageWorker boxWorker = null;
                try
                {
                    RealiveInfo realiveInfo = new RealiveInfo();
                    realiveInfo.RealiveName = "Eテレ";
                    realiveInfo.liveMedia.media = LiveMediaEnum.liveNico;
                    realiveInfo.liveMedia.channelListInfo = new NicoChannelListInfo();
                    realiveInfo.liveMedia.channelListInfo.channelId = 2;
                    realiveInfo.liveMedia.channelListInfo.channelName = "Eテレ";
                    // This videoId must equal the "video" field of the chat pushed below.
                    realiveInfo.liveMedia.channelListInfo.videoId = "jk2";
                    realiveInfo.appInfo.createLockOnInfo(Process.GetCurrentProcess(), form.Handle);
                    realiveInfo.scheduleInfo.once = new OnceScheduleInfo();

                    form.LiveStart(realiveInfo);
                    RealiveProcessInfo procInfo = form.realiveProcessList.getRealiveProcessInfo(realiveInfo.realiveHistory);
                    List<string> shown = new List<string>();
                    IntPtr handle = box.Handle;
                    boxWorker = new RealiveMessageWorker(box, procInfo.tcpPort);
                    boxWorker.onReceiveComment += m => shown.AddRange(m.nicoCommentList.ConvertAll(c => c.comment));
                    boxWorker.doStart();
                    RealiveStartMessage hello = new RealiveStartMessage();
                    hello.tcpPort = procInfo.tcpPort;
                    hello.sendTcp(form.iniFileInfo.mainTcpPort);
                    // The chat is pushed only once the main program has marked the process
                    // Requested after the hello. A chat pushed earlier could arrive before the
                    // session is reading the channel.
                    UiDriver.waitFor(() => procInfo.runStatus == RealiveRunStatus.Requested, 20);
                    // The chat body is the exact string the box must then receive.
                    standin.control("/nico/chat", "{\"video\":\"jk2\",\"body\":\"Eテレ見てる\"}");
                    UiDriver.waitFor(() => shown.Contains("Eテレ見てる"), 20);

                    Assert.Contains("Eテレ見てる", shown);
                }
                finally
                {
                    if (boxWorker != null) boxWorker.doEnd();
                    // Closing the main window with a session still running asks first.
                    ui.answer(DialogResult.Yes);
                    form.Close();
                    form.Dispose();
                }
            }
        }

        [Fact]
        public void the_silent_session_list_edits_a_session_end_time_and_ends_it()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                MainForm form = MainStartTests.start(dir);
                try
                {
                    RealiveInfo realiveInfo = new RealiveInfo();
                    realiveInfo.RealiveName = "なんJ実況";
                    // In silent mode no box is started, and the session is handled from the silent
                    // session list instead.
                    realiveInfo.realiveRunMode = RealiveRunMode.silent;
                    realiveInfo.liveMedia.media = LiveMediaEnum.live2ch;
                    realiveInfo.liveMedia.boardType = Board2chType.open;
                    realiveInfo.liveMedia.boardInfo = new Board2chInfo("なんでも実況(ジュピター)", jupiterBoard, Board2chType.open);
                    realiveInfo.liveMedia.thread = "なんJ実況 サイレント";
                    realiveInfo.scheduleInfo.once = new OnceScheduleInfo();
                    realiveInfo.scheduleInfo.once.isEndDate = true;
                    realiveInfo.scheduleInfo.once.autoEndMode = true;
                    // An end five minutes away keeps the session running for the whole test, so
                    // ending it has to come from the list.
                    realiveInfo.scheduleInfo.once.endDate = DateTime.Now.AddMinutes(5);
                    DateTime newEnd = DateTime.Now.AddMinutes(10);
                    // The new end is cut to whole minutes, because the dialog edits only date,
                    // hour and minute. For example, 14:37:52.3 becomes 14:37:00, which lets the
                    // exact equality checks on endDate and the list row hold.
                    newEnd = newEnd.Date.AddHours(newEnd.Hour).AddMinutes(newEnd.Minute);
                    // The row text is captured inside the dialog callback, because the list dialog
                    // is closed before the assertions run.
                    string row = null;
                    form.LiveStart(realiveInfo);
                    RealiveHistory history = realiveInfo.realiveHistory;

                    // The handlers are queued before the menu click below opens the list. Each
                    // step acts on the next dialog that appears: select the first row and edit,
                    // fill the edit dialog, then read the row and end the session, confirm with
                    // Yes, acknowledge with OK, and close the list.
                    ui.then<SilentModeListDlg>(dlg => {
                        UiDriver.get<ListView>(dlg, "lstRealiveList").Items[0].Selected = true;
                        UiDriver.click(dlg, "mnuRealiveEdit_Click");
                    }).then<Form>(dlg => {
                        // RealiveOptionDlg: both exes compile it, so the test names it only as a Form.
                        foreach (string font in new[] { "cmbSmallFont", "cmbNormalFont", "cmbLargeFont" })
                        {
                            // OK needs a font chosen in each combo box, as pressOk does for the
                            // option dialog.
                            UiDriver.get<ComboBox>(dlg, font).SelectedIndex = 0;
                        }
                        UiDriver.get<DateTimePicker>(dlg, "DtpEndDateTime").Value = newEnd.Date;
                        UiDriver.get<NumericUpDown>(dlg, "upEndHour").Value = newEnd.Hour;
                        UiDriver.get<NumericUpDown>(dlg, "upEndMinute").Value = newEnd.Minute;
                        UiDriver.get<Button>(dlg, "btnOk").PerformClick();
                    }).then<SilentModeListDlg>(dlg => {
                        // Sub-item 2 is the end-time column, checked below against the "yyyy/MM/dd
                        // HH:mm" form of newEnd.
                        row = UiDriver.get<ListView>(dlg, "lstRealiveList").Items[0].SubItems[2].Text;
                        UiDriver.get<ListView>(dlg, "lstRealiveList").Items[0].Selected = true;
                        UiDriver.click(dlg, "mnuRealiveEnd_Click");
                    }).answer(DialogResult.Yes).answer(DialogResult.OK)
                      .then<SilentModeListDlg>(dlg => dlg.Close());
                    // This click opens the silent session list and runs the whole queued chain.
                    UiDriver.click(form, "mnuSilentRealive_Click");

                    // The confirmation and the completion message are recorded in the order they
                    // were answered.
                    Assert.Equal(new[] { "選択した実況を終了してもよろしいですか？", "選択した実況を終了しました。" }, ui.messages);
                    Assert.Equal(newEnd, history.realiveInfo.scheduleInfo.once.endDate);
                    Assert.Equal(newEnd.ToString("yyyy/MM/dd HH:mm"), row);
                    Assert.False(history.isRealive);
                    // Ending from the list must also remove the session's process entry.
                    Assert.Empty(form.realiveProcessList.processList);
                    Assert.False(RealiveUtils.isErrorRealive(history));
                }
                finally
                {
                    form.Close();
                    form.Dispose();
                }
            }
        }
    }
}
