/*
 * Declares a COM enumerator over IABrBRep objects in the Next, Skip, Reset and Clone pattern.
 * Because it derives from IUnknown, it is bound only through its vtable and its member order must
 * not change.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("eb5f3f1d-a575-446b-a643-3760ceb03b97"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumBReps
    {
        /// <summary>
        /// pcFetched receives the number of items the native side reports, and callers check it to
        /// detect the end.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrBRep piBRep, out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumBReps ppiEnumBReps);
    }
}
