/*
 * Lists the three resize styles for a mesh-oriented transform;
 * default(MeshOrientedTransformResizeStyle) is resizing by scaling.
 */
using System;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [Serializable()]
    public enum MeshOrientedTransformResizeStyle
    {
        enumMeshOrientedTessellationResizeByScaling = 0,
        enumMeshOrientedTessellationResizeByStretching = 1,
        enumMeshOrientedTessellationDoNotResize = 2,
    }
}
