/*
 * Keys for mesh match data, 0 to 32 in declaration order.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eMeshMatchData
    {
        kSectorZ = 0,
        kSectorZCenterX,
        kSectorZCenterY,
        kSectorZCenterZ,
        kSectorZVXX,
        kSectorZVXY,
        kSectorZVXZ,
        kSectorZVZX,
        kSectorZVZY,
        kSectorZVZZ,
        kMeshMatchHighSide,
        kMultiTopoMatch,
        /// <summary>
        /// The second sector block repeats the first, and each _2 key is 12 above its match, e.g.
        /// kSectorZ 0 and kSectorZ_2 12, kSectorZVZZ 9 and kSectorZVZZ_2 21.
        /// </summary>
        kSectorZ_2,
        kSectorZCenterX_2,
        kSectorZCenterY_2,
        kSectorZCenterZ_2,
        kSectorZVXX_2,
        kSectorZVXY_2,
        kSectorZVXZ_2,
        kSectorZVZX_2,
        kSectorZVZY_2,
        kSectorZVZZ_2,
        kMatchDefinedBy,
        kMeshMatchHighSideTopo,
        kMeshMatchLowSide,
        kMeshMatchLowSideTopo,
        kMeshMatchPartId,
        kMeshMatchDevTolerance,
        kMeshMatchDefaultDevTolerance,
        kMeshMatchLowGeometry,
        kMeshMatchLowNamedSelection,
        kMeshMatchLowGeometryRefs,
        kMeshMatchLowGeometryParts
    }
}
