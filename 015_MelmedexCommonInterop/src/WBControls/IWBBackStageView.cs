/*
 * Declares a dual COM interface for a child window that hosts a control. CreateWnd takes a parent
 * handle, an initial visibility and a position and size, and LoadControl loads a control from a
 * string together with an IDispatch handler object. Visible, hWnd and ControlUnknown expose the
 * window and its control.
 */
namespace Melmedex.Common.Interop.WBControls;

using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("eee6cbeb-3b4d-4c24-b708-8a6aacc16736")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IWBBackStageView
{

    // Methods:
    [DispId(1)]
    void CreateWnd([In] IntPtr hWndParent, [In] bool bVisible, [In] int left, [In] int top, [In] int width, [In] int height);

    /// <summary>
    /// The loaded control comes back as an IDispatch object.
    /// </summary>
    [DispId(2)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object LoadControl([In, MarshalAs(UnmanagedType.BStr)] string controlStr, [In, MarshalAs(UnmanagedType.IDispatch)] object pIBrowserUIHandler);


    // Properties:
    [DispId(3)]
    bool Visible
    {
        [DispId(3)]
        get;
        [DispId(3)]
        [param: In]
        set;
    }

    [DispId(4)]
    IntPtr hWnd
    {
        [DispId(4)]
        get;
    }

    /// <summary>
    /// Returned as a bare IUnknown, so callers cast it to the interface they need.
    /// </summary>
    [DispId(5)]
    object ControlUnknown
    {
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        get;
    }

    [DispId(6)]
    int Id
    {
        [DispId(6)]
        get;
        [DispId(6)]
        [param: In]
        set;
    }

    [DispId(7)]
    bool WaitForTheControlToLoad
    {
        [DispId(7)]
        get;
        [DispId(7)]
        [param: In]
        set;
    }

}
