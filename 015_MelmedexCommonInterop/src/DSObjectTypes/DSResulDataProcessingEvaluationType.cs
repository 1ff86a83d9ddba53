/*
 * Evaluation choices 0 to 4: program controlled, no, then yes with RST, MSUP or CMS files at 2, 3
 * and 4.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSResulDataProcessingEvaluationType : int
	{	// Members:
		kDSResultDataProcessingEvaluation_ProgramControlled = 0,
		kDSResultDataProcessingEvaluation_No = 1,
		kDSResultDataProcessingEvaluation_Yes_RstFile = 2,
		kDSResultDataProcessingEvaluation_Yes_MsupFiles = 3,
		kDSResultDataProcessingEvaluation_Yes_CmsFiles = 4
	}
}
