/*
 * Declares fixed-size, opaque value types that represent native toolkit objects in memory, plus
 * one enum of datum target kinds. On each struct, the StructLayout Size value, not the single
 * private field, sets the byte size. This lets pointers to these types be passed to native code
 * without managed code reading their contents. Only JtkString has methods, and both forward
 * straight to NativeModule.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct JtkString
{
	private long storage;

	/// <summary>
	/// Both pointers must address JtkString memory; NativeModule.CopyString does the copy natively,
	/// not a managed struct assignment.
	/// </summary>
	public static unsafe void CopyFrom(JtkString* target, JtkString* source)
	{
		NativeModule.CopyString(target, source);
	}

	/// <summary>
	/// Passes the string to NativeModule.ReleaseString.
	/// </summary>
	public static unsafe void Release(JtkString* target)
	{
		NativeModule.ReleaseString(target);
	}
}
/// <summary>
/// Size = 36 fixes the footprint even though the declared field covers only the first 8 bytes;
/// UnsafeValueType marks the type as holding an unchecked fixed buffer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock36
{
	private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct NativeBlock12
{
	private int storage;
}
/// <summary>
/// Each member has an explicit value, starting from 0 for the unknown kind, so the numbers stay the
/// same if the members are reordered.
/// </summary>
public enum DatumTargetType
{
	UnknownDatumTargetType = 0,
	PointDatumTarget = 1,
	CircularDatumTarget = 2,
	RectangularDatumTarget = 3,
	LineDatumTarget = 4,
	AxisDatumTarget = 5
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle
{
	private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct JtkAssembly
{
	private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct JtkBrep
{
	private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
internal partial struct JtkCADExporter
{
	private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct JtkCADImporter
{
	private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct JtkCircleCurve
{
	private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct JtkCoedge
{
	private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct JtkConfig
{
	private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct JtkCurve
{
	private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct JtkEdge
{
	private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct JtkEllipseCurve
{
	private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal partial struct JtkEntity
{
	private long storage;
}
