/*
 * Retaining files is yes 0 and no 1, so default(T) means yes.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSRestartRetainFilesType : int
	{	// Members:
		kRestartRetainFilesYes = 0,
		kRestartRetainFilesNo = 1
	}
}
