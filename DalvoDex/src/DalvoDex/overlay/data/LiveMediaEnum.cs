/*
 * Identifies the commentary source: live2ch, twitter or liveNico, valued 0–2.
 */
using System;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// 実況方法区分
    /// </summary>
    [Serializable]
    public enum LiveMediaEnum
    {
        live2ch,
        twitter,
        liveNico
    }
}
