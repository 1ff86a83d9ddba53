/*
 * Declares a COM enumerator over vertices with the same Next, Skip, Reset and Clone shape as the
 * other enumerators here.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("ec7f50ee-699c-476b-86aa-294c51c475f7")]
    public interface IABrEnumVertices
    {
        /// <summary>
        /// Each Next call returns at most one vertex in piNext and reports the delivered count in
        /// pcFetched, which is zero at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrVertex piNext, out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumVertices pEnum);
    }
}
