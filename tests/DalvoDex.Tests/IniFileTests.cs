/*
 * Checks that IniFileInfo writes TCOverlay.ini into the directory given to Startup.setPath and
 * that a new IniFileInfo reads every value back. It also checks that a later save throws when a
 * TCOverlay.ini.old file already exists.
 */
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
                // The negative top (-34) checks that a window position above or left of the screen
                // origin survives the round trip.
                IniFileInfo ini = new IniFileInfo { left = 12, top = -34, width = 800, height = 450, mainTcpPort = 24101, startRealivePort = 25101 };
                ini.saveToFile();
                // The exact [port] section text, with CRLF line ends, is checked as well as the
                // values read back.
                Assert.Contains("[port]\r\nmain=24101\r\nrealive=25101\r\n", File.ReadAllText(dir.file("TCOverlay.ini")));

                IniFileInfo loaded = new IniFileInfo();
                loaded.loadFromFile();
                Assert.Equal(new[] { 12, -34, 800, 450, 24101, 25101 },
                    new[] { loaded.left, loaded.top, loaded.width, loaded.height, loaded.mainTcpPort, loaded.startRealivePort });

                // A backup left by an interrupted save makes the next save fail, and the current
                // file stays as it was.
                File.WriteAllText(dir.file("TCOverlay.ini.old"), "[port]\r\nmain=1\r\n");
                ini.mainTcpPort = 24202;
                // Assert.Throws passes only for exactly System.Exception, not a subclass of it.
                Assert.Throws<System.Exception>(() => ini.saveToFile());
                Assert.Contains("main=24101", File.ReadAllText(dir.file("TCOverlay.ini")));
            }
        }
    }
}
