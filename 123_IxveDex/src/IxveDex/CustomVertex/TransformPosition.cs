using System.Runtime.InteropServices;

namespace DxWrapper
{
	public static partial class CustomVertex
{
	/// <summary>
	/// An instance's transform, as the instanced shaders read it from the second stream: the rotation rows (M11..M33)
	/// and the translation (M41..M43) of a DirectX matrix, twelve floats, 48 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TransformPosition
	{
		public float M11, M12, M13;
		public float M21, M22, M23;
		public float M31, M32, M33;
		public float M41, M42, M43;

		public TransformPosition(float m11, float m12, float m13, float m21, float m22, float m23, float m31, float m32, float m33, float m41, float m42, float m43)
		{
			M11 = m11; M12 = m12; M13 = m13;
			M21 = m21; M22 = m22; M23 = m23;
			M31 = m31; M32 = m32; M33 = m33;
			M41 = m41; M42 = m42; M43 = m43;
		}

		public unsafe static int StrideSize = sizeof(TransformPosition);
	}
}
}
