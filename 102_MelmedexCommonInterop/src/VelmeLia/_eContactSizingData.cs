/*
 * Contact sizing settings indexed by position from 0 to 7. Appending a member keeps the existing
 * values.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eContactSizingData
	{
		kContactSizingRegion = 0,   
		kContactRelativeSize,       
		kContactAbsoluteSize,        
		kContactDistance,           
		kContactPinballRadius,      
		kContactTopoPairs,          
		kContactEnabled,            
		kContactActingDisabled      
	} 
}
