/*
 * Declares a dual COM interface for a window that hosts a control loaded by name. A caller loads a
 * control with LoadControl, then reads or replaces it through Control, and sizes and places the
 * window through DisplayWidth, DisplayHeight and Move. ClientRect and WindowRect return IWBRect
 * interfaces, and hWnd and Parent carry window handles as IntPtr values.
 */
namespace Melmedex.Common.Interop.WBControls;

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

[ComImport]
[Guid("2537ebce-0329-480d-acc0-98521dedeee6")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IWBAXControlWnd
{

    /// <summary>
    /// The flag is an int rather than a bool, so whatever value is given goes to the COM method
    /// unchanged.
    /// </summary>
    [DispId(1)]
    void Show(int bShow);

    [DispId(2)]
    void LoadControl([MarshalAs(UnmanagedType.BStr)] string bsControlName);

    [DispId(3)]
    int DisplayMode
    {
        [DispId(3)]
        get;
        [DispId(3)]
        [param: In]
        set;
    }

    /// <summary>
    /// Both accessors marshal the control as an IDispatch pointer, so it is reached through late
    /// binding unless cast to a known interface.
    /// </summary>
    [DispId(4)]
    object Control
    {
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
        [DispId(4)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IDispatch)]
        set;
    }

    [DispId(5)]
    void Move(int x, int y);

    [DispId(6)]
    int DisplayWidth
    {
        [DispId(6)]
        get;
        [DispId(6)]
        [param: In]
        set;
    }

    [DispId(7)]
    int DisplayHeight
    {
        [DispId(7)]
        get;
        [DispId(7)]
        [param: In]
        set;
    }

    /// <summary>
    /// EditorBrowsable(Never) hides this from IntelliSense, but it can still be called; the colour
    /// travels as a raw pointer-sized value.
    /// </summary>
    [DispId(8)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    IntPtr BackColor
    {
        [DispId(8)]
        get;
        [DispId(8)]
        [param: In]
        set;
    }

    [DispId(9)]
    int BorderWidth
    {
        [DispId(9)]
        get;
        [DispId(9)]
        [param: In]
        set;
    }

    [DispId(10)]
    bool IsVisible
    {
        [DispId(10)]
        get;
    }

    /// <summary>
    /// The parent is a window handle held in an IntPtr, and the setter passes it as given.
    /// </summary>
    [DispId(11)]
    IntPtr Parent
    {
        [DispId(11)]
        get;
        [DispId(11)]
        [param: In]
        set;
    }

    [DispId(12)]
    int HandlesVisible
    {
        [DispId(12)]
        get;
        [DispId(12)]
        [param: In]
        set;
    }

    [DispId(13)]
    IntPtr hWnd
    {
        [DispId(13)]
        get;
    }

    [DispId(14)]
    IWBRect ClientRect
    {
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    [DispId(15)]
    IWBRect WindowRect
    {
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    [DispId(16)]
    int CalloutWidth
    {
        [DispId(16)]
        get;
        [DispId(16)]
        [param: In]
        set;
    }

    [DispId(17)]
    int CalloutOffset
    {
        [DispId(17)]
        get;
        [DispId(17)]
        [param: In]
        set;
    }

    [DispId(18)]
    void Destroy();

    /// <summary>
    /// A managed bool on a COM interface is marshaled by default as a VARIANT_BOOL, and here it is
    /// input only.
    /// </summary>
    [DispId(19)]
    void RestrainResizeToParent([In] bool pVal);

    [DispId(20)]
    bool FixedSizeAndPosition
    {
        [DispId(20)]
        get;
        [DispId(20)]
        [param: In]
        set;
    }

    /// <summary>
    /// Like Control, this property is marshaled as IDispatch in both directions.
    /// </summary>
    [DispId(21)]
    object ExternalDispatch
    {
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
        [DispId(21)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IDispatch)]
        set;
    }

}
