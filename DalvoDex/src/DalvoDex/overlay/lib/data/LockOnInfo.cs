using System;
using System.Diagnostics;

namespace DalvoDex.overlay.lib.data
{
    /// <summary>
    /// ロックオン情報:オーバーレイを重ねるアプリケーションのウィンドウ
    /// </summary>
    public class LockOnInfo
    {
        public Process LockOnProcess { get; set; }
        public IntPtr Handle { get; set; }
        public string WindowText { get; set; }
        public string ClassName { get; set; }
        public uint ThreadId { get; set; }
    }
}
