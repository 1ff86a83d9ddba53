/*
 * Lets managed code walk native face uses with the standard COM enumerator members. The interface
 * is IUnknown-only, so the declared order defines which native slot each call hits.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("eddfc74d-6b95-4e67-b5ba-d272fd16a9a5")]
public interface IABrEnumFaceUses
{
    /// <summary>
    /// One face use is delivered through piNext, with pcFetched giving the fetched count; a failure
    /// HRESULT surfaces as an exception.
    /// </summary>
    [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
    void Next([In]
         uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrFaceUse piNext, out uint pcFetched);

    [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
    void Skip([In]
         uint ulNum);

    [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
    void Reset();

    [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
    void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumFaceUses pEnum);
}
