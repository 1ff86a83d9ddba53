/*
 * Mesh types built from solid, sheet, wire and point content: four pure kinds and eleven mixes, 0
 * to 14, with -1 for unknown.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eMeshType
	{
		kUnknownMeshType = -1, 
		kPureSolid = 0,
		kPureSheet,
		kMixedSolidSheet,
		kPureWire,
		kMixedSolidWire,
		kMixedSheetWire,
		kMixedSolidSheetWire,
		kPurePoint,
		kMixedSolidPoint,
		kMixedSheetPoint,
		kMixedWirePoint,
		kMixedSolidSheetPoint,
		kMixedSolidWirePoint,
		kMixedSheetWirePoint,
		kMixedSolidSheetWirePoint
	}; 
}
