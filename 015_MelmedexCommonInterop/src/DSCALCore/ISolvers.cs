/*
 * Declares an IUnknown-based COM interface for registering and unregistering solver proxy objects
 * and for looking a solver up by string identifier, either as an object or as a BSTR string.
 */
namespace Melmedex.Common.Interop.DSCALCore
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Calls bind by vtable slot, so members must keep this declaration order to match the native
    /// layout.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("f93de6f0-eaa4-4854-80d8-8c284b8c79f9")]
    public interface ISolvers
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Register(
            [MarshalAs(UnmanagedType.IUnknown), In()] object pIUnkSolverProxy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Unregister(
            [MarshalAs(UnmanagedType.IUnknown), In()] object pIUnkSolverProxy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object get_SolverByIdentifier(
            [MarshalAs(UnmanagedType.BStr), In()] string bszIdentifier);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_SolverByIdentifier_ProgId(
            [MarshalAs(UnmanagedType.BStr), In()] string bszIdentifier);

        /// <summary>
        /// Its getter takes the last vtable slot and returns the names as a COM interface.
        /// </summary>
        Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper AllSolverNames
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
