/*
 * Two mesh access choices: user-defined data 0 and raw compressed data 1.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eMeshAccessRequested
	{
		kReturnUserDefinedData = 0,
		kReturnRawCompressedData
	} 
}
