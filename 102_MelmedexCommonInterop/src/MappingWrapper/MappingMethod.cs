/*
 * Point-point (0), point-element (1) or element-element (2) mapping.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingMethod
	{
		PointPoint,
		PointElement,
		ElementElement
	}
}
