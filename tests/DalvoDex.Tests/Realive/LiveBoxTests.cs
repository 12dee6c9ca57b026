/*
 * The first test plays the main program with a RealiveMessageWorker. It answers the box's start
 * message with a Twitter history, sends a search reply to the box port, posts a typed comment
 * through the box, and closes the box. The second starts the real MainForm with a session whose
 * application path is a text file. It checks that the box disposes itself, main shows one failure
 * message, the process list empties, and the history is marked as an error.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using DalvoDex.overlay;
using DalvoDex.overlay.core;
using DalvoDex.overlay.data;
using DalvoDex.overlay.message;
using DalvoDex.overlay.utils;
using DalvoDex.Tests.Main;
using Quarivex.lib.lib2ch;
using Quarivex.lib.twitter;
using Xunit;

namespace DalvoDex.Tests.Realive
{
    /// <summary>
    /// The live box (RealiveControlBox) on its own port, with the test playing the main program
    /// through a RealiveMessageWorker on the main port.
    /// </summary>
    [Collection("standin")]
    public class LiveBoxTests
    {

        [Fact]
        public void a_twitter_session_box_shows_the_search_result_main_sends_and_posts_what_is_typed()
        {
            using (Form main = new Form())
            {
                OptionInfo optionInfo = new OptionInfo();
                optionInfo.twitter.consumerKey = "dalvodex-test-consumer";
                optionInfo.twitter.consumerSecret = "consumer-secret-for-tests";
                RealiveHistory history = new RealiveHistory();
                history.historyId = "hc-box-test";
                history.realiveInfo = new RealiveInfo();
                history.realiveInfo.RealiveName = "Twitter実況";
                history.realiveInfo.liveMedia.media = LiveMediaEnum.twitter;
                history.realiveInfo.liveMedia.HashTag = "#nhk";
                history.realiveInfo.scheduleInfo.once = new OnceScheduleInfo();
                history.optionInfo = optionInfo;
                IniFileInfo iniFileInfo = new IniFileInfo();
                // Both ports come from Startup.freePort, which only shows that nothing listened at
                // the moment of the probe.
                iniFileInfo.mainTcpPort = Startup.freePort();
                int boxPort = Startup.freePort();
                List<PostCommentRequestMessage> posts = new List<PostCommentRequestMessage>();
                RealiveEndMessage ended = null;
                // Reading Handle creates the window now, because the form is never shown and the
                // worker's handlers run on its thread.
                IntPtr handle = main.Handle;
                RealiveMessageWorker mainWorker = new RealiveMessageWorker(main, iniFileInfo.mainTcpPort);
                // When the box announces itself, main replies on the port the box gave, with the
                // history, the ini info and this test process's id as the application process.
                mainWorker.onRealiveStart += m => {
                    RealiveStartMessage reply = new RealiveStartMessage();
                    reply.realiveHistory = history;
                    reply.iniFileInfo = iniFileInfo;
                    reply.appProcessId = Process.GetCurrentProcess().Id;
                    reply.sendTcp(m.tcpPort);
                };
                mainWorker.onPostCommentRequest += m => posts.Add(m);
                // On end, main records the message and sends an end message back to the box port;
                // the later wait for IsDisposed depends on that reply.
                mainWorker.onRealiveEnd += m => { ended = m; new RealiveEndMessage().sendTcp(boxPort); };
                // doStart opens main's listener before the box exists, so the box's start message
                // has somewhere to arrive.
                mainWorker.doStart();
                RealiveControlBox box = new RealiveControlBox(boxPort, iniFileInfo.mainTcpPort);
                try
                {
                    // Creating the box's handle lets the start exchange with main run; liveWorker
                    // is awaited because that exchange happens asynchronously.
                    handle = box.Handle;
                    UiDriver.waitFor(() => box.liveWorker != null, 20);
                    // The search reply as the main program's search worker gets it from Twitter.
                    ReceiveCommentMessage message = new ReceiveCommentMessage();
                    // This reply stands in for what main's search worker would send, so the box
                    // only has to receive and display the result.
                    message.statusResult = new TwitterLib(optionInfo.twitter.consumerKey, optionInfo.twitter.consumerSecret)
                        .getSearchStatusList(new List<string> { "#nhk" }, DateTime.MinValue, "2001-access-token", "access-secret-2001");
                    message.sendTcp(boxPort);
                    UiDriver.waitFor(() => box.liveWorker.allCommentList.Count > 0, 20);
                    // The text goes into txtComment and the post handler is invoked by name. The
                    // box must forward it to main as a PostCommentRequestMessage carrying the
                    // box's own port.
                    UiDriver.get<TextBox>(box, "txtComment").Text = "箱から #nhk";
                    UiDriver.click(box, "btnPost_Click");
                    UiDriver.waitFor(() => posts.Count > 0, 20);
                    box.closeControl();
                    UiDriver.waitFor(() => box.IsDisposed, 20);

                    // For a Twitter session, allCommentList holds TwitterComment items, so the
                    // cast reads back each status text for comparison.
                    Assert.Contains("始まった #nhk", box.liveWorker.allCommentList.ConvertAll(c => ((TwitterComment)c).status.Text));
                    PostCommentRequestMessage post = Assert.Single(posts);
                    Assert.Equal("箱から #nhk", post.comment);
                    Assert.Equal(boxPort, post.tcpPort);
                    Assert.Equal("hc-box-test", ended.historyId);
                    Assert.True(box.IsDisposed);
                }
                finally
                {
                    // The finally block stops main's listener and disposes the box even when a
                    // wait or an assert throws.
                    mainWorker.doEnd();
                    box.Dispose();
                }
            }
        }

        [Fact]
        public void a_box_whose_application_fails_to_start_has_main_end_the_session_as_failed()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                MainForm main = MainStartTests.start(dir);
                RealiveInfo realiveInfo = new RealiveInfo();
                realiveInfo.RealiveName = "なんJ実況";
                realiveInfo.liveMedia.media = LiveMediaEnum.live2ch;
                realiveInfo.liveMedia.boardType = Board2chType.open;
                realiveInfo.liveMedia.boardInfo = new Board2chInfo("なんでも実況(ジュピター)", "http://uni.open2ch.net/livejupiter/", Board2chType.open);
                realiveInfo.liveMedia.thread = "なんJ実況";
                realiveInfo.scheduleInfo.once = new OnceScheduleInfo();
                // A file that is not a program.
                realiveInfo.appInfo.AppPath = dir.file("memo.txt");
                File.WriteAllText(realiveInfo.appInfo.AppPath, "memo");
                // The dialog main shows on failure is answered with OK, and its text is collected
                // in ui.messages for the assert below.
                ui.answer(DialogResult.OK);
                main.LiveStart(realiveInfo);
                RealiveHistory history = realiveInfo.realiveHistory;
                // The box is created by hand on the port main recorded for this history, and it
                // talks to main's own port.
                RealiveControlBox box = new RealiveControlBox(main.realiveProcessList.getRealiveProcessInfo(history).tcpPort, main.iniFileInfo.mainTcpPort);
                IntPtr handle = box.Handle;
                UiDriver.waitFor(() => box.IsDisposed, 30);
                main.Close();

                Assert.Equal(new[] { "連携アプリケーションの起動に失敗しました。アプリケーションの設定を見直してください。" }, ui.messages);
                Assert.True(box.IsDisposed);
                // An empty process list shows that main dropped the session after the failure, and
                // isErrorRealive shows the history was marked failed.
                Assert.Empty(main.realiveProcessList.processList);
                Assert.True(RealiveUtils.isErrorRealive(history));
            }
        }
    }
}
