/*
 * Dual COM interface for one plug-in entry, exposing a read-only name, a numeric ID and the
 * plug-in object itself.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
    [Guid("3A6DE97A-FEF6-43D2-95E2-9C3B480765D1")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IActiveDirectPlugIn
    {
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(2)]
        uint ID
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(2)]
            get;
        }
        /// <summary>
        /// Marshaled as IUnknown into a plain object. Callers must cast it to a concrete COM
        /// interface before use, and the cast throws InvalidCastException if the object does not
        /// support that interface.
        /// </summary>
        [DispId(4)]
        object PlugIn
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
    }
}
