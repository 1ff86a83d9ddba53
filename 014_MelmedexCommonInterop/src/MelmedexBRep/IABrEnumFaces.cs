/*
 * Enumerates native faces through Next, Skip, Reset and Clone. Because binding is by vtable
 * position, the order of these declarations must not change.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("62be0e7f-2876-43b0-9fb2-63fb81fd94d8")]
public interface IABrEnumFaces
{
    /// <summary>
    /// Check pcFetched before using piNext, as it reports how many faces were fetched; errors throw
    /// rather than return codes.
    /// </summary>
    [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
    void Next([In]
         uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrFace piNext, out uint pcFetched);
    [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
    void Skip([In]
         uint ulNum);
    [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
    void Reset();
    [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
    void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumFaces pEnum);
}
