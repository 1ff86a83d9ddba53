/*
 * Lets managed code step through native vertices with Next, Skip, Reset and Clone. Each call
 * resolves by vtable slot in declaration order, not by DispId.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("66043250-bc4a-4e23-9908-25681c2b5af9")]
public interface IABrEnumVertices
{
    /// <summary>
    /// pcFetched reports how many vertices came back into piNext; a failing call throws rather than
    /// returning a code.
    /// </summary>
    [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
    void Next([In]
         uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrVertex piNext, out uint pcFetched);

    [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
    void Skip([In]
         uint ulNum);

    [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
    void Reset();

    [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
    void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumVertices pEnum);
}
