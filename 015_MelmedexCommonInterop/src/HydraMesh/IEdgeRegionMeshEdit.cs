/*
 * Declares the IUnknown-only editing interface of an edge-region mesh. It links and unlinks edge
 * elements by 64-bit id, by id collection or by element type, then finalizes or clears the mesh
 * data and adds or removes attributes.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.HydraMesh;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("2F1CEE80-BCB0-40F8-9FF6-7E47FCC00CD5")]
public interface IEdgeRegionMeshEdit
{
   #region Methods

	#region TOPOLOGY

	[DispId(1)]
	void LinkEdgeElem(
		/* [In] */ ulong iElemId);

	[DispId(2)]
	void LinkEdgeElemByColl(
		/* [In] */ [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdColl);

	[DispId(3)]
	void UnlinkEdgeElem(
		/* [In] */ ulong iElemId);

	[DispId(4)]
	void UnlinkEdgeElemByColl(
		/* [In] */ [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iElemIdList);

	[DispId(5)]
	void UnlinkEdgeElemByType(
		/* [In] */ EdgeElemTypeEnum elemType);

	#endregion TOPOLOGY

	/// <summary>
	/// Each bool crosses COM as a VARIANT_BOOL by default, so true is sent as -1.
	/// </summary>
	[DispId(10)]
	void FinalizeMeshData(
		/* [In] */ bool isForceNodeUpdate,
		/* [In] */ bool isForceElemUpdate);

	/// <summary>
	/// The C# compiler fills in the CLEAR_ALL default at each call site, so the native side always
	/// receives an explicit value.
	/// </summary>
	[DispId(11)]
	void ClearMesh(
		/* [In] */ ClearMeshEnum eClearOpt = ClearMeshEnum.CLEAR_ALL);

	#region ATTRIBUTES

	[DispId(12)]
	void AddAttribute(
		/* [In] */ ref MeshAttributeInfo piAttributeInfo);

	[DispId(13)]
	void RemoveAttribute(
		/* [In] */ MeshAttributeIdEnum attrId);

	#endregion ATTRIBUTES

	#endregion Methods

} // end interface IEdgeRegionMeshEdit
