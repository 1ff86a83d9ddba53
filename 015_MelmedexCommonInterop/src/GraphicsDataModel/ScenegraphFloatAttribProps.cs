/*
 * Names the six float attribute properties numbered 0 to 5, covering line width, point size,
 * polygon offset, translucency and instanced tessellation size.
 */
using System;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [Serializable()]
    public enum ScenegraphFloatAttribProps
    {
        enumScenegraphAttributeLineWidth = 0,
        enumScenegraphAttributePointSize = 1,
        enumScenegraphAttributePolygonOffsetFactor = 2,
        enumScenegraphAttributePolygonOffsetUnits = 3,
        enumScenegraphAttributeTranslucency = 4,
        enumScenegraphAttributeInstancedTessellationSize = 5,
    }
}
