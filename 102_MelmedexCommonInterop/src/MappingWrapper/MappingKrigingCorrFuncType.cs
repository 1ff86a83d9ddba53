/*
 * Kriging correlation choices, from CorrFuncNone at 0 to CorrFuncThinPlateSpine at 7.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingKrigingCorrFuncType
	{
		CorrFuncNone,
		CorrFuncExp,
		CorrFuncGauss,
		CorrFuncLin,
		CorrFuncSpherical,
		CorrFuncCubic,
		CorrFuncMultiQuadratic,
		CorrFuncThinPlateSpine
	}
}
