/*
 * Declares a vtable-bound COM enumerator over shells that has the same members, in the same order,
 * as the other enumerators in this namespace.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("334b1685-d7b8-42bf-a612-1612fea7b4e2"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrEnumShells
    {
        /// <summary>
        /// piNext receives at most one shell per call, and pcFetched below ulNum marks the end of
        /// the sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrShell piNext, out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumShells pEnum);
    }
}
