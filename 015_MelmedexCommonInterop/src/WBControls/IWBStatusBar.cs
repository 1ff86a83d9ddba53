/*
 * Declares the COM dual interface that managed code uses to read a native status bar. It exposes
 * the bar's pane collection, its size and window handle, its two rectangles and a double-click
 * delegate object, and every member is read-only. Each getter is an InternalCall stub, so the
 * runtime forwards the call to the native object through its vtable. Late-bound callers reach the
 * same members by their DispId numbers. Panes is the entry point to IWBStatusBarPanes, which in
 * turn yields IWBStatusBarPane objects.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.WBControls;

/// <summary>
/// The Guid is the interface ID used when a COM object is cast to this type, and a mismatch with
/// the native one makes the cast fail. Members must stay in this order, because declaration order
/// fixes the vtable slots a dual interface is called through.
/// </summary>
[System.Runtime.InteropServices.GuidAttribute("d74dceeb-7953-4476-ae63-8e2910977323")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
[global::System.Runtime.InteropServices.ComImport()]
public interface IWBStatusBar
{
    
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    IWBStatusBarPanes Panes
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    int Height
    {
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
    
    /// <summary>
    /// Typed as nint so the handle is pointer-sized in both 32-bit and 64-bit processes.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    nint hWnd
    {
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    IWBRect ClientRect
    {
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    IWBRect WindowRect
    {
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    /// <summary>
    /// The getter returns an interface pointer wrapped for managed use. With no setter here,
    /// callers work through the returned delegate object rather than assigning a new one.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDoubleClick
    {
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
}
#pragma warning restore CS1591
