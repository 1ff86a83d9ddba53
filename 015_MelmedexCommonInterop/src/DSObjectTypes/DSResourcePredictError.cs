/*
 * Failure is 0 and default(T); success is 1, user abort 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSResourcePredictError : int
	{	// Members:
		kResourcePredictFailure = 0,
		kResourcePredictSuccess = 1,
		kResourcePredictUserAborted = 2
	}
}
