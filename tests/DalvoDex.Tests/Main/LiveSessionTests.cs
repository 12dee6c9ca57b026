/*
 * Runs sessions in silent mode started from the main window and checks what they record. Each test
 * starts MainForm through MainStartTests.start and builds a RealiveInfo whose one-off schedule
 * ends a few seconds later. It calls LiveStart and then pumps the message loop until the history
 * stops running or 30 seconds pass. The recorded files are read back with the matching library
 * readers: ThreadInfo for 2ch, TwitterDataAnalyzer for Twitter and NicoLiveXml for niconico. The
 * Twitter test writes its own option file before the form is built, and the last test checks only
 * liveValidate's refusal message.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DalvoDex.overlay;
using DalvoDex.overlay.data;
using DalvoDex.overlay.message;
using DalvoDex.overlay.NicoLiveAPI;
using Quarivex.lib.lib2ch;
using Quarivex.lib.twitter;
using Xunit;

namespace DalvoDex.Tests.Main
{
    /// <summary>
    /// Live sessions started from the main window, against the stand-in servers.
    /// </summary>
    [Collection("standin")]
    public class LiveSessionTests
    {
        private const string jupiterBoard = "http://uni.open2ch.net/livejupiter/";

        [Fact]
        public void a_silent_2ch_session_records_the_thread_into_its_history_and_ends_at_its_end_time()
        {
            using (TestDir dir = new TestDir())
            {
                MainForm form = MainStartTests.start(dir);
                // A short interval lets the board be read several times before the four-second
                // end.
                form.optionInfo.optionOpen2ch.TimeLineInterval = 500;
                try
                {
                    RealiveInfo realiveInfo = new RealiveInfo();
                    realiveInfo.RealiveName = "なんJ実況";
                    realiveInfo.realiveRunMode = RealiveRunMode.silent;
                    realiveInfo.liveMedia.media = LiveMediaEnum.live2ch;
                    realiveInfo.liveMedia.boardType = Board2chType.open;
                    realiveInfo.liveMedia.boardInfo = new Board2chInfo("なんでも実況(ジュピター)", jupiterBoard, Board2chType.open);
                    realiveInfo.liveMedia.thread = "なんJ実況";
                    realiveInfo.scheduleInfo.scheduleMode = RealiveScheduleMode.once;
                    realiveInfo.scheduleInfo.once = new OnceScheduleInfo();
                    realiveInfo.scheduleInfo.once.isEndDate = true;
                    // isEndDate and autoEndMode make the session stop by itself at endDate, so no
                    // end message is needed.
                    realiveInfo.scheduleInfo.once.autoEndMode = true;
                    realiveInfo.scheduleInfo.once.endDate = DateTime.Now.AddSeconds(4);

                    form.LiveStart(realiveInfo);
                    RealiveHistory history = realiveInfo.realiveHistory;
                    // LiveStart marks the history running at once, before any of the message loop
                    // has been pumped.
                    Assert.True(history.isRealive);
                    DateTime until = DateTime.Now.AddSeconds(30);
                    // DoEvents lets the form's timers and callbacks run on this thread while the
                    // test waits, and Sleep keeps the loop from spinning. The 30-second cap turns
                    // a session that never ends into a failed assertion instead of a hung test.
                    while (history.isRealive && DateTime.Now < until)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }

                    Assert.False(history.isRealive);
                    // An automatic end must also remove the process entry.
                    Assert.Empty(form.realiveProcessList.processList);
                    string fileName = Assert.Single(history.fileList);
                    // The recording is named after the dat file whose posts are checked below.
                    Assert.EndsWith("1765670004.dat", fileName);
                    // The replay reads the recording back as the thread's posts, each once.
                    ThreadInfo replay = new ThreadInfo(new ThreadListInfo(realiveInfo.liveMedia.boardInfo, "1765670004.dat", "", 0));
                    Assert.Equal(new[] { "記録されるかな", "されるやろ" }, replay.loadFile(fileName).ConvertAll(a => a.contents).ToArray());
                    // The history file on disk must refer to the recording by its dat name.
                    Assert.Contains("1765670004.dat", File.ReadAllText(history.historyFileName, Encoding.UTF8));
                }
                finally
                {
                    form.Close();
                    form.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds a silent Twitter session for one hashtag, which also appears in its name. Only
        /// endDate is set on its one-off schedule, eight seconds ahead.
        /// </summary>
        private static RealiveInfo silentTwitterSession(string hashTag)
        {
            RealiveInfo realiveInfo = new RealiveInfo();
            realiveInfo.RealiveName = "Twitter実況 " + hashTag;
            realiveInfo.realiveRunMode = RealiveRunMode.silent;
            realiveInfo.liveMedia.media = LiveMediaEnum.twitter;
            realiveInfo.liveMedia.HashTag = hashTag;
            realiveInfo.scheduleInfo.once = new OnceScheduleInfo();
            realiveInfo.scheduleInfo.once.endDate = DateTime.Now.AddSeconds(8);
            return realiveInfo;
        }

        [Fact]
        public void silent_twitter_sessions_post_and_record_only_the_statuses_of_their_own_keyword()
        {
            using (TestDir dir = new TestDir())
            {
                // The main window logs in to Twitter as it is built, with the saved account.
                Startup.setPath(dir.Path);
                // The account is saved to the option file before the form is built. The start()
                // overload used here keeps that file, while start(dir) would replace it with a
                // blank OptionInfo.
                OptionInfo optionInfo = new OptionInfo();
                optionInfo.twitter.isMyTwitter = true;
                optionInfo.twitter.consumerKey = "dalvodex-test-consumer";
                optionInfo.twitter.consumerSecret = "consumer-secret-for-tests";
                optionInfo.twitter.accessToken = "2001-access-token";
                optionInfo.twitter.accessTokenSecret = "access-secret-2001";
                optionInfo.saveToFile();
                MainForm form = MainStartTests.start();
                form.optionInfo.twitter.TimeLineInterval = 500;
                try
                {
                    // The suffix gives each run hashtags of its own, and the two sessions differ
                    // only by "ipca" and "ipcb".
                    string suffix = Guid.NewGuid().ToString("N").Substring(0, 6);
                    RealiveInfo first = silentTwitterSession("#ipca" + suffix);
                    RealiveInfo second = silentTwitterSession("#ipcb" + suffix);
                    form.LiveStart(first);
                    form.LiveStart(second);
                    // Each post is addressed by its own session's port and carries that session's
                    // hashtag, so any crossing between sessions shows up in the recordings.
                    foreach (RealiveInfo session in new[] { first, second })
                    {
                        PostCommentRequestMessage post = new PostCommentRequestMessage();
                        post.tcpPort = form.realiveProcessList.getRealiveProcessInfo(session.realiveHistory).tcpPort;
                        post.comment = "実況中 " + session.liveMedia.HashTag;
                        // onPostRequest is called directly on the form instead of sending the
                        // message over TCP.
                        form.onPostRequest(post);
                    }
                    DateTime until = DateTime.Now.AddSeconds(30);
                    // The wait lasts until both sessions have stopped or the 30 seconds run out.
                    while ((first.realiveHistory.isRealive || second.realiveHistory.isRealive) && DateTime.Now < until)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }

                    Assert.False(second.realiveHistory.isRealive);
                    // Each recording must hold exactly one status, and that status is the one
                    // posted with its own hashtag.
                    foreach (RealiveInfo session in new[] { first, second })
                    {
                        string fileName = Assert.Single(session.realiveHistory.fileList);
                        TwitterStatus status = Assert.Single(new TwitterDataAnalyzer().loadTwitterJsonFile(fileName));
                        Assert.Equal("実況中 " + session.liveMedia.HashTag, status.Text);
                        Assert.Equal("jikkyo_taro", status.UserInfo.ScreenName);
                    }
                }
                finally
                {
                    form.Close();
                    form.Dispose();
                }
            }
        }

        [Fact]
        public void a_silent_niconico_session_records_the_channel_chats_for_the_replay()
        {
            using (TestDir dir = new TestDir())
            {
                MainForm form = MainStartTests.start(dir);
                // Without these credentials liveValidate refuses the session, as the last test
                // shows.
                form.optionInfo.optionNico.loginMailAddress = "viewer@example.jp";
                form.optionInfo.optionNico.password = "jk-pass-1";
                try
                {
                    RealiveInfo realiveInfo = new RealiveInfo();
                    realiveInfo.RealiveName = "NHK 総合";
                    realiveInfo.realiveRunMode = RealiveRunMode.silent;
                    realiveInfo.liveMedia.media = LiveMediaEnum.liveNico;
                    realiveInfo.liveMedia.channelListInfo = new NicoChannelListInfo();
                    realiveInfo.liveMedia.channelListInfo.channelId = 1;
                    realiveInfo.liveMedia.channelListInfo.channelName = "NHK 総合";
                    realiveInfo.liveMedia.channelListInfo.videoId = "jk1";
                    realiveInfo.scheduleInfo.once = new OnceScheduleInfo();
                    // The session is expected to stop by about five seconds after it starts, well
                    // inside the 30-second wait.
                    realiveInfo.scheduleInfo.once.endDate = DateTime.Now.AddSeconds(5);

                    form.LiveStart(realiveInfo);
                    DateTime until = DateTime.Now.AddSeconds(30);
                    while (realiveInfo.realiveHistory.isRealive && DateTime.Now < until)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }

                    Assert.False(realiveInfo.realiveHistory.isRealive);
                    string fileName = Assert.Single(realiveInfo.realiveHistory.fileList);
                    // The recording is parsed with NicoLiveXml and must include the expected chat.
                    Assert.Contains("わこつ", new NicoLiveXml().load(fileName).ConvertAll(c => c.comment));
                }
                finally
                {
                    form.Close();
                    form.Dispose();
                }
            }
        }

        [Fact]
        public void a_niconico_session_without_an_account_is_refused()
        {
            using (TestDir dir = new TestDir())
            {
                // start(dir) saves a blank OptionInfo, so no niconico account is set.
                MainForm form = MainStartTests.start(dir);
                try
                {
                    RealiveInfo realiveInfo = new RealiveInfo();
                    realiveInfo.RealiveName = "NHK 総合";
                    realiveInfo.liveMedia.media = LiveMediaEnum.liveNico;

                    // liveValidate returns the refusal text, which names the session, instead of
                    // starting it.
                    Assert.Equal("ニコニコ動画のアカウント設定が行われていないため、実況：NHK 総合を開始できません。",
                        form.liveValidate(realiveInfo, form.optionInfo));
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
