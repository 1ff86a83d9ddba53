/*
 * Declares COM entry points that create or open a top-level IWBStorage from a name or a file path,
 * or that create a stream or a storage in global memory. Each result arrives through a ref
 * interface parameter, and the members bind by slot order after IUnknown.
 */
namespace Melmedex.Common.Interop.AnsStorage {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("0d3431a8-d86a-4c71-a014-f5498bc780e9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBStorageAPI {
        
        /// <summary>
        /// eMode is a combination of ANS_STGM_FLAGS values; the ref result must be initialized
        /// before the call, typically to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StgCreateAnsStorage(
                    [MarshalAs(UnmanagedType.BStr)] string bsName, 
                    Melmedex.Common.Interop.AnsStorage.ANS_STGM_FLAGS eMode, 
                    [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsStorage.IWBStorage ppIWBStorageItf);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StgOpenAnsStorage(
                    [MarshalAs(UnmanagedType.BStr)] string bsStorageFilePath, 
                    Melmedex.Common.Interop.AnsStorage.ANS_STGM_FLAGS eMode, 
                    [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsStorage.IWBStorage ppIWBStorageItf);
        
        /// <summary>
        /// Takes no mode, unlike CreateAnsStorageInGlobalMemory, which takes eOptions first and the
        /// result pointer second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CreateAnsStreamInGlobalMemory([MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsStorage.IWBStream ppGlobalMemoryIWBStreamItf);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CreateAnsStorageInGlobalMemory(
                    Melmedex.Common.Interop.AnsStorage.ANS_STGM_FLAGS eOptions, 
                    [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsStorage.IWBStorage ppGlobalMemoryIWBStorageItf);
    }
}
