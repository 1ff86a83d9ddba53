/*
 * Declares the managed view of a COM layered-section object that holds a read-write scoping string
 * and a reference coordinate system id. Calls go through IUnknown vtable slots in declaration
 * order: Scoping's get and set first, then RefCoordSysId's. Any reordering misroutes them.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [Guid("89850fb1-0bf4-4a86-91ca-14be8ddf407d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAELayeredSection
    {
        [DispId(1)]
        string Scoping
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The id is an unsigned 32-bit value that passes through without conversion.
        /// </summary>
        [DispId(2)]
        uint RefCoordSysId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }
    }
}
