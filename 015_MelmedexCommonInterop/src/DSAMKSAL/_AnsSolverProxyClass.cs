/*
 * Creatable COM class implementing IAnsSolverProxy. Constructing it creates the native object
 * registered under this Guid, and its extern accessors forward to the interface's slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2e08f7a8-a992-4900-9ac1-3b4e2c8cb372")]
    public class _AnsSolverProxyClass : IAnsSolverProxy
    {
        /// <summary>
        /// The accessors have no managed body, and each get or set converts between a managed
        /// string and a BSTR.
        /// </summary>
        public virtual extern string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        public virtual extern string Solver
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
