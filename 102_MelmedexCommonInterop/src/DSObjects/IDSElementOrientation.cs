/*
 * Accesses solved element orientations of a native object over COM, reached through IUnknown under
 * its GUID. It also exposes the object's suppression flag, an IDispatch orientation rep object and
 * a cleanup call taking a one-byte flag.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.DSObjects {


    [Guid("1d835ae2-d0b0-4105-aa9a-fddaa33bdbab")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSElementOrientation {
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        /// <summary>
        /// Both raw-buffer methods are hidden from IntelliSense and receive IntPtr values passed
        /// through unchanged. The caller must supply unmanaged memory of the right size and read
        /// the results back from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void getSolvedElementOrientationsByElmList([In()] [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper ElmtIdList, [Out()] IntPtr anglesZXY);
        
        /// <summary>
        /// numElms is returned in the same call that fills the buffers, so the buffers must already
        /// be large enough before the count is known.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void getSolvedElementOrientations(out uint numElms, [Out()] IntPtr nodeIdList, [Out()] IntPtr anglesZXY, [Out()] IntPtr centroidXYZ);
        
        /// <summary>
        /// Returned as IDispatch, so the object can be used through late binding as well as by
        /// casting to a specific interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getElementOrientationRep([MarshalAs(UnmanagedType.IDispatch)] ref object ppElementOrientationRepDisp);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void cleanOrientationMaps(sbyte CleanAll);
    }
}
