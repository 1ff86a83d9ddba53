/*
 * Symmetry kinds: 0 is invalid, then linear, cylindrical and general.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eSymmetryType
	{
		kSymmInvalid = 0,
		kSymmLinear,
		kSymmCylindrical,
		kSymmGeneral
	}
}
