/*
 * Checks RealiveUtils.threadAutoSelect against four open2ch threads, one of which has the same dat
 * as the current thread. In newest mode it picks 1765680004.dat and in oldest mode 1765680001.dat.
 * A silent session follows silentSelectMode rather than autoThreadSelectMode.
 */
using System.Collections.Generic;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;
using Quarivex.lib.lib2ch;
using Xunit;

namespace DalvoDex.Tests
{
    public class ThreadSelectTests
    {
        [Fact]
        public void auto_selection_takes_the_newest_or_the_oldest_thread_as_named_and_never_the_current_one()
        {
            Board2chInfo board = new Board2chInfo("なんでも実況(ジュピター)", "http://uni.open2ch.net/livejupiter/", Board2chType.open);
            RealiveHistory history = new RealiveHistory();
            history.realiveInfo = new RealiveInfo();
            history.realiveInfo.liveMedia.boardType = Board2chType.open;
            history.realiveInfo.liveMedia.boardInfo = board;
            history.optionInfo = new OptionInfo();
            // The current thread is 1765680003.dat, and the list holds the same dat again, so a
            // correct pick has to skip it.
            ThreadInfo current = new ThreadInfo(new ThreadListInfo(board, "1765680003.dat", "実況 3", 1000));
            // The list is deliberately unordered and has mixed counts, so neither list position
            // nor count can decide the result.
            List<ThreadListInfo> list = new List<ThreadListInfo> {
                new ThreadListInfo(board, "1765680002.dat", "実況 2", 10),
                new ThreadListInfo(board, "1765680003.dat", "実況 3", 999),
                new ThreadListInfo(board, "1765680004.dat", "実況 4", 1),
                new ThreadListInfo(board, "1765680001.dat", "実況 1", 20) };

            history.optionInfo.optionOpen2ch.autoThreadSelectMode = AutoThreadSelectMode.newest;
            Assert.Equal("1765680004.dat", RealiveUtils.threadAutoSelect(history, current, list).datFile);
            history.optionInfo.optionOpen2ch.autoThreadSelectMode = AutoThreadSelectMode.oldest;
            Assert.Equal("1765680001.dat", RealiveUtils.threadAutoSelect(history, current, list).datFile);

            // A silent session follows the silent selection mode instead.
            history.realiveInfo.realiveRunMode = RealiveRunMode.silent;
            // autoThreadSelectMode is still oldest from the line before, so getting 1765680004.dat
            // proves the silent setting is the one read.
            history.optionInfo.optionOpen2ch.silentSelectMode = AutoThreadSelectMode.newest;
            Assert.Equal("1765680004.dat", RealiveUtils.threadAutoSelect(history, current, list).datFile);
        }
    }
}
