/*
 * Names two integer attribute properties: color and line pattern.
 */
using System;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [Serializable()]
    public enum ScenegraphIntAttribProps
    {
        enumScenegraphAttributeColor = 0,
        enumScenegraphAttributeLinePattern = 1,
    }
}
