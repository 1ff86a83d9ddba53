using System.Runtime.InteropServices;

/// <summary>
/// The native texture loader's COM stream over a managed stream (an IStream, its vtable pointer first), which the
/// image decoder reads; only its write and stream-management calls are glue here, and they read nothing in it, so it
/// is used only by pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct StreamProxy
{
    long alignment;
}
