using System;
using System.Diagnostics;
using System.IO;

namespace DalvoDex.overlay.utils
{
    /// <summary>
    /// 子プロセス(実況表示・実況履歴再生)の管理
    /// </summary>
    public class ProcessUtils
    {
        private static readonly string[] realive_exe_names = { "DalvoDexRealive", "DalvoDexHistory" };

        /// <summary>
        /// 前回の起動で残った子プロセスを終了させる。Monoで動く子プロセスはプロセス名がmonoになるので、
        /// /procのコマンドラインで探す。
        /// </summary>
        public static void killRealiveProcess()
        {
            foreach (string name in realive_exe_names)
            {
                foreach (Process p in Process.GetProcessesByName(name))
                {
                    kill(p);
                }
            }
            if (!Directory.Exists("/proc")) return;
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!Int32.TryParse(Path.GetFileName(dir), out pid)) continue;
                try
                {
                    foreach (string arg in File.ReadAllText(dir + "/cmdline").Split('\0'))
                    {
                        string exeName = Path.GetFileNameWithoutExtension(arg.Replace('\\', '/'));
                        if (arg.EndsWith(".exe") && Array.IndexOf(realive_exe_names, exeName) != -1)
                        {
                            kill(Process.GetProcessById(pid));
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private static void kill(Process p)
        {
            try
            {
                p.Kill();
                p.WaitForExit(3000);
            }
            catch (Exception)
            {
            }
        }
    }
}
