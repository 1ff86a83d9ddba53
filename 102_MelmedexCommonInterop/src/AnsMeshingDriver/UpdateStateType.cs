/*
 * Selects which state to update: dirty state, suppression state, or both.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	public enum UpdateStateType
	{
		DirtyAndSuppressionState = 2,
		DirtyStateOnly = 0,
		SuppressionStateOnly = 1
	}
}
