/*
 * Declares an assembly enumerator built on the standard COM Next/Skip/Reset/Clone pattern and
 * called through vtable slots in declaration order.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With InterfaceIsIUnknown there is no IDispatch, so the DispIds play no part in binding.
    /// </summary>
    [ComImport, Guid("74426ae2-2438-4d72-9abc-507acd6133e6"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumAssemblies
    {
        /// <summary>
        /// The out parameter holds a single interface. Check pcFetched before using piAsm.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IPmAssembly piAsm, out uint pcFetched);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] uint ulNum);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumAssemblies pEnumAssemblies);
    }
}
