/*
 * Wraps a native BRep enumerator that follows the COM Next, Skip, Reset and Clone pattern. Being
 * IUnknown-based, it binds by vtable position, so declaration order must match the native layout.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("d9e5eb19-378d-4b8b-b89b-c70af1388ec4")]
public interface IABrEnumBReps
{
    /// <summary>
    /// The fetched BRep lands in one out reference and pcFetched reports how many came back; since
    /// PreserveSig is absent, a failing HRESULT throws.
    /// </summary>
    [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
    void Next([In]
         uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrBRep piBRep, out uint pcFetched);
    [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
    void Skip([In]
         uint ulNum);
    [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
    void Reset();
    [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
    void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumBReps ppiEnumBReps);
}
