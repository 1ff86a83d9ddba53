/*
 * Imports a creatable COM class implementing IWBListViewListener, which is the interface type of
 * the driver's ListViewListener property. LoadDisplay pairs an int id with an object passed as an
 * IDispatch pointer. UpdateListView and ClearListView take no arguments and are forwarded as they
 * are.
 */
namespace Melmedex.Common.Interop.WBGUIDriver
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [TypeLibType(((short)(2)))]
    [Guid("74fe741e-d467-4670-bfae-acbda93c8d50")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _WBListViewListenerClass : IWBListViewListener
    {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadDisplay([In()] int id, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UpdateListView();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearListView();
    }
}
