/*
 * Declares a dual COM interface that exposes a name and a solver string, each readable and
 * writable as a BSTR, and a validity check for a physics and simulation type pair.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Namespace: Melmedex.Common.Interop.MBDSolverAddIn

namespace Melmedex.Common.Interop.MBDSolverAddIn;

/// <summary>
/// Interop interface IMBDSolverProxy
/// </summary>

[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("1a001ffd-b62d-4297-a2f5-ca428a64189a")]
[ComImport]
public interface IMBDSolverProxy
{
    [DispId(1)]
    string Name { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][return: MarshalAs(UnmanagedType.BStr)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
    [DispId(2)]
    string Solver { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)][return: MarshalAs(UnmanagedType.BStr)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
    /// <summary>
    /// The result comes back in vbIsValid, a ref bool marshaled in both directions as VARIANT_BOOL,
    /// rather than as a return value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void CheckSolverValidity(Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType ePhysicsType, Melmedex.Common.Interop.DSObjectTypes.DSSimulationType eAnalysisType, ref bool vbIsValid);
}
