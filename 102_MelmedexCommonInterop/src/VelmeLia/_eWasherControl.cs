/*
 * Washer control data indexed by position, from control id 0 to move tolerance 3.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eWasherControl
	{
		kMeshControlId = 0,
		kWasherHeight,
		kAllowNodeMove,
		kMoveTolerance
	}; 
}
