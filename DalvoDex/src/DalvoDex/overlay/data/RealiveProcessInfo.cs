using System;
using System.Diagnostics;

using DalvoDex.overlay.core;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// 実況プロセス種別
    /// </summary>
    public enum RealiveProcessTypeEnum
    {
        Realive,
        History
    }

    /// <summary>
    /// 実況プロセスの状態
    /// </summary>
    public enum RealiveRunStatus
    {
        StartWait,
        Requested,
        Running,
        Ended,
        Error
    }

    /// <summary>
    /// 本体が管理する実況・実況履歴の1件。子プロセスのポート、データ取得処理、起動したプロセスを持つ。
    /// </summary>
    public class RealiveProcessInfo
    {
        public RealiveProcessTypeEnum procType { get; set; }

        public RealiveRunStatus runStatus { get; set; }

        /// <summary>
        /// 実況履歴の実況情報から写した起動方法
        /// </summary>
        public RealiveRunMode realiveRunMode { get; set; }

        public RealiveHistory realiveHistory { get; set; }

        /// <summary>
        /// 子プロセスの待受ポート
        /// </summary>
        public int tcpPort { get; set; }

        /// <summary>
        /// データ取得処理(実況履歴の再生ではnull)
        /// </summary>
        public RealiveDataWorker realiveDataWorker { get; set; }

        /// <summary>
        /// 起動した子プロセス(サイレントモードではnull)
        /// </summary>
        public Process process { get; set; }

        public RealiveProcessInfo(RealiveProcessTypeEnum procType, RealiveHistory realiveHistory, int tcpPort)
        {
            this.procType = procType;
            this.realiveHistory = realiveHistory;
            this.tcpPort = tcpPort;
            this.runStatus = RealiveRunStatus.StartWait;
            this.realiveRunMode = realiveHistory.realiveInfo.realiveRunMode;
        }
    }
}
