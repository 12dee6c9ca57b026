using System.IO;
using DalvoDex.overlay.data;
using Xunit;

namespace DalvoDex.Tests
{
    [Collection("startup")]
    public class IniFileTests
    {
        [Fact]
        public void saveToFile_writes_TCOverlay_ini_that_loadFromFile_reads_back()
        {
            using (TestDir dir = new TestDir())
            {
                Startup.setPath(dir.Path);
                IniFileInfo ini = new IniFileInfo { left = 12, top = -34, width = 800, height = 450, mainTcpPort = 24101, startRealivePort = 25101 };
                ini.saveToFile();
                Assert.Contains("[port]\r\nmain=24101\r\nrealive=25101\r\n", File.ReadAllText(dir.file("TCOverlay.ini")));

                IniFileInfo loaded = new IniFileInfo();
                loaded.loadFromFile();
                Assert.Equal(new[] { 12, -34, 800, 450, 24101, 25101 },
                    new[] { loaded.left, loaded.top, loaded.width, loaded.height, loaded.mainTcpPort, loaded.startRealivePort });
            }
        }

        [Fact]
        public void loadFromFile_matches_names_without_case_and_keeps_defaults_for_missing_keys()
        {
            using (TestDir dir = new TestDir())
            {
                Startup.setPath(dir.Path);
                File.WriteAllText(dir.file("TCOverlay.ini"), "; edited by hand\r\n[Location]\r\nLeft = 5\r\nwidth=\r\n[PORT]\r\nMain = 24500\r\n");
                IniFileInfo loaded = new IniFileInfo();
                loaded.loadFromFile();
                Assert.Equal(new[] { 5, 0, 640, 360, 24500, 25001 },
                    new[] { loaded.left, loaded.top, loaded.width, loaded.height, loaded.mainTcpPort, loaded.startRealivePort });
            }
        }
    }
}
