/*
 * Declares the COM interface to a native group of solution steps. It gives the step count,
 * environment ids by index, weak spring and large deformation settings, and a way to post a solver
 * message with a feedback code.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0a551b7e-d58b-4f69-baa0-920ef709decc")]
    public interface IDSSolutionStepsGroup
    {
        int getNumSolutionSteps();
        int getEnvironmentId([In] int index);
        void setEnvironmentId([In] int index, [In] int newVal);
        void getUseWeakSprings([MarshalAs(UnmanagedType.I4)] ref Melmedex.Common.Interop.DSObjectTypes.DSWeakSpringsType pVal);
        void getUseLargeDeformation([MarshalAs(UnmanagedType.I1)] ref sbyte pVal);
        void setSolverMessage([In, MarshalAs(UnmanagedType.BStr)] string s, [In] int iFeedBackCode);
    }
}
