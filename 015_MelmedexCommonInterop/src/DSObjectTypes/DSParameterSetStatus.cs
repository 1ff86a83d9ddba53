/*
 * Six parameter set states, 0 to 5, with done as 0 and the default.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSParameterSetStatus : int
	{	// Members:
		kParamSetDone = 0,
		kParamSetFailed = 1,
		kParamSetAborted = 2,
		kParamSetObsolete = 3,
		kParamSetReady = 4,
		kParamSetInvalid = 5
	}
}
