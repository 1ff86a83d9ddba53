/*
 * Declares an IUnknown-based COM interface with one read/write string property, Scoping, marshaled
 * as a BSTR in both directions. Calls bind through the vtable, so the DispId has no effect on
 * them.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("7b8ec972-9375-4324-aefa-984c170e1656"), ComImport]
    public interface ICAEGeneralAxisymmetricRep
    {
        [DispId(1)]
        string Scoping { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
