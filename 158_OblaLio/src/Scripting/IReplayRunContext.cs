/*
 * Declares the context given to replay block start and end callbacks; its one member tells whether
 * the call is a user-defined nested one.
 */
namespace OblaLio.Scripting
{
	public interface IReplayRunContext
	{
		bool IsUserDefinedNestedCall { get; }
	}
}
