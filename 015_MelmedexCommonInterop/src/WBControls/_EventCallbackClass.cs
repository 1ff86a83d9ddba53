/*
 * Declares the creatable COM coclass behind IEventCallback, and the runtime forwards its extern
 * members to the COM object made from the class Guid.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("A211CB10-E9CF-431e-B629-347491F094D9"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _EventCallbackClass : IEventCallback
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void connect([MarshalAs(UnmanagedType.IDispatch)] object pDisp, [MarshalAs(UnmanagedType.BStr)] string sourceEventName, [MarshalAs(UnmanagedType.IDispatch)] object pDoc, [MarshalAs(UnmanagedType.BStr)] string bsFuncName);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void disconnect();

        [DispId(3)]
        public extern virtual IWBEventSinks EventSinks { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// connect2 takes the same arguments as connect, plus a source CLSID string between the
        /// event name and the document object. Both methods pass the source and the document as
        /// IDispatch and pass the names as BSTRs.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void connect2([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In, MarshalAs(UnmanagedType.BStr)] string sourceEventName, [In, MarshalAs(UnmanagedType.BStr)] string sourceClsid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDoc, [In, MarshalAs(UnmanagedType.BStr)] string bsFuncName);
    }
}
