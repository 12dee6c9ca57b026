namespace DalvoDex.overlay.utils
{
    using System.Diagnostics;
    using System.Windows.Forms;

    /// <summary>
    /// ヘルプユーティリティクラス
    /// </summary>
    public class HelpUtils
    {
        /// <summary>
        /// ブラウザでオンラインヘルプを表示する
        /// </summary>
        /// <param name="url">ヘルプ用のURL</param>
        public static void show(string url)
        {
            // The URL is handed to the shell, which opens it with the default handler.
            Process.Start(url);
        }
    }
}
