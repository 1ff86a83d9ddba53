/*
 * Exposes two read-write string scoping properties of a native object, one for a reference side
 * and one for a mobile side. Each property contributes a getter and a setter slot in declaration
 * order, with ReferenceScoping first.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("2496b2bf-ce51-42cd-836c-5acf512bedf7")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAETransmit
    {
        /// <summary>
        /// The getter's BSTR is copied into a managed string and freed. The setter's string is
        /// converted to a temporary BSTR that lives only for the call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string ReferenceScoping { [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
        /// <summary>
        /// MobileScoping's accessors follow ReferenceScoping's in the vtable. Swapping the two
        /// declarations would make each property read and write the other's native value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        string MobileScoping { [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
    }
}
