/*
 * Declares a COM enumerator of ANS_STATSTG records, which IWBStorage.EnumElements returns. Calls
 * go through the vtable in declaration order after IUnknown, so the members must not be reordered.
 * PreserveSig is not set, so a failing HRESULT from any member reaches the caller as an exception.
 */
namespace Melmedex.Common.Interop.AnsStorage {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("57329f7d-6d17-4ac8-b0be-9ac76a3499d8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBEnumSTATSTG {
        
        /// <summary>
        /// pAnsStatStgs is declared as one struct, so one record is marshalled back per call;
        /// puiNumFetched carries the count the callee reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Next(
                    [In()] uint uiNumToFetch, 
                    out Melmedex.Common.Interop.AnsStorage.ANS_STATSTG pAnsStatStgs, 
                    out uint puiNumFetched);
        
        /// <summary>
        /// RemoteNext has the same signature as Next and holds its own slot directly after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoteNext(
                    [In()] uint uiNumToFetch, 
                    out Melmedex.Common.Interop.AnsStorage.ANS_STATSTG pAnsStatStgs, 
                    out uint puiNumFetched);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Skip([In()] uint uiNumToSkip);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Reset();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsStorage.IWBEnumSTATSTG ppenum);
    }
}
