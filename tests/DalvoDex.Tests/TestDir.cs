/*
 * Each instance makes a folder under the system temp path named with a fresh GUID, so parallel
 * tests never share one. The file method joins names onto it, and Dispose deletes it recursively.
 */
using System;
using System.IO;

namespace DalvoDex.Tests
{
    /// <summary>
    /// A fresh temporary folder for one test, deleted on Dispose.
    /// </summary>
    public class TestDir : IDisposable
    {
        public string Path { get; private set; }

        public TestDir()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dalvodex-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
        }

        public string file(string name)
        {
            return System.IO.Path.Combine(Path, name);
        }

        public void Dispose()
        {
            // Delete errors are swallowed so that cleanup of a still-open file cannot fail the
            // test that used the folder.
            try { Directory.Delete(Path, true); } catch { }
        }
    }
}
