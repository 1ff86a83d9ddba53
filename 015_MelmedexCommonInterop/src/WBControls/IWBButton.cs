/*
 * Declares a dual COM interface to a button control. Type, Name, ID and hWnd are read-only;
 * Visible, Caption, Enabled, Tag, Appearance and BorderStyle can be written; SetFocus and Refresh
 * are actions. Geometry comes back as IWBRect interfaces from ClientRect and WindowRect, and Font
 * is returned as IDispatch.
 */
namespace Melmedex.Common.Interop.WBControls;

using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("0dc717dd-81e8-4d69-ae71-7ee5422126d2")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IWBButton
{

    [DispId(1)]
    WindowType Type
    {
        [DispId(1)]
        get;
    }

    [DispId(2)]
    string Name
    {
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(3)]
    int ID
    {
        [DispId(3)]
        get;
    }

    [DispId(4)]
    bool Visible
    {
        [DispId(4)]
        get;
        [DispId(4)]
        [param: In]
        set;
    }

    [DispId(5)]
    string Caption
    {
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [DispId(5)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    [DispId(6)]
    bool Enabled
    {
        [DispId(6)]
        get;
        [DispId(6)]
        [param: In]
        set;
    }

    [DispId(7)]
    void SetFocus();

    [DispId(8)]
    void Refresh();

    /// <summary>
    /// Font has only a getter, and the font object returns as IDispatch, so its members are reached
    /// by late binding or a cast.
    /// </summary>
    [DispId(9)]
    object Font
    {
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    /// <summary>
    /// The native window handle is read-only and held in an IntPtr.
    /// </summary>
    [DispId(10)]
    IntPtr hWnd
    {
        [DispId(10)]
        get;
    }

    /// <summary>
    /// UnmanagedType.Struct marshals this as a VARIANT, so any value a VARIANT can hold passes in
    /// both directions.
    /// </summary>
    [DispId(11)]
    object Tag
    {
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Struct)]
        get;
        [DispId(11)]
        [param: In]
        [param: MarshalAs(UnmanagedType.Struct)]
        set;
    }

    [DispId(12)]
    AppearanceStyle Appearance
    {
        [DispId(12)]
        get;
        [DispId(12)]
        [param: In]
        set;
    }

    [DispId(13)]
    BorderStyle BorderStyle
    {
        [DispId(13)]
        get;
        [DispId(13)]
        [param: In]
        set;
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

}
