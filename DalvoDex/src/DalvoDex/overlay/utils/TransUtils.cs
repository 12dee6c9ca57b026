using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using DalvoDex.overlay.data;
using DalvoDex.overlay.exception;
using DalvoDex.overlay.lib.data;

namespace DalvoDex.overlay.utils
{
    /// <summary>
    /// 連携アプリケーションとオーバーレイの座標計算
    /// </summary>
    public static class TransUtils
    {
        /// <summary>
        /// メインウィンドウ待ちの最大時間(ミリ秒)
        /// </summary>
        private const int window_wait_timeout = 20000;

        /// <summary>
        /// 連携アプリケーションのプロセスを取得する(起動していなければ起動する)
        /// </summary>
        /// <param name="realiveInfo">実況情報</param>
        /// <returns>プロセス</returns>
        public static Process GetApplicationProcess(RealiveInfo realiveInfo)
        {
            return GetApplicationProcess(realiveInfo.appInfo);
        }

        /// <summary>
        /// 連携アプリケーションのプロセスを取得する(起動していなければ起動する)。
        /// 失敗したときは例外を投げる。
        /// </summary>
        /// <param name="appInfo">アプリケーション情報</param>
        /// <returns>プロセス</returns>
        public static Process GetApplicationProcess(ApplicationInfo appInfo)
        {
            // A locked process that still runs is kept as it is.
            if (appInfo.lockOnInfo != null && appInfo.lockOnInfo.LockOnProcess != null
                && !appInfo.lockOnInfo.LockOnProcess.HasExited)
            {
                return appInfo.lockOnInfo.LockOnProcess;
            }
            if (string.IsNullOrEmpty(appInfo.AppPath))
            {
                throw new TCException("アプリケーションパスが設定されていません。");
            }
            Process proc = Process.Start(appInfo.AppPath, appInfo.Args ?? "");
            if (proc == null)
            {
                throw new TCException("アプリケーションの起動に失敗しました。");
            }
            IntPtr handle = waitMainWindow(proc);
            if (handle == IntPtr.Zero)
            {
                throw new TCException("アプリケーションのウィンドウが見つかりません。");
            }
            appInfo.createLockOnInfo(proc, handle);
            return proc;
        }

