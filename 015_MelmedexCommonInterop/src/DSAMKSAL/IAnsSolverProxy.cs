/*
 * Exposes two read-write BSTR properties, Name and Solver, on an IUnknown-based COM interface, and
 * _AnsSolverProxyClass is the creatable class that implements it. Each accessor takes its own
 * vtable slot in declaration order: Name get, Name set, Solver get, Solver set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [Guid("630bd105-59d9-4ecd-be87-78f1a3810c6e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsSolverProxy
    {
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The managed string is converted to a BSTR for the call and, being [In] only, is not
            // copied back.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        string Solver
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }
    }
}
