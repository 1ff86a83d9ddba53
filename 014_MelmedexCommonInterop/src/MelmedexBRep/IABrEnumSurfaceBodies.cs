/*
 * Walks native surface bodies using Next, Skip, Reset and Clone. Calls resolve by vtable slot in
 * declaration order, so members must stay where they are.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("e54b13d3-7bb9-4dda-a103-bb2c8261db55")]
public interface IABrEnumSurfaceBodies
{
    /// <summary>
    /// The fetched body lands in piNext and pcFetched counts what was returned; errors surface as
    /// exceptions.
    /// </summary>
    [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
    void Next([In]
         uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrSurfaceBody piNext, out uint pcFetched);

    [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
    void Skip([In]
         uint ulNum);

    [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
    void Reset();

    [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
    void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumSurfaceBodies pEnum);
}
