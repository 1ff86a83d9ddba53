/*
 * Declares a managed view of a native COM interface whose methods take unsigned reference ids,
 * ansGeomTag values, fixed-size coordinate arrays and raw pointers, and hand results back through
 * out and ref parameters. Calls reach the native object through its IUnknown vtable, so the
 * runtime binds each member by its position in this declaration and not by its name; inserting,
 * removing or reordering members shifts every later slot. Results come back in one of three ways:
 * scalars through out or ref, fixed-size double or sbyte arrays that the caller allocates and
 * native code fills, or IntPtr buffers that the caller must read with Marshal. Most members return
 * void, and none uses PreserveSig, so a failing HRESULT from native code surfaces as an exception
 * rather than as a return value.
 */
namespace Melmedex.Common.Interop.AGDSEngine
{
	using Melmedex.Common.Interop.AGObjects;
	using Melmedex.Common.Interop.MelmedexBRep;
	using Melmedex.Common.Interop.agmTypes;
	using Melmedex.Common.Interop.DSPartMgr;
	using Melmedex.Common.Interop.idldsgelib;
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// ComImport with this Guid makes a cast to this interface a QueryInterface for that IID on the
	/// underlying COM object. InterfaceIsIUnknown means calls go straight through the vtable with
	/// no IDispatch name lookup, so member order is the binding contract.
	/// </summary>
	[ComImport]
	[Guid("40a1eff4-6059-4320-9df5-a292e81c1981")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAgDSEngine
	{
		/// <summary>
		/// The argument is marshaled as an IDispatch pointer, so the object passed must expose
		/// IDispatch to COM. The InternalCall flag on each member tells the runtime that no managed
		/// body exists and the call goes through the COM path.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Initialize([MarshalAs(UnmanagedType.IDispatch)][In] object ptr2geomModeler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setPM([MarshalAs(UnmanagedType.Interface)] IPmPartMgr partMgr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setUnitFactors([In] double dist, [In] double angle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetToleranceFactor([In] double dist);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setStringLength([In] int strlen);

		/// <summary>
		/// The count travels by reference in both directions and the list comes back as a raw
		/// pointer. Callers read n after the call and copy that many elements out of fList with
		/// Marshal. This signature fixes neither the element type nor who releases the buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBodyFaceTagList([In] uint BodyRefId, [In][Out] ref int n, out IntPtr fList);

		/// <summary>
		/// Same count-and-pointer pattern as getBodyFaceTagList, with the result in eList.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBodyEdgeTagList([In] uint BodyRefId, [In][Out] ref int n, out IntPtr eList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBodyVertTagList([In] uint BodyRefId, [In][Out] ref int n, out IntPtr vList);

		/// <summary>
		/// [Out] on an IntPtr passed by value does not return a new pointer, because the IntPtr
		/// itself is never copied back. facets must already point to a buffer the caller allocated,
		/// large enough for what native code writes. EditorBrowsable(Never) only hides the member
		/// from IntelliSense; it stays callable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void tessellateEdge([In] uint edge, [In] double facetSize, [In][Out] ref int numFacets, [Out] IntPtr facets);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getClosedLaminarEdges([In] uint BodyRefId, [In][Out] ref int nClosedLoops, out IntPtr closedLoops);

		/// <summary>
		/// The intersection point is marshaled as exactly three doubles. The method has no out
		/// parameter, so no value comes back to the caller; only native-side state, or an exception
		/// on failure, reflects the outcome.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getClosedLoopEdgesFromFace([In] ansGeomTag faceTag, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In] double[] intersectionPointXYZ);

		/// <summary>
		/// Like getClosedLoopEdgesFromFace, this returns nothing through its parameters; the single
		/// ansGeomTag is passed by value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getG1Edges([In] ansGeomTag EdgeAnsGeomTag);

		/// <summary>
		/// This mixes both buffer styles. Native code writes numFaceData back as a pointer, while
		/// voidData is passed by value and must point to caller-allocated memory, as with
		/// tessellateEdge.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getVoids([In] uint BodyRefId, [In][Out] ref int nVoids, out IntPtr numFaceData, [Out] IntPtr voidData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void isPlane([In] uint refId, out int flag);

		/// <summary>
		/// The caller allocates parm with at least two elements and origin and normal with at least
		/// three each. Native code fills these [Out] arrays in place, and their lengths cannot grow
		/// during the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getPlacementOnNonPlanarFace([In] uint refId, [In] int hitType, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In] double[] hit, [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)][Out] double[] parm, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] origin, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] normal);

		/// <summary>
		/// edge1, edge2 and dir are ref, so their incoming values reach native code and are
		/// replaced by whatever it writes; initialize them before the call. axis is a fourth
		/// caller-allocated three-element array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getPlacementOnFace([In] uint refId, [In] int hitType, [In] int arcEdges, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In] double[] hit, [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)][Out] double[] parm, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] origin, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] normal, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] axis, [In][Out] ref ansGeomTag edge1, [In][Out] ref ansGeomTag edge2, [In][Out] ref int dir);

		/// <summary>
		/// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, so _value must be
		/// a type the runtime can place in a VARIANT, such as a number, string, bool or COM object.
		/// name travels as a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void attachGenericAttribute([In] uint refId, [MarshalAs(UnmanagedType.BStr)][In] string name, [MarshalAs(UnmanagedType.Struct)][In] object _value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void clearGenericAttribute([In] uint refId, [MarshalAs(UnmanagedType.BStr)][In] string name);

		/// <summary>
		/// Names and values come back as two separate raw pointers that share the single count in
		/// numAttribs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void returnAllGenericAttributes([In] uint refId, [In][Out] ref int numAttribs, out IntPtr attribNames, out IntPtr attribValues);

		/// <summary>
		/// Native code allocates the out BSTR, and the marshaller converts it to a managed string
		/// and frees it. Each colour channel is a single byte, so each value lies in the range 0 to
		/// 255.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getColorAttribute([In] uint refId, [MarshalAs(UnmanagedType.BStr)] out string attribNames, out byte red, out byte green, out byte blue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void replaceGenericAttributeValue([In] uint refId, [MarshalAs(UnmanagedType.BStr)][In] string name, [MarshalAs(UnmanagedType.Struct)][In] object _value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void replaceGenericAttributeName([In] uint refId, [MarshalAs(UnmanagedType.BStr)][In] string name, [MarshalAs(UnmanagedType.BStr)][In] string newName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void replaceNamedSelectionName([In] uint refId, [MarshalAs(UnmanagedType.BStr)][In] string name, [MarshalAs(UnmanagedType.BStr)][In] string newName);

		/// <summary>
		/// refIds is a raw pointer, so the caller must supply Size values in pinned or unmanaged
		/// memory; the marshaller knows nothing of their length.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void isAnnular([In] int Size, [In] IntPtr refIds, out int isIt, out int numProfiles);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void adjacentFaces_setAngle([In] double maxAngle);

		/// <summary>
		/// seedList is ref IntPtr, so native code receives the address of the caller's IntPtr
		/// variable. That is one more level of indirection than the plain IntPtr lists elsewhere;
		/// nSeed carries the element count.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void adjacentFaces([In] int nSeed, [In] ref IntPtr seedList, [In] ansAdjacentType adType, [In][Out] ref int nFaces, out IntPtr faceList);

		/// <summary>
		/// eList is a caller-supplied pointer to nEdges entries. The resulting faces come back
		/// through flood_faces, with their count in nFaces.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getFloodFaces([In] ansGeomTag face, [In] int nEdges, [In] IntPtr eList, [In][Out] ref int nFaces, out IntPtr flood_faces);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSmoothAdjacentEdges([In] uint refId, [In][Out] ref int nE, out IntPtr eList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getMidPoint([In] uint entity, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] midPoint, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] direction);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBodyRefFaceSeqNums([In] uint BodyRefId, [In][Out] ref int num, out IntPtr seqNums);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBodyRefEdgeSeqNums([In] uint BodyRefId, [In][Out] ref int num, out IntPtr seqNums);

		/// <summary>
		/// faces is ref uint, so callers pass ref array[0]. The runtime then hands native code the
		/// address of the first element and keeps the array fixed for the call, which lets native
		/// code read nFaces contiguous values. Face and edge results use separate pointers, and
		/// only edges get an in/out count.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getFaceandEdgeSeqNums([In] int nFaces, [In] ref uint faces, out IntPtr fSeqNums, [In][Out] ref int nEdges, out IntPtr eSeqNums);

		/// <summary>
		/// seqNums and refIds are two pointers that share the one count in num.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBodyFaceSeqNumsAndRefIds([In] uint BodyRefId, [In][Out] ref int num, out IntPtr seqNums, out IntPtr refIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBodyEdgeSeqNumsAndRefIds([In] uint BodyRefId, [In][Out] ref int num, out IntPtr seqNums, out IntPtr refIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBodyVertSeqNumsAndRefIds([In] uint BodyRefId, [In][Out] ref int num, out IntPtr seqNums, out IntPtr refIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeRefFaceSeqNums([In] uint EdgeRefId, [In][Out] ref int num, out IntPtr seqNums);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEntityBodyType([In] uint RefId, out ansBodyType bType);

		/// <summary>
		/// label is a fixed buffer of 1024 signed bytes, 1024 bytes in all, filled in place. The
		/// length of the text is not returned, so callers must find its end inside the buffer
		/// before decoding it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getGeomClassString([In] uint RefId, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)][Out] sbyte[] label);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEntityGroupType([In] uint RefId, out ansBodyType bType);

		/// <summary>
		/// flag is ref rather than out, so native code can see its incoming value; give it a value
		/// before the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void isBody([In] uint RefId, [In][Out] ref int flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBody([In] uint RefId, out ansGeomTag bodyTag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEntityBodies([In] uint RefId, [In][Out] ref int numBodies, out IntPtr bodyTags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBodyType([In] uint RefId, out ansBodyType bType);

		/// <summary>
		/// xyzbox must hold at least six doubles, 48 bytes, which native code fills in place;
		/// getBRepBoundBox below uses the same size.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBoundBox([In] uint entity, [MarshalAs(UnmanagedType.LPArray, SizeConst = 6)][Out] double[] xyzbox);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBRepBoundBox([In] uint entity, [MarshalAs(UnmanagedType.LPArray, SizeConst = 6)][Out] double[] xyzbox);

		/// <summary>
		/// This box needs 24 doubles, 192 bytes, four times the six of getBoundBox.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNonAlignedBoundBox([In] uint entity, [MarshalAs(UnmanagedType.LPArray, SizeConst = 24)][Out] double[] xyzbox);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEntityClass([In] uint entity, out ansTopoType entityClass);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEntityFaceList([In] uint entity, [In][Out] ref int numFaces, out IntPtr fList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEntityEdgeList([In] uint entity, [In][Out] ref int numEdges, out IntPtr eList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEntityVertList([In] uint entity, [In][Out] ref int numVerts, out IntPtr vList);

		/// <summary>
		/// This member takes no entity id, so the count it reports can only come from state held by
		/// the engine object. The same holds for getNumEntityEdges and getNumEntityVerts below.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNumEntityFaces(out int numFaces);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNumEntityEdges(out int numEdges);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNumEntityVerts(out int numVerts);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getFaceEdges([In] uint face, [In][Out] ref int numEdges, out IntPtr eList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getFaceVertices([In] uint face, [In][Out] ref int numVerts, out IntPtr vList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getFaceIsolatedVertices([In] uint face, [In][Out] ref int nVerts, out IntPtr fIsoVertList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getFaceSolidRegions([In] uint face, [In][Out] ref int nRegions, out IntPtr rList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getFaceMidNormal([In] uint face, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] O, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] N);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void isFaceValid([In] uint face, [In] ref int valid);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getFaceLoopEdges([In] uint face, [In][Out] ref int nLoops, out IntPtr faceLoops);

		/// <summary>
		/// dPt and dNormal are ref double, so callers pass the first element of an array. Their
		/// sizes reach native code only through nPtCount and nEvalRst, never through the
		/// marshaller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void evaluateFaceSurfNormal([In] uint face, [In] int nPtCount, [In] ref double dPt, [In][Out] ref int nEvalRst, [In][Out] ref double dNormal);

		/// <summary>
		/// faceSet and adjFaces are by-value pointers to caller-owned memory. Only the count
		/// nFaceSet is copied back through the ref, and nAdjFaces comes back through out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void findAdjacentFacesInSet([In][Out] ref int nFaceSet, [In][Out] IntPtr faceSet, out int nAdjFaces, [Out] IntPtr adjFaces);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeEdgeInteriorAngle([In] uint face, [In] uint edge0, [In] uint edge1, out double angle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeFaceList([In] uint edge, [In][Out] ref int numFaces, out IntPtr fList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeLength([In] uint RefId, [In][Out] ref double length);

		/// <summary>
		/// v is declared with SizeConst 2 and marked In and Out, so pass an array of at least two
		/// tags; the same array is read and then filled.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeEnds([In] uint edge, [In][Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] ansGeomTag[] v);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeEndCoords([In] uint edge, out int nVerts, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] c1, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] c2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeLoops([In] uint edge, out int numLoop);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNumEdgeFins([In] uint edge, out int numFins);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeStartTangent([In] uint edge, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] startTan);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeEndTangent([In] uint edge, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] endTan);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeTangentAtPoint([In] uint edge, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In] double[] point, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] Tangent);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeTangentAtPointWrtFace([In] uint edge, [In] uint face, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In] double[] point, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] Tangent);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeIntervalLength([In] uint edge, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In] double[] startPoint, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In] double[] endPoint, out double length);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeType([In] uint edge, out ansTopoType type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetCurveType([In] uint edge, out ansEdgeType type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void isStraightLine([In] uint edge, out int flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getVertexFaces([In] uint vert, [In][Out] ref int nFaces, out IntPtr fList);

		/// <summary>
		/// Edge and s lists come back as two pointers that share the count in nEdges.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getVertexEdges([In] uint vert, [In][Out] ref int nEdges, out IntPtr eList, out IntPtr sList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getVertexCoords([In] uint vert, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] coords);

		/// <summary>
		/// brepUnk is marshaled as a bare IUnknown pointer, so any COM-visible object can be
		/// passed. assembly and piPMPart go as their declared interface pointers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InsertItem([MarshalAs(UnmanagedType.Interface)][In] IPmAssembly assembly, [In] uint RefId, [In] uint partId, [MarshalAs(UnmanagedType.Interface)][In] IPmPart piPMPart, [In] uint topoId, [MarshalAs(UnmanagedType.IUnknown)][In] object brepUnk);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void removeItem([MarshalAs(UnmanagedType.Interface)][In] IPmAssembly assembly, [In] uint RefId);

		/// <summary>
		/// str is ref sbyte, so callers pass the first element of an sbyte array and native code
		/// receives its address. No length is passed, so the marshaller cannot tell native code
		/// where the buffer ends.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setLabel([In] uint RefId, [In] ref sbyte str);

		/// <summary>
		/// Optional with DefaultParameterValue(0) lets C# callers omit seqNum in this COM call.
		/// Because the parameter is by reference, C# then passes a temporary that holds 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void returnLabel([In] uint RefId, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)][Out] sbyte[] str, [In][Out][Optional] [DefaultParameterValue(0)] ref int seqNum);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void clearLabel([In] uint RefId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void attachSeqNum([In] uint RefId, [In] int seqNum);

		/// <summary>
		/// Unlike most members, this one yields its value as the return value. HRESULT translation
		/// maps the native out-parameter to the return and turns a failure into an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		int returnPID([In] uint RefId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		uint getPartID([In] uint RefId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		uint getTopoID([In] uint RefId);

		/// <summary>
		/// The returned IUnknown becomes a runtime callable wrapper typed as object; cast it to a
		/// COM interface to call it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object getTopoIDIUnknown([In] uint RefId);

		/// <summary>
		/// str is a raw pointer whose size is given only by len.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setFeatureContext([In] int len, [In] IntPtr str, [In] int seqLabels);

		/// <summary>
		/// color must hold three doubles. error gives a status through an out int on top of the
		/// HRESULT, so callers have two failure signals to check.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void loadBodyFacets([In] uint RefId, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In] double[] color, [In] int nFaces, [In] int nEdges, [In] IntPtr fList, [In] IntPtr eList, out int error);

		/// <summary>
		/// checkSagRegionForHit has a C# default of 0, so callers may omit it. The three result
		/// pointers hits, hitCoords and hitDists share the one count in nHits.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getHits([In] int eDim, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In] double[] O, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In] double[] V, [In] int nBody, [In] IntPtr bLst, [In] double radius, [In] double lenSegment, [In][Out] ref int nHits, out IntPtr hits, out IntPtr hitCoords, out IntPtr hitDists, [In] int checkSagRegionForHit = 0);

		/// <summary>
		/// fBox needs 24 doubles, 192 bytes, passed in. bLst is a raw pointer to nBody entries.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void HitDetectBox([MarshalAs(UnmanagedType.LPArray, SizeConst = 24)][In] double[] fBox, [In] int dim, [In] int selectType, [In] int nBody, [In] IntPtr bLst, [In][Out] ref int nHits, out IntPtr hits);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSurfaceAreaOfFace([In] uint RefId, out double area);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeRadius([In] uint RefId, out double radius);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSurfaceRadii([In] uint RefId, out double radius);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getWireLength([In] uint RefId, out double length);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEntityTolerance([In] uint RefId, out double tolerance);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getTopoDim([In] uint RefId, out int dim);

		/// <summary>
		/// a is a by-value pointer marked In and Out, so any writes by native code land in the
		/// caller's buffer of numIn values while the pointer itself comes back unchanged.
		/// distConvOut below has the same shape.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void distConvIn([In] uint RefId, [In] int numIn, [In][Out] IntPtr a, [In] int type);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void distConvOut([In] uint RefId, [In] int numIn, [In][Out] IntPtr a, [In] int type);

		/// <summary>
		/// C must hold three doubles and M six, 72 bytes between them. volume and area come back as
		/// plain out values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBodyProperties([In] uint RefId, out double volume, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] C, [MarshalAs(UnmanagedType.LPArray, SizeConst = 6)][Out] double[] M, out double area);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getMassProperties([In] uint RefId, out double X, out double Y, out double Z, out double CParam);

		/// <summary>
		/// faults and entities are ref IntPtr, so the caller's values go in and native code may
		/// replace them; give them a value first, for example IntPtr.Zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void analyzeBody([In] uint b, [In] uint analyzeOptions, [In][Out] ref int nFaults, [In][Out] ref IntPtr faults, [In][Out] ref IntPtr entities);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getHitDetectionPoint([In] uint entity, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In] double[] pos, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In] double[] dir, [In] double hitRadius, [In][Out] ref int numHits, out IntPtr hCoords);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getHostEntities([In] uint refId, [In][Out] ref int numHosts, out IntPtr hostRefIds);

		/// <summary>
		/// faces is a raw pointer to numFaces entries in caller-owned memory.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void putFacesToBeRefaceted([In] uint body, [In] int numFaces, [In] IntPtr faces);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void clearFacesToBeRefaceted([In] uint body);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void clearAll();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddAssemblyMap([MarshalAs(UnmanagedType.Interface)][In] IPmAssembly assembly);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearAssemblyMap([MarshalAs(UnmanagedType.Interface)][In] IPmAssembly assembly);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBodyName([In] uint RefId, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)][Out] sbyte[] bodyName);

		/// <summary>
		/// bodyName is declared with SizeConst 1024, so allocate the full 1024-byte buffer even for
		/// a short name. The optional trailing int defaults to 0 and can be left out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBodyRefId([MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)][In] sbyte[] bodyName, out uint RefId, [In][Optional] [DefaultParameterValue(0)] int looOnlykInImportAss);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPmPart getPmPart([In] uint body);

		/// <summary>
		/// pTopo and guessParams are passed by reference as inputs only. _params and projectedPoint
		/// are by-value pointers to buffers the caller allocates.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getPointProjectionOnTopo([In] ref ansGeomTag pTopo, [In] IntPtr point, [In] ref double guessParams, [Out] IntPtr _params, [Out] IntPtr projectedPoint);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getFaceCoordFromNormalizedParameter([In] uint RefId, [In] IntPtr _params, [Out] IntPtr projectedPoint);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getFaceParameters([In] uint RefId, [In] IntPtr projectedPoint, [Out] IntPtr _params, [Out] IntPtr paramBounds);

		/// <summary>
		/// paramFraction is a raw pointer the caller fills; the result comes back as an int in
		/// isInside.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void isParamFractionLieOnFace([In] uint RefId, [In] IntPtr paramFraction, out int isInside);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getActiveGuestEntitiesRefIds([In] uint RefId, out int numNewFaces, [Out] IntPtr guestRef);

		/// <summary>
		/// face goes in by reference, and edge and vertex are pure outputs written by native code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void isSpotOnEdge([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In] double[] X, [In] ref ansGeomTag face, out ansGeomTag edge, out ansGeomTag vertex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeLengthFractionAtCoords([In] ref ansGeomTag pEdge, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In] double[] coord, out double fraction);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeLengthFractionAtParam([In] ref ansGeomTag pEdge, [In] double param, out double fraction);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getCoordFromEdgeLengthFraction([In] ref ansGeomTag pEdge, [In] double fraction, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] coord);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void evaluateFaceParams([In] ref ansGeomTag pFace, [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)][In] double[] uv, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][Out] double[] coord);

		/// <summary>
		/// flabel is ref sbyte, the first element of a label buffer. err is ref, so its incoming
		/// value reaches native code; set it before the call. The split edges come back as a
		/// pointer, with their count in numSplitEdges.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RME_VirtualEdgeSplit([In] ref sbyte flabel, [In] uint edgeRefId, [In] double sigma, [In] double omega, [In] double delta, [In][Out] ref int numSplitEdges, out IntPtr edgeList, [In][Out] ref ansFeatureErrorType err);

		/// <summary>
		/// fractions is ref double, the first element of an array holding numFractions values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RME_VirtualEdgeSplitAtLengthFractions([In] ref sbyte flabel, [In] uint edgeRefId, [In] int numFractions, [In] ref double fractions, [In][Out] ref int numSplitEdges, out IntPtr edgeList, [In][Out] ref ansFeatureErrorType featErr);

		/// <summary>
		/// The count here is uint, unlike the int counts elsewhere. faceRefIds is the first element
		/// of an array of that many ids.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RME_VirtualFaceMerge([In] uint nFaces, [In] ref uint faceRefIds, out ansGeomTag mergedFace);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RME_VirtualEdgeMerge([In] uint nEdges, [In] ref uint edgeRefIds);

		/// <summary>
		/// xyz and uv are raw input pointers, and the new vertex id comes back through out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RME_InsertHardVertex([In] uint hostRef, [In] IntPtr xyz, [In] IntPtr uv, out uint vertexRefId);

		/// <summary>
		/// edgeRefIds is ref to the first of nEdges contiguous ids.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveVirtualEntities([In] int nEdges, [In] ref uint edgeRefIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ReInstanceParts([In] uint part1Id, [In] uint part2Id);

		/// <summary>
		/// faceList and edgeList are by-value pointers to caller-allocated buffers. Only the counts
		/// and err are written back through out.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RME_VirtualFaceSplitByVertices([In] uint faceRefId, [In] uint vert1RefId, [In] uint vert2RefId, out int numNewFaces, [Out] IntPtr faceList, out int numNewEdges, [Out] IntPtr edgeList, out ansFeatureErrorType err);

		/// <summary>
		/// pointCoords is the first element of a double array covering numLoc locations. The result
		/// lists follow the same caller-allocated pattern as RME_VirtualFaceSplitByVertices.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RME_VirtualFaceSplitByLocations([In] uint faceRefId, [In] int isEdgeMergeRequired, [In] int numLoc, [In] ref double pointCoords, out int numNewFaces, [Out] IntPtr faceList, out int numNewEdges, [Out] IntPtr edgeList, out ansFeatureErrorType err);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void isLaminar([In] uint edgeRefId, out int flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getAnsSurfaceType([In] uint faceRefId, out ansSurfaceType surfType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeEdgeAngle([In] uint edge1RefId, [In] uint edge2RefId, [In] uint vertexRefId, out double angle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getFaceFaceAngleAtEdge([In] uint edgeRefId, out double angle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void sampleRandomPointsOnFace([In] uint faceRefId, [In] int numRequestedPoints, [In][Out] ref int numReturnedPoints, out IntPtr points, out IntPtr normals);

		/// <summary>
		/// location and axis are In and Out three-element arrays and radius is ref, so native code
		/// sees their prior contents before writing results; the three surface-detail methods below
		/// follow the same pattern.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getCylindricalSurfaceDetails([In] uint surfRefID, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In][Out] double[] location, [In][Out] ref double radius, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In][Out] double[] axis);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getConicalSurfaceDetails([In] uint surfRefID, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In][Out] double[] location, [In][Out] ref double radius, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In][Out] double[] axis, [In][Out] ref double halfAngle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getToroidalSurfaceDetails([In] uint surfRefID, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In][Out] double[] location, [In][Out] ref double majorradius, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In][Out] double[] axis, [In][Out] ref double minorRadius);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSphericalSurfaceDetails([In] uint faceRefId, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In][Out] double[] center, [In][Out] ref double pRadius);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void clearModel();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void deleteRollMark([In] uint roll);

		/// <summary>
		/// rollmarks is a raw pointer to n_rollmarks entries.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void deleteRollMarkList([In] int n_rollmarks, [In] IntPtr rollmarks);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void createRollMark(out uint rollmark);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getInitialRollMark(out uint initMark);

		/// <summary>
		/// Two outputs come back together: the roll value and an int in atMark.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getCurrentRollMark(out uint roll, out int atMark);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getRollMarkIdentifier([In] uint rollMark, out int identifer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getRollMark([In] int identifier, out uint roll);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setToInitialMark(out uint roll);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setToCurrentMark([In] uint roll, [In] int track);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setToPrecedingMark([In] uint curRoll, out uint prevRoll);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void checkFeatureMark([In] uint roll, out int check);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setEntitiesToBeReFaceted([In] uint fromRollMark);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Save();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void Load();

		/// <summary>
		/// action selects the behaviour. n_bodies is both sent and returned, and bodyList comes
		/// back as a native pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void BulletinBoard([In] int action, [In][Out] ref int n_bodies, out IntPtr bodyList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void pushEntityToBulletinBoard([In] uint bodyTag);

		/// <summary>
		/// convertedBodyRefIds is a raw pointer to n_ConvertBodySize ids; AddPSConversionRollMark
		/// below takes the same shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddDSConversionRollMark([In] int n_ConvertBodySize, [In] IntPtr convertedBodyRefIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddPSConversionRollMark([In] int n_ConvertBodySize, [In] IntPtr convertedBodyRefIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void isLineBodyEdge([In] uint edgeRefId, out int lineBodyEdge);

		/// <summary>
		/// paramCount and _params are out parameters marked Optional, so C# may omit them in this
		/// COM call, in which case temporaries receive the values. _params is a single double, not
		/// an array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void validateSpotOnFace([In] uint faceRefId, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In] double[] coord, [In] double tolFactor, [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)][In] double[] guessParams, [In] int bUpdateCoords, out int touching, [Optional] [DefaultParameterValue(0)] out int paramCount, [Optional] [DefaultParameterValue(0.0)] out double _params);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void validateSpotOnEdge([In] uint edgeRefId, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In] double[] coord, [In] double tolFactor, [In] int bUpdateCoords, out int touching);

		/// <summary>
		/// edgeRefIdList is a raw pointer to edgeCount ids, and one combined length comes back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getArcLength([In] int edgeCount, [In] IntPtr edgeRefIdList, out double length);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void isEdgeAdjacent([In] uint edge, [In] int nf, [In] IntPtr face_list, out int adjacent);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetConversionAssemblyId([In] uint asmId);

		/// <summary>
		/// body is passed by value. The results come back as a pointer, with their count in
		/// nSharpAngles.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSharpAnglesInFace([In] ansGeomTag body, [In] double angleLimit, [In][Out] ref int nSharpAngles, out IntPtr sharpAngles);

		/// <summary>
		/// sharpAngle goes in as a COM interface pointer. mergingFaces must point to a buffer the
		/// caller has already allocated, and only numMergingFaces is written back through out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void suggestFacesForSharpAngleRemoval([MarshalAs(UnmanagedType.Interface)][In] IAnsFaultCollection sharpAngle, out int numMergingFaces, [Out] IntPtr mergingFaces);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RME_ApplyTransformationToPMAssembly([In] int asmId, [In] idlDSGeMatrix3d transfMatrix);

		/// <summary>
		/// range is ref and rangeCoord is In and Out, so both carry input values that native code
		/// may overwrite; targets is a raw pointer to n_targets entries.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void topoVector([In] int n_targets, [In] IntPtr targets, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In] double[] coord, [In] int testType, [In][Out] ref double range, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)][In][Out] double[] rangeCoord);

		/// <summary>
		/// Three outputs come back together. The last is a COM interface pointer that the runtime
		/// wraps as IPmPart.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetOwnerBodyAndPMPart([In] uint entity, out uint ownerBody, out uint entityTopoId, [MarshalAs(UnmanagedType.Interface)] out IPmPart ppiPrt);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetAnsGeomTagFromImportAssembly([In] uint asmId, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)][In] sbyte[] bodyLabel, out ansGeomTag bodyGT);

		/// <summary>
		/// bodies is ref to the first of numBodies contiguous ansGeomTag values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void scaleBodies([In] double factor, [In] int numBodies, [In] ref ansGeomTag bodies);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RME_markBodyDeleted([In] uint geom);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getInstancedSiblings([In] uint entityRef, [In][Out] ref int numSiblings, out IntPtr siblingsRefs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFloodBlendFaces([In] uint faceRefId, [In][Out] ref int nF, out IntPtr blendFaceRefIds);

		/// <summary>
		/// The out interface is wrapped as an IABrTopoCell runtime callable wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetIAbrInterfaceFromTag([In] uint refId, [MarshalAs(UnmanagedType.Interface)] out IABrTopoCell pTopoCell);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ScalePmPart([In] uint partId, [In] double factor);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearProbGeomRecords();

		/// <summary>
		/// ppProblems is a managed IntPtr array marshaled as a C array with SizeConst 1024, so
		/// allocate new IntPtr[1024]. ppRefids is a by-value pointer to caller memory.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void TransferProbGeomRecords([In][Out] ref int numRecords, [In][Out] IntPtr ppRefids, [In][Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] IntPtr[] ppProblems);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void deleteUnwantedAttribute([In] uint body);
	}
}
