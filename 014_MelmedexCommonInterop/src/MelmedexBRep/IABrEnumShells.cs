/*
 * Steps through native shells with the standard enumerator members. As an IUnknown-only interface,
 * the order declared here must match the native vtable.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("9f7dde79-a24c-4226-bb1b-51604d9f6aed")]
public interface IABrEnumShells
{
    /// <summary>
    /// Read pcFetched to learn whether piNext holds a shell; failing calls throw because signatures
    /// are not preserved.
    /// </summary>
    [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
    void Next([In]
         uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrShell piNext, out uint pcFetched);

    [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
    void Skip([In]
         uint ulNum);

    [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
    void Reset();

    [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
    void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumShells pEnum);
}
