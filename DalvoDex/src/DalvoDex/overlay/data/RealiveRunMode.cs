/*
 * Two launch modes, normal and silent, valued 0 and 1.
 */
using System;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// 実況起動方法区分
    /// </summary>
    [Serializable]
    public enum RealiveRunMode
    {
        normal,
        silent
    }
}
