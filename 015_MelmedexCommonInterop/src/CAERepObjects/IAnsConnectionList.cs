namespace Melmedex.Common.Interop.CAERepObjects;

using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[ComImport]
[Guid("670E6DB7-0908-4BC5-A34B-864198744D1B")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsConnectionList
{
    [DispId(0)]
    object this[[In] int index]
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        get;
    }

    [DispId(1)]
    uint Count
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void Clear();

    /// <summary>
    /// Add takes no argument, and the returned object has to be cast before use.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object Add();
}
