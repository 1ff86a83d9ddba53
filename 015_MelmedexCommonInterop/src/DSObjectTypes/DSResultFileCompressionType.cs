/*
 * Compression is program controlled 0, sparse 1 or off 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSResultFileCompressionType : int
	{	// Members:
		kResultFileCompressionProgramControlled = 0,
		kResultFileCompressionSparse = 1,
		kResultFileCompressionOff = 2
	}
}
