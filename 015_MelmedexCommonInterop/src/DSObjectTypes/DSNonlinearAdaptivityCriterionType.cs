/*
 * Adaptivity criteria numbered 0 to 4: undefined, contact, energy, box and mesh, with undefined
 * also the default.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSNonlinearAdaptivityCriterionType : int
	{	// Members:
		kDSNonlinearAdaptivityCriterion_Undefined = 0,
		kDSNonlinearAdaptivityCriterion_Contact = 1,
		kDSNonlinearAdaptivityCriterion_Energy = 2,
		kDSNonlinearAdaptivityCriterion_Box = 3,
		kDSNonlinearAdaptivityCriterion_Mesh = 4
	}
}
