/*
 * Three formulation choices, 0 to 2, with program-chooses as 0 and the default.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSNonlinearFormulationType : int
	{	// Members:
		kNONLINEAR_FORMULATION_PROGRAM_CHOOSES = 0,
		kNONLINEAR_FORMULATION_FULL = 1,
		kNONLINEAR_FORMULATION_QUASI = 2
	}
}
