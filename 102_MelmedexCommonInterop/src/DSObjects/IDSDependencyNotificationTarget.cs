/*
 * Declares a COM interface for objects that take part in dependency notification. One call
 * receives an IDSListWrapper, so its results come back through that list rather than a return
 * value. The other call receives a source id and a property id as unsigned integers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.DSObjects {


    [Guid("e211b5d8-25a8-4bf9-8506-64c04a4b04f2")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSDependencyNotificationTarget {
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getObjectsUpstream([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pDependencyObjs);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void receiveObjectNotification(uint idSource, uint idProperty);
    }
}
