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
        /// 前回の起動で残った子プロセス(起動フォルダの実況表示・実況履歴再生)を終了させる。
        /// Monoで動く子プロセスはプロセス名がmonoになるので、/procのコマンドラインで探す。
        /// </summary>
        public static void killRealiveProcess()
        {
            string startupPath = Path.GetFullPath(TenUtils.getStartupPath());
            foreach (string name in realive_exe_names)
            {
                foreach (Process p in Process.GetProcessesByName(name))
                {
                    try
                    {
                        if (isStartupExe(p.MainModule.FileName, startupPath)) kill(p);
                    }
                    catch (Exception)
                    {
                    }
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
                        if (arg.EndsWith(".exe") && isStartupExe(arg, startupPath))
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

        /// <summary>
        /// 起動フォルダにある子プロセスの実行ファイルか
        /// </summary>
        private static bool isStartupExe(string fileName, string startupPath)
        {
            string fullName = Path.GetFullPath(fileName.Replace('\\', Path.DirectorySeparatorChar));
            return Array.IndexOf(realive_exe_names, Path.GetFileNameWithoutExtension(fullName)) != -1
                && String.Equals(Path.GetDirectoryName(fullName), startupPath.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase);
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
