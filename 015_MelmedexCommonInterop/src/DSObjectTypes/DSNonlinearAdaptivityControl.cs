/*
 * Numbers fourteen adaptivity control settings, 0 to 13, with 0 as the unknown control.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSNonlinearAdaptivityControl : int
	{
		kNLADCtrlUnknown = 0,
		kNLADCtrlNumSculptedLayers = 1,
		kNLADCtrlBoundaryAngle = 2,
		kNLADCtrlRemeshingGradient = 3,
		kNLADCtrlGlobalSizeRatio = 4,
		kNLADCtrlEdgeSplitAngle = 5,
		kNLADCtrlLocalSizeRatio = 6,
		/// <summary>
		/// The Val2 members take the later numbers 7, 8 and 10 instead of sitting beside their base
		/// members at 1, 4 and 9, so no fixed offset links a member to its Val2 pair.
		/// </summary>
		kNLADCtrlNumSculptedLayersVal2 = 7,
		kNLADCtrlGlobalSizeRatioVal2 = 8,
		kNLADCtrlRemeshingTolerance = 9,
		kNLADCtrlRemeshingToleranceVal2 = 10,
		kNLADCtrlRefinementAlgorithm = 11,
		kNLADCtrlAggressiveRemeshing = 12,
		kNLADCtrlProjectToGeometry = 13
	}
}
