using ColorValue = OblaLio.ColorValue;

namespace DxWrapper
{
	/// <summary>
	/// A directional light of the lighting shaders (Device.SetLight): its ambient, diffuse and specular colours and
	/// the direction it shines in, in camera space.
	/// </summary>
	public struct LightInfo
	{
		public ColorValue Ambient;
		public ColorValue Diffuse;
		public ColorValue Specular;
		public Vector3 Direction;
	}
}
