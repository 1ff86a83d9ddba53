/*
 * Transform given by origin and Euler angles (0) or coordinate system (1).
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum RigidBodyTransformationType
	{
		TransformationOriginAndEulerAngles,
		TransformationCoordinateSystem
	}
}
