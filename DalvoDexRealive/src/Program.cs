/*
 * Reads two TCP ports from the command line and opens the RealiveControlBox window with them.
 * getTcpPort fills both ports by ref and returns -1 on failure, and Main checks that before
 * setting up Windows Forms.
 */
using System;
using System.Windows.Forms;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay
{
    /// <summary>
    /// ライブ実況表示プログラム。メインプログラムから「tcpポート メインのtcpポート」で起動される。
    /// </summary>
    static class Program
    {
        /// <summary>
        /// メインメソッド
        /// </summary>
        [STAThread]
        static void Main()
        {
            TenUtils.initialize();

            int tcpPort = -1;
            int mainTcpPort = -1;
            // Both ports must be given; started by hand the program exits at once.
            if (getTcpPort(ref tcpPort, ref mainTcpPort) == -1)
            {
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new RealiveControlBox(tcpPort, mainTcpPort));
        }

        /// <summary>
        /// tcpポート番号とmainのtcpポート番号の取得
        /// </summary>
        private static int getTcpPort(ref int tcpPort, ref int mainTcpPort)
        {
            try
            {
                var args = Environment.GetCommandLineArgs();
                // Index 0 holds the program path, so two arguments give length 3; "prog 5000 5001"
                // yields tcpPort 5000 and mainTcpPort 5001.
                if (args.Length != 3)
                {
                    return -1;
                }
                tcpPort = int.Parse(args[1]);
                mainTcpPort = int.Parse(args[2]);
                return 0;
            }
            catch
            {
                // Bad numbers from int.Parse land here. tcpPort may already be set, but Main
                // ignores both ports on -1.
                return -1;
            }
        }
    }
}
