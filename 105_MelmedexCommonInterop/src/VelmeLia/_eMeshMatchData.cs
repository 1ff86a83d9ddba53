namespace Melmedex.Common.Interop.VelmeLia;

public enum _eMeshMatchData
{
    kSectorZ,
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
    /// The _2 block repeats the ten kSectorZ names at 12 to 21, so each _2 member is its unsuffixed
    /// counterpart plus 12; for example, kSectorZCenterX is 1 and kSectorZCenterX_2 is 13.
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
