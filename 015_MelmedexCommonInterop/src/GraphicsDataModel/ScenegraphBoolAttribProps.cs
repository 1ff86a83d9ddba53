/*
 * Names boolean attribute properties, of which back-face culling is the only one.
 */
using System;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [Serializable()]
    public enum ScenegraphBoolAttribProps
    {
        enumScenegraphAttributeBackFaceCulling = 0,
    }
}
