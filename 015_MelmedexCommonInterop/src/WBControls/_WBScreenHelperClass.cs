/*
 * Wraps a native screen helper object as a COM-imported, creatable class whose extern members are
 * forwarded by interop with no managed body. Every member is a read-only getter, so the class only
 * reports values and cannot change them. The window handle and the two rectangles are fetched from
 * the native object on each read, and the six integer metrics are likewise read fresh on every
 * access, so no value is cached on the managed side. A failing HRESULT from any getter surfaces as
 * a managed exception.
 */
namespace Melmedex.Common.Interop.WBControls;

[System.Diagnostics.CodeAnalysis.SuppressMessage("Sonarqube", "S101: Rename this class to match the pascal case naming rule.", Justification = "Needed for interoperability.")]
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("e4df66cf-c2f5-4206-a004-5fbfa439c500")]
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
public class _WBScreenHelperClass : IWBScreenHelper {
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern nint hWnd {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        get;
    }

    [System.Runtime.InteropServices.DispId(2)]
    public virtual extern IWBRect ClientRect {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(3)]
    public virtual extern IWBRect WindowRect {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(4)]
    public virtual extern int Width {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5)]
    public virtual extern int Height {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        get;
    }

    [System.Runtime.InteropServices.DispId(6)]
    public virtual extern int AvailWidth {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        get;
    }

    [System.Runtime.InteropServices.DispId(7)]
    public virtual extern int AvailHeight {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        get;
    }

    [System.Runtime.InteropServices.DispId(8)]
    public virtual extern int TwipsPerPixelX {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        get;
    }

    [System.Runtime.InteropServices.DispId(9)]
    public virtual extern int TwipsPerPixelY {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        get;
    }
}
