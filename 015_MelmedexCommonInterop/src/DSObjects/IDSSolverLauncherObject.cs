/*
 * Declares a COM interface, bound by its GUID and called in vtable order, that returns two strings
 * through ref BSTR parameters.
 */
using System;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// Interface description IDSSolverLauncherObject
    /// </summary>
    [ComImport(), Guid("b3c86ff0-a7df-41a2-ac8b-449fe18b81a4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSSolverLauncherObject
    {
        /// <summary>
        /// A ref string must be initialized, possibly to null, before the call.
        /// </summary>
        void getActiveSolverName([MarshalAs(UnmanagedType.BStr)] ref string bsActiveSolver);

        void getActiveSolverProgId([MarshalAs(UnmanagedType.BStr)] ref string bsActiveSolverProgId);
    }
}
