/*
 * Three explicit codes: kV is 0, kM is 1 and kU is 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum ShearMomentDiagramOrientationType
	{
		kV = 0,
		kM = 1,
		kU = 2
	}
}
