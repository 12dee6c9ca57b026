/*
 * Two operating kinds, normal and melnelin, valued 0 and 1.
 */
using System;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// 実況動作方法区分
    /// </summary>
    [Serializable]
    public enum RealiveType
    {
        normal,
        melnelin
    }
}
