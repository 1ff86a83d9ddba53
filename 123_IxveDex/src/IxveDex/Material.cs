using ColorValue = OblaLio.ColorValue;

namespace DxWrapper
{
	/// <summary>
	/// The lighting material the device's shaders read: diffuse, ambient, specular and emissive colours and the
	/// specular power. Empty is all zero.
	/// </summary>
	public struct Material
	{
		public static readonly Material Empty = new Material();

		public ColorValue Diffuse;
		public ColorValue Ambient;
		public ColorValue Specular;
		public ColorValue Emissive;
		public float Power;
	}
}
