/*
 * A COM interface reached only through its IUnknown vtable, with no IDispatch. Calls bind by slot
 * position, so the three methods must stay in their declared order.
 */
namespace Melmedex.Common.Interop.DSGStream {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [Guid("687F5C40-1E6B-411d-83B9-456A35DDCC78"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IAIPGStream3DItf
    {
        /// <summary>
        /// Both arguments are marshaled as IDispatch pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetAIPView([In, MarshalAs(UnmanagedType.IDispatch)] object pViewDisp, [In, MarshalAs(UnmanagedType.IDispatch)] object pInteractionEventsDisp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetRelativeTo([In] int relativeTo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetCompressorDlgCaption([In, MarshalAs(UnmanagedType.BStr)] string bsCaption);
    }
}
