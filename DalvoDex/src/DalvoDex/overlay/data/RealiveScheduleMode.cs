/*
 * Schedule repetition kinds: once, daily or weekly, valued 0 to 2.
 */
using System;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// 実況起動予約種別
    /// </summary>
    [Serializable]
    public enum RealiveScheduleMode
    {
        once,
        daily,
        weekly
    }
}
