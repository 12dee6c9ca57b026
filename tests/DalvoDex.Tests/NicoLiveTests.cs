/*
 * Drives the NicoLive client against the servers of the Standin collection fixture: logging in,
 * loading channels, receiving and posting chats, reconnecting, and a failed login. A separate test
 * checks XMLClient's message framing over a raw loopback socket. Comments arrive asynchronously,
 * so the tests poll with waitFor instead of asserting at once.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DalvoDex.overlay.data;
using DalvoDex.overlay.NicoLiveAPI;
using DalvoDex.overlay.NicoLiveAPI.XMLSocket;
using Xunit;

namespace DalvoDex.Tests
{
    [Collection("standin")]
    public class NicoLiveTests
    {
        /// <summary>
        /// The fixture parameter makes xUnit start the servers and set the proxy before these
        /// tests; it is not used otherwise.
        /// </summary>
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

        /// <summary>
        /// Polls up to 100 times at 50 ms, about five seconds, then returns the condition's final
        /// value.
        /// </summary>
        private static bool waitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Thread.Sleep(50);
            }
            return done();
        }

        [Fact]
        public void logs_in_receives_the_chats_writes_one_and_reconnects_after_a_drop()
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
                // The text contains < and > so that the exact match below shows it survives the
                // XML round trip; the true argument gives the 184 mail and anonymity checked next.
                nico.writeComment("", "テスト <実況>", true);

                Assert.True(waitFor(() => nico.commentList.Exists(c => c.comment == "テスト <実況>")));
                NicoLiveComment mine = nico.commentList.Find(c => c.comment == "テスト <実況>");
                Assert.Equal("184", mine.mail);
                Assert.True(mine.anonymity);

                // The client calls onDisConnect when the server drops the socket.
                nico.onDisConnect();
                nico.reconnect();
                Assert.True(nico.isTcpConnect);
            }
            finally
            {
                // disconnect runs even when an assertion fails, so the socket does not outlive the
                // test.
                nico.disconnect();
            }
        }

        [Fact]
        public void a_chat_split_inside_a_character_arrives_whole_and_a_closed_server_is_reported()
        {
            // Port 0 lets the system choose a free loopback port, read back from LocalEndpoint.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            XMLClient client = new XMLClient();
            string received = null;
            bool disconnected = false;
            client.onReceiveData = message => received = message.data;
            client.onDisconnect = () => disconnected = true;
            client.Connect("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port);
            using (TcpClient peer = server.AcceptTcpClient())
            {
                // The client reads 1024 bytes at a time; byte 1024 falls inside the "あ".
                string chat = "<chat>" + new string('x', 1017) + "あいう</chat>";
                // The trailing NUL ends the message for the client.
                byte[] bytes = Encoding.UTF8.GetBytes(chat + "\0");
                peer.GetStream().Write(bytes, 0, bytes.Length);
                Assert.True(waitFor(() => received != null));
                Assert.Equal(chat, received);
            }
            // Disposing peer has closed the accepted connection, which the client must report
            // through onDisconnect.
            server.Stop();
            Assert.True(waitFor(() => disconnected));
            Assert.False(client.Connected);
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
