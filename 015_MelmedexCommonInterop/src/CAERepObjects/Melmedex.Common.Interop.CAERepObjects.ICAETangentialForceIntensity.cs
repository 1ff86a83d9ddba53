/*
 * Exposes a native tangential force intensity object through a string scoping property, its scalar
 * as an ICAEBCScalar, and two yes-or-no dependency queries. The members' vtable slots follow
 * declaration order. Scoping here takes the first slots, unlike its position in
 * ICAESymmetryRegionRep, so each interface must match its own native layout.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("3a04e13b-1ce7-47b7-9a7b-e6e63e2619f8")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAETangentialForceIntensity
    {
        /// <summary>
        /// The setter's string is marshaled to a BSTR for the call only. The getter's BSTR is
        /// copied into a managed string and released.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        string Scoping { [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
        /// <summary>
        /// Each call hands back an interface pointer that the runtime wraps. Whether repeated calls
        /// return the same native object is decided by the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICAEBCScalar getScalar();
        /// <summary>
        /// A failing HRESULT from either query raises an exception rather than yielding false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)]
        bool isPathDependent();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)]
        bool isSpatiallyDependent();
    }
}
