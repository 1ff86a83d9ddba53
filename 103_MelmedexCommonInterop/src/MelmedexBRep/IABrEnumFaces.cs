/*
 * Declares a COM enumerator over faces following the IEnum pattern, bound through the vtable
 * rather than through IDispatch.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("7eac1286-5d31-400e-9bf4-7c5529b4da10"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrEnumFaces
    {
        /// <summary>
        /// The signature does not preserve the HRESULT, so the end is detected through pcFetched
        /// rather than through a return value or an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrFace piNext, out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumFaces pEnum);
    }
}
