/*
 * Wraps a COM class whose members create, suppress, delete, split and query virtual faces, edges,
 * vertices and cells of a B-rep. Each member is an extern stub with no managed body, so every call
 * goes straight through IABrVirtualTopology to the native object. Cells are named by uint topology
 * ids: a single id, a count plus a reference to the first id, or an IAnsUINTColl. Results come
 * back as face, edge, vertex or cell collections. Many calls also hand back a uint status through
 * an out argument, alongside any COMException raised from a failing HRESULT, so callers need to
 * handle both.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.ComponentModel;

	/// <summary>
	/// ComImport with this Guid makes the Guid the CLSID, so `new _BRepVTClass()` creates the
	/// native object through COM. ClassInterfaceType.None means no class interface is generated,
	/// and callers reach the members through the implemented interfaces.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), 
	 Guid("1ba6cac8-f6d7-4a76-b517-8b89cefcee35")]
	public class _BRepVTClass : IABrVirtualTopology
	{
		/// <summary>
		/// pulTopoIds is passed by reference, so the native side receives the address of one uint.
		/// To hand over nFaces ids, pass the first element of a uint array holding at least that
		/// many. A blittable uint array element is pinned in place, so the following ids sit right
		/// after it. The same count-plus-first-element pattern applies to CreateEdgeFromTopoIds,
		/// SuppressVirtualCells, UnsuppressVirtualCells, CreateSkinFromTopoIds and
		/// DeleteVirtualCells.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreateFaceFromTopoIds([In] uint nFaces, [In] ref uint pulTopoIds, [MarshalAs(UnmanagedType.Interface)] out IABrFace ppiVFace, out uint pulErr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreateEdgeFromTopoIds([In] uint nEdges, [In] ref uint pulTopoIds, [MarshalAs(UnmanagedType.Interface)] out IABrEdge ppiVEdge, out uint pulErr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Delete([In] uint ulId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Suppress([In] uint ulId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Unsuppress([In] uint ulId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuppressVirtualCells([In] int num, [In] ref uint topoIds);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnsuppressVirtualCells([In] int num, [In] ref uint topoIds);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreateSkinFromTopoIds([In] uint nFaces, [In] ref uint pulTopoIds, [MarshalAs(UnmanagedType.Interface)] out IABrFace ppiVFace, out uint pulErr);
		/// <summary>
		/// p_strategy is sent as a BSTR, and piPart as an IDispatch pointer, so any COM object
		/// exposing IDispatch can be passed. iVTPar, dVTPar and customSettings are passed by
		/// reference as pointers to a single value. The signature fixes no count for them, so
		/// whatever layout the native side expects must be laid out from that element onward.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AutoMergeCells([In, MarshalAs(UnmanagedType.BStr)] string p_strategy, [In] int iMethod, [In] ref int iVTPar, [In] ref double dVTPar, [In, MarshalAs(UnmanagedType.IDispatch)] object piPart, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl p_actives, [In] ref double customSettings, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl namedCellUIntColl, out uint ulVTErr, [MarshalAs(UnmanagedType.Interface)] out IABrTopoCellColl p_vcells);
		/// <summary>
		/// Each read of Faces, Edges or VirtualCells is a separate COM call, so store the returned
		/// collection in a local rather than rereading the property inside a loop.
		/// </summary>
		public virtual extern IABrFaceColl Faces {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		public virtual extern IABrEdgeColl Edges {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		public virtual extern IABrTopoCellColl VirtualCells {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DeleteCellAndDependents([In] uint cellId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuppressCellAndDependents([In] uint cellId);
		/// <summary>
		/// The default sortDependents = 0 is inserted at the call site by the C# compiler. Unlike
		/// get_Ancestors, get_Hosts, get_Guests and get_Peers, which return their collection
		/// directly, this method delivers its collection through an out argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void get_Dependents([In] uint cellId, [MarshalAs(UnmanagedType.Interface)] out IABrTopoCellColl ppiColl, [In] int sortDependents = 0);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IABrTopoCellColl get_Ancestors([In] uint cellId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ModifySelectionSet([In] uint cellId);
		/// <summary>
		/// virtualEdges and commonVertices are raw pointers passed by value. The caller must supply
		/// unmanaged buffers, and the native side writes into the memory they point to. The two
		/// counts are passed by reference in both directions, so read their values again after the
		/// call. EditorBrowsable(Never) only hides this method from IntelliSense; it stays
		/// callable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void SplitEdgeAtParams([In] uint edgeTopoId, [In] int numSplitParams, [In] ref double splitParams, [In, Out] ref int numVirtualEdges, [Out] IntPtr virtualEdges, [In, Out] ref int numCommonVertices, [Out] IntPtr commonVertices, out uint pulError);
		/// <summary>
		/// createdEntityTopoIds is an in/out reference that defaults to null, so a caller may pass
		/// null or an existing collection. After the call the variable may refer to a different
		/// object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DeleteVirtualCells([In] int num, [In] ref uint topoIds, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piUnsuccessfulTopoIDs, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl deletedEntityTopoIds, [In, Out, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl createdEntityTopoIds);
		/// <summary>
		/// The face is split between two vertex ids, and intermediateUVParams passes any in-between
		/// parameters as a double collection. The new faces, edges and vertices come back in three
		/// separate out collections.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SplitFace([In] uint faceTopoId, [In] uint vertex1TopoId, [In] uint vertex2TopoId, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl intermediateUVParams, [MarshalAs(UnmanagedType.Interface)] out IABrFaceColl ppiNewFaceColl, [MarshalAs(UnmanagedType.Interface)] out IABrEdgeColl ppiNewEdgeColl, [MarshalAs(UnmanagedType.Interface)] out IABrVertexColl ppiNewVertexColl, out uint pulError);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IABrTopoCellColl get_Hosts([In] uint cellId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IABrTopoCellColl get_Guests([In] uint cellId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IABrTopoCellColl get_Peers([In] uint cellId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateSplitEdgeParams([In, MarshalAs(UnmanagedType.IDispatch)] object piPart, [In] uint edgeTopoId, [In] int numSplitParams, [In] ref double splitParams, out uint pulError);
		/// <summary>
		/// numPointsPerSets, vdCoords and viDimParent each follow the first-element pattern.
		/// numSets gives how many point sets there are, and numPointsPerSets holds one count per
		/// set.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SplitFaceByPoints([In] uint faceTopoId, [In] uint numSets, [In] ref uint numPointsPerSets, [In] ref double vdCoords, [In] ref int viDimParent, [MarshalAs(UnmanagedType.Interface)] out IABrFaceColl ppiNewFaceColl, [MarshalAs(UnmanagedType.Interface)] out IABrEdgeColl ppiNewEdgeColl, [MarshalAs(UnmanagedType.Interface)] out IABrVertexColl ppiNewVertexColl, out uint pulError);
		/// <summary>
		/// xyz and uv are marshaled as C-style double arrays with fixed sizes of 3 and 2. uv is
		/// In/Out, so values the native side writes into it are visible in the caller's array after
		/// the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InsertHardVertexAtLocation([In] uint entityTopoId, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] xyz, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] uv, [MarshalAs(UnmanagedType.Interface)] out IABrVertex newHardVertex, out uint ulVTErr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateHardVertexLocation([In, MarshalAs(UnmanagedType.IDispatch)] object piPart, [In] uint hostTopoId, [In] double newU, [In] double newV, out uint ulErr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void get_ActiveGuests([In] uint hostTopoId, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piRefIds);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InsertVertexInTessellation([In] uint faceTopoId, [In] uint vertex1TopoId, out uint pulError);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void VirtualFaceDelete([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pTopoList, out uint pulErr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void VirtualHardEntityRemoval([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pRefList, [MarshalAs(UnmanagedType.Interface)] out IABrFace ppiVFace, out uint pulErr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UndoVirtualFaceDelete([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pTopoList, out uint pulErr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetHardEntitiesOfFace([In] uint face, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pHardEntities);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([MarshalAs(UnmanagedType.Interface)] IABrBRep pBRep);
		public virtual extern bool IsEmpty {[MethodImpl(MethodImplOptions.InternalCall)] get;}
	}
}
