/*
 * Declares a dual COM interface for an engine that keeps one IMeshingState per _MeshingContext and
 * works on those states by context, by configuration id or by reference id. The context methods
 * define, delete, rename, test and fetch a state, and GetMeshingState returns the per-context
 * interface for finer changes. Reference operations come in single-id and IAnsUINTColl list forms.
 * The whole engine can be saved or loaded through a BSTR file name or a multiplatform stream.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.AnsMeshingDriver;

/// <summary>
/// Member order matters for vtable binding, so Clear must stay ahead of the properties even though
/// it is a method.
/// </summary>
[ComImport]
[Guid("6cfaefc8-7612-445f-b33c-cc55829e209a")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IMeshingStateEngine
{
	[DispId(1)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void Clear();

	[DispId(2)]
	object ReferenceManager { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: MarshalAs(UnmanagedType.IUnknown)] [param: In] set; }

	[DispId(3)]
	object WBConfigurationMgr { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: MarshalAs(UnmanagedType.IUnknown)] [param: In] set; }

	[DispId(4)]
	object PmPartMgr { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In] [param: MarshalAs(UnmanagedType.IUnknown)] set; }

	[DispId(5)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void InitializeMeshingState([In] _MeshingContext meshContext);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(6)]
	void DeleteMeshingState([In] _MeshingContext meshContext);

	/// <summary>
	/// The result is marshalled as a COM interface, so callers receive an IMeshingState
	/// runtime-callable wrapper for the given context.
	/// </summary>
	[DispId(7)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	IMeshingState GetMeshingState([In] _MeshingContext meshContext);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(8)]
	bool Refresh([In] uint configId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(9)]
	void SetConfigurationToNeedsMeshed([In] uint configId);

	/// <summary>
	/// Takes both the old and the new context, which lets an existing state move from one key to
	/// another.
	/// </summary>
	[DispId(10)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void UpdateMeshingContext([In] _MeshingContext oldMeshContext, [In] _MeshingContext newMeshContext);

	[DispId(11)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	bool isMeshingStateDefined([In] _MeshingContext meshContext);

	[DispId(12)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void SetReferenceToNeedsMeshed([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(13)]
	void SetReferenceListToNeedsMeshed([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl refIdList);

	/// <summary>
	/// isDirty defaults to false, so SetReferenceToDirty(id) passes false. The list form below
	/// defaults the same way.
	/// </summary>
	[DispId(14)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void SetReferenceToDirty([In] ulong refId, [In] bool isDirty = false);

	[DispId(15)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void SetReferenceListToDirty([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl refIdList, [In] bool isDirty = false);

	[DispId(16)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void DeleteReference([In] ulong refId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(17)]
	void DeleteReferenceList([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl refIdList);

	/// <summary>
	/// The file name is marshalled as a BSTR.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(18)]
	void SaveToFile([In][MarshalAs(UnmanagedType.BStr)] string fileName);

	/// <summary>
	/// Like stream loading, file loading takes the reference and configuration managers so the
	/// restored data is bound to them.
	/// </summary>
	[DispId(19)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void LoadFromFile([In][MarshalAs(UnmanagedType.BStr)] string fileName, [In][MarshalAs(UnmanagedType.IUnknown)] object iRefManager, [In][MarshalAs(UnmanagedType.IUnknown)] object iConfigManager);

	[DispId(20)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void SaveToStream([In][MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream);

	[DispId(21)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void LoadFromStream([In][MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream, [In][MarshalAs(UnmanagedType.IUnknown)] object iRefManager, [In][MarshalAs(UnmanagedType.IUnknown)] object iCADManager);
}
