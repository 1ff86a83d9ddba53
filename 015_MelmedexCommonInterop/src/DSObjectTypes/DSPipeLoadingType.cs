/*
 * Pipe loading is unknown 0, internal 1 or external 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPipeLoadingType : int
	{	// Members:
		kPipeLoadingUnknown = 0,
		kPipeLoadingInternal = 1,
		kPipeLoadingExternal = 2
	}
}
