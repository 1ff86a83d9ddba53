/*
 * Declares an IUnknown-only COM interface holding per-step solver settings: Assy and energy
 * tolerances and output time step counts, each read by a Get method and written by a Put method
 * keyed by the same iStep.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Namespace: Melmedex.Common.Interop.MBDSolverAddIn

namespace Melmedex.Common.Interop.MBDSolverAddIn;

/// <summary>
/// Interop interface IMBDSolverSettings
/// </summary>

[Guid("7ea39287-daeb-41ec-8025-d629fdf669b4")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMBDSolverSettings
{
    /// <summary>
    /// Keep the Get and Put declarations in this order, since calls bind to vtable slots by
    /// position.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    double GetAssyTolerance([In] int iStep);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PutAssyTolerance([In] int iStep, [In] double tol);
    [MethodImpl(MethodImplOptions.InternalCall)]
    double GetEnergyTolerance([In] int iStep);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PutEnergyTolerance([In] int iStep, [In] double tol);
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetNumberOfOutputTimeSteps([In] int iStep);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PutNumberOfOutputTimeSteps([In] int iStep, [In] int iNumOfSteps);
}
