/*
 * ThickNone is 0, then nodal, elemental and element-nodal up to 3.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingThicknessType
	{
		ThickNone,
		NodalType,
		ElementalType,
		ElementNodalType
	}
}
