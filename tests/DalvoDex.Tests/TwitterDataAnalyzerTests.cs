using System.Collections.Generic;
using System.IO;
using System.Text;
using Quarivex.lib.twitter;
using Xunit;

namespace DalvoDex.Tests
{
    public class TwitterDataAnalyzerTests
    {
        private static string reply(string id, string text, string screenName)
        {
            string user = "{\"id_str\":\"u" + id + "\",\"name\":\"名前" + id + "\",\"screen_name\":\"" + screenName + "\",\"location\":null,"
                + "\"description\":null,\"profile_image_url\":\"http://127.0.0.1/i.png\",\"url\":null,"
                + "\"profile_background_color\":null,\"profile_text_color\":null,\"profile_link_color\":null,"
                + "\"profile_sidebar_fill_color\":null,\"profile_sidebar_border_color\":null,"
                + "\"created_at\":\"Mon Dec 14 03:00:00 +0000 2026\",\"time_zone\":null,\"lang\":\"ja\"}";
            string status = "{\"created_at\":\"Mon Dec 14 03:10:0" + id + " +0000 2026\",\"id_str\":\"10" + id + "\",\"text\":\"" + text + "\","
                + "\"source\":\"web\",\"in_reply_to_status_id_str\":null,\"in_reply_to_user_id_str\":null,"
                + "\"in_reply_to_screen_name\":null,\"user\":" + user + "}";
            return "{\"statuses\":[" + status + "],\"search_metadata\":{\"max_id_str\":\"10" + id + "\"}}";
        }

        [Fact]
        public void loadTwitterJsonFile_reads_every_recorded_search_reply_line()
        {
            using (TestDir dir = new TestDir())
            {
                string fileName = dir.file("twitter.json");
                File.WriteAllText(fileName, reply("1", "#test 一件目", "alice") + "\n" + reply("2", "#test 二件目", "bob") + "\n", Encoding.UTF8);

                List<TwitterStatus> list = new TwitterDataAnalyzer().loadTwitterJsonFile(fileName);

                Assert.Equal(2, list.Count);
                Assert.Equal("#test 一件目", list[0].Text);
                Assert.Equal("bob", list[1].UserInfo.ScreenName);
                Assert.Equal(102m, list[1].Id);
            }
        }
    }
}
