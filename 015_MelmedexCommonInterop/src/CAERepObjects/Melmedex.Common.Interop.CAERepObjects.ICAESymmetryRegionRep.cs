/*
 * Exposes three read-write properties of a native COM object to managed code: two strings carried
 * as BSTR and one unsigned 32-bit identifier. Managed calls go through the COM vtable to the
 * native implementation, and the runtime converts each value on the way in and out.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    /// <summary>
    /// ComImport with this Guid marks the type as defined in unmanaged code. Casting a runtime
    /// callable wrapper to the interface issues QueryInterface with this IID, so a changed GUID
    /// makes the cast throw InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("4f5a902e-5455-4d53-a280-ec187d55c6ca")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAESymmetryRegionRep
    {
        /// <summary>
        /// In an IUnknown-based interface, early-bound calls ignore DispId. Slots are assigned in
        /// declaration order, so Type's getter and setter take the first slots after the three
        /// IUnknown methods.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        string Type { [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
        /// <summary>
        /// The uint maps directly to a native 32-bit unsigned value, so identifiers above
        /// int.MaxValue arrive unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        uint RefCoordSysId { [System.Runtime.InteropServices.DispId(3), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]get; [System.Runtime.InteropServices.DispId(3), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In]set; }
        /// <summary>
        /// Moving this property or inserting members above it would shift the slots, and calls
        /// would then land on the wrong native method.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        string Scoping { [System.Runtime.InteropServices.DispId(5), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.InteropServices.DispId(5), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
    }
}
