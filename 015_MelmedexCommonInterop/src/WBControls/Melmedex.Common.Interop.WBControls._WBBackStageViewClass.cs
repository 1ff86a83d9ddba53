/*
 * Exposes a creatable COM class to managed code, forwarding every extern member through
 * IWBBackStageView to the COM object created from this Guid. CreateWnd receives a parent IntPtr, a
 * visibility flag and four ints for position and size. LoadControl takes a BSTR and an IDispatch
 * object and returns another IDispatch object. The properties read or set values on the same COM
 * object, and hWnd and ControlUnknown have only getters.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("6e96c41c-192e-4d31-a301-ca99b7a119d6")]
    public class _WBBackStageViewClass : IWBBackStageView
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern void CreateWnd([param: In] IntPtr hWndParent, [param: In] bool bVisible, [param: In] int left, [param: In] int top, [param: In] int width, [param: In] int height);
        /// <summary>
        /// The second argument must be exposable as IDispatch; the result arrives as a runtime
        /// callable wrapper over an IDispatch pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object LoadControl([param: In, MarshalAs(UnmanagedType.BStr)] string controlStr, [param: In, MarshalAs(UnmanagedType.IDispatch)] object pIBrowserUIHandler);

        [DispId(3)]
        public virtual extern bool Visible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In] set; }

        [DispId(4)]
        public virtual extern IntPtr hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; }

        /// <summary>
        /// ControlUnknown is returned as IUnknown, unlike LoadControl's IDispatch result, so
        /// casting it to a COM interface performs a QueryInterface on the object.
        /// </summary>
        [DispId(5)]
        public virtual extern object ControlUnknown { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }

        [DispId(6)]
        public virtual extern int Id { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [param: In] set; }

        [DispId(7)]
        public virtual extern bool WaitForTheControlToLoad { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [param: In] set; }
    }
}
