/*
 * Declares a COM enumerator over IABrFaceUse objects in the standard Next, Skip, Reset and Clone
 * form. It is reached through its IUnknown vtable alone, so the order of the declarations below
 * must stay fixed.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("ea4c2d9e-9837-4620-99b5-2c3258ce8e0d"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumFaceUses
    {
        /// <summary>
        /// pcFetched reports how many items the native side fetched, and callers rely on it to
        /// stop.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrFaceUse piNext, out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumFaceUses pEnum);
    }
}
