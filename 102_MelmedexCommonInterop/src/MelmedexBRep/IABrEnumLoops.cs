/*
 * Declares a COM enumerator over IABrLoop objects with Next, Skip, Reset and Clone. It derives
 * from IUnknown, so the vtable order of these four declarations is what links each call.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("355a43b6-56e0-4d8a-92ef-d3e4ae28a112"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IABrEnumLoops
    {
        /// <summary>
        /// Callers check pcFetched after each call, because piNext only carries meaning when items
        /// were reported.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrLoop piNext, out uint pcFetched);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] uint ulNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumLoops pEnum);
    }
}
