/*
 * Logging modes passed to SetLoggingOptions as integers, counting up from 0 after the -1 unset
 * value.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	public enum _LogModeOption
	{
		LOG_MODE_UNINITIALIZED = -1,
		LOG_MODE_DISABLED = 0,
		LOG_MODE_APPEND,
		LOG_MODE_NEWLOG,
		LOG_MODE_OVERWRITE
	}
}
