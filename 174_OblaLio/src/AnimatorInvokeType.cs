/*
 * Three invocation kinds; Sync shares Invoke's value, so they compare equal.
 */
namespace OblaLio
{
	public enum AnimatorInvokeType
	{
		BeginInvoke,
		Invoke,
		Direct,
		Sync = Invoke
	}
}
