/*
 * Gives the 13 members of kDispId_Convergence fixed int values from 0x0A (10) to 0x16 (22), with
 * no gaps, no repeats and no zero.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	public enum kDispId_Convergence
	{
		DISPID_ConvergenceCriteria          = 0x0000000A,
		DISPID_ConvergenceTargetChange      = 0x0000000B,
		DISPID_ConvergenceLastChange        = 0x0000000C,
		DISPID_ConvergenceIsConverged       = 0x0000000D,
		DISPID_ConvergenceDataSet           = 0x0000000E,
		DISPID_ConvergenceComment           = 0x0000000F,
		DISPID_ConvergenceAddComment        = 0x00000010,
		DISPID_ConvergenceNodeElemDataSet   = 0x00000011,
		DISPID_ConvergenceImages            = 0x00000012,
		DISPID_ConvergenceAddImage          = 0x00000013,
		DISPID_ConvergenceUnitString        = 0x00000014,
		/// <summary>
		/// Figures and AddFigure take the last two values, 0x15 and 0x16. The next free value is
		/// 0x17.
		/// </summary>
		DISPID_ConvergenceFigures           = 0x00000015,
		DISPID_ConvergenceAddFigure         = 0x00000016,
	}
}
