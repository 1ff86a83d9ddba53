/*
 * Data is nodal (0), elemental (1) or element-nodal (2).
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingDataType
	{
		NodalDataType,
		ElementalDataType,
		ElementNodalDataType
	}
}
