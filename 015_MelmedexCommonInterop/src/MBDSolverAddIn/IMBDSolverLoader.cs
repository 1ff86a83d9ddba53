/*
 * Declares a dual COM interface that builds a solver model on the native side: the caller sets
 * type and units, obtains model objects from factory methods, fills them in and hands them back
 * through matching Add methods, and can write the model out with Save or SaveCommands. Being dual,
 * each member is reachable both through the vtable, whose order must match this declaration, and
 * through IDispatch by the DispId shown, which runs from 1 to 50 without gaps. Failing HRESULTs
 * surface as exceptions because no member uses PreserveSig.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Namespace: Melmedex.Common.Interop.MBDSolverAddIn

namespace Melmedex.Common.Interop.MBDSolverAddIn;

/// <summary>
/// Interop interface IMBDSolverLoader
/// </summary>

[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("4350ed22-9da7-47a2-9844-f1581e53d31e")]
[ComImport]
public interface IMBDSolverLoader
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void Initialize([In, MarshalAs(UnmanagedType.BStr)] string fileName);
    /// <summary>
    /// Both accessors share DispId 2, as a COM property get and put use one identifier.
    /// </summary>
    [DispId(2)]
    MBDSolverType Type { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)][param: In]set; }
    /// <summary>
    /// SolverUnitSystem is write-only; with no getter, the value set cannot be read back through
    /// this interface.
    /// </summary>
    [DispId(3)]
    int SolverUnitSystem { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)][param: In]set; }
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void SetServerData([In, MarshalAs(UnmanagedType.BStr)] string bStr1, [In, MarshalAs(UnmanagedType.BStr)] string bStr2);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    void Save([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath, [In, MarshalAs(UnmanagedType.BStr)] string bsFileGenerator);
    /// <summary>
    /// Most Create methods here pair with an Add method taking the same interface type;
    /// CreateVariation, CreateLoadStep and CreateLoadFunction have no Add counterpart in this
    /// interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.MBDSolverAddIn.IMBDVariation CreateVariation();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.MBDSolverAddIn.IMBDLoadStep CreateLoadStep();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.MBDSolverAddIn.IMBDLoadFunction CreateLoadFunction();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.MBDSolverAddIn.IMBDBody CreateBody();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    void AddBody([In, MarshalAs(UnmanagedType.Interface)] IMBDBody piBody);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.MBDSolverAddIn.IMBDJoint CreateJoint();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    void AddJoint([In, MarshalAs(UnmanagedType.Interface)] IMBDJoint piJoint);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.MBDSolverAddIn.IMBDJointCondition CreateJointCondition();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(14)]
    void AddJointCondition([In, MarshalAs(UnmanagedType.Interface)] IMBDJointCondition pJCondition);
    /// <summary>
    /// AddJointCondition2 takes the same argument type as AddJointCondition but has its own vtable
    /// slot and DispId, so each call reaches its own native method.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(15)]
    void AddJointCondition2([In, MarshalAs(UnmanagedType.Interface)] IMBDJointCondition pJCondition);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(16)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.MBDSolverAddIn.IMBDSpringDamper CreateSpringDamper();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(17)]
    void AddSpringDamper([In, MarshalAs(UnmanagedType.Interface)] IMBDSpringDamper pSpring);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(18)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.MBDSolverAddIn.IMBDPointMass CreatePointMass();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(19)]
    void AddPointMass([In, MarshalAs(UnmanagedType.Interface)] IMBDPointMass pMass);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.MBDSolverAddIn.IMBDPointSource CreatePointSource();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(21)]
    void AddPointSource([In, MarshalAs(UnmanagedType.Interface)] IMBDPointSource pSource);
    /// <summary>
    /// Same pattern as AddJointCondition2: a second entry point with the same parameter type,
    /// dispatched to its own slot and DispId.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(22)]
    void AddPointSource2([In, MarshalAs(UnmanagedType.Interface)] IMBDPointSource pSource);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(23)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.MBDSolverAddIn.IMBDContactPair CreateContact();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(24)]
    void AddContact([In, MarshalAs(UnmanagedType.Interface)] IMBDContactPair pPair);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(25)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.MBDSolverAddIn.IMBDAnalysisSettings CreateAnalysisSettings();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(26)]
    void AddAnalysisSettings([In, MarshalAs(UnmanagedType.Interface)] IMBDAnalysisSettings pSettings);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(27)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.MBDSolverAddIn.IMBDCommand CreateCommand();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(28)]
    void AddCommand([In, MarshalAs(UnmanagedType.Interface)] IMBDCommand pCommand);
    /// <summary>
    /// Strings travel as BSTRs; postFileName has no [In] attribute, but string parameters default
    /// to in-only marshaling, so both names are passed the same way.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(29)]
    void SaveCommands([In, MarshalAs(UnmanagedType.BStr)] string preFileName, [MarshalAs(UnmanagedType.BStr)] string postFileName);
    /// <summary>
    /// AddJointTorsionalSpring, and AddJointFriction further down, attach to an existing joint by
    /// its uint id instead of taking an interface object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(30)]
    void AddJointTorsionalSpring([In] uint jointId, [In] double Stiffness, [In] double Damping, [In] double ZeroAngle);
    /// <summary>
    /// SizeConst fixes the native array lengths at 3 doubles for acc and 9 for rot; isGlobal is an
    /// int flag, not a bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(31)]
    void AddSystemAcceleration([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] acc, [In] int isGlobal, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 9)] double[] rot);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(32)]
    void AddProbe([In] uint cSysId);
    /// <summary>
    /// AddElementXRef, AddNodeXRef and later AddBodyToPartIdsPair each take two uint ids by value,
    /// relating one id to another rather than passing an object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(33)]
    void AddElementXRef([In] uint elemId, [In] uint entityId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(34)]
    void AddNodeXRef([In] uint nodeId, [In] uint entityId);
    /// <summary>
    /// Both ids are ref and [In, Out], so the caller's values go in and whatever the native side
    /// writes replaces them after the call returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(35)]
    void GetSpringIds([In] uint iSpringId, [In, Out] ref uint iMobileCSId, [In, Out] ref uint iRefCSId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(36)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.MBDSolverAddIn.IMBDSimplorerPin CreateSimplorerPin();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(37)]
    void AddSimplorerPin([In, MarshalAs(UnmanagedType.Interface)] IMBDSimplorerPin pPin);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(38)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.MBDSolverAddIn.IMBDConstraintEquation CreateConstraintEquation();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(39)]
    void AddConstraintEquation([In, MarshalAs(UnmanagedType.Interface)] IMBDConstraintEquation pCntEq);
    /// <summary>
    /// Unlike the other factories, this one hands the settings back through an out parameter rather
    /// than the return value, and takes the solver type as input.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(40)]
    void CreateMBDSolverSettings([In] MBDSolverType solverType, [MarshalAs(UnmanagedType.Interface)] out IMBDSolverSettings ppSettings);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(41)]
    void AddMBDSolverSettings([In, MarshalAs(UnmanagedType.Interface)] IMBDSolverSettings pSettings);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(42)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.MBDSolverAddIn.IMBDLineBody CreateLineBody();
    /// <summary>
    /// pMesh is marshaled as an IDispatch pointer, so the object passed must support IDispatch;
    /// unitType is a plain int.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(43)]
    void AddLineBody([In, MarshalAs(UnmanagedType.Interface)] IMBDLineBody piLineBody, [In] int unitType, [In, MarshalAs(UnmanagedType.IDispatch)] object pMesh);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(44)]
    void AddBodyToPartIdsPair([In] uint bodyId, [In] uint partId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(45)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.MBDSolverAddIn.IMBDCMSBody CreateCMSBody();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(46)]
    void AddCMSBody([In, MarshalAs(UnmanagedType.Interface)] IMBDCMSBody piCMSBody);
    /// <summary>
    /// COM interop marshals bool as VARIANT_BOOL by default for COM interface members, which is how
    /// this getter's value is converted.
    /// </summary>
    [DispId(47)]
    bool HasFlexibleBody { [MethodImpl(MethodImplOptions.InternalCall)][DispId(47)]get; }
    /// <summary>
    /// The five doubles are positional; swapping two of them still compiles but sends the values to
    /// the wrong native parameters, and the friction type enum is passed by value last.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(48)]
    void AddJointFriction([In] uint jointId, [In] double DynamicFrictionCoefficient, [In] double FrictionRadius, [In] double FrictionOuterRadius, [In] double FrictionEffectiveRadius, [In] double FrictionEffectiveLength, [In] Melmedex.Common.Interop.MBDSolverAddIn.MBDJointFrictionType FrictionJointType);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(49)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.MBDSolverAddIn.IMBDBodyAcceleration CreateBodyAcceleration();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(50)]
    void AddBodyAcceleration([In, MarshalAs(UnmanagedType.Interface)] IMBDBodyAcceleration pBodyAcceleration);
}
