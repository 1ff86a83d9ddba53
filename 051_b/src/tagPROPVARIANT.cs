/*
 * Opaque 24-byte native property variant with four nested union shapes, each declared separately.
 * Nested types are not fields, so only Size=24 sets the outer footprint and the sizeof used for
 * pointer steps.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct tagPROPVARIANT
{
    private long value;

    /// <summary>
    /// Explicit 24-byte union whose long at offset 0 covers the first 8 bytes, with Size reserving
    /// the other 16. The Blob, Vector and String unions follow the same pattern.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size=24)]
    [UnsafeValueType]
    internal struct ValueUnion
    {
        [FieldOffset(0)]private long value;

        /// <summary>
        /// Sequential 24-byte body matching its union's width, so it fits the union without
        /// enlarging it.
        /// </summary>
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size=24)]
        internal struct ValueBody
        {
            private long value;

            /// <summary>
            /// A 16-byte raw region with explicit layout. Inside a 24-byte body it leaves 24 − 16 =
            /// 8 bytes outside it.
            /// </summary>
            [NativeCppClass]
            [StructLayout(LayoutKind.Explicit, Size=16)]
            internal struct ValueRaw
            {
                [FieldOffset(0)]private long value;
            }
        }
    }

    /// <summary>
    /// Same shape as ValueUnion: a 24-byte union, a 24-byte body and a 16-byte raw region.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size=24)]
    [UnsafeValueType]
    internal struct BlobUnion
    {
        [FieldOffset(0)]private long value;

        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size=24)]
        internal struct BlobBody
        {
            private long value;

            [StructLayout(LayoutKind.Explicit, Size=16)]
            [NativeCppClass]
            internal struct BlobRaw
            {
                [FieldOffset(0)]private long value;
            }
        }
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size=24)]
    [UnsafeValueType]
    internal struct VectorUnion
    {
        [FieldOffset(0)]private long value;

        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size=24)]
        internal struct VectorBody
        {
            private long value;

            [NativeCppClass]
            [StructLayout(LayoutKind.Explicit, Size=16)]
            internal struct VectorRaw
            {
                [FieldOffset(0)]private long value;
            }
        }
    }

    [NativeCppClass]
    [UnsafeValueType]
    [StructLayout(LayoutKind.Explicit, Size=24)]
    internal struct StringUnion
    {
        [FieldOffset(0)]private long value;

        [StructLayout(LayoutKind.Sequential, Size=24)]
        [NativeCppClass]
        internal struct StringBody
        {
            private long value;

            [NativeCppClass]
            [StructLayout(LayoutKind.Explicit, Size=16)]
            internal struct StringRaw
            {
                [FieldOffset(0)]private long value;
            }
        }
    }
}
