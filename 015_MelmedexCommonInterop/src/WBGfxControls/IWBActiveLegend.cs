/*
 * Describes an IUnknown-only COM interface with two kinds of members. Properties hand it a window
 * handle, an IWBGfxWindow, a target, visibility, dock, orientation, size, and Movable and Editable
 * flags. The On methods pass mouse, size and context-menu input to it. There is no dispatch
 * support and no DispIds, so every call goes through vtable slots fixed by declaration order, and
 * members must not be reordered, inserted or removed.
 */
namespace Melmedex.Common.Interop.WBGfxControls;

[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[global::System.Runtime.InteropServices.ComImport()]
[global::System.Runtime.InteropServices.Guid("ddae4fd2-cc52-4767-8e08-9862957c7f99")]
public interface IWBActiveLegend
{
    /// <summary>
    /// Write-only: HWND has only a setter, so the handle given here cannot be read back through
    /// this interface. nint matches the pointer size of the process.
    /// </summary>
    nint HWND
    {
        [param: global::System.Runtime.InteropServices.In]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Also write-only; the window is passed as an IWBGfxWindow interface pointer.
    /// </summary>
    IWBGfxWindow Window
    {
        [param: global::System.Runtime.InteropServices.In]
        [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    bool Visible
    {
        [param: global::System.Runtime.InteropServices.In]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Readable and writable, with the getter declared before the setter, unlike the other
    /// read-write properties here.
    /// </summary>
    global::Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenLegendTarget Target
    {
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [param: global::System.Runtime.InteropServices.In]
        [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Get-only, and returned as a plain int rather than as a CURSOR_TYPE.
    /// </summary>
    int Cursor
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// AnsDock here, and LegendOrientation below, cross as their underlying integer values.
    /// </summary>
    global::Melmedex.Common.Interop.AnsCoreObjects.AnsDock Dock
    {
        [param: global::System.Runtime.InteropServices.In]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    global::Melmedex.Common.Interop.AnsCoreObjects.LegendOrientation Orientation
    {
        [param: global::System.Runtime.InteropServices.In]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    eAnsLegendSize Size
    {
        [param: global::System.Runtime.InteropServices.In]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    bool Movable
    {
        [param: global::System.Runtime.InteropServices.In]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    bool Editable
    {
        [param: global::System.Runtime.InteropServices.In]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// The handled flag is passed by ref, so a value the legend writes comes back to the caller. A
    /// bool in a COM interop method marshals as VARIANT_BOOL by default.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnMouseMove(short x, short y, ref bool vbHandled);

    /// <summary>
    /// Coordinates are short, so they are limited to -32768 through 32767. The button is a plain
    /// int.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnButtonDown(int button, short x, short y, ref bool vbHandled);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnDoubleClick(int button, short x, short y, ref bool vbHandled);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnButtonUp(int button, short x, short y, ref bool vbHandled);

    /// <summary>
    /// There is no handled flag here, so the caller gets nothing back from this call.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnMouseLeave(short x, short y);

    /// <summary>
    /// Width and height are int, unlike the short coordinates the mouse methods take.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnSize(int width, int height);

    /// <summary>
    /// Uses the same by-ref handled flag and short coordinates as the mouse methods.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnContextMenu(short x, short y, ref bool vbHandled);
}
