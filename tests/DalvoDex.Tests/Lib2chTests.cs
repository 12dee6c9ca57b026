/*
 * Tests the 2ch client library through the injected Standin fixture: the board menu, thread lists
 * read from subject.txt, reading a thread's posts in steps, posting, and an archived thread. Most
 * tests build a ThreadInfo with the thread helper and read it once to set a starting point. They
 * then change the thread, either through standin.control or by calling write, and read it again.
 * Because each read returns only what is new, the order of reads inside a test is part of what it
 * checks. xUnit runs tests that share the "standin" collection one at a time.
 */
using System;
using System.Collections.Generic;
using Quarivex.lib.lib2ch;
using Xunit;

namespace DalvoDex.Tests
{
    [Collection("standin")]
    public class Lib2chTests
    {
        /// <summary>
        /// The menu test expects this exact URL for the first board of its second category.
        /// </summary>
        private const string nhkBoard = "http://hayabusa9.2ch.net/livenhk/";
        private readonly Standin standin;

        public Lib2chTests(Standin standin)
        {
            this.standin = standin;
        }

        /// <summary>
        /// The key becomes the dat file name, so "1765670001" becomes "1765670001.dat", and the
        /// list entry starts with a count of 0. boardType is set on the list entry as well as on
        /// the board. A null title is allowed, and the article test expects the first read to fill
        /// it in.
        /// </summary>
        private static ThreadInfo thread(string boardUrl, Board2chType type, string key, string title)
        {
            Board2chInfo board = new Board2chInfo("番組ch(NHK)", boardUrl, type);
            ThreadListInfo listInfo = new ThreadListInfo(board, key + ".dat", title, 0);
            listInfo.boardType = type;
            return new ThreadInfo(listInfo);
        }

        [Fact]
        public void getBoardInfoList_lists_the_menu_boards_of_its_own_network()
        {
            List<Board2chInfo> categories = new Lib2ch(Board2chType.net).getBoardInfoList();

            // The comparison is on arrays, so the categories must come back in menu order.
            Assert.Equal(new[] { "地震", "実況ch" }, categories.ConvertAll(c => c.categoryName).ToArray());
            // The link to another network is left out.
            Assert.Equal(new[] { "番組ch(NHK)", "番組ch(フジ)" }, categories[1].boardList.ConvertAll(b => b.boardName).ToArray());
            Assert.Equal(nhkBoard, categories[1].boardList[0].boardUrl);
        }

        [Fact]
        public void getThreadList_reads_titles_and_counts_from_subject_txt_on_every_read()
        {
            Board2chInfo board = new Board2chInfo("番組ch(NHK)", nhkBoard, Board2chType.net);
            // The result of this first read is thrown away and the assertions check the second
            // one. A list that filled only on the first call would fail here.
            board.getThreadList();

            // A second read of the same board (the thread dialog opened again) gets the list too.
            List<ThreadListInfo> threads = board.getThreadList();

            ThreadListInfo news = threads.Find(t => t.datFile == "1765660002.dat");
            // subject.txt writes "title (count)"; the space before the count stays on the title.
            Assert.Equal("ニュース & 天気 <実況> ", news.threadTitle);
            // This is only a lower bound because the write test posts into this same thread, so
            // the count depends on which test runs first.
            Assert.True(news.count >= 1);
            Assert.Equal(2, threads.Count);
        }

        [Fact]
        public void getArticleInfoList_reads_the_thread_then_only_its_new_posts()
        {
            // The title is left null so that the assertion below can see it taken from the dat.
            ThreadInfo info = thread(nhkBoard, Board2chType.net, "1765670001", null);

            // The first read returns every post so far. Later reads are expected to return only
            // posts numbered after the last one seen.
            List<ArticleInfo> first = info.getArticleInfoList();
            Assert.Equal(3, first.Count);
            Assert.Equal("NHK総合を常に実況し続けるスレ 1", info.threadTitle);
            // A line break inside a post body comes back as " <br> " in contents.
            Assert.Equal("始まった <br> 天気予報", first[2].contents);

            // Through the fixture's control path, this adds a fourth post, "CM入った", to the same
            // board and key.
            standin.control("/2ch/res", "{\"board\":\"" + nhkBoard + "\",\"key\":\"1765670001\",\"body\":\"CM入った\"}");
            List<ArticleInfo> next = info.getArticleInfoList();

            Assert.Single(next);
            Assert.Equal(4, next[0].no);
            Assert.Equal("CM入った", next[0].contents);
            // A third read with nothing new comes back empty, and an empty read by itself does not
            // set datOut.
            Assert.Empty(info.getArticleInfoList());
            Assert.False(info.datOut);
        }

        [Fact]
        public void write_confirms_then_posts_and_the_post_is_read_back()
        {
            using (TestDir dir = new TestDir())
            {
                // The cookie store for the net network is pointed into the test folder. Posting
                // writes its cookie file there, which is where the last assertion looks for it.
                Cookie2chList.getInstance(Board2chType.net).fileName = dir.file("cookie2ch.xml");
                ThreadInfo info = thread(nhkBoard, Board2chType.net, "1765660002", "ニュース & 天気 <実況>");
                // The baseline read consumes the existing posts, so the read after posting returns
                // only the new one.
                int before = info.getArticleInfoList().Count;

                // The last argument is the current time in whole seconds since year 1: Ticks count
                // 100 ns units, so dividing by 10,000,000 gives seconds.
                int result = info.write("", "sage", "書き込みテスト\n二行目", DateTime.Now.Ticks / 10000000);

                Assert.Equal(HttpUtils.WRITE_OK, result);
                List<ArticleInfo> posts = info.getArticleInfoList();
                Assert.Single(posts);
                // The new post is numbered one past the baseline. With 5 posts before, it is
                // number 6.
                Assert.Equal(before + 1, posts[0].no);
                // The "\n" in the message comes back as " <br> ".
                Assert.Equal("書き込みテスト <br> 二行目", posts[0].contents);
                Assert.Equal("sage", posts[0].mail);
                Assert.True(System.IO.File.Exists(dir.file("cookie2ch.xml")));
            }
        }

        [Fact]
        public void a_thread_gone_to_the_archive_is_marked_datOut()
        {
            // This thread is on an sc board, a different network from the other tests.
            ThreadInfo info = thread("http://viper.2ch.sc/livenhk/", Board2chType.sc, "1765670003", null);
            Assert.Single(info.getArticleInfoList());
            Assert.False(info.datOut);

            // The fixture is asked to move this board and key out of the live thread. The next
            // read then finds no posts and sets datOut.
            standin.control("/2ch/datout", "{\"board\":\"http://viper.2ch.sc/livenhk/\",\"key\":\"1765670003\"}");

            Assert.Empty(info.getArticleInfoList());
            Assert.True(info.datOut);
        }
    }
}
