/*
 * Lists the WB color kinds numbered 0 to 10, and default(WBColorType) is enumWBUnknownColor.
 */
using System;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [Serializable()]
    public enum WBColorType
    {
        enumWBUnknownColor = 0,
        enumWBBackgroundColor = 1,
        enumWBBackgroundColor2 = 2,
        enumWBEdgeColor = 3,
        enumWBUnsharedEdgeColor = 4,
        enumWBMeshEdgeColor = 5,
        enumWBTextColor = 6,
        enumWBSharedZeroEdgeColor = 7,
        enumWBShared3EdgeColor = 8,
        enumWBShared4EdgeColor = 9,
        enumWBEdgeThickness = 10,
    }
}
