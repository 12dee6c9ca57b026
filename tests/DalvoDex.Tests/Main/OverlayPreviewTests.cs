/*
 * Checks the overlay preview of the new-session dialog. The dialog starts the linked application
 * and lays its OverlayForm over the application's window. The step reads the application's window
 * rectangle and the overlay's own, moves the overlay by a fixed offset, refreshes the position
 * label and saves with a start date of tomorrow. The assertions compare the two rectangles, the
 * label text and the per-edge offsets stored in the saved session's appInfo.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalvoDex.overlay;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;
using Xunit;

namespace DalvoDex.Tests.Main
{
    /// <summary>
    /// The overlay preview of 新規実況: 設定 starts the linked application and lays an OverlayForm
    /// over its window; the rectangle the user gives it is kept in the session's appInfo.
    /// </summary>
    [Collection("startup")]
    public class OverlayPreviewTests
    {
        [Fact]
        public void set_lays_the_overlay_over_the_application_and_the_moved_rectangle_is_saved()
        {
            using (TestDir dir = new TestDir())
            using (UiDriver ui = new UiDriver())
            {
                Startup.setPath(dir.Path);
                // start() is called here without a TestDir, so the data path is set and the option
                // file is written by hand first.
                new OptionInfo().saveToFile();
                TemplateList.getInstance().templates.Clear();
                MainForm main = MainStartTests.start();
                Rectangle appRect = Rectangle.Empty, shown = Rectangle.Empty;
                string label = null;
                ui.then<NewRealive>(dlg => {
                    UiDriver.get<TextBox>(dlg, "txtRealiveName").Text = "重ねる実況";
                    UiDriver.get<TextBox>(dlg, "txtAppPath").Text = "/usr/bin/xmessage";
                    UiDriver.get<TextBox>(dlg, "txtArgs").Text = "-geometry 300x200+200+150 overlay";
                    UiDriver.click(dlg, "btnSetPos_Click");
                    ApplicationInfo appInfo = UiDriver.get<ApplicationInfo>(dlg, "appInfo");
                    WinApiUtil.WinApiRect rect;
                    WinApiUtil.GetWindowRect(appInfo.lockOnInfo.Handle, out rect);
                    // FromLTRB turns edges into size. The expected 302 by 202 is two more in each
                    // direction than the 300x200 asked for with -geometry, placed at 200,150.
                    appRect = Rectangle.FromLTRB(rect.left, rect.top, rect.right, rect.bottom);
                    // The dialog's mode is 'follow the application': the overlay takes its rectangle.
                    OverlayForm overlay = UiDriver.get<OverlayForm>(dlg, "overlayForm");
                    // DoEvents lets pending messages run so the overlay's window rectangle is
                    // current before it is read.
                    Application.DoEvents();
                    WinApiUtil.GetWindowRect(overlay.Handle, out rect);
                    shown = Rectangle.FromLTRB(rect.left, rect.top, rect.right, rect.bottom);
                    // The user drags it 20 right and 10 down; the overlay reports on mouse-up.
                    overlay.Location = new Point(shown.X + 20, shown.Y + 10);
                    // Setting Location raises no mouse-up, so showLockOnInfo is called directly to
                    // refresh lblPosition from the moved overlay.
                    dlg.showLockOnInfo();
                    label = UiDriver.get<Label>(dlg, "lblPosition").Text;
                    UiDriver.get<CheckBox>(dlg, "chkLiveDate").Checked = true;
                    UiDriver.get<DateTimePicker>(dlg, "DtpRealiveDateTime").Value = DateTime.Today.AddDays(1);
                    UiDriver.get<RadioButton>(dlg, "radioTwitter").Checked = true;
                    UiDriver.get<TextBox>(dlg, "txtHashTag").Text = "#jikkyo";
                    UiDriver.get<Button>(dlg, "btnOk").PerformClick();
                }).answer(DialogResult.OK);

                UiDriver.click(main, "mnuNewOnceRealive_Click");
                main.Close();

                Assert.Equal(new[] { "実況を作成しました。" }, ui.messages);
                Assert.Equal(new Rectangle(200, 150, 302, 202), appRect);
                Assert.Equal(appRect, shown);
                // Worked example: the application spans 200..502 by 150..352 and the overlay,
                // after the move, 220..522 by 160..362. Every edge therefore differs by 20
                // horizontally and 10 vertically, giving Left:20,Top:10,Right:20,Bottom:10.
                Assert.Equal("Left:20,Top:10,Right:20,Bottom:10", label);
                RealiveList saved = new RealiveList();
                saved.LoadFromFile();
                ApplicationInfo savedApp = saved.realiveList.Single().appInfo;
                // The saved mode is targetLeftTopRightBottom and the four saved diffs match the
                // label, so the offset is stored per edge rather than as a position.
                Assert.Equal(PositionMode.targetLeftTopRightBottom, savedApp.positionMode);
                Assert.Equal(new[] { 20, 10, 20, 10 }, new[] { savedApp.diffLeft, savedApp.diffTop, savedApp.diffRight, savedApp.diffBottom });
            }
        }
    }
}
