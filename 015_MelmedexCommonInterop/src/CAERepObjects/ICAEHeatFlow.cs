/*
 * Declares an IUnknown-based COM interface with a BSTR Scoping property and getScalar, which
 * returns an ICAEBCScalar interface pointer. A cast to this type succeeds only if the object
 * answers this GUID, even where another interface has identical members.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("68fafc6b-dcbd-4118-a734-7c56be5e1f1c"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ICAEHeatFlow
    {
        [DispId(1)]
        string Scoping { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEBCScalar getScalar();
    }
}
