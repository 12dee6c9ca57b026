using DalvoDex.MelneLin.api;
using DalvoDex.MelneLin.data;
using DalvoDex.MelneLin.exception;
using Xunit;

namespace DalvoDex.Tests
{
    [Collection("standin")]
    public class MelneLinTests
    {
        public MelneLinTests(Standin standin)
        {
        }

        [Fact]
        public void search_returns_the_matching_sessions()
        {
            MelneLinApi api = new MelneLinApi();
            RealiveSearchCondition cond = new RealiveSearchCondition();
            cond.keyword = "特番";
            cond.count = 10;

            // The search takes a count of 10, so one hit shows that the keyword filters the seed
            // rather than the page size limiting it.
            RealiveSearchResult result = api.realiveService.search(cond);

            Assert.Equal(1, result.count);
            RealiveApiInfo info = Assert.Single(result.resultList);
            Assert.Equal("年末特番を実況", info.realiveName);
            Assert.Equal("taro", info.createUser.accountName);
            Assert.Equal(MediaInfoEnum.media2ch, info.media.mediaType);
        }

        [Fact]
        public void a_tag_search_returns_only_the_sessions_with_that_tag()
        {
            RealiveSearchCondition cond = new RealiveSearchCondition();
            cond.tag = "スポーツ";
            cond.count = 10;

            RealiveSearchResult result = new MelneLinApi().realiveService.search(cond);

            // Assert.Single checks that exactly one session carries the tag, and that it is the
            // one reached by the delete test.
            Assert.Equal("サッカー実況", Assert.Single(result.resultList).realiveName);
        }

        [Fact]
        public void deleting_another_users_session_raises_MelneLinException()
        {
            MelneLinApi api = new MelneLinApi();
            api.accountService.login("taro", "tcnote-pass");

            MelneLinException e = Assert.Throws<MelneLinException>(() => api.realiveService.delete("rl-2"));

            // The test pins the error code at 202, and the select afterwards proves that the
            // failed delete removed nothing.
            Assert.Equal(202, e.errorCode);
            Assert.Equal("サッカー実況", api.realiveService.select("rl-2").realiveName);
        }
    }
}
