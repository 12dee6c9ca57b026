/*
 * Checks two parts of overlay layout on real objects. BackCommentList gives each scrolling comment
 * a vertical lane and keeps it out of a lane where it would catch the comment ahead.
 * TransUtils.setFormPosition places an overlay form by offsets from a target window's edges, and
 * setDiffRectInfo reads those offsets back from the form.
 */
using System.Drawing;
using System.Windows.Forms;
using DalvoDex.overlay.core;
using DalvoDex.overlay.data;
using DalvoDex.overlay.lib.data;
using DalvoDex.overlay.utils;
using DalvoDex.overlay.NicoLiveAPI;
using Xunit;

namespace DalvoDex.Tests
{
    public class DisplayTests
    {
        /// <summary>
        /// Builds a 100×20 comment with its left edge at the given x. The sizes are set by hand so
        /// the lane arithmetic runs on known numbers.
        /// </summary>
        private static RealiveComment comment(int left)
        {
            NicoLiveComment live = new NicoLiveComment();
            live.comment = "comment";
            live.mail = "";
            NicoComment c = new NicoComment(live, new OptionInfo(), null);
            c.Left = left;
            c.Width = 100;
            c.Height = 20;
            return c;
        }

        [Fact]
        public void two_comments_started_together_get_separate_lanes_and_a_lane_frees_once_its_comment_has_moved_on()
        {
            BackCommentList lanes = new BackCommentList(0, 200);
            RealiveComment first = comment(640);
            // The 100 passed here and to addCommentPosition is the speed: after move(2) the first
            // comment has gone 2 × 100 = 200 px, which the later check relies on.
            lanes.setCommentHeightPos(first, 100);
            lanes.addCommentPosition(first, 100);
            RealiveComment second = comment(640);
            lanes.setCommentHeightPos(second, 100);
            lanes.addCommentPosition(second, 100);
            Assert.Equal(0, first.Top);
            Assert.True(second.Top >= first.Top + first.Height);

            // Two seconds later the first lane's comment is 200 px in; one of the same speed
            // starting at the right edge can no longer catch it.
            lanes.move(2);
            // third is only placed and never added, so setCommentHeightPos can be tried on it
            // again with another speed.
            RealiveComment third = comment(640);
            lanes.setCommentHeightPos(third, 100);
            Assert.Equal(0, third.Top);
            // A faster one would catch it before it leaves the screen, so it takes another lane.
            lanes.setCommentHeightPos(third, 400);
            Assert.NotEqual(0, third.Top);
        }

        [Fact]
        public void setFormPosition_follows_every_edge_or_keeps_a_bottom_band_of_fixed_height()
        {
            using (Form target = new Form())
            using (Form overlay = new Form())
            {
                target.FormBorderStyle = FormBorderStyle.None;
                target.StartPosition = FormStartPosition.Manual;
                // Borderless, so Bounds is the window rectangle: left 100, top 100, right 500,
                // bottom 400.
                target.Bounds = new Rectangle(100, 100, 400, 300);
                target.Show();
                overlay.FormBorderStyle = FormBorderStyle.None;
                overlay.StartPosition = FormStartPosition.Manual;
                overlay.Show();
                Application.DoEvents();

                ApplicationInfo appInfo = new ApplicationInfo();
                appInfo.lockOnInfo = new LockOnInfo();
                appInfo.lockOnInfo.Handle = target.Handle;
                appInfo.diffLeft = 10;
                appInfo.diffTop = 20;
                appInfo.diffRight = -10;
                appInfo.diffBottom = -20;
                TransUtils.setFormPosition(overlay, appInfo);
                // Default mode offsets each edge. Left is 100+10=110 and top is 100+20=120. Right
                // is 500−10=490, giving width 380. Bottom is 400−20=380, giving height 260.
                Assert.Equal(new Rectangle(110, 120, 380, 260), overlay.Bounds);

                appInfo.positionMode = PositionMode.targetBottomFixed;
                appInfo.diffTop = -50;
                appInfo.diffBottom = 0;
                TransUtils.setFormPosition(overlay, appInfo);
                // In targetBottomFixed the bottom is the target bottom + diffBottom = 400, and
                // diffTop counts from that bottom. Top is 400−50=350 and height is 50; left and
                // right stay as before.
                Assert.Equal(new Rectangle(110, 350, 380, 50), overlay.Bounds);

                // Recording the position back gives the same offsets.
                ApplicationInfo stored = new ApplicationInfo();
                stored.lockOnInfo = appInfo.lockOnInfo;
                stored.positionMode = PositionMode.targetBottomFixed;
                TransUtils.setDiffRectInfo(overlay, stored);
                Assert.Equal(new[] { 10, -50, -10, 0 }, new[] { stored.diffLeft, stored.diffTop, stored.diffRight, stored.diffBottom });
            }
        }
    }
}
