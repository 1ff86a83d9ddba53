/*
 * Declares a managed binding to a native COM dual interface, identified by the GUID below, that
 * exposes only a settable name, a read-only integer type code and a read-only host object. Casting
 * a COM object's wrapper to it makes the runtime query for this ID; calls then go through the
 * vtable in declaration order or by DispId through IDispatch.
 */
namespace Melmedex.Common.Interop.branoTor
{
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("DFD1DBF4-B7A1-46AD-BCEC-B012212AB74E")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IFClientBMPeriodicSurf
    {
        [System.Runtime.InteropServices.DispId(1)]
        string Name
        {
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        [System.Runtime.InteropServices.DispId(101)]
        int FeatureType
        {
            [System.Runtime.InteropServices.DispId(101)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Host is returned as an IDispatch wrapper typed as object, so it has to be cast to a
        /// concrete interface before early-bound use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(102)]
        object Host
        {
            [System.Runtime.InteropServices.DispId(102)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

    }
}
