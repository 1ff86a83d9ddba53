using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the program's own native code: a native OBJ file model; the code only passes its address.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ObjNative
{
	private long data;

	/// <summary>
	/// A group of the OBJ model: its name, a native string, is the first field (ObjGroup reads it).
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential)]
	internal unsafe struct Group
	{
		internal sbyte* name;
	}

	/// <summary>
	/// A point or direction of the OBJ model: three floats, 12 bytes; the code only passes its address.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct Vector3
	{
		private float x;
		private float y;
		private float z;
	}
}
