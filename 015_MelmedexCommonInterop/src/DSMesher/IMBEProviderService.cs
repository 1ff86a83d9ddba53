/*
 * Declares a COM interface, bound through IUnknown, that answers queries about a mesh and its
 * geometry keyed by topology id: face areas, edge lengths, node indices for vertices, edges, faces
 * and volumes, point and triangle lists, face bounding boxes and element and face id lists. Every
 * member returns void, so results come back through ref parameters, and many queries also write a
 * retFlag. Node and id lists travel as raw IntPtr buffers hidden from the editor, and point lists
 * as COM objects. Separate free methods take these same IntPtr and object forms.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Melmedex.Common.Interop.DSMesher
{
	/// <summary>
	/// Because the interface is IUnknown-based, each member is bound to a native vtable slot by its
	/// declaration order. Reordering, inserting or removing a member shifts every later slot and
	/// sends calls to the wrong native method.
	/// </summary>
	[ComImport]
	[Guid("9c531ae4-f19e-4748-ac0f-57f47b9c863d")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMBEProviderService
	{
		/// <summary>
		/// Both arguments marshal as raw IUnknown pointers, so the caller does not need to cast
		/// them to a particular COM interface first.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void construct([MarshalAs(UnmanagedType.IUnknown)] object imesh,[MarshalAs(UnmanagedType.IUnknown)] object brep);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		void destruct();
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		void okToStart(ref int isOk);
		 
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getFaceArea(UInt32 faceTopoid,ref double area);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeLength(UInt32 edgeTopoid,ref double length);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNodeForVertex(UInt32 vtxTopoid,ref int nodeIndex,DSMeshSheetLocations location, ref int retFlag);
	 
		/// <summary>
		/// The IntPtr is passed by value as a raw address, so the marshaler neither allocates,
		/// sizes nor copies the memory behind it; numNodes is the only count in the signature.
		/// EditorBrowsable(Never) only hides this member and the other IntPtr members from
		/// IntelliSense, and they stay callable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getCornerNodesForEdge(UInt32 edgeTopoid,IntPtr nodeIndices,ref int numNodes,DSMeshSheetLocations location,ref int retFlag);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getMidsideNodesForEdge(UInt32 edgeTopoid,IntPtr nodeIndices,ref int numNodes,DSMeshSheetLocations location, ref int retFlag);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getAllNodesForEdge(UInt32 edgeTopoid,IntPtr nodeIndices,ref int numNodes,DSMeshSheetLocations location, ref int retFlag);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNumMBE1sForEdge(UInt32 edgeTopoid,ref int num);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getAverageMBE1LengthForEdge(UInt32 edgeTopoid,ref double avg);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getAllNodesForMBE1(UInt32 edgeTopoid,int mbe1Index,IntPtr nodeIndices,ref int numNodes,DSMeshSheetLocations location, ref int retFlag);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getCornerNodesForFace(UInt32 faceTopoid,IntPtr nodeIndices,ref int numNodes,DSMeshSheetLocations location,ref int retFlag);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getMidsideNodesForFace(UInt32 faceTopoid,IntPtr nodeIndices,ref int numNodes,DSMeshSheetLocations location, ref int retFlag);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getAllNodesForFace(UInt32 faceTopoid,IntPtr nodeIndices,ref int numNodes,DSMeshSheetLocations loc, ref int retFlag);
	 
		/// <summary>
		/// SizeConst fixes the marshalled length of box at six doubles, so the caller should pass
		/// an array with six elements.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBoundingBoxForFace(UInt32 faceTopoid,
															 [MarshalAs(UnmanagedType.LPArray, SizeConst=6)]
															 double[]  box,ref int retFlag);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNumMBE2sForFace(UInt32 faceTopoid,ref int num);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getAllNodesForMBE2(UInt32 faceTopoid,int mbe2Index,IntPtr nodeIndices,ref int numNodes,DSMeshSheetLocations location, ref int retFlag);
	 
		/// <summary>
		/// The triangles come back as a COM interface pointer wrapped in a managed object through
		/// triPoints, and numTris receives their count.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getTrianglesForMBE2(UInt32 faceTopoid,int mbe2Index,[MarshalAs(UnmanagedType.Interface)] ref object triPoints,ref int numTris, DSMeshSheetLocations location, ref int retFlag);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getCornerPointsForFace(UInt32 faceTopoid,[MarshalAs(UnmanagedType.Interface)] ref object pointList,ref int numPoints,DSMeshSheetLocations location,ref int retFlag);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getMidsidePointsForFace(UInt32 faceTopoid,[MarshalAs(UnmanagedType.Interface)] ref object pointList,ref int numPoints,DSMeshSheetLocations location,ref int retFlag);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getAllPointsForFace(UInt32 faceTopoid,[MarshalAs(UnmanagedType.Interface)] ref object pointList,ref int numPoints,DSMeshSheetLocations location,ref int retFlag);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSurfaceForFace(UInt32 faceTopoid,[MarshalAs(UnmanagedType.Interface)] ref object surface);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getExteriorElemAndFaceIds(IntPtr exteriorElemAndFaceIds, ref int numIds, ref int retFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
	  void getElemAndFaceIdsForFace(UInt32 faceTopoid, IntPtr ElemAndFaceIds, ref int numIds, ref int retFlag);

		/// <summary>
		/// ElemIds and FaceIds are two separate buffers that share the one numIds count.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getElemAndFaceIdsTouchingTopoid(UInt32 faceTopoid, IntPtr ElemIds, IntPtr FaceIds, ref int numIds, ref int retFlag);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void freeNodeList(IntPtr nodeIndices);
	 
		/// <summary>
		/// The point list is taken by ref, so the callee can replace or clear the caller's own
		/// reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void freePointList([MarshalAs(UnmanagedType.Interface)] ref object pointList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void freeCharList(IntPtr faceIds);
	 
		/// <summary>
		/// The result is an int flag written through ref rather than a bool. The uint here is the
		/// same type as UInt32 used elsewhere in the interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void isTopoIdDefeatured(uint topoid, ref int isDefeatured);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setLinearFlag(int flag);
	 
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getAllNodesForVolume(UInt32 volumeTopoId, IntPtr nodeIndices, ref int numNodes, ref int retFlag);
	} 
}