        /// <summary>
        /// プロセスのメインウィンドウが現れるまで待つ
        /// </summary>
        /// <param name="proc">プロセス</param>
        /// <returns>ウィンドウハンドル(時間切れ・終了時はZero)</returns>
        private static IntPtr waitMainWindow(Process proc)
        {
            DateTime limit = DateTime.Now.AddMilliseconds(window_wait_timeout);
            while (DateTime.Now < limit)
            {
                if (proc.HasExited) return IntPtr.Zero;
                proc.Refresh();
                IntPtr handle = proc.MainWindowHandle;
                // Mono reports no main window handle, so the top-level windows are searched
                // for one that belongs to the process.
                if (handle == IntPtr.Zero)
                {
                    handle = findProcessWindow(proc.Id);
                }
                if (handle != IntPtr.Zero) return handle;
                Thread.Sleep(200);
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// プロセスに属する、大きさのあるトップレベルウィンドウを探す
        /// </summary>
        /// <param name="processId">プロセスID</param>
        /// <returns>ウィンドウハンドル(無いときはZero)</returns>
        private static IntPtr findProcessWindow(int processId)
        {
            IntPtr handle = IntPtr.Zero;
            while ((handle = WinApiUtil.FindWindowEx(IntPtr.Zero, handle, null, null)) != IntPtr.Zero)
            {
                int windowProcessId;
                WinApiUtil.GetWindowThreadProcessId(handle, out windowProcessId);
                if (windowProcessId != processId) continue;
                WinApiUtil.WinApiRect rect;
                if (WinApiUtil.GetWindowRect(handle, out rect) != 0
                    && rect.right > rect.left && rect.bottom > rect.top)
                {
                    return handle;
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// ロックオン先ウィンドウの矩形を取得する
        /// </summary>
        private static bool getTargetRect(ApplicationInfo appInfo, out WinApiUtil.WinApiRect rect)
        {
            rect = new WinApiUtil.WinApiRect();
            LockOnInfo lockOnInfo = appInfo.lockOnInfo;
            if (lockOnInfo == null) return false;
            // A lock-on made from Process.MainWindowHandle has no handle where that is always
            // zero (Mono); the window is then looked up from the process.
            if (lockOnInfo.Handle == IntPtr.Zero && lockOnInfo.LockOnProcess != null && !lockOnInfo.LockOnProcess.HasExited)
            {
                lockOnInfo.Handle = findProcessWindow(lockOnInfo.LockOnProcess.Id);
            }
            if (lockOnInfo.Handle == IntPtr.Zero) return false;
            return WinApiUtil.GetWindowRect(lockOnInfo.Handle, out rect) != 0;
        }

        /// <summary>
        /// 位置指定モードごとの基準辺。diffはこの辺からのズレ。
        /// 例: 下固定ではアプリ下端から上辺・下辺を測るので高さが固定になる。
        /// </summary>
        private static void getBaseEdges(PositionMode mode, WinApiUtil.WinApiRect rect,
            out int baseLeft, out int baseTop, out int baseRight, out int baseBottom)
        {
            baseLeft = rect.left;
            baseTop = rect.top;
            baseRight = rect.right;
            baseBottom = rect.bottom;
            switch (mode)
            {
                case PositionMode.targetBothLeftTop:
                    baseRight = rect.left;
                    baseBottom = rect.top;
                    break;
                case PositionMode.targetBothRightBottom:
                    baseLeft = rect.right;
                    baseTop = rect.bottom;
                    break;
                case PositionMode.targetTopFixed:
                    baseBottom = rect.top;
                    break;
                case PositionMode.targetBottomFixed:
                    baseTop = rect.bottom;
                    break;
            }
        }

        /// <summary>
        /// 位置指定モードに従ってフォームを連携アプリケーションの上に配置する
        /// </summary>
        /// <param name="form">オーバーレイフォーム</param>
        /// <param name="appInfo">アプリケーション情報</param>
        public static void setFormPosition(Form form, ApplicationInfo appInfo)
        {
            WinApiUtil.WinApiRect rect;
            // Without a readable target window the form stays where it is.
            if (form == null || !getTargetRect(appInfo, out rect)) return;

            int baseLeft, baseTop, baseRight, baseBottom;
            getBaseEdges(appInfo.positionMode, rect, out baseLeft, out baseTop, out baseRight, out baseBottom);
            int left = baseLeft + appInfo.diffLeft;
            int top = baseTop + appInfo.diffTop;
            form.SetBounds(left, top, baseRight + appInfo.diffRight - left, baseBottom + appInfo.diffBottom - top);
        }

        /// <summary>
        /// フォームの位置を連携アプリケーションからの相対座標としてアプリケーション情報に保存する。
        /// ロックオンが無いときは画面上の座標をそのまま保存する。
        /// </summary>
        /// <param name="form">オーバーレイフォーム(nullのときは何もしない)</param>
        /// <param name="appInfo">アプリケーション情報</param>
        public static void setDiffRectInfo(Form form, ApplicationInfo appInfo)
        {
            if (form == null) return;
            WinApiUtil.WinApiRect rect;
            if (appInfo.lockOnInfo == null)
            {
                appInfo.diffLeft = form.Left;
                appInfo.diffTop = form.Top;
                appInfo.diffRight = form.Right;
                appInfo.diffBottom = form.Bottom;
                return;
            }
            if (!getTargetRect(appInfo, out rect)) return;

            int baseLeft, baseTop, baseRight, baseBottom;
            getBaseEdges(appInfo.positionMode, rect, out baseLeft, out baseTop, out baseRight, out baseBottom);
            appInfo.diffLeft = form.Left - baseLeft;
            appInfo.diffTop = form.Top - baseTop;
            appInfo.diffRight = form.Right - baseRight;
            appInfo.diffBottom = form.Bottom - baseBottom;
        }
    }
}
