/*
 * Declares an IUnknown-based COM enumerator over B-rep objects, whose calls bind by declaration
 * order in the vtable rather than by DispId, so the members must stay in this order.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("22AEE830-5BED-4D4D-9EAC-B80A690EEEB4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrEnumBReps
    {
        /// <summary>
        /// Failing HRESULTs surface as exceptions but a short fetch does not, so the end of the
        /// sequence shows only as pcFetched below ulNum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrBRep piBRep, out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumBReps ppiEnumBReps);
    }
}
