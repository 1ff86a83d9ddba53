/*
 * Declares a COM enumerator over IABrVertex objects in the Next, Skip, Reset and Clone form. Only
 * its IUnknown vtable binds it, so these members must keep their declared order.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("740e9459-ced7-4fd5-93e1-92d4198c21b5")]
    [ComImport]
    public interface IABrEnumVertices
    {
        /// <summary>
        /// pcFetched receives the reported count, which callers use to tell when the vertices run
        /// out.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrVertex piNext, out uint pcFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint ulNum);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumVertices pEnum);
    }
}
