using System;
using System.Threading;
using DalvoDex.overlay.data;
using DalvoDex.overlay.NicoLiveAPI;
using Xunit;

namespace DalvoDex.Tests
{
    [Collection("standin")]
    public class NicoLiveTests
    {
        public NicoLiveTests(Standin standin)
        {
        }

        private static NicoLive nicoLive(string password)
        {
            OptionInfo option = new OptionInfo();
            option.optionNico.loginMailAddress = "viewer@example.jp";
            option.optionNico.password = password;
            return new NicoLive(option);
        }

        private static bool waitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Thread.Sleep(50);
            }
            return done();
        }

        [Fact]
        public void logs_in_receives_the_chats_and_writes_one()
        {
            NicoLive nico = nicoLive("jk-pass-1");
            Assert.True(nico.login());
            Assert.Equal("10001", nico.niconicoId);
            NicoLiveChannels channels = new NicoLiveChannels();
            channels.getChannels();
            NicoChannelListInfo jk1 = channels.channels.Find(c => c.videoId == "jk1");
            Assert.Equal("ラジオ第1", channels.radioChannels[0].channelName);

            nico.start(jk1);
            try
            {
                Assert.True(waitFor(() => nico.commentList.Exists(c => c.comment == "わこつ")));
                nico.writeComment("", "テスト <実況>", true);

                Assert.True(waitFor(() => nico.commentList.Exists(c => c.comment == "テスト <実況>")));
                NicoLiveComment mine = nico.commentList.Find(c => c.comment == "テスト <実況>");
                Assert.Equal("184", mine.mail);
                Assert.True(mine.anonymity);
            }
            finally
            {
                nico.disconnect();
            }
        }

        [Fact]
        public void login_with_a_wrong_password_fails()
        {
            NicoLive nico = nicoLive("wrong");

            Assert.False(nico.login());
            Assert.False(nico.isLogin);
        }
    }
}
