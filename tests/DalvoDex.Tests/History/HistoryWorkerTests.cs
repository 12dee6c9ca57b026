/*
 * Checks that HistoryWorker reads a recorded file in each medium's format and that commentSort
 * orders the comments by time. The formats are 2ch dat lines, one Twitter search-result JSON
 * object per line, or a niconico chat XML packet. Each case writes posts at 20, 10 and 30 s after
 * a start time, so the sorted list must begin with the 10 s post.
 */
using System;
using System.IO;
using System.Text;
using DalvoDex.overlay;
using DalvoDex.overlay.core;
using DalvoDex.overlay.data;
using Quarivex.lib.lib2ch;
using Xunit;

namespace DalvoDex.Tests.History
{
    public class HistoryWorkerTests
    {
        /// <summary>
        /// Three comments, written out of order in the format the recorder writes for each medium.
        /// </summary>
        [Theory]
        [InlineData(LiveMediaEnum.live2ch)]
        [InlineData(LiveMediaEnum.twitter)]
        [InlineData(LiveMediaEnum.liveNico)]
        public void loadHistoryFile_reads_each_recorded_format_into_time_ordered_comments(LiveMediaEnum media)
        {
            using (TestDir dir = new TestDir())
            using (TransForm form = new TransForm())
            {
                DateTime start = new DateTime(2026, 12, 14, 20, 0, 0);
                RealiveHistory history = new RealiveHistory();
                history.realiveInfo = new RealiveInfo();
                history.realiveInfo.liveMedia.media = media;
                history.realiveInfo.liveMedia.boardType = Board2chType.sc;
                history.optionInfo = new OptionInfo();
                history.startDate = start;
                history.endDate = start.AddMinutes(1);
                StringBuilder sb = new StringBuilder();
                string file;
                int[] seconds = { 20, 10, 30 };
                switch (media)
                {
                    case LiveMediaEnum.live2ch:
                        // fileType is set alongside a file of the same kind for each medium.
                        history.fileType = "dat";
                        file = dir.file("1.dat");
                        foreach (int s in seconds)
                        {
                            DateTime t = start.AddSeconds(s);
                            // The body is written padded with spaces, which is why the assertion
                            // trims Text.
                            sb.Append("名無し<>sage<>" + t.ToString("yyyy/MM/dd") + "(月) " + t.ToString("HH:mm:ss") + ".00 ID:abc<> c" + s + " <>スレ\n");
                        }
                        break;
                    case LiveMediaEnum.twitter:
                        history.fileType = "json";
                        file = dir.file("1.json");
                        foreach (int s in seconds)
                        {
                            // created_at is in UTC in Twitter's fixed English format, so the local
                            // time is converted and formatted with the invariant culture.
                            string date = start.AddSeconds(s).ToUniversalTime().ToString("ddd MMM dd HH:mm:ss +0000 yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            // Each line is a whole search-result object holding one status; the
                            // null user fields fill out the user object.
                            sb.Append("{\"statuses\":[{\"created_at\":\"" + date + "\",\"id_str\":\"1\",\"text\":\"c" + s + "\",\"source\":\"web\","
                                + "\"in_reply_to_status_id_str\":null,\"in_reply_to_user_id_str\":null,\"in_reply_to_screen_name\":null,\"user\":{"
                                + "\"id_str\":\"9\",\"name\":\"n\",\"screen_name\":\"s\",\"location\":null,\"description\":null,\"profile_image_url\":null,\"url\":null,"
                                + "\"profile_background_color\":null,\"profile_text_color\":null,\"profile_link_color\":null,\"profile_sidebar_fill_color\":null,"
                                + "\"profile_sidebar_border_color\":null,\"created_at\":\"Mon Jan 02 03:04:05 +0000 2012\",\"time_zone\":null,\"lang\":null,"
                                + "\"profile_background_image_url\":null}}]}\n");
                        }
                        break;
                    default:
                        history.fileType = "xml";
                        file = dir.file("1.xml");
                        sb.Append("<packet>\n");
                        // date is in Unix seconds. Subtracting 09:00 on the epoch day treats start
                        // as a time nine hours ahead of UTC, whatever the machine's zone.
                        long unixStart = (long)(start - new DateTime(1970, 1, 1, 9, 0, 0)).TotalSeconds;
                        foreach (int s in seconds)
                        {
                            sb.Append("<chat thread=\"1\" no=\"1\" vpos=\"0\" date=\"" + (unixStart + s) + "\" mail=\"184\" user_id=\"u\">c" + s + "</chat>\n");
                        }
                        sb.Append("</packet>\n");
                        break;
                }
                File.WriteAllText(file, sb.ToString(), new UTF8Encoding(false));
                history.fileList.Add(file);

                // loadHistoryFile(0) reads the first entry of fileList, and commentSort then puts
                // the comments in time order.
                HistoryWorker worker = new HistoryWorker(history, form);
                worker.loadHistoryFile(0);
                worker.commentSort();

                Assert.Equal(3, worker.commentList.Count);
                Assert.Equal("c10", worker.commentList[0].Text.Trim());
                Assert.Equal(start.AddSeconds(20), worker.commentList[1].commentDate);
                // allCommentList keeps every loaded comment as well, so both lists hold the three.
                Assert.Equal(3, worker.allCommentList.Count);
            }
        }
    }
}
