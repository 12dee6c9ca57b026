/*
 * Five positioning modes; TemplateList stores each in XML as a short keyword string.
 */
using System;

namespace DalvoDex.overlay.data
{
    [Serializable]
    public enum PositionMode
    {
        targetLeftTopRightBottom,

        targetBothLeftTop,

        targetBothRightBottom,

        targetTopFixed,

        targetBottomFixed
    }
}
