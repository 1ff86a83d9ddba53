/*
 * Declares an enumerator over edge uses with the standard COM Next, Skip, Reset and Clone
 * sequence.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("77B5E730-5B20-4830-97E8-270CE1A5A3C9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrEnumEdgeUses
    {
        /// <summary>
        /// Each call hands back at most one edge use through piNext, and a pcFetched of zero
        /// signals that the sequence is exhausted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrEdgeUse piNext, out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumEdgeUses pEnum);
    }
}
