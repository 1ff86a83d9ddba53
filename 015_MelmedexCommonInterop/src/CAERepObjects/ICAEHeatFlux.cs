/*
 * Declares an IUnknown-based COM interface with a BSTR Scoping property at zero-based vtable slots
 * 3 and 4 and getScalar at slot 5, which returns an ICAEBCScalar interface pointer. The order of
 * attributes on each member has no effect on the layout.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("f05771c5-efb0-4905-95b7-e3341cfce64a"), ComImport]
    public interface ICAEHeatFlux
    {
        [DispId(1)]
        string Scoping { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEBCScalar getScalar();
    }
}
