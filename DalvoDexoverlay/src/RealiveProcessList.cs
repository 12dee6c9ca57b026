/*
 * Keeps the list of running live sessions and history playbacks, each bound to a TCP port from a
 * block of 100 starting at iniFileInfo.startRealivePort. The start methods pick a free port and
 * register a RealiveProcessInfo while holding the list's lock, then launch a child process and,
 * for live sessions, a data worker. Lookups find entries by id, history or port.
 * closeRealiveProcess only stops the worker and unlists the entry, while allEnd also sends end
 * messages, saves live histories and waits for or kills the children.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

using DalvoDex.overlay.core;
using DalvoDex.overlay.data;
using DalvoDex.overlay.message;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay
{
    /// <summary>
    /// 本体が起動した実況・実況履歴の一覧。INIの[port] realiveから100個のポートを子プロセスに割り当て、
    /// 実況にはデータ取得処理を作り、表示モードの実況と実況履歴には子プロセスを起動する。
    /// </summary>
    public class RealiveProcessList
    {
        /// <summary>
        /// 実況表示プロセス
        /// </summary>
        public const string realive_exe = "DalvoDexRealive.exe";
        /// <summary>
        /// 実況履歴再生プロセス
        /// </summary>
        public const string history_exe = "DalvoDexHistory.exe";

        /// <summary>
        /// Size of the port block: with startRealivePort 5000 the candidates are 5000 to 5099, so
        /// at most 100 entries can be listed at once.
        /// </summary>
        private const int port_count = 100;

        public List<RealiveProcessInfo> processList { get; private set; }

        private IniFileInfo iniFileInfo;

        public RealiveProcessList(IniFileInfo iniFileInfo)
        {
            this.iniFileInfo = iniFileInfo;
            this.processList = new List<RealiveProcessInfo>();
        }

        /// <summary>
        /// 実況を開始する。失敗したらnull
        /// </summary>
        public RealiveProcessInfo startRealiveProcess(RealiveHistory realiveHistory)
        {
            lock (processList)
            {
                // The port is chosen and the entry added inside the same lock, so two concurrent
                // starts cannot pick the same port.
                int port = getFreePort();
                if (port == -1) return null;
                RealiveProcessInfo procInfo = new RealiveProcessInfo(RealiveProcessTypeEnum.Realive, realiveHistory, port);
                OptionInfo optionInfo = realiveHistory.optionInfo;
                // A media value matching none of these cases gets no worker here, and the null
                // check below then skips doStart.
                switch (realiveHistory.realiveInfo.liveMedia.media)
                {
                    case LiveMediaEnum.live2ch:
                        procInfo.realiveDataWorker = new NichDataWorker(procInfo, optionInfo);
                        break;
                    case LiveMediaEnum.liveNico:
                        procInfo.realiveDataWorker = new NicoDataWorker(procInfo, optionInfo);
                        break;
                    case LiveMediaEnum.twitter:
                        procInfo.realiveDataWorker = new TwitterPostWorker(procInfo, optionInfo);
                        break;
                }
                try
                {
                    // Only the normal run mode launches a display child; otherwise
                    // procInfo.process is not assigned here, and allEnd and sendOptionInfo send
                    // TCP messages only to entries that have a process.
                    if (procInfo.realiveRunMode == RealiveRunMode.normal)
                    {
                        procInfo.process = startProcess(realive_exe, port);
                    }
                    processList.Add(procInfo);
                    // 再生はこの開始日時から数える(未設定の実況履歴は再生できない)
                    realiveHistory.startDate = DateTime.Now;
                    if (procInfo.realiveDataWorker != null)
                    {
                        procInfo.realiveDataWorker.doStart();
                    }
                }
                catch (Exception)
                {
                    // Any failure in launching, adding or starting the worker unlists the entry,
                    // freeing its port, and is reported as null instead of thrown.
                    processList.Remove(procInfo);
                    return null;
                }
                return procInfo;
            }
        }

        /// <summary>
        /// 実況履歴の再生プロセスを起動する
        /// </summary>
        public RealiveProcessInfo startHistoryProcess(RealiveHistory realiveHistory)
        {
            lock (processList)
            {
                int port = getFreePort();
                if (port == -1) return null;
                RealiveProcessInfo procInfo = new RealiveProcessInfo(RealiveProcessTypeEnum.History, realiveHistory, port);
                // Unlike startRealiveProcess, the entry is listed before launching, and a launch
                // failure is rethrown after the entry and its port are released.
                processList.Add(procInfo);
                try
                {
                    procInfo.process = startProcess(history_exe, port);
                }
                catch (Exception)
                {
                    processList.Remove(procInfo);
                    throw;
                }
                return procInfo;
            }
        }

        /// <summary>
        /// 子プロセスを「ポート 本体ポート」の引数で起動する。Monoでは mono に実行ファイルを渡す。
        /// </summary>
        private Process startProcess(string exeName, int port)
        {
            // The child gets two arguments, its own port and the main TCP port: with port 5002 and
            // main port 4000 they are "5002 4000".
            string exePath = TenUtils.getStartupPath() + "\\" + exeName;
            string args = port + " " + iniFileInfo.mainTcpPort;
            // Type.GetType("Mono.Runtime") resolves only under Mono; there the path gets forward
            // slashes, is quoted and is passed to the mono command, with UseShellExecute off so
            // mono is started directly.
            if (Type.GetType("Mono.Runtime") != null)
            {
                ProcessStartInfo startInfo = new ProcessStartInfo("mono", "\"" + exePath.Replace('\\', '/') + "\" " + args);
                startInfo.UseShellExecute = false;
                return Process.Start(startInfo);
            }
            return Process.Start(exePath, args);
        }

        /// <summary>
        /// 実況・実況履歴で使われていないポートを割り当てる。なければ-1
        /// </summary>
        private int getFreePort()
        {
            // A failure reading the system TCP table is ignored; rows stays null and only ports
            // held by listed entries are excluded.
            List<TcpRow> rows = null;
            try
            {
                rows = TcpUtils.getTcpTableView();
            }
            catch (Exception)
            {
            }
            // Returns the lowest free candidate: with start 5000, 5000 held by an entry and 5001
            // in the TCP table, the result is 5002. Both callers hold the processList lock here.
            for (int port = iniFileInfo.startRealivePort; port < iniFileInfo.startRealivePort + port_count; port++)
            {
                if (processList.Exists(p => p.tcpPort == port)) continue;
                if (rows != null && rows.Exists(r => r.LocalPort == port)) continue;
                return port;
            }
            return -1;
        }

        /// <summary>
        /// 実況(RealiveInfoのIdが同じもの)を取得する
        /// </summary>
        public RealiveProcessInfo getRealiveProcessInfo(RealiveInfo realiveInfo)
        {
            lock (processList)
            {
                // Only live entries match, and entries with a null Id are skipped, so a null Id
                // never matches.
                return processList.Find(p => p.procType == RealiveProcessTypeEnum.Realive
                    && p.realiveHistory.realiveInfo.Id != null
                    && p.realiveHistory.realiveInfo.Id.Equals(realiveInfo.Id));
            }
        }

        public RealiveProcessInfo getRealiveProcessInfo(RealiveHistory realiveHistory)
        {
            lock (processList)
            {
                // Matches the same history object, or the first entry, live or playback, whose
                // non-null historyId equals the given one.
                return processList.Find(p => p.realiveHistory == realiveHistory
                    || (p.realiveHistory.historyId != null && p.realiveHistory.historyId.Equals(realiveHistory.historyId)));
            }
        }

        public RealiveProcessInfo getRealiveProcessInfo(int tcpPort)
        {
            lock (processList)
            {
                return processList.Find(p => p.tcpPort == tcpPort);
            }
        }

        /// <summary>
        /// データ取得処理を止めて一覧から外す。子プロセスへの通知は呼び出し側が行う。
        /// </summary>
        public void closeRealiveProcess(RealiveHistory realiveHistory)
        {
            // Lookup and removal take the lock separately, and doEnd runs after the lock is
            // released.
            RealiveProcessInfo procInfo = getRealiveProcessInfo(realiveHistory);
            if (procInfo == null) return;
            lock (processList)
            {
                processList.Remove(procInfo);
            }
            if (procInfo.realiveDataWorker != null)
            {
                procInfo.realiveDataWorker.doEnd();
            }
        }

        /// <summary>
        /// 終了時に全ての実況・実況履歴を終える。実況は終了日時を記録して保存する。
        /// </summary>
        public void allEnd()
        {
            List<RealiveProcessInfo> list;
            lock (processList)
            {
                // After the list is cleared, lookups find nothing, and the slower steps below run
                // without holding the lock.
                list = new List<RealiveProcessInfo>(processList);
                processList.Clear();
            }
            foreach (RealiveProcessInfo procInfo in list)
            {
                if (procInfo.process != null)
                {
                    RealiveEndMessage message = new RealiveEndMessage();
                    message.realiveHistory = procInfo.realiveHistory;
                    message.sendTcp(procInfo.tcpPort);
                }
                if (procInfo.realiveDataWorker != null)
                {
                    procInfo.realiveDataWorker.doEnd();
                }
                // Only live entries get an end time and cleared flags and are saved; a failed save
                // is ignored so the remaining entries are still ended.
                if (procInfo.procType == RealiveProcessTypeEnum.Realive)
                {
                    procInfo.realiveHistory.endDate = DateTime.Now;
                    procInfo.realiveHistory.isRealive = false;
                    procInfo.realiveHistory.isPlaying = false;
                    try
                    {
                        procInfo.realiveHistory.saveToFile();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Waiting starts only after every end message is sent; each child then gets up to 3000
            // ms before being killed, and errors from waiting or killing are ignored.
            foreach (RealiveProcessInfo procInfo in list)
            {
                if (procInfo.process == null) continue;
                try
                {
                    if (!procInfo.process.WaitForExit(3000))
                    {
                        procInfo.process.Kill();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// 全ての子プロセスへオプションの変更を通知する
        /// </summary>
        public void sendOptionInfo(OptionInfo optionInfo)
        {
            List<RealiveProcessInfo> list;
            lock (processList)
            {
                // Messages are sent from a copy of the list, outside the lock.
                list = new List<RealiveProcessInfo>(processList);
            }
            foreach (RealiveProcessInfo procInfo in list)
            {
                if (procInfo.process == null) continue;
                OptionModifyMessage message = new OptionModifyMessage();
                message.optionInfo = optionInfo;
                message.sendTcp(procInfo.tcpPort);
            }
        }
    }
}
