using System;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;
using Xunit;

namespace DalvoDex.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// A borderless form (like the overlays): under Xvfb no window manager draws the border
        /// that Mono counts into a bordered form's Bounds.
        /// </summary>
        private static Form showForm()
        {
            Form form = new Form { Text = "窓テスト", FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(50, 60, 300, 200) };
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void GetWindowRect_gives_a_shown_form_its_screen_rectangle()
        {
            Form form = showForm();
            IntPtr handle = form.Handle;
            WinApiUtil.WinApiRect rect;
            Assert.NotEqual(0, WinApiUtil.GetWindowRect(handle, out rect));
            Assert.Equal(form.Bounds, Rectangle.FromLTRB(rect.left, rect.top, rect.right, rect.bottom));

            form.Dispose();
            Application.DoEvents();
            Assert.Equal(0, WinApiUtil.GetWindowRect(handle, out rect));
        }

        [Fact]
        public void the_window_under_a_point_tells_its_process_and_title()
        {
            using (Form form = showForm())
            {
                IntPtr window = WinApiUtil.WindowFromPoint(new WinApiUtil.WinApiPoint { x = 100, y = 100 });
                int pid;
                Assert.NotEqual(0u, WinApiUtil.GetWindowThreadProcessId(window, out pid));
                Assert.Equal(Process.GetCurrentProcess().Id, pid);
                StringBuilder text = new StringBuilder(256);
                WinApiUtil.GetWindowText(window, text, 256);
                Assert.Equal("窓テスト", text.ToString());
            }
        }
    
        [Fact]
        public void GetApplicationProcess_starts_the_application_and_locks_on_its_window()
        {
            ApplicationInfo appInfo = new ApplicationInfo { AppPath = "xmessage", Args = "-geometry 200x100+300+300 lock-on" };
            Process proc = TransUtils.GetApplicationProcess(appInfo);
            try
            {
                Assert.Equal("Xmessage", appInfo.lockOnInfo.ClassName);
                WinApiUtil.WinApiRect rect;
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
