namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares 33 mesh match keys, numbered implicitly from 0 (kSectorZ) to 32
/// (kMeshMatchLowGeometryParts).
/// </summary>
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
    /// The _2 block repeats the ten kSectorZ keys at an offset of 12: kSectorZ_2 is 12, and
    /// kSectorZVZZ_2 is 21 where kSectorZVZZ is 9. Inserting a member above this block breaks that
    /// spacing.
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
