using System.Net;
using System.Net.Sockets;
using System.Reflection;
using DalvoDex.overlay.utils;

namespace DalvoDex.Tests
{
    /// <summary>
    /// Points TenUtils' startup folder (where the program keeps its data files) at a test folder, and
    /// finds free ports.
    /// </summary>
    public static class Startup
    {
        public static void setPath(string path)
        {
            typeof(TenUtils).GetField("execPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, path);
        }

        /// <summary>
        /// A loopback port that nothing listens on now.
        /// </summary>
        public static int freePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
