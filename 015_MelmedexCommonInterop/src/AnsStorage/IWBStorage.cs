/*
 * Declares a COM container of named streams and sub-storages. The Create and Open methods return
 * new IWBStream or IWBStorage pointers through ref parameters, EnumElements returns an
 * IWBEnumSTATSTG, and Stat fills an ANS_STATSTG. Members bind by vtable slot in declaration order
 * after IUnknown, and every name crosses as a BSTR. Because the methods return void, a failing
 * HRESULT becomes an exception and success codes are never seen.
 */
namespace Melmedex.Common.Interop.AnsStorage {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("6ce6581f-b364-42b8-8803-fe9b2f6ad3a4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBStorage {
        
        /// <summary>
        /// ppIWBStreamItf is ref, not out, so the caller must assign it before the call (null is
        /// allowed); whatever the callee stores there is marshalled back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CreateAnsStream(
                    [MarshalAs(UnmanagedType.BStr)] string bsStreamName, 
                    Melmedex.Common.Interop.AnsStorage.ANS_STGM_FLAGS eOptions, 
                    [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsStorage.IWBStream ppIWBStreamItf);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenAnsStream(
                    [MarshalAs(UnmanagedType.BStr)] string bsStreamName, 
                    Melmedex.Common.Interop.AnsStorage.ANS_STGM_FLAGS eOptions, 
                    [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsStorage.IWBStream ppIWBStreamItf);
        
        /// <summary>
        /// eOptions is a combination of ANS_STGM_FLAGS values, e.g.
        /// ANS_STGM_READWRITE|ANS_STGM_SHARE_EXCLUSIVE|ANS_STGM_CREATE = 4114.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CreateAnsStorage(
                    [MarshalAs(UnmanagedType.BStr)] string bsSubStorageName, 
                    Melmedex.Common.Interop.AnsStorage.ANS_STGM_FLAGS eOptions, 
                    [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsStorage.IWBStorage ppIWBStorageItf);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenAnsStorage(
                    [MarshalAs(UnmanagedType.BStr)] string bsSubStorageName, 
                    Melmedex.Common.Interop.AnsStorage.ANS_STGM_FLAGS eOptions, 
                    [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsStorage.IWBStorage ppIWBStorageItf);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CopyTo(
                    [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsStorage.IWBStorage ppDestIWBStorageItf);
        
        /// <summary>
        /// eOptions chooses move, copy or shallow copy; leaving it at 0 selects ANS_STGMOVE_MOVE.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MoveElementTo(
                    [MarshalAs(UnmanagedType.BStr)] string bsElementName, 
                    [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsStorage.IWBStorage pDestIWBStorageItf, 
                    [MarshalAs(UnmanagedType.BStr)] string bsNewElementName, 
                    Melmedex.Common.Interop.AnsStorage.ANS_STGMOVE_FLAGS eOptions);
        
        /// <summary>
        /// eOptions may OR several commit bits together; ANS_STGC_DEFAULT is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Commit(Melmedex.Common.Interop.AnsStorage.ANS_STGCOMMIT_FLAGS eOptions);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Revert();
        
        /// <summary>
        /// Each record from the returned enumerator has the same ANS_STATSTG layout that Stat
        /// fills.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnumElements([MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsStorage.IWBEnumSTATSTG ppIWBEnumSTATSTG);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DestroyElement([MarshalAs(UnmanagedType.BStr)] string bsElementName);
        
        /// <summary>
        /// pAns_StatStg is ref, so the caller passes an initialized struct that is marshalled in
        /// and back, with bsName crossing as a BSTR both ways.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Stat(
                    ref Melmedex.Common.Interop.AnsStorage.ANS_STATSTG pAns_StatStg, 
                    Melmedex.Common.Interop.AnsStorage.ANS_STGSTAT_FLAGS eOptions);
    }
}
