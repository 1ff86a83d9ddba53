/*
 * An element size and a feature angle, embedded inline in MeshInputs.
 */
namespace Melmedex.Common.Interop.DSMesher
{
	public struct WrapperInputs
	{
		public double dWrapperElementSize;
		public double dWrapperFeatureAngle;
	}
}
