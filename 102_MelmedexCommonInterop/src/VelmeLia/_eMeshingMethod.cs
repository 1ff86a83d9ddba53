/*
 * Meshing methods from 0 to 10, such as kBFCart at 8, with kNoMethod set apart at -1.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eMeshingMethod
	{
		kNoMethod = -1,
		kMixedElements = 0,
		kAllTriAllTet,
		kHexDominant,
		kAutoblockerQuadTri,
		kAutoblockerAllQuad,
		kForceSweep,
		kCFXMesh,
		kMultiZone,
		kBFCart,
		kMultipleMethodsOnPart,
		kAutomaticMultiZoneBackup
	}; 
}
