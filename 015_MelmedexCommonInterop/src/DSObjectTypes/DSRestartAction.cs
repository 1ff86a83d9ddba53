/*
 * Restart either continues the analysis 0 or writes a result file 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSRestartAction : int
	{
		kRestartContinueAnalysis = 0,
		kRestartWriteResultFile = 1
	}
}
