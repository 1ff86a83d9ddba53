/*
 * Declares the managed view of a native COM solver object that is reached only through its
 * IUnknown vtable, so calls bind by slot position rather than by name or DispId. The members cover
 * starting from a file, contact setup, port-based communication, solving or co-simulating, saving
 * results, diagnostics and reading joint and body state back. Because no member uses PreserveSig,
 * a failing HRESULT from the native side surfaces as an exception rather than a return code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Namespace: Melmedex.Common.Interop.MBDSolverAddIn

namespace Melmedex.Common.Interop.MBDSolverAddIn;

/// <summary>
/// Interop interface IMBDSolver
/// </summary>

[Guid("89e4d072-d517-4844-899d-1e03d6155d33")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMBDSolver
{
    /// <summary>
    /// Member order here must match the native vtable order exactly; inserting or reordering a
    /// declaration shifts every later call to the wrong slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Initialize([In, MarshalAs(UnmanagedType.BStr)] string fileName);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void InitializeProgress();
    [MethodImpl(MethodImplOptions.InternalCall)]
    void InitializeContact();
    [MethodImpl(MethodImplOptions.InternalCall)]
    void TerminateContact();
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetCommunicationData([In] int portId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Solve();
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RunCosimulation();
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveResults([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Stop();
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddDiagnostics([In, MarshalAs(UnmanagedType.BStr)] string bStr1, [In, MarshalAs(UnmanagedType.BStr)] string bStr2);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void WriteCAERepOutput();
    string ServerId {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]get; }
    string CapabilityId {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]get; }
    MBDSolverType Type { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    /// <summary>
    /// bInitialize is an int rather than a bool, so the caller passes a numeric flag straight
    /// through without boolean conversion.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetLogFile([In] int bInitialize, [In, MarshalAs(UnmanagedType.BStr)] string bsFileName);
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSolverUpdate { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]get; }
    /// <summary>
    /// The return is marshaled as a VARIANT, so the runtime type of the object depends on what the
    /// native side stores for the given jointId and propEnum.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_JointProperty([In] uint jointId, [In] MBDJointProperty propEnum);
    [MethodImpl(MethodImplOptions.InternalCall)]
    uint get_JointType([In] uint jointId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ConfigureJoint([In] uint jointId, [In] double increment, [In] int idof);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetBodiesTransforms([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pBodyIdColl, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsTransformColl pTransformColl);
}
