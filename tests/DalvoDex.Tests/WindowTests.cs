/*
 * Launches xmessage at a fixed geometry through TransUtils.GetApplicationProcess and checks the
 * lock-on info it filled in. The class name must be Xmessage, and the window rect's top-left must
 * be the requested 300,300. The process is killed in finally either way.
 */
using System;
using System.Diagnostics;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;
using Xunit;

namespace DalvoDex.Tests
{
    public class WindowTests
    {
        [Fact]
        public void GetApplicationProcess_starts_the_application_and_locks_on_its_window()
        {
            ApplicationInfo appInfo = new ApplicationInfo { AppPath = "xmessage", Args = "-geometry 200x100+300+300 lock-on" };
            Process proc = TransUtils.GetApplicationProcess(appInfo);
            try
            {
                Assert.Equal("Xmessage", appInfo.lockOnInfo.ClassName);
                WinApiUtil.WinApiRect rect;
                // A zero return from GetWindowRect counts as failure, so a nonzero value shows the
                // locked-on handle is a live window.
                Assert.NotEqual(0, WinApiUtil.GetWindowRect(appInfo.lockOnInfo.Handle, out rect));
                Assert.Equal(new[] { 300, 300 }, new[] { rect.left, rect.top });
            }
            finally
            {
                proc.Kill();
            }
        }
    }
}
