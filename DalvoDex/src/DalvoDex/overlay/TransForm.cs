/*
 * Draws the worker's visible comments on a window whose background color is keyed out, so only the
 * text shows over the window beneath. CreateParams adds the layered and transparent extended
 * styles whenever positionMode is false, and both mode switches call UpdateStyles so the change
 * takes effect at once. In position mode the window turns half-opaque gray with a red frame, and
 * the mouse handlers let the user move or resize it. Leaving that mode saves the new bounds
 * through the attached worker. OnPaint shares the worker's lockObj but never waits for it, so the
 * UI thread is not held up by the display thread.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Threading;
using System.Windows.Forms;

using DalvoDex.overlay.core;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay
{
    /// <summary>
    /// コメントを描画する透明なオーバーレイ。
    /// 通常はクリックを下のアプリケーションに通し、位置変更モードではマウスで移動・サイズ変更できる。
    /// </summary>
    public partial class TransForm : Form
    {
        #region 定義

        /// <summary>
        /// Added in CreateParams outside position mode; together they make the window layered and
        /// let mouse input fall through to the windows below it.
        /// </summary>
        private const int WS_EX_LAYERED = 0x80000;
        private const int WS_EX_TRANSPARENT = 0x20;

        /// <summary>
        /// 透明にする背景色
        /// </summary>
        private static readonly Color transColor = Color.FromArgb(1, 2, 3);

        /// <summary>
        /// 縁をつかんだときにサイズ変更とみなす幅
        /// </summary>
        private const int edge_width = 10;

        /// <summary>
        /// Set by setCursorPoint while hovering and applied by setWindowSizePos while the button is
        /// held; it stays fixed for the whole drag.
        /// </summary>
        OperationEnum OperationMode;
        /// <summary>
        /// True from MouseDown to MouseUp in position mode. While it is set, MouseMove drags
        /// instead of picking an operation again, and MouseLeave keeps the current operation.
        /// </summary>
        Boolean MouseDownFlag;
        /// <summary>
        /// Cursor position relative to the form's top-left at the last drag step. setWindowSizePos
        /// measures its deltas from it.
        /// </summary>
        Point ClickPoint;

        /// <summary>
        /// 位置変更モードかどうか
        /// </summary>
        private bool positionMode;

        /// <summary>
        /// 最後に描画したコメント(表示スレッドがリストを操作中のときはこれを描く)
        /// </summary>
        private RealiveComment[] paintList = new RealiveComment[0];

        /// <summary>
        /// 描画するコメントを持つワーカー
        /// </summary>
        internal RealiveWorker worker { get; set; }

        #endregion

        public TransForm()
        {
            InitializeComponent();
            // With double buffering and all painting done in WM_PAINT, repeated Invalidate calls
            // redraw the comments without flicker.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            OperationMode = OperationEnum.Default;
            MouseDownFlag = false;
            positionMode = false;
            this.BackColor = transColor;
            // Pixels in the key color are not drawn, so with the background set to the same color
            // only the painted text stays visible.
            this.TransparencyKey = transColor;
        }

        protected override bool ShowWithoutActivation
        {
            // The overlay can be shown without taking focus from the window the user is working
            // in.
            get { return true; }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // WinForms reads this when the handle is created and again on UpdateStyles, so
                // positionMode must already hold its new value when either happens.
                CreateParams cp = base.CreateParams;
                // Clicks pass through to the application underneath except in position mode.
                if (!positionMode)
                {
                    cp.ExStyle |= WS_EX_LAYERED | WS_EX_TRANSPARENT;
                }
                return cp;
            }
        }

        /// <summary>
        /// 設定位置の変更モード:枠を表示し、マウスで移動・サイズ変更できるようにする
        /// </summary>
        public void setPositionMode()
        {
            // Set before UpdateStyles so that the CreateParams getter leaves out the click-through
            // styles.
            positionMode = true;
            // Clearing the key makes the gray background visible. At Opacity 0.5 the application
            // underneath still shows through it.
            this.TransparencyKey = Color.Empty;
            this.BackColor = Color.DimGray;
            this.Opacity = 0.5;
            this.UpdateStyles();
            this.Invalidate();
        }

        /// <summary>
        /// 通常のオーバーレイに戻し、設定した位置を連携アプリケーションからの相対位置として保存する
        /// </summary>
        public void setOverlayMode()
        {
            // The relative position is saved only when leaving position mode with a worker
            // attached. Calling this while already in overlay mode just applies the overlay look
            // again.
            if (positionMode && worker != null)
            {
                TransUtils.setDiffRectInfo(this, worker.realiveInfo.appInfo);
            }
            // Cleared before UpdateStyles so that the click-through styles are applied again.
            positionMode = false;
            this.Opacity = 1.0;
            this.BackColor = transColor;
            this.TransparencyKey = transColor;
            this.UpdateStyles();
            this.Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // worker is null until a RealiveWorker's constructor assigns itself, so resizes before
            // then only repaint.
            if (worker != null)
            {
                worker.transFormResized();
            }
            this.Invalidate();
        }

        /// <summary>
        /// ワーカーの表示中コメントを描画する
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (positionMode)
            {
                using (Pen pen = new Pen(Color.Red, 4))
                {
                    // The 4px pen is centered on a rectangle inset by 2, so the stroke covers
                    // pixels 0 to 4 from each edge and the whole frame stays inside the client
                    // area.
                    g.DrawRectangle(pen, 2, 2, this.ClientSize.Width - 4, this.ClientSize.Height - 4);
                }
            }
            // Read once into a local, so the null check and every later use see the same worker.
            RealiveWorker w = this.worker;
            if (w == null) return;
            // The display thread holds the lock while it may wait on this thread, so the list is
            // copied only when the lock is free; otherwise the last copy is drawn again.
            if (Monitor.TryEnter(w.lockObj))
            {
                try
                {
                    // On success paintList becomes a new array, so the loop below is unaffected if
                    // the display thread later changes viewList.
                    paintList = w.viewList.ToArray();
                }
                finally
                {
                    Monitor.Exit(w.lockObj);
                }
            }
            // The same option also lengthens the display thread's tick from 125 to 150 ms.
            bool shadow = w.optionInfo.commentShadow;
            // One-bit grid-fitted text has no anti-aliased edge pixels. Edge pixels blended with
            // the keyed background would otherwise not match the key and would show as a dark
            // fringe.
            g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
            foreach (RealiveComment comment in paintList)
            {
                // Comments with no font yet, or with NGFlag set, are skipped.
                if (comment.Font == null || comment.NGFlag) continue;
                string text = comment.Text;
                if (shadow)
                {
                    using (Brush shadowBrush = new SolidBrush(Color.Black))
                    {
                        // The black copy is offset 2px right and down and drawn first, so the
                        // colored text lies on top of it.
                        g.DrawString(text, comment.Font, shadowBrush, comment.Left + 2, comment.Top + 2);
                    }
                }
                using (Brush brush = new SolidBrush(comment.ForeColor))
                {
                    g.DrawString(text, comment.Font, brush, comment.Left, comment.Top);
                }
            }
        }

        #region 位置変更モードのマウス操作

        /// <summary>
        /// カーソル位置から操作を決める(縁はサイズ変更、それ以外は移動)
        /// </summary>
        private void setCursorPoint()
        {
            // Moving is the default. Within edge_width (10px) of the left or right side the
            // operation becomes a horizontal resize, and the vertical checks then turn it into a
            // corner. On a 400x300 form, (5, 200) gives LeftResize and (5, 295) gives
            // LeftBottomResize, because 295 >= 290.
            this.Cursor = Cursors.SizeAll;
            OperationMode = OperationEnum.Move;
            Point point = ClientPoint();
            if (point.X <= edge_width)
            {
                this.Cursor = Cursors.SizeWE;
                OperationMode = OperationEnum.LeftResize;
            }
            else if (point.X >= this.Width - edge_width)
            {
                this.Cursor = Cursors.SizeWE;
                OperationMode = OperationEnum.RightResize;
            }

            if (point.Y <= edge_width)
            {
                // A vertical edge combines with a horizontal one chosen above into a corner.
                // Otherwise (Move) it becomes a plain top or bottom resize.
                switch (OperationMode)
                {
                    case OperationEnum.LeftResize:
                        this.Cursor = Cursors.SizeNWSE;
                        OperationMode = OperationEnum.LeftTopResize;
                        break;
                    case OperationEnum.RightResize:
                        this.Cursor = Cursors.SizeNESW;
                        OperationMode = OperationEnum.RightTopResize;
                        break;
                    default:
                        this.Cursor = Cursors.SizeNS;
                        OperationMode = OperationEnum.TopResize;
                        break;
                }
            }
            else if (point.Y >= this.Height - edge_width)
            {
                switch (OperationMode)
                {
                    case OperationEnum.LeftResize:
                        this.Cursor = Cursors.SizeNESW;
                        OperationMode = OperationEnum.LeftBottomResize;
                        break;
                    case OperationEnum.RightResize:
                        this.Cursor = Cursors.SizeNWSE;
                        OperationMode = OperationEnum.RightBottomResize;
                        break;
                    default:
                        this.Cursor = Cursors.SizeNS;
                        OperationMode = OperationEnum.BottomResize;
                        break;
                }
            }
        }

        /// <summary>
        /// フォーム左上からのカーソル位置
        /// </summary>
        private Point ClientPoint()
        {
            // The offset is taken from the window's outer top-left rather than the client origin.
            // This matches the outer Width and Height that setCursorPoint compares it with.
            return new Point(Control.MousePosition.X - this.Left, Control.MousePosition.Y - this.Top);
        }

        private void TransForm_MouseLeave(object sender, EventArgs e)
        {
            // During a drag the pointer can leave the form, so the operation and cursor are kept
            // until MouseUp.
            if (!MouseDownFlag)
            {
                this.Cursor = Cursors.Default;
                OperationMode = OperationEnum.Default;
            }
        }

        private void TransForm_MouseDown(object sender, MouseEventArgs e)
        {
            // Outside position mode the window lets clicks through, and any press that arrives is
            // ignored.
            if (!positionMode) return;
            MouseDownFlag = true;
            // This is the starting point of the drag. setWindowSizePos measures the first step
            // from it.
            ClickPoint = ClientPoint();
        }

        private void TransForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (!positionMode) return;
            if (MouseDownFlag)
            {
                // While dragging, each move applies the operation chosen when the button went
                // down.
                setWindowSizePos();
            }
            else
            {
                setCursorPoint();
            }
        }

        private void TransForm_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a release that ends a drag resets the cursor and the operation.
            if (!MouseDownFlag) return;
            MouseDownFlag = false;
            this.Cursor = Cursors.Default;
            OperationMode = OperationEnum.Default;
        }

        /// <summary>
        /// 前回からのカーソルの移動分だけフォームを移動・サイズ変更する
        /// </summary>
        private void setWindowSizePos()
        {
            Point point = ClientPoint();
            // ClickPoint is measured again after every Bounds change, so dx and dy are the screen
            // mouse movement since the previous step. For example, the mouse going from x=500 to
            // x=512 gives dx=12.
            int dx = point.X - ClickPoint.X;
            int dy = point.Y - ClickPoint.Y;
            Rectangle r = this.Bounds;
            switch (OperationMode)
            {
                case OperationEnum.Move:
                    r.Offset(dx, dy);
                    break;
                case OperationEnum.LeftResize:
                    // The left edge follows the mouse while the right edge stays put. Dragging
                    // left by 12 (dx=-12) widens the form by 12px.
                    r = Rectangle.FromLTRB(r.Left + dx, r.Top, r.Right, r.Bottom);
                    break;
                case OperationEnum.RightResize:
                    // Growing Width moves only the right edge, because Left is unchanged.
                    r.Width += dx;
                    break;
                case OperationEnum.TopResize:
                    r = Rectangle.FromLTRB(r.Left, r.Top + dy, r.Right, r.Bottom);
                    break;
                case OperationEnum.BottomResize:
                    r.Height += dy;
                    break;
                case OperationEnum.LeftTopResize:
                    // Both the left and top edges follow the mouse while the bottom-right corner
                    // stays fixed.
                    r = Rectangle.FromLTRB(r.Left + dx, r.Top + dy, r.Right, r.Bottom);
                    break;
                case OperationEnum.RightTopResize:
                    r = Rectangle.FromLTRB(r.Left, r.Top + dy, r.Right + dx, r.Bottom);
                    break;
                case OperationEnum.LeftBottomResize:
                    r = Rectangle.FromLTRB(r.Left + dx, r.Top, r.Right, r.Bottom + dy);
                    break;
                case OperationEnum.RightBottomResize:
                    r.Width += dx;
                    r.Height += dy;
                    break;
            }
            // When the size changes, this raises OnResize, which asks the worker to re-lay its
            // comments.
            this.Bounds = r;
            // Measured again after the change, so the next step starts from the new geometry.
            ClickPoint = ClientPoint();
        }

        #endregion
    }
}
