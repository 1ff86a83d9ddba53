/*
 * Opaque 64-byte block containing two nested blocks of equal size.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 64)]
internal unsafe struct _D3DMATRIX
{
    int alignment;

    /// <summary>
    /// Explicit layout, field at offset zero, again 64 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 64)]
    internal unsafe struct MatrixUnion
    {
        [FieldOffset(0)]
        int alignment;

        /// <summary>
        /// Sequential 64-byte block aligned by its float field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 64)]
        internal struct MatrixElements
        {
            float alignment;
        }
    }
}
