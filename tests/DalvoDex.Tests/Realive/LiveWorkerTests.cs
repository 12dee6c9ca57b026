/*
 * Checks how LiveWorker places NicoLiveComment comments on a TransForm. After two comments are
 * added and positioned once, the first sits at the form's right edge on the top row and the second
 * in a lower lane. A second positioning pass moves the first one leftward.
 */
using System;
using System.Collections.Generic;
using DalvoDex.overlay;
using DalvoDex.overlay.core;
using DalvoDex.overlay.data;
using DalvoDex.overlay.message;
using DalvoDex.overlay.NicoLiveAPI;
using Xunit;

namespace DalvoDex.Tests.Realive
{
    public class LiveWorkerTests
    {
        [Fact]
        public void received_comments_start_at_the_right_edge_in_separate_lanes_and_then_move_left()
        {
            using (TransForm form = new TransForm())
            {
                RealiveHistory history = new RealiveHistory();
                history.realiveInfo = new RealiveInfo();
                history.realiveInfo.liveMedia.media = LiveMediaEnum.liveNico;
                history.optionInfo = new OptionInfo();
                history.realiveInfo.appInfo.diffLeft = 0;
                history.realiveInfo.appInfo.diffTop = 0;
                history.realiveInfo.appInfo.diffRight = 640;
                history.realiveInfo.appInfo.diffBottom = 360;
                // The worker is prepared with init and then before, ahead of any addComment call.
                LiveWorker worker = new LiveWorker(history, form);
                worker.init();
                worker.before();

                ReceiveCommentMessage message = new ReceiveCommentMessage();
                message.nicoCommentList = new List<NicoLiveComment>();
                for (int i = 0; i < 2; i++)
                {
                    NicoLiveComment live = new NicoLiveComment();
                    live.comment = "comment" + i;
                    live.mail = "";
                    live.userId = "u" + i;
                    live.date = DateTime.Now;
                    message.nicoCommentList.Add(live);
                }
                // addComment turns each NicoLiveComment into a RealiveComment in allCommentList;
                // the indexes used below rely on the list keeping the sending order.
                worker.addComment(message);
                // The first CommentPosition call places new comments at their starting spot, so
                // Left equals form.Width before any movement.
                worker.CommentPosition();

                RealiveComment first = worker.allCommentList[0], second = worker.allCommentList[1];
                Assert.Equal(form.Width, first.Left);
                Assert.Equal(0, first.Top);
                // A Top at or below the first comment's height means the two comments got separate
                // lanes instead of overlapping.
                Assert.True(second.Top >= first.Height);
                // Each CommentPosition call is one movement step, so one more call must pull the
                // first comment left of the edge.
                worker.CommentPosition();
                Assert.True(first.Left < form.Width);
            }
        }
    }
}
