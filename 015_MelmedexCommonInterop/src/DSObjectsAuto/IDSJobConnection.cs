/*
 * Declares a dual COM interface for a job connection, with four read-only string properties and an
 * IAnsUINTColl of affected ids. Because it is dual, callers bind either through the vtable, whose
 * slots follow member declaration order, or late through IDispatch using the DispId values, so
 * neither may be reordered or renumbered.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{

    /// <summary>
    /// This Guid must match the IID the COM server answers to, or casting a COM object to this
    /// interface throws InvalidCastException.
    /// </summary>
    [Guid("6aa0513d-7ea2-4226-a69e-77814724d005")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSJobConnection
    {

        [DispId(10)]
        string Descriptor { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)][DispId(10)] get; }

        [DispId(11)]
        string Server { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)][DispId(11)] get; }

        [DispId(12)]
        string Session { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)][DispId(12)] get; }

        [DispId(13)]
        string Job { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)][DispId(13)] get; }

        [DispId(14)]
        IAnsUINTColl AffectedIds { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)][DispId(14)] get; }
    }
}
