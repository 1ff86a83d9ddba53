/*
 * Declares opaque, fixed-size value types that reserve blocks of memory for native data inside
 * managed code. Each struct has one private field, an int or a long, and its StructLayout Size
 * sets the full byte count, so the runtime pads out the rest. For example, NativeRecord118 names
 * an 8-byte long yet occupies 118 bytes. NativeCppClass marks each type as unmanaged.
 * UnsafeValueType, where present, flags the type as holding an unmanaged array that might
 * overflow. No struct exposes a member by name, so its bytes have no named accessors.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[NativeCppClass,
  StructLayout(LayoutKind.Sequential, Size = 12)]
struct NativeRecord12
{
  /// <summary>
  /// Only the first 4 of the 12 bytes are named by this field; Size reserves the other 8 as unnamed
  /// space.
  /// </summary>
  private int storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 118)]
struct NativeRecord118
{
  /// <summary>
  /// Size = 118 leaves 110 bytes beyond the declared 8-byte long, so the layout length comes from
  /// the attribute and not from the field.
  /// </summary>
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 30)]
struct NativeRecord30
{
  /// <summary>
  /// Among the NativeRecord structs, those marked UnsafeValueType declare a long and those without
  /// it declare an int; this one follows that split.
  /// </summary>
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 31)]
struct NativeRecord31
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 34)]
struct NativeRecord34
{
  private long storage;
}

[NativeCppClass,
  StructLayout(LayoutKind.Sequential, Size = 20)]
struct NativeRecord20
{
  private int storage;
}

[NativeCppClass,
  StructLayout(LayoutKind.Sequential, Size = 28)]
struct NativeRecord28
{
  private int storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 36)]
struct NativeRecord36
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 37)]
struct NativeRecord37
{
  private long storage;
}

[NativeCppClass,
  StructLayout(LayoutKind.Sequential, Size = 36)]
struct NativeRecord36B
{
  /// <summary>
  /// Same 36-byte length as NativeRecord36, but without UnsafeValueType and with an int field, so
  /// the two are distinct types despite equal size.
  /// </summary>
  private int storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 40)]
struct NativeRecord40
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 41)]
struct NativeRecord41
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 43)]
struct NativeRecord43
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 44)]
struct NativeRecord44
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 45)]
struct NativeRecord45
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 46)]
struct NativeRecord46
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 47)]
struct NativeRecord47
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 48)]
struct NativeRecord48
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 49)]
struct NativeRecord49
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 50)]
struct NativeRecord50
{
  private long storage;
}

[NativeCppClass,
  StructLayout(LayoutKind.Sequential, Size = 12)]
struct NativeRecord12B
{
  /// <summary>
  /// Same layout and attributes as NativeRecord12; the two are still separate types, so one is not
  /// assignable to the other without a pointer cast.
  /// </summary>
  private int storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 51)]
struct NativeRecord51
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 52)]
struct NativeRecord52
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 53)]
struct NativeRecord53
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 54)]
struct NativeRecord54
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 55)]
struct NativeRecord55
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 56)]
struct NativeRecord56
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 57)]
struct NativeRecord57
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 58)]
struct NativeRecord58
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 59)]
struct NativeRecord59
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 60)]
struct NativeRecord60
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 61)]
struct NativeRecord61
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 62)]
struct NativeRecord62
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 63)]
struct NativeRecord63
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 64)]
struct NativeRecord64
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 65)]
struct NativeRecord65
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 66)]
struct NativeRecord66
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 68)]
struct NativeRecord68
{
  private long storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 70)]
struct NativeRecord70
{
  private long storage;
}


[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 20)]
struct CD3D10_BUFFER_DESC
{
  /// <summary>
  /// Only 4 of 20 bytes are named. As with every CD3D-named struct here, the field is an int.
  /// </summary>
  private int storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 32)]
struct CD3D10_TEXTURE1D_DESC
{
  private int storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 44)]
struct CD3D10_TEXTURE2D_DESC
{
  private int storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 36)]
struct CD3D10_TEXTURE3D_DESC
{
  private int storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 264)]
struct CD3D11_BLEND_DESC
{
  /// <summary>
  /// At 264 bytes this is the largest size in the file, 66 times the 4-byte int it declares.
  /// </summary>
  private int storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 24)]
struct CD3D11_BOX
{
  private int storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 24)]
struct CD3D11_BUFFER_DESC
{
  private int storage;
}

[NativeCppClass,
  StructLayout(LayoutKind.Sequential, Size = 8)]
struct CD3D11_COUNTER_DESC
{
  /// <summary>
  /// One of three CD3D-named structs without UnsafeValueType, along with
  /// CD3D11_DEPTH_STENCIL_VIEW_DESC and CD3D11_QUERY_DESC; its 8 bytes hold two ints' worth of
  /// space, and only one is named.
  /// </summary>
  private int storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 52)]
struct CD3D11_DEPTH_STENCIL_DESC
{
  private int storage;
}

[NativeCppClass,
  StructLayout(LayoutKind.Sequential, Size = 24)]
struct CD3D11_DEPTH_STENCIL_VIEW_DESC
{
  private int storage;
}

[NativeCppClass,
  StructLayout(LayoutKind.Sequential, Size = 8)]
struct CD3D11_QUERY_DESC
{
  private int storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 40)]
struct CD3D11_RASTERIZER_DESC
{
  private int storage;
}

[NativeCppClass,
  UnsafeValueType,
  StructLayout(LayoutKind.Sequential, Size = 16)]
struct CD3D11_RECT
{
  private int storage;
}
