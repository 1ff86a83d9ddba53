/*
 * Mesh match settings indexed by position. The ten sector members from kSectorZ (0) repeat with a
 * _2 suffix from kSectorZ_2 (12), so each second copy is its first plus 12, as kSectorZVZZ 9 and
 * kSectorZVZZ_2 21 show.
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
		kMeshMatchDefaultDevTolerance
	}
}
