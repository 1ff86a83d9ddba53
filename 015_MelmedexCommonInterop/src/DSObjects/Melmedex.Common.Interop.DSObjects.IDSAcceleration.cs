/*
 * Declares the COM contract for a native acceleration load: its vector or direction, suppression,
 * define-by mode, coordinate system and boundary condition selections, phase angle, and read-only
 * flags. Each method returns void and delivers its results through ref or out parameters, with
 * flags passed as sbyte apart from the two bool queries near the end.
 */
namespace Melmedex.Common.Interop.DSObjects;

using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Because the interface is IUnknown-based, each method is bound by its vtable slot in declaration
/// order, so reordering or removing members would send calls to the wrong native functions.
/// </summary>
[Guid("0c0f5c8b-a3f9-49d2-82a8-66a4ed1f26fa")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComImport]
public interface IDSAcceleration
{

  /// <summary>
  /// A double array is blittable, so the marshaler pins it and passes it directly, and values
  /// written here land in the caller's array, which should hold at least the three elements that
  /// SizeConst declares.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void getVector([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] acc);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void setVector([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] acc);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void setSuppressedState(sbyte bIsSuppressed);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void isSuppressed([In,  Out] ref sbyte pbIsSuppressed);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void getDefineBy([MarshalAs(UnmanagedType.I4)] [In,  Out] ref DefineByType pDefineBy);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void setDefineBy([MarshalAs(UnmanagedType.I4)] DefineByType defineBy);

  /// <summary>
  /// Writes both the state and a separate error code into variables the caller has initialised.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void getDefinedState([MarshalAs(UnmanagedType.I4)] [In,  Out] ref eObjectState pVal, [In,  Out] ref uint error);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void isGravity([In,  Out] ref sbyte pbIsGravity);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void getCoordinateSystemSelection([MarshalAs(UnmanagedType.U4)] [In,  Out] ref uint CSSystemSelectionID);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void setCoordinateSystemSelection([MarshalAs(UnmanagedType.U4)] uint CSSystemSelectionID);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void getNumSequenceEntries([MarshalAs(UnmanagedType.U4)] [In,  Out] ref uint pulVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void getSimulationType([MarshalAs(UnmanagedType.I4)] [In,  Out] ref DSSimulationType pSimType);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void getSequenceType([MarshalAs(UnmanagedType.I4)] [In,  Out] ref DSSimulationSequenceType pSeqType);

  /// <summary>
  /// The boundary condition arrives as an IDispatch object, usable through late binding or a cast.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void getAnsBC([MarshalAs(UnmanagedType.IDispatch)] [In,  Out] ref object pAnsBC);

  /// <summary>
  /// These out doubles need no initial values, unlike the ref getters, and they give the three
  /// components separately rather than as an array.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void getDirection(out double nx, out double ny, out double nz);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void isAccelerationTabular([In,  Out] ref sbyte pbIsTabular);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void isBaseExcitation([In,  Out] ref sbyte pbIsBaseExcitation);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void isAbsoluteResult([In,  Out] ref sbyte pbIsAbsoluteResult);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void getBoundaryConditionSelection([MarshalAs(UnmanagedType.I4)] [In,  Out] ref int BCSelectionID);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void setBoundaryConditionSelection([MarshalAs(UnmanagedType.I4)] int BCSelectionID);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void getPhaseAngle([MarshalAs(UnmanagedType.R8)] [In,  Out] ref double phaseAngle);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void setPhaseAngle([MarshalAs(UnmanagedType.R8)] double phaseAngle);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void getBaseExcitationDirection([MarshalAs(UnmanagedType.I4)] [In,  Out] ref NormalOrientationType pVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void getIsSpringBC([In,  Out] ref sbyte pbIsSpringBC);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void getSpringReferenceNodeID([MarshalAs(UnmanagedType.I4)] [In,  Out] ref int piSpringReferenceNodeID);

  /// <summary>
  /// The first flag is passed in by value, and only the second is written back.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void upgradeAccelerationForComplexDefinition(sbyte migratePhaseAngleParameters, [In,  Out] ref sbyte bFireMessage);

  /// <summary>
  /// This query and the next one use System.Boolean with default marshaling instead of the sbyte
  /// flags used elsewhere.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void getAllowLoadDataSendByConstant([In,  Out] ref bool pVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void areAccelerationsAllConstant([In,  Out] ref bool pVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void updateAnsBCForConstantLoad();
}
