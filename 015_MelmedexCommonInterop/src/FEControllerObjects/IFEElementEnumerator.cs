/*
 * Declares the COM dual interface for walking elements: Reset rewinds the walk, and Next hands
 * back an element as an interface pointer.
 */
namespace Melmedex.Common.Interop.FEControllerObjects;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

[ComImport, Guid("8e8c82cd-cc14-4826-8d70-8a03568abe47"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IFEElementEnumerator
{
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void Reset();

    /// <summary>
    /// Each read of Next is a call into the COM object rather than a cached field, so keep the
    /// result instead of reading the property again.
    /// </summary>
    [DispId(2)]
    IFEElement Next {[DispId(2)][return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
}
