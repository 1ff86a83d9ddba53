/*
 * Declares the COM interface managed code uses to query and update a native model. It covers 2D
 * and mixed-dimension checks, damage settings, body and prototype id conversion, material ids, the
 * system caption, reference manager access and several update steps. Results come back as return
 * values, through ref parameters, or inside collections the caller supplies. Declaration order
 * fixes the vtable slots, so members may only be appended.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.idlDSLibrary;

#pragma warning disable 1591

#pragma warning restore 1591

namespace Melmedex.Common.Interop.DSObjects
{
#pragma warning disable 1591

[Guid("c604ca2f-c530-47d7-92b3-94dd4593ce24")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComImport]
public interface IDSModel 
{
[MethodImpl(MethodImplOptions.InternalCall)]
void determineHasGenBodies();

[MethodImpl(MethodImplOptions.InternalCall)]
void determineProtoRelatives();

[MethodImpl(MethodImplOptions.InternalCall)]
bool getIs2DGeometry();

/// <summary>
/// Because this is a ref parameter marshaled as IDispatch, the caller's current value is sent in as
/// well. Afterwards the variable holds whatever object the native side left there.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
void getReferenceManager(
[MarshalAs(UnmanagedType.IDispatch)] ref object  ppReferenceManagerDisp);

[MethodImpl(MethodImplOptions.InternalCall)]
void getReferenceManagerCOMWrapper(
[MarshalAs(UnmanagedType.Interface)] ref IReferenceManagerCOMWrapper  ppReferenceManagerCOMWrapper);

/// <summary>
/// The result arrives through the ref uint rather than a return value, so the second argument must
/// be a variable. This method and the next convert in opposite directions between the same two
/// kinds of id.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
void convertBodyReferenceToProtoId(
  uint iBodyRef,
ref uint idProtoId);

[MethodImpl(MethodImplOptions.InternalCall)]
void convertProtoIdToBodyReference(
  uint idProtoId,
ref uint iBodyRef);

/// <summary>
/// The list wrapper is an input, so any ids produced come back inside that caller-supplied list
/// object rather than as a return value.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
void getMaterialIds(
  [MarshalAs(UnmanagedType.Interface)] IDSListWrapper materialIdList,
  DSMaterialObjectFilter objectFilter);

/// <summary>
/// The marshaler copies the native BSTR into a managed string and then releases the BSTR.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.BStr)]
string getSystemCaption();

[MethodImpl(MethodImplOptions.InternalCall)]
void setSystemCaption(
[In][MarshalAs(UnmanagedType.BStr)] string  bsSystemCaption);

[MethodImpl(MethodImplOptions.InternalCall)]
bool hasDamage();

[MethodImpl(MethodImplOptions.InternalCall)]
bool isMullinsEffectSpecified();

[MethodImpl(MethodImplOptions.InternalCall)]
bool isDamageLawSpecified();

[MethodImpl(MethodImplOptions.InternalCall)]
void updateModelAssemblyDataCellIds(
[In][MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl  pContainerNameColl,
[In][MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl  pSystemDisplayNameColl,
[In][MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl  pCellIdsColl,
[In][MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl  pUserTagColl,
[In] int nameType);

[MethodImpl(MethodImplOptions.InternalCall)]
void updateConnectivityGraph();

[MethodImpl(MethodImplOptions.InternalCall)]
void updateAffectedResultsList();

[MethodImpl(MethodImplOptions.InternalCall)]
void prefixToRefKeys(
[MarshalAs(UnmanagedType.BStr)] string  bsPrefix);

[MethodImpl(MethodImplOptions.InternalCall)]
uint convertPartIdToBodyGroupId(
[In]  uint  uiPartId);

[MethodImpl(MethodImplOptions.InternalCall)]
void createMaterialGroupAfterResume();

[MethodImpl(MethodImplOptions.InternalCall)]
void MigrateToStore2DBodies();

[MethodImpl(MethodImplOptions.InternalCall)]
bool IsMixedDimension();

[MethodImpl(MethodImplOptions.InternalCall)]
void getRefMgrAuxData(
[MarshalAs(UnmanagedType.IDispatch)] ref object  ppReferenceManagerDisp);

[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
IDSGeometryImportGroup addGeometryImportGroup();

} // IDSModel
#pragma warning restore 1591
}
