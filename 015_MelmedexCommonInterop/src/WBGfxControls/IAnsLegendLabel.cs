/*
 * Describes a dual COM interface for one legend label: a text string, a pointer-sized color value,
 * a key string and a read-only collection of strings. Being dual, it can be called through the
 * vtable in declaration order or late-bound through IDispatch with the DispIds shown. Changing
 * either the member order or the ids breaks one kind of caller.
 */
namespace Melmedex.Common.Interop.WBGfxControls;

[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
[global::System.Runtime.InteropServices.ComImport()]
[global::System.Runtime.InteropServices.Guid("eb3abe4a-090a-47a5-b8c1-772084634f5f")]
public interface IAnsLegendLabel
{
    /// <summary>
    /// Text crosses as a BSTR in both directions, and a null string becomes a null BSTR.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(1)]
    string Text
    {
        [param: global::System.Runtime.InteropServices.In]
        [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Color is a pointer-sized nint, so its width is 4 bytes in a 32-bit process and 8 in a 64-bit
    /// one. EditorBrowsable Never hides it from IntelliSense without stopping code from calling it.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(2)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    nint Color
    {
        [param: global::System.Runtime.InteropServices.In]
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Key follows the same BSTR rules as Text, under DispId 3.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(3)]
    string Key
    {
        [param: global::System.Runtime.InteropServices.In]
        [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Get-only, so the collection itself cannot be replaced through this interface. It is only
    /// read back as an IAnsBSTRColl interface pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(4)]
    global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl SubLabels
    {
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispId(4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
}
