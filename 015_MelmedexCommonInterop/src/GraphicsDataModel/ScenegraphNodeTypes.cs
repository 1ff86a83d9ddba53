/*
 * Node kinds returned by each GetNodeType in this namespace, with values from -1 to 13.
 */
using System;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [Serializable()]
    public enum ScenegraphNodeTypes
    {
        /// <summary>
        /// Unknown is -1, not 0, so a zero or default value reads as enumScenegraphAttribute rather
        /// than as unknown.
        /// </summary>
        enumScenegraphUnknown = -1,
        enumScenegraphAttribute = 0,
        enumScenegraphGroup = 1,
        enumScenegraphTransform = 2,
        enumScenegraphPointCloud = 3,
        enumScenegraphLineTessellation = 4,
        enumScenegraphTriTessellation = 5,
        enumScenegraphTexturedTriTessellation = 6,
        enumScenegraphPointCloudResult = 7,
        enumScenegraphLineTessellationResult = 8,
        enumScenegraphTriTessellationResult = 9,
        enumScenegraphText2D = 10,
        enumScenegraphInstancedLineTessellation = 11,
        enumScenegraphInstancedTriTessellation = 12,
        enumScenegraphMeshOrientedTransform = 13,
    }
}
