using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using DalvoDex.overlay.utils;
using Xunit;

namespace DalvoDex.Tests
{
    /// <summary>
    /// Starts the stand-in servers (stubs/servers/standin.py) on a free loopback port once for the
    /// tests of the "standin" collection, and points HttpWebRequest at them through http_proxy,
    /// as the start command does for the programs.
    /// </summary>
    public class Standin : IDisposable
    {
        private Process process;

        public int port { get; private set; }

        public Standin()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs/servers/standin.py")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            run(root, "bash", "stubs/servers/makeca.sh").WaitForExit();
            // The seed's MelneLin sessions have all begun; the first is moved to a day from now,
            // as the search form offers a copy only of a session still to come.
            string seed = Path.GetTempFileName();
            File.WriteAllText(seed, Regex.Replace(File.ReadAllText(Path.Combine(root, "stubs/servers/seed.json")),
                "(\"realiveId\": \"rl-1\"[^}]*?\"start\": )\\d+", "${1}" + DateTimeUtils.getUnixTime(DateTime.Now.AddDays(1))));
            process = run(root, "python3", "stubs/servers/standin.py --port 0 --seed " + seed);
            string[] ports = process.StandardOutput.ReadLine().Split(' ');
            File.Delete(seed);
            port = int.Parse(ports[1]);
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port + "/");
            Environment.SetEnvironmentVariable("https_proxy", "http://127.0.0.1:" + port + "/");
            // Mono reads http_proxy once, when the default proxy is first wanted; reading it again
            // here keeps the setting whichever test made the first request.
            WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
        }

        private static Process run(string dir, string file, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, args);
            info.WorkingDirectory = dir;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            return Process.Start(info);
        }

        /// <summary>
        /// Posts to the stand-in's control host (standin.local), which adds what a test needs to
        /// happen on the other side, e.g. someone else's post.
        /// </summary>
        public string control(string path, string json)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return client.UploadString("http://standin.local" + path, json);
            }
        }

        public void Dispose()
        {
            try { process.Kill(); } catch { }
        }
    }

    [CollectionDefinition("standin")]
    public class StandinCollection : ICollectionFixture<Standin>
    {
    }
}
