/*
 * Declares a dual COM interface over persistence maps that are addressed by a uint map index.
 * AddPersistenceMap returns a uint, the type every other member takes as mapIndex. Other members
 * initialize a map or add characteristic sets for an entity, generate or reset the mapping, and
 * test whether a map is empty. Mapped and unmatched entities come back as IAnsUINTColl
 * collections, with a count in a separate out argument. Save and Resume stay declared but are
 * hidden from editor completion.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	#region "IPersistenceMgr CoClass"

	[global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.Guid("2233cdfc-1b52-43af-98bb-1e9b00fa773b"), global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IPersistenceMgr
	{

		#region "Methods and Properties"

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		int IsPersistenceMapEmpty([In()] uint mapIndex);

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		uint AddPersistenceMap();

		/// <summary>
		/// characteristicSet is marshaled as a pointer to one uint. To pass several values, pass
		/// ref to the first element of a uint array and put the number of elements in the size
		/// argument, because the pointer carries no length.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void AddCharacteristicSet([In()] uint mapIndex, [In()] uint entityId, [In()] uint characteristicSetSize, [In()] ref uint characteristicSet);

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void InitializePersistenceMap([In()] uint mapIndex, [In()] uint entityId, [In()] uint setSize, [In()] ref uint characteristicSet);

		/// <summary>
		/// The element count arrives through the out int, apart from the returned collection, and a
		/// failing HRESULT throws before either is assigned.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetUnMatchedEntities([In()] uint mapIndex, out int size);

		/// <summary>
		/// mapIndex here has no [In], which changes nothing, since a by-value uint only travels
		/// into the call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetMappedEntities(uint mapIndex, out int numEntitiesMapped);

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetMappedEntityIds(uint mapIndex, out int numEntitiesMapped);

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void GenerateMapping([In()] uint mapIndex, [In()] int useOptimizations);

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void ResetPersistenceMap(uint mapIndex);

		/// <summary>
		/// EditorBrowsable Never only hides Save from completion lists; it stays callable. Its
		/// declaration also fixes the vtable slot of Resume, which follows it, so it must not be
		/// removed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void Save();

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void Resume();

		#endregion

	}

	#endregion

}
