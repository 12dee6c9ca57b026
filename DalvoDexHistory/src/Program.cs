/*
 * Starts the history overlay only when it is launched with two numeric port arguments, then runs a
 * HistoryControlBox with them as the main window. Without valid arguments the process ends quietly
 * before any window is created.
 */
using System;
using System.Windows.Forms;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay
{
    /// <summary>
    /// プログラムクラス
    /// </summary>
    static class Program
    {
        /// <summary>
        /// メインメソッド
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                //短縮語句表をセット
                TenUtils.initialize();

                // Placeholder values, overwritten only when both arguments parse.
                int tcpPort = -1;
                int mainTcpPort = -1;
                // On failure Main returns without showing a message. TenUtils has already been
                // initialised by then.
                if (getTcpPort(ref tcpPort, ref mainTcpPort) == -1)
                {
                    //引数なし（直接起動できない）
                    return;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                //start control box
                Application.Run(new HistoryControlBox(tcpPort, mainTcpPort));
            }
            finally
            {
            }
        }

        /// <summary>
        /// tcpポート番号とmainのtcpポート番号の取得
        /// </summary>
        /// <param name="tcpPort"></param>
        /// <param name="mainTcpPort"></param>
        /// <returns></returns>
        private static int getTcpPort(ref int tcpPort, ref int mainTcpPort)
        {
            try
            {
                var args = Environment.GetCommandLineArgs();
                // args[0] is the program path, so a length of 3 means exactly two user arguments.
                if (args.Length != 3)
                {
                    //引数なし（直接起動できない）
                    return -1;
                }
                // Example: the arguments 5000 and 5001 give tcpPort 5000 and mainTcpPort 5001. A
                // non-numeric value throws, and the catch returns -1.
                tcpPort = int.Parse(args[1]);
                mainTcpPort = int.Parse(args[2]);
                return 0;
            }
            catch
            {
                return -1;
            }
        }
    }
}
