/*
 * Finds free local ports by reading the system TCP table through GetTcpTable. checkTcpPort takes
 * one snapshot via getTcpTableView, then moves mainPort by one and realivePort by blocks of 100
 * until neither collides with a table entry or with each other. getPortNumber converts the table's
 * byte order into plain port numbers. Ports opened after the snapshot are not seen.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DalvoDex.overlay.utils
{
    public class TcpUtils
    {
        /// <summary>
        /// 使用ポートを逐次確認し、使用されているポートに遭遇するたび次のポートにいってポートの再割り当てを行う。
        /// </summary>
        /// <param name="mainPort"></param>
        /// <param name="realivePort"></param>
        /// <returns>ポートの再割り当てが行われたらtrue、なければfalse</returns>
        public static bool checkTcpPort(ref int mainPort, ref int realivePort)
        {
            bool result = false;
            bool mainPortFlag = false;
            bool realivePortFlag = false;
            List<TcpRow> rows = getTcpTableView();
            // Each pass over the rows moves each port at most once. realivePort is settled by a
            // pass that finds nothing in its block. mainPort is settled only after a clean pass,
            // once realivePort is settled, and while it lies outside that block. If
            // getTcpTableView returns null, the foreach throws.
            while (!mainPortFlag || !realivePortFlag)
            {
                bool mpFlag = false;
                if (mainPortFlag) mpFlag = true;
                bool rpFlag = false;
                if (realivePortFlag) rpFlag = true;
                foreach (TcpRow row in rows) // 効率が悪いが、ポート数は高々数十個なのでオーダーN2でも問題なし
                {
                    if (!mainPortFlag && !mpFlag)
                    {
                        if (mainPort == row.LocalPort) // 使用中のポートを引いていたら
                        {
                            // For example, 24000 in use becomes 24001; reaching max_port wraps to
                            // 24001.
                            if (++mainPort == TcpUtils.max_port)
                            {
                                mainPort = 24001;
                            }
                            result = true;
                            mpFlag = true;
                        }
                    }
                    if (!realivePortFlag && !rpFlag)
                    {
                        if (row.LocalPort >= realivePort && row.LocalPort <= realivePort + 99) // 使用中のポートを引いていたら
                        {
                            // A hit anywhere in the block moves the whole block, so 25000-25099
                            // with 25050 in use becomes 25100-25199. Starts above 50100 wrap to
                            // 25001, which keeps the block below 50200.
                            realivePort += 100;
                            if (realivePort > TcpUtils.max_port - 100)  // ポートの上限に来たら
                            {
                                realivePort = 25001;
                            }
                            result = true;
                            rpFlag = true;
                        }
                    }
                    if (mpFlag && rpFlag) break;
                }

                if (!rpFlag)
                {
                    realivePortFlag = true;
                }
                if (!mpFlag)
                {
                    // A free main port inside the realive block is pushed past it: main 25050 with
                    // block 25000 becomes 25100 and is checked again on the next pass.
                    if (mainPort >= realivePort && mainPort <= realivePort + 99)
                    {
                        mainPort = realivePort + 100;
                    }
                    else if (realivePortFlag)
                    {
                        mainPortFlag = true;
                    }
                }
            }
            return result;
        }

        public const int max_port = 50200;
        /// <summary>
        /// Calls GetTcpTable twice: first with no buffer to learn the needed size, then into memory
        /// allocated for that size, sorted. Returns null when the second call fails, and the
        /// finally block frees the buffer in every case.
        /// </summary>
        public static List<TcpRow> getTcpTableView()
        {
            int nBytesRequired = 0;
            IntPtr pTcpTable = IntPtr.Zero;

            // 必要とするメモリバイト数を取得
            WinApiUtil.GetTcpTable(pTcpTable, ref nBytesRequired, false);
            
            // メモリを取得
            pTcpTable = Marshal.AllocHGlobal(nBytesRequired);
            
            try
            {
                int nResult = WinApiUtil.GetTcpTable(pTcpTable, ref nBytesRequired, true);
                if (nResult == 0)
                {
                    int nEntryNum = Marshal.ReadInt32(pTcpTable);
                    List<TcpRow> rows = new List<TcpRow>();
                    for (int nIndex = 0; nIndex <= nEntryNum - 1; nIndex++)
                    {
                        // The table is a 4-byte entry count followed by MIB_TCPROW entries.
                        IntPtr p = new IntPtr(pTcpTable.ToInt64() + 4 + nIndex * Marshal.SizeOf(typeof(WinApiUtil.MIB_TCPROW)));
                        WinApiUtil.MIB_TCPROW nativeRow = (WinApiUtil.MIB_TCPROW)Marshal.PtrToStructure(p, typeof(WinApiUtil.MIB_TCPROW));
                        TcpRow row = new TcpRow();
                        row.LocalAddr = nativeRow.dwLocalAddr;
                        row.LocalPort = getPortNumber(nativeRow.dwLocalPort);
                        row.RemoteAddr = nativeRow.dwRemoteAddr;
                        row.RemotePort = getPortNumber(nativeRow.dwRemotePort);
                        row.State = nativeRow.dwState;
                        // Rows with no remote address, such as listening sockets, get remote port
                        // 0.
                        if (row.RemoteAddr == 0) row.RemotePort = 0;
						rows.Add(row);
                    }

                    return rows;
                }
                return null;
            }
            finally
            {
                Marshal.FreeHGlobal(pTcpTable);
            }
        }

        /// <summary>
        /// The port sits in network byte order in the low 16 bits, so the two bytes are swapped.
        /// Port 80 is stored as 0x5000 = 20480, and 20480 / 256 + (20480 % 256) * 256 = 80.
        /// </summary>
        private static int getPortNumber(int Port)
        {
            return Port / 0x100 + Port % 0x100 * 0x100;
        }

    }
}
