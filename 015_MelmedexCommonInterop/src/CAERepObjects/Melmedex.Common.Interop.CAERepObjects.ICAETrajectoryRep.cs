/*
 * Exposes a native trajectory object's settings through string properties and a shell thickness
 * factor that is read and written with a units string. Because the factor takes an extra argument,
 * C# declares it as a pair of get_ and set_ methods rather than a property. Every accessor and
 * method occupies a vtable slot in declaration order, so the set method comes before the get
 * method in the layout.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("ae510a3d-31c7-4ea2-a9b5-586e06e1b1e0")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAETrajectoryRep
    {
        /// <summary>
        /// Formulation's two accessors take the first two slots after IUnknown. Both strings are
        /// marshaled as BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Formulation { [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
        /// <summary>
        /// The method shares dispatch ID 2 with get_ShellThicknessFactor, making the two the put
        /// and get sides of one property. The units string comes first and the value last, matching
        /// the order of a COM property setter with an extra argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
        void set_ShellThicknessFactor([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.In] string bsUnits, [System.Runtime.InteropServices.In] double dShellThicknessFactor);
        /// <summary>
        /// The units string tells the native side which units to report the factor in. The double
        /// is returned by value, and a failing HRESULT throws rather than returning a default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
        double get_ShellThicknessFactor([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.In] string bsUnits);
        /// <summary>
        /// The property declarations below keep their own slots after the two shell thickness
        /// methods. Inserting a member anywhere in this list shifts every later slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        string NodalShellThickness { [System.Runtime.InteropServices.DispId(3), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.InteropServices.DispId(3), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
        /// <summary>
        /// Passing null to the setter sends a null BSTR, and what the native side does with it is
        /// up to that implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        string SlidingContact { [System.Runtime.InteropServices.DispId(4), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.InteropServices.DispId(4), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
        [System.Runtime.InteropServices.DispId(5)]
        string ManualContactTreatment { [System.Runtime.InteropServices.DispId(5), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.InteropServices.DispId(5), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
    }
}
