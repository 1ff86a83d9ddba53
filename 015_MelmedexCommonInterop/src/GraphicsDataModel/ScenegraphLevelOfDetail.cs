/*
 * Lists three levels of detail, and default(ScenegraphLevelOfDetail) is High.
 */
using System;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [Serializable()]
    public enum ScenegraphLevelOfDetail
    {
        enumScenegraphLevelOfDetailHigh = 0,
        enumScenegraphLevelOfDetailMedium = 1,
        enumScenegraphLevelOfDetailLow = 2,
    }
}
