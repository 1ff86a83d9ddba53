/*
 * Declares a dual COM interface that links an event on one IDispatch object to a named function,
 * passing strings as BSTR and objects as IDispatch pointers; a caller attaches with connect or
 * connect2 and detaches with disconnect.
 */
namespace Melmedex.Common.Interop.WBControls;

using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("d1933c12-94b7-444e-a962-b95a78036bce")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IEventCallback
{

    [DispId(1)]
    void connect([MarshalAs(UnmanagedType.IDispatch)] object pDisp, [MarshalAs(UnmanagedType.BStr)] string sourceEventName, [MarshalAs(UnmanagedType.IDispatch)] object pDoc, [MarshalAs(UnmanagedType.BStr)] string bsFuncName);

    [DispId(2)]
    void disconnect();

    [DispId(3)]
    IWBEventSinks EventSinks
    {
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Takes the same arguments as connect, plus a class id string that sits between the event name
    /// and the document object.
    /// </summary>
    [DispId(4)]
    void connect2([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In, MarshalAs(UnmanagedType.BStr)] string sourceEventName, [In, MarshalAs(UnmanagedType.BStr)] string sourceClsid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDoc, [In, MarshalAs(UnmanagedType.BStr)] string bsFuncName);

}
