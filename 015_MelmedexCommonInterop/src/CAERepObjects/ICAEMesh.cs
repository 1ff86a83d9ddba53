/*
 * Declares the managed view of a COM mesh that exposes read-only body and part ids. Because it is
 * a dual interface, it can be called through the vtable or late-bound through IDispatch using
 * DispIds 1 and 2.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [Guid("82e6fca3-3091-4b55-8b08-56fa224b4695")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICAEMesh
    {
        [DispId(1)]
        int BodyId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        int PartId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
    }
}
