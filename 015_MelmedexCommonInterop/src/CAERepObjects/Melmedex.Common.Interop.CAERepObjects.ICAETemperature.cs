/*
 * Exposes a native temperature object through a string scoping property, its scalar as an
 * ICAEBCScalar, and one spatial-dependency query. The members resemble those of
 * ICAETangentialForceIntensity but lack isPathDependent. The two interfaces have separate IIDs and
 * slot layouts, so neither can stand in for the other.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("89948bb5-d352-44f3-9696-3809b85f7a18")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAETemperature
    {
        /// <summary>
        /// The getter and setter occupy the first two slots after IUnknown, and getScalar follows
        /// them. Reordering would misroute calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Scoping { [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
        /// <summary>
        /// The returned interface pointer is wrapped for managed use, and a null native pointer
        /// becomes null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICAEBCScalar getScalar();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
        bool isSpatiallyDependent();
    }
}
