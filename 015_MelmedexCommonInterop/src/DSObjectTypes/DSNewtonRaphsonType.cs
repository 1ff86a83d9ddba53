/*
 * Lists Newton-Raphson options as ints 0 to 4, with 0 as the unknown member, which default(T) also
 * yields.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSNewtonRaphsonType : int
	{	// Members:
		kDSNewtonRaphsonType_Unknown = 0,
		kDSNewtonRaphsonType_ProgramControlled = 1,
		kDSNewtonRaphsonType_Full = 2,
		kDSNewtonRaphsonType_Modified = 3,
		kDSNewtonRaphsonType_Unsymmetric = 4
	}
}
