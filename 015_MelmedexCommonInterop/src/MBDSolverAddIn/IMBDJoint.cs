/*
 * Declares the COM contract through which managed code reads and edits one joint held by a native
 * component. Scalar settings are properties, fixed-length blocks go through paired Set and Get
 * methods, and variable-length tables go through raw pointers with a count. The runtime forwards
 * every member to the COM object, so the Guid, the member order and the DispIds must keep matching
 * the native definition.
 */
namespace Melmedex.Common.Interop.MBDSolverAddIn;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Dual binding lets callers go through vtable slots, which follow the declaration order below, or
/// through IDispatch by DispId. ComImport makes the runtime wrap native objects rather than expect
/// a managed implementation.
/// </summary>
[Guid("e2f2ffec-a7af-4d46-9d00-3cd5efebcb25")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[ComImport()]
public interface IMBDJoint
{
    [DispId(1)]
    uint Id { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }

    [DispId(2)]
    MBDJointType Type { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

    /// <summary>
    /// BStr marshaling converts the managed string to a COM BSTR on set, and copies the returned
    /// BSTR into a managed string on get.
    /// </summary>
    [DispId(3)]
    string Name { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(3)] [param: MarshalAs(UnmanagedType.BStr)] [param: In] set; }

    [DispId(4)]
    string Command { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(4)] [param: MarshalAs(UnmanagedType.BStr)] [param: In] set; }

    [DispId(5)]
    uint Body1Id { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }

    [DispId(6)]
    uint Body2Id { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; }

    [DispId(7)]
    double Restitution { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

    /// <summary>
    /// SizeConst declares each fixed block's length, here 12 values per coordinate system, so
    /// allocate arrays of exactly that length for both Set and Get.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(8)]
    void SetCSys1([MarshalAs(UnmanagedType.LPArray, SizeConst = 12), In] double[] cSys1);

    /// <summary>
    /// Get methods fill an array the caller allocates, marked In and Out, instead of returning a
    /// new one; for example, pass new double[12] here.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(9)]
    void GetCSys1([MarshalAs(UnmanagedType.LPArray, SizeConst = 12), In, Out] double[] cSys1);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(10)]
    void SetCSys2([MarshalAs(UnmanagedType.LPArray, SizeConst = 12), In] double[] cSys2);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(11)]
    void GetCSys2([MarshalAs(UnmanagedType.LPArray, SizeConst = 12), In, Out] double[] cSys2);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(12)]
    void SetDOFMap([MarshalAs(UnmanagedType.LPArray, SizeConst = 6), In] uint[] dofMap);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(13)]
    void GetDOFMap([MarshalAs(UnmanagedType.LPArray, SizeConst = 6), In, Out] uint[] dofMap);

    /// <summary>
    /// The has-stop block is declared as 12 ints, twice the 6 entries of the DOF map and of each
    /// stop limit array.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(14)]
    void SetHasStop([MarshalAs(UnmanagedType.LPArray, SizeConst = 12), In] int[] hasStop);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(15)]
    void GetHasStop([MarshalAs(UnmanagedType.LPArray, SizeConst = 12), In, Out] int[] hasStop);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(16)]
    void SetStopMin([MarshalAs(UnmanagedType.LPArray, SizeConst = 6), In] double[] stopMinMax);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(17)]
    void GetStopMin([MarshalAs(UnmanagedType.LPArray, SizeConst = 6), In, Out] double[] stopMin);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(18)]
    void SetStopMax([MarshalAs(UnmanagedType.LPArray, SizeConst = 6), In] double[] stopMax);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(19)]
    void GetStopMax([MarshalAs(UnmanagedType.LPArray, SizeConst = 6), In, Out] double[] stopMax);

    /// <summary>
    /// Stiffness and damping each take 36 doubles, the largest fixed blocks on this interface.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(20)]
    void SetBushingStiffness([MarshalAs(UnmanagedType.LPArray, SizeConst = 36), In] double[] bushingStiffness);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(21)]
    void GetBushingStiffness([MarshalAs(UnmanagedType.LPArray, SizeConst = 36), In, Out] double[] bushingStiffness);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(22)]
    void SetBushingDamping([MarshalAs(UnmanagedType.LPArray, SizeConst = 36), In] double[] bushingDamping);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(23)]
    void GetBushingDamping([MarshalAs(UnmanagedType.LPArray, SizeConst = 36), In, Out] double[] bushingDamping);

    /// <summary>
    /// The radial gap is written only through this call, because the diameter, height and
    /// HasRadialGap properties below have no setters.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(24)]
    void AddRadialGap([In] double InnerDiameter, [In] double OuterDiameter, [In] double Height, [In] double Restitution, [In] double DynamicFrictionCoefficient);

    [DispId(25)]
    int HasRadialGap { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(25)] get; }

    [DispId(26)]
    double InnerDiameter { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(26)] get; }

    [DispId(27)]
    double OuterDiameter { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(27)] get; }

    [DispId(28)]
    double Height { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(28)] get; }

    /// <summary>
    /// This getter and the matching setter take the same i, j index pair as the table methods
    /// below, and return or set an int count for that pair.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(29)]
    int GetNoBushingDisplacementValues([In] int i, [In] int j);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(30)]
    void SetNoBushingDisplacementValues([In] int i, [In] int j, [In] int nValues);

    /// <summary>
    /// Tables cross as a bare IntPtr, so nValues is the only length; on get, the caller copies
    /// nValues elements out of the returned pointer, for example with Marshal.Copy.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(31)]
    void GetBushingDisplacementValues([In] int i, [In] int j, [In] int nValues, out IntPtr dArray);

    /// <summary>
    /// On set, the caller owns the buffer behind the pointer, which must hold nValues elements and
    /// stay valid for the whole call.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(32)]
    void SetBushingDisplacementValues([In] int i, [In] int j, [In] int nValues, [In] IntPtr dArray);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(33)]
    void GetBushingForceValues([In] int i, [In] int j, [In] int nValues, out IntPtr dArray);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(34)]
    void SetBushingForceValues([In] int i, [In] int j, [In] int nValues, [In] IntPtr dArray);

    /// <summary>
    /// This bool uses default COM marshaling, VARIANT_BOOL, whereas HasRadialGap crosses as an int.
    /// </summary>
    [DispId(35)]
    bool ForceKinematic { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(35)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(35)] [param: In] set; }

    [DispId(36)]
    double ScrewPitch { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(36)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(36)] [param: In] set; }

    [DispId(37)]
    double JointDynamicFrictionCoefficient { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(37)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(37)] [param: In] set; }
}
