/*
 * Keeps the overlay form placed over a locked-on application window by polling on a Windows Forms
 * timer every 300 ms. start creates the timer and end stops and disposes it. Each tick reads the
 * lock-on info from the worker's application info and skips the tick when there is no lock-on, no
 * live overlay form, or the locked process has exited. Otherwise it repositions the form through
 * TransUtils.setFormPosition. Any exception during a tick stops the watching.
 */
using System;
using System.Windows.Forms;

using DalvoDex.overlay.data;
using DalvoDex.overlay.lib.data;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay.core
{
    /// <summary>
    /// 連携アプリケーションのウィンドウを監視し、動いたらオーバーレイを追従させる
    /// </summary>
    public class AppWatcher
    {
        /// <summary>
        /// 監視間隔(ミリ秒)
        /// </summary>
        private const int watch_interval = 300;

        private RealiveWorker worker;
        private Timer watchTimer;
        /// <summary>
        /// The window rectangle seen on the last tick; a tick that sees the same rectangle returns
        /// early, so the form only moves when the window does.
        /// </summary>
        private WinApiUtil.WinApiRect lastRect;

        private AppWatcher(RealiveWorker worker)
        {
            this.worker = worker;
        }

        /// <summary>
        /// ワーカーのオーバーレイを監視するインスタンスを作る
        /// </summary>
        public static AppWatcher createInstance(RealiveWorker worker)
        {
            return new AppWatcher(worker);
        }

        /// <summary>
        /// 監視開始(UIスレッドから呼ぶ)
        /// </summary>
        public void start()
        {
            // A second start is a no-op, so only one timer ticks at a time.
            if (watchTimer != null) return;
            watchTimer = new Timer();
            watchTimer.Interval = watch_interval;
            watchTimer.Tick += watchTimer_Tick;
            watchTimer.Start();
        }

        /// <summary>
        /// 監視終了
        /// </summary>
        public void end()
        {
            if (watchTimer == null) return;
            watchTimer.Stop();
            watchTimer.Dispose();
            // Clearing the field lets a later start create a fresh timer.
            watchTimer = null;
        }

        private void watchTimer_Tick(object sender, EventArgs e)
        {
            ApplicationInfo appInfo = worker.realiveInfo.appInfo;
            LockOnInfo lockOnInfo = appInfo.lockOnInfo;
            // Without a live lock-on there is nothing to follow; the reset button asks the main
            // process for the application again.
            if (lockOnInfo == null || worker.transForm == null || worker.transForm.IsDisposed) return;
            try
            {
                if (lockOnInfo.LockOnProcess != null && lockOnInfo.LockOnProcess.HasExited) return;
                WinApiUtil.WinApiRect rect;
                // Without a handle, or when GetWindowRect returns 0, the comparison is skipped and
                // the form is repositioned on every tick.
                if (lockOnInfo.Handle != IntPtr.Zero && WinApiUtil.GetWindowRect(lockOnInfo.Handle, out rect) != 0)
                {
                    if (rect.Equals(lastRect)) return;
                    lastRect = rect;
                }
                TransUtils.setFormPosition(worker.transForm, appInfo);
            }
            catch (Exception)
            {
                // The window functions are unavailable; the overlay stays where it is.
                end();
            }
        }
    }
}
