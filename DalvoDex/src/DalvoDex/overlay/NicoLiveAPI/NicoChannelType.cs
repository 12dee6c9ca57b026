/*
 * Classifies channels as tv, bs or radio, with values 0 through 2.
 */
using System;

using System.Xml.Serialization;

namespace DalvoDex.overlay.NicoLiveAPI
{
    /// <summary>
    /// チャンネル分類
    /// </summary>
    [Serializable]
    public enum NicoChannelType
    {
        tv,
        bs,
        radio
    }
}
