using System;

using DalvoDex.overlay.data;

namespace DalvoDex.overlay.message
{
    /// <summary>
    /// 実況開始電文。子プロセスからはtcpPortだけを、本体からは実況履歴・INI情報・連携アプリケーションのプロセスIDを送る。
    /// </summary>
    [Serializable]
    public class RealiveStartMessage : RealiveMessage
    {
        public Int32 tcpPort { get; set; }

        public RealiveHistory realiveHistory { get; set; }

        public IniFileInfo iniFileInfo { get; set; }

        public int appProcessId { get; set; }

        public RealiveStartMessage() : base()
        {
            this.orderType = RealiveMessageEnum.realiveStart;
        }

        /// <summary>
        /// 本体からの応答。GetApplicationProcessの直後に作るので、連携アプリケーションはロックオン済み。
        /// </summary>
        public RealiveStartMessage(RealiveProcessInfo procInfo) : this()
        {
            this.tcpPort = procInfo.tcpPort;
            this.realiveHistory = procInfo.realiveHistory;
            this.appProcessId = procInfo.realiveHistory.realiveInfo.appInfo.lockOnInfo.LockOnProcess.Id;
        }
    }
}
