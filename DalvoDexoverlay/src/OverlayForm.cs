/*
 * Provides a borderless, half-transparent, always-on-top white window that the user drags to move,
 * or drags at its edges and corners to resize. It is tied to whichever of five dialogs was passed
 * to its constructor. The mouse handlers share OperationMode, MouseDownFlag and ClickPoint.
 * setCursorPoint picks a mode from the cursor position, MouseDown records the grab point, each
 * MouseMove while pressed applies the movement through setWindowSizePos, and MouseUp ends the drag
 * and calls showLockOnInfo on the owning dialog. Showing or hiding the form reports its visibility
 * to that dialog through setOverlayModeEnabled.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System;

namespace DalvoDex.overlay
{
    /// <summary>
    /// OverlayForm
    /// </summary>
    public class OverlayForm : Form
    {
        #region 定義

        /// <summary>
        /// The current drag action, chosen by setCursorPoint from where the cursor sits;
        /// setWindowSizePos switches on it. Default means no action.
        /// </summary>
        OperationEnum OperationMode;
        /// <summary>
        /// True between MouseDown and MouseUp. While it is set, mouse moves change the form, and
        /// MouseLeave keeps the mode.
        /// </summary>
        Boolean MouseDownFlag;
        /// <summary>
        /// The last cursor position in form coordinates, set on MouseDown and again after each
        /// step, so each step applies only the movement since the previous one.
        /// </summary>
        Point ClickPoint;

        /// <summary>
        /// Each constructor stores its argument in the matching field and sets the other four to
        /// null. MouseUp and VisibleChanged notify every one of these fields that is not null.
        /// </summary>
        private NewRealive realiveDlg;
        private TemplateDlg templateDlg;
        private EditHistoryDlg editHistoryDlg;
        private LoadPackageDlg loadPackageDlg;
        private ScheduleRealiveDlg scheduleRealiveDlg;

        #endregion

        #region 処理定義

        /// <summary>
        /// OverlayFormのコンストラクタです。
        /// </summary>
        public OverlayForm(NewRealive realiveDlg)
        {
            InitializeComponent();

            // The form starts idle; no step is applied until MouseDown sets MouseDownFlag.
            OperationMode = OperationEnum.Default;
            MouseDownFlag = false;

            this.realiveDlg = realiveDlg;
            this.templateDlg = null;
            this.editHistoryDlg = null;
            this.loadPackageDlg = null;
            this.scheduleRealiveDlg = null;
        }

        /// <summary>
        /// OverlayFormのコンストラクタです。
        /// </summary>
        public OverlayForm(ScheduleRealiveDlg scheduleRealiveDlg)
        {
            InitializeComponent();

            OperationMode = OperationEnum.Default;
            MouseDownFlag = false;

            this.scheduleRealiveDlg = scheduleRealiveDlg;

            this.realiveDlg = null;
            this.templateDlg = null;
            this.editHistoryDlg = null;
            this.loadPackageDlg = null;
        }

        /// <summary>
        /// OverlayFormのコンストラクタです。
        /// </summary>
        public OverlayForm(TemplateDlg templateDlg)
        {
            InitializeComponent();

            OperationMode = OperationEnum.Default;
            MouseDownFlag = false;

            this.templateDlg = templateDlg;

            this.realiveDlg = null;
            this.editHistoryDlg = null;
            this.loadPackageDlg = null;
            this.scheduleRealiveDlg = null;
        }

        /// <summary>
        /// OverlayFormのコンストラクタです。
        /// </summary>
        public OverlayForm(EditHistoryDlg editHistoryDlg)
        {
            InitializeComponent();

            OperationMode = OperationEnum.Default;
            MouseDownFlag = false;

            this.templateDlg = null;
            this.realiveDlg = null;
            this.editHistoryDlg = editHistoryDlg;
            this.loadPackageDlg = null;
            this.scheduleRealiveDlg = null;
        }

        /// <summary>
        /// OverlayFormのコンストラクタです。
        /// </summary>
        public OverlayForm(LoadPackageDlg loadPackageDlg)
        {
            InitializeComponent();

            OperationMode = OperationEnum.Default;
            MouseDownFlag = false;

            this.templateDlg = null;
            this.realiveDlg = null;
            this.editHistoryDlg = null;
            this.loadPackageDlg = loadPackageDlg;
            this.scheduleRealiveDlg = null;
        }

        /// <summary>
        /// 「OverlayForm_MouseEnter」メソッドです。
        /// </summary>
        private void OverlayForm_MouseEnter(object sender, EventArgs e)
        {
            // Sets the cursor shape as soon as the pointer enters, before any move event arrives.
            setCursorPoint();
        }

        /// <summary>
        /// 「setCursorPoint」メソッドです。
        /// </summary>
        private void setCursorPoint()
        {
            // Hit test on every mouse move. A 10-pixel band inside each edge picks a resize mode,
            // a corner combines a side with top or bottom, and anywhere else moves the form. On a
            // 380x320 form, a cursor at (375, 3) is past 370 on X and under 10 on Y, which gives
            // RightTopResize.
            this.Cursor = Cursors.SizeAll;
            OperationMode = OperationEnum.Move;
            Point point = ClientPoint();
            if (point.X <= 10)
            {
                this.Cursor = Cursors.SizeWE;
                OperationMode = OperationEnum.LeftResize;
            }
            else if (point.X >= this.Width - 10)
            {
                this.Cursor = Cursors.SizeWE;
                OperationMode = OperationEnum.RightResize;
            }

            // The vertical test runs after the horizontal one and turns a side mode into a corner.
            // With no side matched, the default branch replaces Move with a plain top or bottom
            // resize.
            if (point.Y <= 10)
            {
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
            else if (point.Y >= this.Height - 10)
            {
                // Bottom corners use the opposite cursor diagonals to the top corners: bottom-left
                // gets SizeNESW and bottom-right gets SizeNWSE.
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
        /// 「ClientPoint」メソッドです。
        /// </summary>
        private Point ClientPoint()
        {
            // Converts the screen cursor position to form coordinates by subtracting Left and Top.
            // Because the form has no border, these equal client coordinates. For example, a
            // cursor at (500, 300) over a form at (400, 250) gives (100, 50).
            int x = Control.MousePosition.X - this.Left;
            int y = Control.MousePosition.Y - this.Top;
            Point point = new Point(x, y);
            return point;
        }

        /// <summary>
        /// 「OverlayForm_MouseLeave」メソッドです。
        /// </summary>
        private void OverlayForm_MouseLeave(object sender, EventArgs e)
        {
            // While a button is held the mode and flag are kept, so a drag whose cursor leaves the
            // form continues on the next move.
            if (!MouseDownFlag)
            {
                this.Cursor = Cursors.Default;
                OperationMode = OperationEnum.Default;
                MouseDownFlag = false;
            }
        }

        /// <summary>
        /// 「OverlayForm_MouseDown」メソッドです。
        /// </summary>
        private void OverlayForm_MouseDown(object sender, MouseEventArgs e)
        {
            // ClickPoint is the grab point that the first setWindowSizePos step measures from.
            MouseDownFlag = true;
            ClickPoint = ClientPoint();
        }

        /// <summary>
        /// 「OverlayForm_MouseMove」メソッドです。
        /// </summary>
        private void OverlayForm_MouseMove(object sender, MouseEventArgs e)
        {
            // The drag step runs before the re-test, so setCursorPoint sees the form's new bounds.
            // Because the re-test runs on every move, the mode can change mid-drag when the cursor
            // enters another edge band.
            if (MouseDownFlag)
            {
                setWindowSizePos();
            }
            setCursorPoint();
        }

        /// <summary>
        /// 「OverlayForm_MouseUp」メソッドです。
        /// </summary>
        private void OverlayForm_MouseUp(object sender, MouseEventArgs e)
        {
            // Clears the drag state, then calls showLockOnInfo on the owning dialog after the
            // final move or resize.
            if (MouseDownFlag)
            {
                this.Cursor = Cursors.Default;
                OperationMode = OperationEnum.Default;
                MouseDownFlag = false;
                setWindowSizePos();

                if (realiveDlg != null)
                {
                    realiveDlg.showLockOnInfo();
                }

                if (templateDlg != null)
                {
                    templateDlg.showLockOnInfo();
                }

                if (editHistoryDlg != null)
                {
                    editHistoryDlg.showLockOnInfo();
                }

                if (loadPackageDlg != null)
                {
                    loadPackageDlg.showLockOnInfo();
                }

                if (scheduleRealiveDlg != null)
                {
                    scheduleRealiveDlg.showLockOnInfo();
                }
            }
        }

        /// <summary>
        /// 「setWindowSizePos」メソッドです。
        /// </summary>
        private void setWindowSizePos()
        {
            // Applies the cursor movement since ClickPoint to the form. A left or top drag moves
            // the origin and changes the size by the opposite amount, so the far edge stays put. A
            // right or bottom drag changes only the size.
            Point point = ClientPoint();
            switch (OperationMode)
            {
                case OperationEnum.Move:
                    // Move example: grabbed at (50, 40) with the cursor now at (55, 38), Left
                    // rises by 5 and Top drops by 2. Because the form moved with the cursor, the
                    // re-read grab point is (50, 40) again.
                    this.Left = this.Left + (point.X - ClickPoint.X);
                    this.Top = this.Top + (point.Y - ClickPoint.Y);
                    break;

                case OperationEnum.LeftResize:
                    // Left edge example: with Left 100 and Width 380, a cursor moved 8 left (dx
                    // -8) gives Left 92 and Width 388, so the right edge stays at 480.
                    this.Left = this.Left + (point.X - ClickPoint.X);
                    this.Width = this.Width - (point.X - ClickPoint.X);
                    break;

                case OperationEnum.RightResize:
                    // Only Width changes and the origin stays, so the re-read ClickPoint equals
                    // the current cursor point. The next step then measures only fresh movement.
                    this.Width = this.Width + (point.X - ClickPoint.X);
                    break;

                case OperationEnum.TopResize:
                    this.Top = this.Top + (point.Y - ClickPoint.Y);
                    this.Height = this.Height - (point.Y - ClickPoint.Y);
                    break;

                case OperationEnum.BottomResize:
                    this.Height = this.Height + (point.Y - ClickPoint.Y);
                    break;

                // Corner modes apply the two matching side formulas unchanged, one for each axis.
                case OperationEnum.LeftTopResize:
                    this.Left = this.Left + (point.X - ClickPoint.X);
                    this.Width = this.Width - (point.X - ClickPoint.X);
                    this.Top = this.Top + (point.Y - ClickPoint.Y);
                    this.Height = this.Height - (point.Y - ClickPoint.Y);
                    break;

                case OperationEnum.RightTopResize:
                    this.Width = this.Width + (point.X - ClickPoint.X);
                    this.Top = this.Top + (point.Y - ClickPoint.Y);
                    this.Height = this.Height - (point.Y - ClickPoint.Y);
                    break;

                case OperationEnum.LeftBottomResize:
                    this.Left = this.Left + (point.X - ClickPoint.X);
                    this.Width = this.Width - (point.X - ClickPoint.X);
                    this.Height = this.Height + (point.Y - ClickPoint.Y);
                    break;

                case OperationEnum.RightBottomResize:
                    this.Width = this.Width + (point.X - ClickPoint.X);
                    this.Height = this.Height + (point.Y - ClickPoint.Y);
                    break;
            }
            // Re-reads the cursor against the updated Left and Top. This keeps each resize step
            // incremental and keeps the grab offset constant during a move.
            ClickPoint = ClientPoint();
        }

        /// <summary>
        /// 「OverlayForm_VisibleChanged」メソッドです。
        /// </summary>
        private void OverlayForm_VisibleChanged(object sender, EventArgs e)
        {
            // Visible is read when the event fires, so the dialog receives true when the form is
            // shown and false when it is hidden.
            if (realiveDlg != null)
            {
                realiveDlg.setOverlayModeEnabled(this.Visible);
            }

            if (templateDlg != null)
            {
                templateDlg.setOverlayModeEnabled(this.Visible);
            }

            if (editHistoryDlg != null)
            {
                editHistoryDlg.setOverlayModeEnabled(this.Visible);
            }

            if (loadPackageDlg != null)
            {
                loadPackageDlg.setOverlayModeEnabled(this.Visible);
            }

            if (scheduleRealiveDlg != null)
            {
                scheduleRealiveDlg.setOverlayModeEnabled(this.Visible);
            }
        }

        #endregion

        #region コンポーネント

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>		
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // OverlayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(380, 320);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "OverlayForm";
            this.Opacity = 0.5;
            this.ShowInTaskbar = false;
            this.Text = "OverlayForm";
            this.TopMost = true;
            this.VisibleChanged += new System.EventHandler(this.OverlayForm_VisibleChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OverlayForm_MouseDown);
            this.MouseEnter += new System.EventHandler(this.OverlayForm_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.OverlayForm_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OverlayForm_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OverlayForm_MouseUp);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

    }
}
