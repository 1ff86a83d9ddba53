/*
 * Declares a COM random-access stream that extends IWBSequentialStream with seek, size, copy,
 * commit and revert, region locks, status, cloning and BSTR reads and writes. Read and Write are
 * redeclared with new because .NET interop does not place inherited interface methods in the
 * derived vtable; without them Seek would take Read's slot. All members bind by declaration order,
 * and the DispId values play no part in these IUnknown-based calls.
 */
namespace Melmedex.Common.Interop.AnsStorage {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("80d098ce-e7d7-49e6-8150-ce61f480e92b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBStream : Melmedex.Common.Interop.AnsStorage.IWBSequentialStream {
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Read(
                    System.IntPtr pBuffer, 
                    uint uiNumBytesToRead, 
                    ref uint puiNumBytesActuallyRead);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Write(
                    System.IntPtr pBuffer, 
                    uint uiNumBytesToWrite, 
                    ref uint puiNumBytesActuallyWritten);
        
        /// <summary>
        /// llMove is signed, so it can be negative relative to eOrigin; the resulting position
        /// comes back in pullNewPosition, which the caller must initialize because it is ref.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Seek(
                    long llMove, 
                    Melmedex.Common.Interop.AnsStorage.ANS_STREAM_SEEK eOrigin, 
                    ref ulong pullNewPosition);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetSize(long llNewSize);
        
        /// <summary>
        /// ullNumBytesToCopy is unsigned; the read and written counts come back separately through
        /// the two ref parameters.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CopyTo(
                    [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsStorage.IWBStream pIWBStreamItf, 
                    ulong ullNumBytesToCopy, 
                    ref ulong pullBytesRead, 
                    ref ulong pullBytesWritten);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Commit(Melmedex.Common.Interop.AnsStorage.ANS_STGCOMMIT_FLAGS eOptions);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Revert();
        
        /// <summary>
        /// Offset and length are unsigned 64-bit values; eOptions takes an ANS_LOCKTYPE_FLAGS
        /// value.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LockRegion(
                    ulong ullByteOffset, 
                    ulong ullNumBytesToLock, 
                    Melmedex.Common.Interop.AnsStorage.ANS_LOCKTYPE_FLAGS eOptions);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UnlockRegion(
                    ulong ullByteOffset, 
                    ulong ullNumBytesToUnlock, 
                    Melmedex.Common.Interop.AnsStorage.ANS_LOCKTYPE_FLAGS eOptions);
        
        /// <summary>
        /// Fills the same ANS_STATSTG layout that IWBStorage.Stat uses.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Stat(
                    ref Melmedex.Common.Interop.AnsStorage.ANS_STATSTG pAns_StatStg, 
                    Melmedex.Common.Interop.AnsStorage.ANS_STGSTAT_FLAGS eOptions);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clone([MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsStorage.IWBStream ppClonedIWBStream);
        
        /// <summary>
        /// The managed string is converted to a BSTR for the call; ReadBSTR receives one back by
        /// ref.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void WriteBSTR([MarshalAs(UnmanagedType.BStr)] string bsStringToWrite);
        
        /// <summary>
        /// bsStringRead is ref, so the caller passes an initial string (null allowed) and gets back
        /// the result converted from a BSTR.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReadBSTR([MarshalAs(UnmanagedType.BStr)] ref string bsStringRead);
    }
}
