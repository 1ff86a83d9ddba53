/*
 * Wrap control settings indexed by position, from kWrapBodies 0 to kWrapFromVirtualBody 6.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eWrapControl
	{
		kWrapBodies = 0,
		kWrapMasterBody,
		kMeshGroupPriority,
		kWrapTurnOn,
		kWrapElementSize,
		kWrapFeatureAngle,
		kWrapFromVirtualBody
	}; 
}
