/*
 * Declares a COM enumerator over IABrShell objects in the Next, Skip, Reset and Clone pattern. As
 * an IUnknown-based interface it is bound by slot position, so the declaration order must stay as
 * it is.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("16581534-c0c0-4786-b564-d3d347d28333")]
    [ComImport]
    public interface IABrEnumShells
    {
        /// <summary>
        /// pcFetched holds the count the native side reports, and the loop ends when it signals no
        /// more items.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrShell piNext, out uint pcFetched);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] uint ulNum);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumShells pEnum);
    }
}
