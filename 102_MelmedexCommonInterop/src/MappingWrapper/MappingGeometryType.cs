/*
 * Volumetric (0) or Surface (1), so the default value is Volumetric.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingGeometryType
	{
		Volumetric,
		Surface
	}
}
