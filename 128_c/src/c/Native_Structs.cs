/*
 * Declares fixed-size value types that give native C++ classes a managed type, so pointers to them
 * can be declared and passed, as Reader does with IdObject. Each struct's Size sets its total byte
 * count. Its one private field, which no member reads, sets its alignment: 8 bytes for a long, 4
 * for an int.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// LongBlock39 spans 39 bytes: the long takes the first 8, and the other 31 bytes have no named
/// field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 39)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct LongBlock39 { private long storage; }
/// <summary>
/// UnsafeValueType marks the struct as holding an unmanaged buffer that could overflow, and
/// NativeCppClass marks it as a native C++ class type; the order in which the two attributes are
/// listed has no effect.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct LongBlock40 { private long storage; }
[StructLayout(LayoutKind.Sequential, Size = 41)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct LongBlock41 { private long storage; }
/// <summary>
/// LongBlock43 is 8 bytes of field plus 35 unnamed bytes; the LongBlock types run from 39 to 73
/// bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 43)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct LongBlock43 { private long storage; }
/// <summary>
/// LongBlock44 has the same size as IntBlock44 but aligns to 8 rather than 4, so the two types
/// cannot be swapped where alignment matters.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 44)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct LongBlock44 { private long storage; }
[StructLayout(LayoutKind.Sequential, Size = 46)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct LongBlock46 { private long storage; }
[StructLayout(LayoutKind.Sequential, Size = 47)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct LongBlock47 { private long storage; }
[StructLayout(LayoutKind.Sequential, Size = 49)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct LongBlock49 { private long storage; }
[StructLayout(LayoutKind.Sequential, Size = 51)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct LongBlock51 { private long storage; }
[StructLayout(LayoutKind.Sequential, Size = 53)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct LongBlock53 { private long storage; }
/// <summary>
/// LongBlock62 and the larger blocks after it follow the same pattern: only the first 8 bytes have
/// a field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 62)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct LongBlock62 { private long storage; }
[StructLayout(LayoutKind.Sequential, Size = 64)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct LongBlock64 { private long storage; }
[StructLayout(LayoutKind.Sequential, Size = 65)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct LongBlock65 { private long storage; }
[StructLayout(LayoutKind.Sequential, Size = 66)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct LongBlock66 { private long storage; }
[StructLayout(LayoutKind.Sequential, Size = 68)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct LongBlock68 { private long storage; }
[StructLayout(LayoutKind.Sequential, Size = 71)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct LongBlock71 { private long storage; }
/// <summary>
/// LongBlock73 is the largest LongBlock, with 65 unnamed bytes after its long.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 73)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct LongBlock73 { private long storage; }
/// <summary>
/// The IntBlock types hold an int, so they align to 4, and they carry no UnsafeValueType.
/// IntBlock20 is 4 bytes of field plus 16 unnamed bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct IntBlock20 { private int storage; }
[StructLayout(LayoutKind.Sequential, Size = 28)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct IntBlock28 { private int storage; }
/// <summary>
/// The IntBlock sizes step by 8, from 20 through 84, with IntBlock12 as the one size outside that
/// sequence.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct IntBlock36 { private int storage; }
[StructLayout(LayoutKind.Sequential, Size = 44)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct IntBlock44 { private int storage; }
[StructLayout(LayoutKind.Sequential, Size = 52)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct IntBlock52 { private int storage; }
[StructLayout(LayoutKind.Sequential, Size = 60)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct IntBlock60 { private int storage; }
[StructLayout(LayoutKind.Sequential, Size = 68)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct IntBlock68 { private int storage; }
[StructLayout(LayoutKind.Sequential, Size = 76)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct IntBlock76 { private int storage; }
/// <summary>
/// IntBlock12 is the smallest IntBlock: 4 bytes of field plus 8 unnamed bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct IntBlock12 { private int storage; }
[StructLayout(LayoutKind.Sequential, Size = 84)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct IntBlock84 { private int storage; }
/// <summary>
/// In LongBlock8 the long fills the whole size, so it has no unnamed bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct LongBlock8 { private long storage; }

namespace c
{
    /// <summary>
    /// LanguageSupport has the same 8-byte, single-long layout as LongBlock8, but it lives in
    /// namespace c beside the exception type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LanguageSupport { private long storage; }
}

namespace plmxml60
{
    /// <summary>
    /// Every plmxml60 type here is 16 bytes with one long field, so each aligns to 8 and leaves 8
    /// unnamed bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Ann3DDisplay { private long storage; }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Ann3DInstance { private long storage; }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Ann3DInstanceGroup { private long storage; }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Annotation3D { private long storage; }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct AssociatedDataSet { private long storage; }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct AssociatedFolder { private long storage; }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct AttribOwner { private long storage; }
    /// <summary>
    /// Inside namespace plmxml60, the name Attribute resolves to this struct before
    /// System.Attribute, so code there that means the framework type has to qualify it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Attribute { private long storage; }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct CompoundRep { private long storage; }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct ConstructionGeometry { private long storage; }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct CoordinateSystem { private long storage; }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Curve { private long storage; }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct DataSet { private long storage; }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct DescriptionObject { private long storage; }
    /// <summary>
    /// Document and DocumentBase share one layout, so only the type name tells apart pointers to
    /// them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Document { private long storage; }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct DocumentBase { private long storage; }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct DocumentHeader { private long storage; }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct ExternalFile { private long storage; }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct GDEInstance { private long storage; }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct GDEInstanceGroup { private long storage; }
    /// <summary>
    /// Reader's traverseRootNode takes an IdObject pointer and casts it to plmxml_api.Object*
    /// before testing it with Module1.zf, so Reader handles this type only by pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IdObject { private long storage; }
}
