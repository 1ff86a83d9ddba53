/*
 * Fixed 16-byte sequential native layout with one declared long, flagged UnsafeValueType, holding
 * four nested 4-byte union layouts of identical form. Each union places one int at offset zero and
 * nests a 4-byte struct whose declared field is a short.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _EVENT_DATA_DESCRIPTOR
{
    // Fields
    private long value;

    /// <summary>
    /// Explicit layout with the field at offset zero lets any other field placed at that offset
    /// share the same four bytes, as a native union does.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    internal struct ValueUnion1
    {
        // Fields
        [FieldOffset(0)]
        private int value;

        /// <summary>
        /// Declared 4 bytes though its one field is a short; the size attribute, not the field,
        /// sets the space it takes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        [NativeCppClass]
        internal struct ShortHalf1
        {
            // Fields
            private short value;
        }
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    internal struct ValueUnion2
    {
        // Fields
        [FieldOffset(0)]
        private int value;

        [StructLayout(LayoutKind.Sequential, Size = 4)]
        [NativeCppClass]
        internal struct ShortHalf2
        {
            // Fields
            private short value;
        }
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    internal struct ValueUnion3
    {
        // Fields
        [FieldOffset(0)]
        private int value;

        [StructLayout(LayoutKind.Sequential, Size = 4)]
        [NativeCppClass]
        internal struct ShortHalf3
        {
            // Fields
            private short value;
        }
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    internal struct ValueUnion4
    {
        // Fields
        [FieldOffset(0)]
        private int value;

        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        internal struct ShortHalf4
        {
            // Fields
            private short value;
        }
    }
}
