/*
 * Declares the managed side of a dual COM interface that records meshing status for references,
 * connection objects and extrude objects, with every member implemented natively and reached
 * through the COM runtime. The reference, configuration and part managers and the meshing context
 * can only be handed to it through write-only properties, since InitializeMeshingState takes no
 * arguments. Per-reference status is a set of separate flags, each read and written through a
 * matching is/Set pair keyed by a reference id. Connection and extrude objects instead hold one
 * enumerated state per object key. Message info, configuration-level state and stream save/load
 * complete the contract.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.AnsMeshingDriver;

/// <summary>
/// ComImport with this Guid binds the interface to the native one with that IID. Calls go through
/// the vtable in declaration order and through IDispatch by DispId, so adding, removing or
/// reordering members, or changing an id, breaks the binding to the native object.
/// </summary>
[ComImport]
[Guid("c2751438-5a8c-48e9-a58d-971a4dcbe8b7")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IMeshingState
{
	/// <summary>
	/// The setter marshals the value as a bare IUnknown pointer, so any COM object is accepted here
	/// and no managed type check applies.
	/// </summary>
	[DispId(1)]
	object ReferenceManager { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: MarshalAs(UnmanagedType.IUnknown)] [param: In] set; }

	[DispId(2)]
	object WBConfigurationMgr { [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.IUnknown)] [param: In] [DispId(2)] set; }

	[DispId(3)]
	object PmPartMgr { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: MarshalAs(UnmanagedType.IUnknown)] [param: In] set; }

	/// <summary>
	/// Here the context is stored on the state object itself, whereas IMeshingStateEngine takes a
	/// context as an argument on each call.
	/// </summary>
	[DispId(4)]
	_MeshingContext MeshingStateContext { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In] set; }

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(5)]
	void InitializeMeshingState();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(6)]
	bool Refresh([In] UpdateStateType updateType);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(7)]
	void Clear();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(8)]
	_MeshingProcessState GetConfigurationState();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(9)]
	void SetConfigurationState([In] _MeshingProcessState meshState);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(10)]
	bool isConfigurationConnected();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(11)]
	bool isReferenceInitialized([In] uint refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(12)]
	bool isEntityListMeshed([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl entityList);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(13)]
	void InitializeReference([In] ulong iRefId, [In] ulong iPartId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(14)]
	void DeleteReference([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(15)]
	void SetMessageInfo([In] MeshingMessageInfo meshMsgInfo);

	/// <summary>
	/// Hidden from IntelliSense because meshMsgInfo is a raw pointer passed by value and the caller
	/// must supply memory for it. GetNumberofMessageInfo together with GetMessageInfoByIndex
	/// returns the same data one marshalled entry at a time.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(16)]
	void GetMessageInfo(out uint numMsgInfo, [Out] nint meshMsgInfo);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(17)]
	MeshingMessageInfo GetMessageInfoByIndex([In] uint index);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(18)]
	uint GetNumberofMessageInfo();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(19)]
	void ClearMessageInfo();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(20)]
	void SetSuppressed([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(21)]
	void SetUnSuppressed([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(22)]
	void SetMeshed([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(23)]
	void SetNeedsMeshed([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(24)]
	void SetRefined([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(25)]
	void SetNeedsRefined([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(26)]
	void SetConnected([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(27)]
	void SetNeedsConnected([In] ulong refId);

	/// <summary>
	/// The flag defaults to false, so SetActive(42) sends setFlag = false for reference 42. Pass
	/// true explicitly to set the flag. SetFailed, SetDirty, SetDefeatured and
	/// SetPartiallyDefeatured default the same way.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(28)]
	void SetActive([In] ulong refId, [In] bool setFlag = false);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(29)]
	void SetFailed([In] ulong refId, [In] bool setFlag = false);

	[DispId(30)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void SetDirty([In] ulong refId, [In] bool isDirty = false);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(31)]
	void SetDefeatured([In] ulong refId, [In] bool isDefeatured = false);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(32)]
	void SetPartiallyDefeatured([In] ulong refId, [In] bool isPartialDefeatured = false);

	/// <summary>
	/// The DispIds jump from 32 to 50 here, and later to 70 and 80. These gaps belong to the native
	/// contract, so new members must not be renumbered to close them.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(50)]
	bool isSuppressed([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(51)]
	bool isMeshed([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(52)]
	bool isRefined([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(53)]
	bool isNeedsRefined([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(54)]
	bool isConnected([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(55)]
	bool isNeedsConnected([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(56)]
	bool isActive([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(57)]
	bool isFailed([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(58)]
	bool isDirty([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(59)]
	bool isDefeatured([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(60)]
	bool isPartiallyDefeatured([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(61)]
	bool hasMeshData([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(70)]
	void UpdateConnectionObjectStates([In] bool isTurnedOn);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(71)]
	void DeleteConnectionObject([In] ulong objKey);

	/// <summary>
	/// Unlike references, which carry independent boolean flags, a connection object holds a single
	/// ConnectionObjectState value, and setting one replaces the previous value.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(72)]
	void SetConnectionObjectState([In] ulong objKey, [In] ConnectionObjectState objState);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(73)]
	ConnectionObjectState GetConnectionObjectState([In] ulong objKey);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(74)]
	_MeshingProcessState GetActiveConfigurationState();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(80)]
	void SaveToStream([In][MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream);

	/// <summary>
	/// Unlike SaveToStream, loading takes the reference and configuration managers again together
	/// with a version number, so the restored state is rebuilt against managers supplied at load
	/// time.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(81)]
	void LoadFromStream([In][MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream, [In][MarshalAs(UnmanagedType.IUnknown)] object iRefManager, [In][MarshalAs(UnmanagedType.IUnknown)] object iConfigManager, [In] uint version);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(82)]
	void LogMeshingStateInfo();

	/// <summary>
	/// The caller supplies the IAnsUINTColl as an interface pointer together with an input id, a
	/// state and a topology type.
	/// </summary>
	[DispId(83)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void GetReferencesWithState([In] uint inputId, [In] _MeshingProcessState iState, [In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl listRefIds, [In] uint topoType);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(84)]
	bool isConfigurationExtruded();

	[DispId(85)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	bool isExtruded([In] ulong refId);

	[DispId(86)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	bool isNeedsExtruded([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(87)]
	void SetExtruded([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(88)]
	void SetNeedsExtruded([In] ulong refId);

	/// <summary>
	/// Mirrors UpdateConnectionObjectStates for extrude objects, switching them as a group with a
	/// single boolean.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(89)]
	void UpdateExtrudeObjectStates([In] bool isTurnedOn);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(90)]
	void DeleteExtrudeObject([In] ulong objKey);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(91)]
	void SetExtrudeObjectState([In] ulong objKey, [In] ExtrudeObjectState objState);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(92)]
	ExtrudeObjectState GetExtrudeObjectState([In] ulong objKey);
}
