/*
 * Declares a read-only COM view of a native solution step. It exposes the solver type, the auto
 * time stepping mode, the initial, maximum, minimum and total step counts, and the line search
 * type.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3c02723a-7c14-4b29-93e8-88a0f5384f62")]
    public interface IDSSolutionStep
    {
        void getSolverType([MarshalAs(UnmanagedType.I4)] ref Melmedex.Common.Interop.DSObjectTypes.DSSolverType pVal);
        void getUseAutoTimeStepping([MarshalAs(UnmanagedType.I4)] ref Melmedex.Common.Interop.DSObjectTypes.DSAutoTimeSteppingType pVal);
        /// <summary>
        /// Step counts are marshalled as unsigned 32-bit values, so they cannot be negative.
        /// </summary>
        void getInitialSteps([MarshalAs(UnmanagedType.U4)] ref uint pulVal);
        void getMaximumSteps([MarshalAs(UnmanagedType.U4)] ref uint pulVal);
        void getMinimumSteps([MarshalAs(UnmanagedType.U4)] ref uint pulVal);
        void getNumberOfSteps([MarshalAs(UnmanagedType.U4)] ref uint pulVal);
        void getLineSearchType([MarshalAs(UnmanagedType.I4)] ref Melmedex.Common.Interop.DSObjectTypes.DSLineSearchType pVal);
    }
}
