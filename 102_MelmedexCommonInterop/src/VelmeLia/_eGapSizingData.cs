/*
 * Gap sizing settings indexed by position, from kGapRelativeSize 0 to kGapActingDisabled 6.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eGapSizingData
	{
		kGapRelativeSize = 0,   
		kGapAbsoluteSize,       
		kGapDensity,            
		kGapDistance,           
		kGapTopoPairs,          
		kGapRefresh,            
		kGapActingDisabled      
	} 
}
