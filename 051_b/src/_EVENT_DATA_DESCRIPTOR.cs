/*
 * Opaque 16-byte native event data descriptor with four nested 4-byte unions. Nested type
 * declarations add no fields, so the outer size comes only from Size=16.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[StructLayout(LayoutKind.Sequential, Size=16)]
[UnsafeValueType]
[NativeCppClass]
internal struct _EVENT_DATA_DESCRIPTOR
{
    private long value;

    /// <summary>
    /// Explicit layout puts the int at offset 0, so it spans all 4 bytes. The Size, Flag and Kind
    /// unions repeat this same shape.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size=4)]
    internal struct PayloadUnion
    {
        [FieldOffset(0)]private int value;

        /// <summary>
        /// Declares a 2-byte short, but Size=4 widens it to the union's full width, leaving 2 bytes
        /// reserved. The other short parts match.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size=4)]
        [NativeCppClass]
        internal struct PayloadShortPart
        {
            private short value;
        }
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size=4)]
    internal struct SizeUnion
    {
        [FieldOffset(0)]private int value;

        [StructLayout(LayoutKind.Sequential, Size=4)]
        [NativeCppClass]
        internal struct SizeShortPart
        {
            private short value;
        }
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size=4)]
    internal struct FlagUnion
    {
        [FieldOffset(0)]private int value;

        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size=4)]
        internal struct FlagShortPart
        {
            private short value;
        }
    }

    [StructLayout(LayoutKind.Explicit, Size=4)]
    [NativeCppClass]
    internal struct KindUnion
    {
        [FieldOffset(0)]private int value;

        [StructLayout(LayoutKind.Sequential, Size=4)]
        [NativeCppClass]
        internal struct KindShortPart
        {
            private short value;
        }
    }
}
