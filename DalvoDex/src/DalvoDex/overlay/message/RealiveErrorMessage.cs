/*
 * Defines error codes and a message that reports one of them, together with a TCP port and the INI
 * settings, tagged realiveError.
 */
using System;
using DalvoDex.overlay.data;

namespace DalvoDex.overlay.message
{
    public class RealiveErrorCodeList
    {


        /// <summary>
        /// Start-up failures use small negative codes, while failures during closing use codes
        /// below -10000.
        /// </summary>
        public const Int32 error_realive_init = -1;
        public const Int32 error_history_init = -2;
        public const Int32 error_realive_apprun = -3;


        public const Int32 error_realive_close = -10001;
        public const Int32 error_history_close = -20001;
    }

    [Serializable]
    public class RealiveErrorMessage : RealiveMessage
    {


        public Int32 errorCode { get; set; }

        public int tcpPort { get; set; }

        /// <summary>
        /// 起動時にiniファイルの情報を設定する
        /// </summary>
        public IniFileInfo iniFileInfo { get; set; }


        public RealiveErrorMessage()
            : base()
        {
            this.orderType = RealiveMessageEnum.realiveError;
        }


    }
}
