/*
 * Declares an imported COM interface through which callers query and change the references
 * attached to a native object. Most calls are scoped by an integer subset argument. Every method
 * is implemented natively. When a method returns void, the CLR turns a failing HRESULT into an
 * exception. Results come back through ref or out parameters, or through list wrapper objects
 * passed in as interface pointers that the native side can fill.
 */
using Ans.ComponentSystem.Interop;
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
	/// <summary>
	/// The GUID must match the native interface identifier exactly, because QueryInterface uses it
	/// to fetch this interface. InterfaceIsIUnknown means calls go through the vtable by position.
	/// Members must therefore stay in their declared order, and new ones may only be added after
	/// the last, so that each slot stays aligned with the native layout.
	/// </summary>
	[Guid("23d98b83-9632-42a7-b377-53a9fa11ce85")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IDSAttached
	{
		/// <summary>
		/// The list wrapper travels as an interface pointer, so the native side works on the same
		/// object the caller holds. With a void return, anything the call produces has to arrive
		/// through that list.
		/// </summary>
		void getAffectedProtos([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pPrototypeList, int subset);

		void getAffectedParts([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pPartList, int subset);

		void getAttachedParts([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pPartList, int subset);

		/// <summary>
		/// filter narrows the result by DSRefType, and subset is passed as a plain 32-bit value.
		/// </summary>
		void getAttachedRefs([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefList, Melmedex.Common.Interop.idlDSLibrary.DSRefType filter, int subset);

		/// <summary>
		/// out bool marshals as a VARIANT_BOOL that only the native side writes. The caller's prior
		/// value is not sent, unlike the ref bool parameters elsewhere, such as in
		/// hasAttachedTopos.
		/// </summary>
		void hasAnyAttachedRef(
		  out bool pHasAnyAttachedRef,
		  Melmedex.Common.Interop.idlDSLibrary.DSRefType filter,
		  int subset);

		void getAttachedRefsByID(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefList,
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pPrototypeList,
		  Melmedex.Common.Interop.idlDSLibrary.DSRefType filter,
		  int subset);

		void getAttachedRefsByPartId(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefList,
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pPartList,
		  Melmedex.Common.Interop.idlDSLibrary.DSRefType filter,
		  int subset);

		void getAttachedSurfs(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pSurfaceList,
		  int subset);

		void getAttachedSurfsUsingDsId(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pSurfaceList,
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pPrototypeList,
		  int subset);

		void getAttachedTopos(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pTopoList,
		  Melmedex.Common.Interop.idlDSLibrary.DSRefData partId,
		  int subset);

		void getAttachedUnsuppressedTopos(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pTopoList,
		  Melmedex.Common.Interop.idlDSLibrary.DSRefData partId,
		  int subset);

		/// <summary>
		/// prototypeId is unsigned, so a negative int cast to it arrives as a large value; for
		/// example, -1 becomes 4294967295.
		/// </summary>
		void addAffected(uint prototypeId, int subset);

		void delAffected(uint prototypeId, int subset);

		/// <summary>
		/// pFlag is a one-byte value passed both in and out, so the caller must initialise it. It
		/// is narrower than the two-byte VARIANT_BOOL used for bool parameters.
		/// </summary>
		void isAffected(uint prototypeId, ref sbyte pFlag, int subset);

		/// <summary>
		/// The reference goes in by value, and the resolved part comes back through partId. Because
		/// partId is passed by ref, its starting contents are also marshalled in.
		/// </summary>
		void partIdForReference(
		  Melmedex.Common.Interop.idlDSLibrary.DSRefData _ref,
		  int subset,
		  ref Melmedex.Common.Interop.idlDSLibrary.DSRefData partId);

		/// <summary>
		/// Unlike getAllowedMaskViaSubset, no subset is passed, so this mask cannot be chosen per
		/// subset by the call.
		/// </summary>
		void getAllowedMask(ref uint pMask);

		void addAffectedReference(
		  Melmedex.Common.Interop.idlDSLibrary.DSRefData partId,
		  Melmedex.Common.Interop.idlDSLibrary.DSRefData dsRef,
		  int subset);

		void delAffectedReference(
		  Melmedex.Common.Interop.idlDSLibrary.DSRefData partId,
		  Melmedex.Common.Interop.idlDSLibrary.DSRefData dsRef,
		  int subset);

		/// <summary>
		/// UnmanagedType.Struct on an object marshals it as a VARIANT, in both directions because
		/// of ref. The caller gets whatever managed type the VARIANT maps to and must cast it.
		/// </summary>
		void getAffectedProtoCollection(
		  [MarshalAs(UnmanagedType.Struct)] ref object pVar,
		  int subset);

		void getAttachedUnsuppressedRefsByPartId(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefList,
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pPartList,
		  Melmedex.Common.Interop.idlDSLibrary.DSRefType filter,
		  int subset);

		void getAttachedUnsuppressedRefs(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefList,
		  Melmedex.Common.Interop.idlDSLibrary.DSRefType filter,
		  int subset);

		void getUnsuppressedAffectedProtos(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pPrototypeList,
		  int subset);

		void hasAttachedTopos(ref bool pvbFlag, Melmedex.Common.Interop.idlDSLibrary.DSRefData partId, int subset);

		void getAttachedUnsuppressedRefsWithBodyID(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefList,
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pBodyIDList,
		  int subset);

		void getAllowedMaskViaSubset(ref uint pMask, int subset);

		void getAttachedUnsuppressedRefInfo(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefList,
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pBodyIDList,
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pPartIDList,
		  int subset);

		void removeScopingIdsFromReferenceMgr();

		/// <summary>
		/// Takes no arguments and returns nothing, so its only effect is on native state, and
		/// failures show up solely as exceptions.
		/// </summary>
		void MigrateDataFromAttachedClassToReferenceMgr();

		void getAttachedUnsuppressedToposAndPartIds(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pTopoList,
		  int subset);

		/// <summary>
		/// The managed return value maps to the native method's trailing retval parameter, while
		/// the HRESULT becomes an exception on failure. vbIncludeSuppressed is sent as a
		/// VARIANT_BOOL.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsReferenceColl GetReferences(
		  int subset,
		  bool vbIncludeSuppressed);

		void MigrateReferenceMgr12Dev();

		void MigrateAttachmentsToHoldKeys();

		/// <summary>
		/// The bool result is a VARIANT_BOOL retval. [In] marks both arguments as sent one way
		/// only, never copied back.
		/// </summary>
		bool isReferenceInSubset(
		  [In] Melmedex.Common.Interop.idlDSLibrary.DSRefData dsRef,
		  [In] int subset);

		/// <summary>
		/// Both flags are sbyte rather than bool, so each is one byte wide on the native side.
		/// </summary>
		void reverifyReferences([In] sbyte bDeleteInvalids, [In] sbyte bRelinkIfNecessary);

		void getAttachmentType(int subset, ref Melmedex.Common.Interop.DSObjectTypes.DSAttachClassType pType);

		void getAttachedMeshRefs(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefList,
		  uint skipFilter,
		  int subset);

		/// <summary>
		/// This is a separate vtable slot from getAttachedMeshRefs despite the identical signature,
		/// so a call to one never reaches the other's native code.
		/// </summary>
		void getAttachedMeshRefs_RENRATOR(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefList,
		  uint skipFilter,
		  int subset);

		void getTypeOfAttachedMeshRefs(
		  out Melmedex.Common.Interop.idlDSLibrary.DSRefType pRefType,
		  uint skipFilter,
		  int subset);

		/// <summary>
		/// refType comes last here, after subset, unlike the filter-first order of the reference
		/// queries above, so positional arguments must follow this declaration.
		/// </summary>
		void hasAttachedMeshRefs(
		  ref sbyte pbAttached,
		  uint skipFilter,
		  int subset,
		  Melmedex.Common.Interop.idlDSLibrary.DSRefType refType);

		void getAttachedRefCount(ref uint puiCount, uint skipFilter, int subset);

		void addReferencesFromList(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper ansMeshReferenceList,
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper ansGeomReferenceList,
		  int subset);

		void addReferencesFromList_RENRATOR(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper ansMeshReferenceList,
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper ansGeomReferenceList,
		  int subset);

		void addTopos(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper fullTopoIdList,
		  int subset);

		void removeTopos(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper fullTopoIdList,
		  int subset);

		/// <summary>
		/// This member is distinct from getAttachedGeometryRefs further down, which adds a ref
		/// shellFaceVal argument. Each binds to its own slot.
		/// </summary>
		void getAttachedGeomeryRefs(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefList,
		  uint skipFilter,
		  int subset);

		void getAttachedGeometryRefs_RENRATOR(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefList,
		  uint skipFilter,
		  int subset);

		void relinkMeshFromList(
		  [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper piList,
		  [In] int subset);

		void relinkMeshFromList_RENRATOR(
		  [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper piList,
		  [In] int subset);

		/// <summary>
		/// encodedId is the only 64-bit unsigned argument in the interface.
		/// </summary>
		void getAttachedAnsRefBodies(
		  ulong encodedId,
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefListMeshBodies,
		  uint skipFilter,
		  int subset);

		void getAttachedAnsRefs(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefListGeom,
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefListMesh,
		  uint skipFilter,
		  int subset);

		void getAttachedAnsRefs_RENRATOR(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefListGeom,
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefListMesh,
		  uint skipFilter,
		  int subset);

		void relinkFromTopoList(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper topoList,
		  sbyte bRemoveExistingRefs,
		  int subset);

		void getAttachedFullTopoList(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pFullTopoList,
		  uint skipFilter,
		  int subset);

		/// <summary>
		/// Takes relinkFromTopoList's arguments plus a trailing one-byte blFireEvent. The two are
		/// separate native entry points.
		/// </summary>
		void relinkFromTopoList2(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper topoList,
		  sbyte bRemoveExistingRefs,
		  int subset,
		  sbyte blFireEvent);

		void removeAllAttachedReferences(int subset);

		void setMigrating(sbyte bMigrating);

		void isMigrating(ref sbyte bMigrating);

		void removeAllAttachedMeshReferences(int subset);

		/// <summary>
		/// filter comes back through ref, so it is also marshalled in and should be initialised
		/// before the call.
		/// </summary>
		void makeReferenceDataFilter(
		  sbyte bSkipSuppressed,
		  sbyte bSkipInvalid,
		  int subset,
		  ref uint filter);

		void getHasVisibleAttachment(ref bool pVal, int subset);

		void postAttachEvent(int wasAttachedFromList, int subset, sbyte bUserTransactionEvent);

		/// <summary>
		/// Both outputs are ref, so the caller's starting values are sent in as well as read back.
		/// </summary>
		void getCondensedPart(
		  int subset,
		  ref int pCondensedPartId,
		  ref sbyte bOverlap);

		void getCondensedParts(
		  int subset,
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper CondensedPartIds);

		void getHasInvalidReferences(ref bool pVal, int subset);

		void canAutoReassociateObject(int subset, ref bool pVal);

		/// <summary>
		/// The enum is returned as the retval, so a failing HRESULT throws an exception instead of
		/// yielding a default value.
		/// </summary>
		Melmedex.Common.Interop.DSObjectTypes.DSPickingFilter GetUnsuppressedGeometryTypeEnum(int subset);

		/// <summary>
		/// subset is uint here and in modifyAttachments, where other members use int. Both are 32
		/// bits, so the bits pass unchanged; for example, an int of -1 arrives as 4294967295.
		/// </summary>
		void setModifyingAttachments(
		  bool bModifying,
		  bool bRemovingRefs,
		  uint subset);

		void postModifyAttachments(
		  int subset,
		  bool bReferenceAdded);

		void modifyAttachments(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper fullTopoIdList,
		  bool bRemovingRefs,
		  uint subset);

		void preModifyAttachments(int subset, bool bAddingRefs);

		void MigrateReferenceMgrPrior201();

		/// <summary>
		/// shellFaceVal is passed by ref, so it is sent in and may be changed on return.
		/// </summary>
		void getAttachedGeometryRefs(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefList,
		  uint skipFilter,
		  int subset,
		  ref Melmedex.Common.Interop.DSObjectTypes.DSShellFaceEnum shellFaceVal);

		void areMeshRefsAllowed(
		  Melmedex.Common.Interop.idlDSLibrary.DSRefType refType,
		  int subset,
		  ref bool bAllowed);

		void getStage(int subset, ref int pStageId, ref sbyte bOverlap);

		/// <summary>
		/// Takes no arguments, so the answer covers the object as a whole. The bool comes back as a
		/// VARIANT_BOOL retval.
		/// </summary>
		bool hasAnyMeshtAttachmentType();
	}
}
