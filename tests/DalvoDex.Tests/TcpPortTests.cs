/*
 * Holds a loopback port open with a listener and checks that TcpUtils.checkTcpPort, given that
 * busy port as the main port, returns true and moves main to a different port.
 */
using System.Net;
using System.Net.Sockets;
using DalvoDex.overlay.utils;
using Xunit;

namespace DalvoDex.Tests
{
    public class TcpPortTests
    {
        [Fact]
        public void checkTcpPort_moves_the_main_port_off_a_listening_port()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int busy = ((IPEndPoint)listener.LocalEndpoint).Port;
                int main = busy, realive = 25001;
                Assert.True(TcpUtils.checkTcpPort(ref main, ref realive));
                Assert.NotEqual(busy, main);
            }
            finally
            {
                // The listener is stopped in finally so the busy port is released whatever the
                // asserts do.
                listener.Stop();
            }
        }
    }
}
