/*
 * Two mesh creator values, 0 and 1. Zero is the default of the enum.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eMeshCreator
	{
		kTrusted = 0,        
		kUntrusted
	} 
}
