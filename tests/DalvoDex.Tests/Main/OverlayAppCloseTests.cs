/*
 * Checks that cancelling the new-session dialog after its preview started the linked application
 * closes that application's window, while a silent session started earlier keeps running. The test
 * starts the silent session and opens the dialog through the main window's menu handler. It then
 * starts the preview, cancels and answers the abort prompt with Yes. Last, it waits until the
 * window handle no longer resolves.
 */
using System;
using System.Windows.Forms;
using DalvoDex.overlay;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;
using Quarivex.lib.lib2ch;
using Xunit;

namespace DalvoDex.Tests.Main
{
    /// <summary>
    /// Closing a dialog that started the linked application for its preview closes the
    /// application again (MainForm.applicationClose), also while sessions without one run.
    /// </summary>
    [Collection("standin")]
    public class OverlayAppCloseTests
    {

        [Fact]
        public void a_cancelled_preview_closes_its_application_while_a_silent_session_runs()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                MainForm main = MainStartTests.start(dir);
                // A silent session has no linked application, so its appInfo has no lock-on.
                RealiveInfo silent = new RealiveInfo();
                silent.RealiveName = "なんJ実況";
                silent.realiveRunMode = RealiveRunMode.silent;
                silent.liveMedia.media = LiveMediaEnum.live2ch;
                silent.liveMedia.boardType = Board2chType.open;
                silent.liveMedia.boardInfo = new Board2chInfo("なんでも実況(ジュピター)", "http://uni.open2ch.net/livejupiter/", Board2chType.open);
                silent.liveMedia.thread = "なんJ実況";
                silent.scheduleInfo.once = new OnceScheduleInfo();
                // Started before the dialog opens, so the process list already holds one session
                // without a locked-on window when the preview is cancelled.
                main.LiveStart(silent);
                TemplateList.getInstance().templates.Clear();
                IntPtr window = IntPtr.Zero;
                ui.then<NewRealive>(dlg => {
                    UiDriver.get<TextBox>(dlg, "txtAppPath").Text = "/usr/bin/xmessage";
                    UiDriver.get<TextBox>(dlg, "txtArgs").Text = "-geometry 300x200+200+150 preview";
                    UiDriver.click(dlg, "btnSetPos_Click");
                    // The handle is copied out before cancelling, because it is what GetWindowRect
                    // checks afterwards.
                    window = UiDriver.get<ApplicationInfo>(dlg, "appInfo").lockOnInfo.Handle;
                    UiDriver.get<Button>(dlg, "btnCancel").PerformClick();
                }).answer(DialogResult.Yes);

                UiDriver.click(main, "mnuNewOnceRealive_Click");
                WinApiUtil.WinApiRect rect;
                // GetWindowRect returning 0 means the handle no longer names a window. The wait
                // ends there or after 10 seconds, and the assertion below repeats the same check.
                UiDriver.waitFor(() => WinApiUtil.GetWindowRect(window, out rect) == 0, 10);
                int sessions = main.realiveProcessList.processList.Count;
                main.Close();
                main.Dispose();

                Assert.Equal(new[] { "現在実況を行っていますが、中断してもいいですか？" }, ui.messages);
                Assert.NotEqual(IntPtr.Zero, window);
                Assert.Equal(0, WinApiUtil.GetWindowRect(window, out rect));
                // The count is taken before Close; 1 shows the silent session was still listed
                // after the dialog closed its preview.
                Assert.Equal(1, sessions);
            }
        }
    }
}
