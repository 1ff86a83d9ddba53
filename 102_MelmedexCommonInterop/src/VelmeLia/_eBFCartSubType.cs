/*
 * Holds a single sub-type, kBFCartBodyFitted, with value 0.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eBFCartSubType
	{
		kBFCartBodyFitted = 0,
	}; 
}
