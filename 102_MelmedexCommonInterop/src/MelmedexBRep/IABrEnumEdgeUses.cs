/*
 * Declares a COM enumerator over IABrEdgeUse objects that follows the Next, Skip, Reset and Clone
 * convention. It is IUnknown-based, so it is bound only through its vtable and its declaration
 * order fixes each slot.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("a6b8a575-7424-4660-b6ec-b5618ae21834"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumEdgeUses
    {
        /// <summary>
        /// Callers read pcFetched to learn how many items Next delivered.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrEdgeUse piNext, out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumEdgeUses pEnum);
    }
}
