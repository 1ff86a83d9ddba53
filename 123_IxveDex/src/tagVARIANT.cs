using System.Runtime.InteropServices;

/// <summary>
/// Stands in for the COM VARIANT (tagVARIANT) that the native code copies with VariantCopy: a 24-byte block,
/// used only by pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal unsafe struct tagVARIANT
{
    long alignment;
}
