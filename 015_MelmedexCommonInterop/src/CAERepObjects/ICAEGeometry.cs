/*
 * Declares a dual COM interface with two read-only integers, BodyId and PartId. Because the
 * interface is dual, it can be called through the vtable or late-bound through IDispatch, where
 * DispIds 1 and 2 select the getters.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("962e20df-2a51-48f4-853c-f6f97282afc7"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface ICAEGeometry
    {
        [DispId(1)]
        int BodyId { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        int PartId { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
