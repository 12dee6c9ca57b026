/*
 * Holds the settings for one target application: its path, start arguments, a positioning mode and
 * four edge offsets. It also holds lockOnInfo, a runtime link to a running window that binary
 * serialization skips. The constructor sets every setting to a fixed default. basicClone copies
 * the settings into a fresh object but leaves lockOnInfo out, and createLockOnInfo fills
 * lockOnInfo from a running process and its window handle.
 */
using System;
using System.Text;
using DalvoDex.overlay.lib.data;
using DalvoDex.overlay.NicoLiveAPI;
using DalvoDex.overlay.utils;


namespace DalvoDex.overlay.data
{
    /// <summary>
    /// アプリケーション情報
    /// </summary>
    [Serializable]
    public class ApplicationInfo
    {
        /// <summary>
        /// ロックオン情報
        /// </summary>
        [NonSerialized]
        public LockOnInfo lockOnInfo;

        /// <summary>
        /// 実行パスを返却する
        /// </summary>
        public String AppPath { get; set; }

        /// <summary>
        /// 起動引数を返却する。
        /// </summary>
        public String Args { get; set; }

        /// <summary>
        /// 位置指定モード
        /// </summary>
        public PositionMode positionMode { get; set; }

        /// <summary>
        /// 座標のズレ(左)
        /// </summary>
        public int diffLeft { get; set; }

        /// <summary>
        /// 座標のズレ(上)
        /// </summary>
        public int diffTop { get; set; }

        /// <summary>
        /// 座標のズレ(右)
        /// </summary>
        public int diffRight { get; set; }

        /// <summary>
        /// 座標のズレ(下)
        /// </summary>
        public int diffBottom { get; set; }

        public ApplicationInfo()
        {
            AppPath = null;
            Args = null;
            this.lockOnInfo = null;
            // The default mode is targetLeftTopRightBottom, and every offset starts at zero.
            positionMode = PositionMode.targetLeftTopRightBottom;
            this.diffLeft = 0;
            this.diffTop = 0;
            this.diffRight = 0;
            this.diffBottom = 0;
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public ApplicationInfo basicClone()
        {
            // The copy is built through the constructor, so its lockOnInfo stays null. A cloned
            // entry refers to no window until createLockOnInfo is called on it.
            ApplicationInfo info = new ApplicationInfo();
            info.AppPath = AppPath;
            info.Args = Args;
            info.positionMode = this.positionMode;
            info.diffLeft = this.diffLeft;
            info.diffTop = this.diffTop;
            info.diffRight = this.diffRight;
            info.diffBottom = this.diffBottom;
            return info;
        }

        /// <summary>
        /// ロックオン情報を生成する
        /// </summary>
        /// <param name="proc"></param>
        /// <param name="mainHandle"></param>
        public void createLockOnInfo(System.Diagnostics.Process proc, IntPtr mainHandle)
        {
            // An existing LockOnInfo object is reused and overwritten, not replaced. Any other
            // holder of that reference therefore sees the new process, handle, title and class
            // name.
            if (lockOnInfo == null)
            {
                lockOnInfo = new LockOnInfo();
            }
            lockOnInfo.LockOnProcess = proc;
            lockOnInfo.Handle = mainHandle;
            // The title is read from the process, not from mainHandle, so it reflects whatever
            // window the process reports as its main one.
            lockOnInfo.WindowText = proc.MainWindowTitle;
            // The buffer capacity and the count passed to GetClassName are both 256, so the class
            // name read back is bounded by that size.
            StringBuilder sb = new StringBuilder(256);
            WinApiUtil.GetClassName(mainHandle, sb, 256);
            lockOnInfo.ClassName = sb.ToString();
        }
    }
}
