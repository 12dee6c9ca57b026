using System.IO;
using System.Text;

namespace Quarivex.lib.log
{
    /// <summary>
    /// 1件ごとに1行としてUTF-8のファイルへ追記するLogger。
    /// header/footerはファイルの先頭と終了時に書く(XMLのルート要素など)
    /// </summary>
    public class FileLogger : Logger
    {
        public string fileName { get; private set; }
        private string footer;

        public FileLogger(string fileName, string header = null, string footer = null)
        {
            this.fileName = fileName;
            this.footer = footer;
            if (header != null)
            {
                File.AppendAllText(fileName, header + "\n", Encoding.UTF8);
            }
        }

        public override void logWrite(LoggerInfo loggerInfo)
        {
            File.AppendAllText(fileName, loggerInfo.content + "\n", Encoding.UTF8);
        }

        public override void close()
        {
            if (footer != null)
            {
                File.AppendAllText(fileName, footer + "\n", Encoding.UTF8);
            }
        }
    }
}
