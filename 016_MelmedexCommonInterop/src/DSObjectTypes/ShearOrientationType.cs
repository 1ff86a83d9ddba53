/*
 * Three world-plane codes 0 to 2, with kWorldYZPlane at 1 ahead of kWorldXZPlane at 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum ShearOrientationType
	{
		kWorldXYPlane = 0,
		kWorldYZPlane = 1,
		kWorldXZPlane = 2
	}
}
