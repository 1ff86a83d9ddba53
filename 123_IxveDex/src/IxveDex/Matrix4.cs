using System.Runtime.InteropServices;

namespace DxWrapper
{
	/// <summary>
	/// A 4x4 float matrix as the device takes it for world and view-projection transforms: row
	/// vectors, so the translation is in M41..M43.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Matrix4
	{
		public static readonly Matrix4 Identity = new Matrix4 { M11 = 1f, M22 = 1f, M33 = 1f, M44 = 1f };

		public float M11;
		public float M12;
		public float M13;
		public float M14;
		public float M21;
		public float M22;
		public float M23;
		public float M24;
		public float M31;
		public float M32;
		public float M33;
		public float M34;
		public float M41;
		public float M42;
		public float M43;
		public float M44;
	}
}
