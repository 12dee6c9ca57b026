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
                listener.Stop();
            }
        }

        [Fact]
        public void a_port_held_by_an_IPv6_any_listener_counts_as_in_use()
        {
            TcpListener listener = new TcpListener(IPAddress.IPv6Any, 0);
            listener.Start();
            try
            {
                int busy = ((IPEndPoint)listener.LocalEndpoint).Port;
                Assert.Contains(TcpUtils.getTcpTableView(), row => row.LocalPort == busy && row.State == 2);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
