/*
 * Thirty-six opaque bytes, four-byte aligned through the int field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct _RGNDATA
{
    int alignment;
}
