using System;
using System.Drawing;

namespace DalvoDex.overlay.lib
{
    /// <summary>
    /// マウスフックのイベントハンドラ
    /// </summary>
    /// <param name="sender">フック</param>
    /// <param name="e">イベントデータ</param>
    public delegate void MouseHookedEventHandler(object sender, MouseHookedEventArgs e);

    /// <summary>
    /// マウスフックのイベントデータ
    /// </summary>
    public class MouseHookedEventArgs : EventArgs
    {
        /// <summary>
        /// マウスメッセージ(WM_LBUTTONDOWN等)
        /// </summary>
        public int Message { get; set; }

        /// <summary>
        /// マウスポインタのスクリーン座標
        /// </summary>
        public Point Point { get; set; }
    }
}
