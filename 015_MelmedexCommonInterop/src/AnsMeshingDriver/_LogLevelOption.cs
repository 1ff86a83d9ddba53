/*
 * Logging levels passed to SetLoggingOptions as plain integers, with -1 marking an unset level.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	public enum _LogLevelOption
	{
		LOG_LEVEL_UNINITIALIZED = -1,
		LOG_LEVEL_BASIC = 0,
		LOG_LEVEL_ADVANCED,
		LOG_LEVEL_INPUT,
		LOG_LEVEL_OUPUT,
		LOG_LEVEL_ERROR,
		LOG_LEVEL_PROGRESS
	}
}
