/*
 * Name transfer data indexed by position, from kNameType 0 to kPartNameString 4.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eNameTransferType
	{
		kNameType = 0,        
		kPartOrBodyId,
		kNamedSelectionString,
		kBodyNameString,
		kPartNameString
	} 
}
