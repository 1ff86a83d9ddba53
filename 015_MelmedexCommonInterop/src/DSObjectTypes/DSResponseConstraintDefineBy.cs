/*
 * Four ways to define a constraint, 0 to 3; absolute constant is 3, after absolute range at 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSResponseConstraintDefineBy : int
	{	// Members:
		kDSResponseConstraintDefineByConstant = 0,
		kDSResponseConstraintDefineByRange = 1,
		kDSResponseConstraintDefineByAbsoluteRange = 2,
		kDSResponseConstraintDefineByAbsoluteConstant = 3
	}
}
