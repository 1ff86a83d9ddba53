/*
 * Declares a COM interface for raw byte reads and writes through unmanaged buffers; IWBStream
 * redeclares both methods.
 */
namespace Melmedex.Common.Interop.AnsStorage {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("281e284e-9361-4016-b373-799f450c09eb")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBSequentialStream {
        
        /// <summary>
        /// pBuffer must point to at least uiNumBytesToRead bytes that do not move during the call,
        /// e.g. a Marshal.AllocHGlobal(4096) block read with a count of 4096.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Read(
                    System.IntPtr pBuffer, 
                    uint uiNumBytesToRead, 
                    ref uint puiNumBytesActuallyRead);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Write(
                    System.IntPtr pBuffer, 
                    uint uiNumBytesToWrite, 
                    ref uint puiNumBytesActuallyWritten);
    }
}
