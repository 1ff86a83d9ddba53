/*
 * Exposes a COM geometry engine to managed code as a coclass whose members are all extern calls
 * that the runtime forwards to the COM object behind IAgDSEngine. Most queries take a uint
 * reference id for a body, face, edge or vertex and answer through out parameters: fixed-length
 * double arrays for points and vectors, signed-byte buffers for text, and a count paired with a
 * raw native address for lists of varying length. Other groups attach and edit attributes and
 * labels, insert and remove items in assemblies, split or merge virtual edges and faces, and
 * create and move between roll marks. The class declares no fields, so whatever state these calls
 * share is held by the COM object.
 */
namespace Melmedex.Common.Interop.AGDSEngine;

using Melmedex.Common.Interop.agmTypes;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.idldsgelib;
using Melmedex.Common.Interop.AGObjects;
using Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ComTypes = System.Runtime.InteropServices.ComTypes;
using System.ComponentModel;
using Melmedex.Common.Interop;

/// <summary>
/// Creating an instance with new asks the runtime to create the COM object registered under this
/// Guid. With ClassInterfaceType.None no class interface is generated, so calls reach the object
/// only through IAgDSEngine. No member is marked to preserve its signature, so a failing HRESULT is
/// thrown as an exception (commonly COMException), and the few members with a return value receive
/// it from the COM method's final out parameter.
/// </summary>
[ComImport]
[TypeLibType(2)]
[Guid("0a2a0af1-fc54-4fb2-8fa4-69e35b62824c")]
[ClassInterface(ClassInterfaceType.None)]
public class _AgDSEngineClass : IAgDSEngine
{
    /// <summary>
    /// The part manager crosses as a COM interface pointer; later calls such as InsertItem,
    /// getPmPart and GetOwnerBodyAndPMPart exchange parts and assemblies from the same IPm family.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void setPM([MarshalAs(UnmanagedType.Interface)] IPmPartMgr partMgr);

    /// <summary>
    /// Distance and angle factors are separate plain doubles; nothing on the managed side checks
    /// them, so zero or negative values reach the COM object unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void setUnitFactors([In] double dist, [In] double angle);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetToleranceFactor([In] double dist);

    /// <summary>
    /// Changing this value does not change any marshaled buffer: returnLabel, getBodyName,
    /// getGeomClassString and getBodyRefId stay declared with 1024-element sbyte arrays.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void setStringLength([In] int strlen);

    /// <summary>
    /// n goes both ways by reference, so C# requires it to be assigned before the call, and
    /// afterwards it gives the number of entries behind fList. fList arrives as a raw native
    /// address, not a managed array, so the caller copies the entries out itself, for example with
    /// Marshal.Copy using n as the element count. The edge and vertex list methods that follow use
    /// the same pattern.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getBodyFaceTagList([In] uint BodyRefId, [In, Out] ref int n, out nint fList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getBodyEdgeTagList([In] uint BodyRefId, [In, Out] ref int n, out nint eList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getBodyVertTagList([In] uint BodyRefId, [In, Out] ref int n, out nint vList);

    /// <summary>
    /// Hidden from IntelliSense but still callable. facets is an address passed by value, so the
    /// callee can only write into a buffer the caller has already allocated; numFacets travels in
    /// and out by reference.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void tessellateEdge([In] uint edge, [In] double facetSize, [In, Out] ref int numFacets, [Out] nint facets);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getClosedLaminarEdges([In] uint BodyRefId, [In, Out] ref int nClosedLoops, out nint closedLoops);

    /// <summary>
    /// Unlike most queries this takes an ansGeomTag instead of a uint id, and the three-element
    /// point is input only; the method has no output parameter and no return value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getClosedLoopEdgesFromFace([In] ansGeomTag faceTag, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] intersectionPointXYZ);

    /// <summary>
    /// Takes only an edge tag and has no output parameter or return value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getG1Edges([In] ansGeomTag EdgeAnsGeomTag);

    /// <summary>
    /// The two outputs are marshaled differently: numFaceData is out, so the callee supplies that
    /// address, while voidData is passed by value, so it must point at a buffer the caller
    /// allocated before the call.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getVoids([In] uint BodyRefId, [In, Out] ref int nVoids, out nint numFaceData, [Out] nint voidData);

    /// <summary>
    /// The answer comes back as an int rather than bool, as with isStraightLine, isLaminar and
    /// isLineBodyEdge.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void isPlane([In] uint refId, out int flag);

    /// <summary>
    /// Only hit is read by the callee; parm, origin and normal must be allocated by the caller with
    /// at least the declared lengths of 2, 3 and 3, because the array's address is what crosses the
    /// boundary and the callee fills it in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getPlacementOnNonPlanarFace(
        [In] uint refId,
        [In] int hitType,
        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] hit,
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] parm,
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] origin,
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] normal);

    /// <summary>
    /// The marshaler passes an IDispatch pointer for the object, so a managed object handed in here
    /// is exposed to the COM side through a COM callable wrapper.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Initialize([In, MarshalAs(UnmanagedType.IDispatch)] object ptr2geomModeler);

    /// <summary>
    /// Has the same hit, parm, origin and normal shape as getPlacementOnNonPlanarFace, plus an
    /// arcEdges input and an axis output; edge1, edge2 and dir go by reference in both directions,
    /// so they must be assigned before the call and may come back changed.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getPlacementOnFace(
        [In] uint refId,
        [In] int hitType,
        [In] int arcEdges,
        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] hit,
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] parm,
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] origin,
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] normal,
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] axis,
        [Out, In] ref ansGeomTag edge1,
        [Out, In] ref ansGeomTag edge2,
        [Out, In] ref int dir);

    /// <summary>
    /// The name travels as a BSTR and the value as a VARIANT, so the runtime type of _value picks
    /// the VARIANT type: an int becomes VT_I4, a double VT_R8 and a string VT_BSTR.
    /// replaceGenericAttributeValue marshals its value the same way.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void attachGenericAttribute([In] uint refId, [In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.Struct)] object _value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void clearGenericAttribute([In] uint refId, [In, MarshalAs(UnmanagedType.BStr)] string name);

    /// <summary>
    /// Names and values come back as two separate native addresses that share the single count
    /// numAttribs; their element layout is not declared here, so the caller must know it to read
    /// them.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void returnAllGenericAttributes([In] uint refId, [In, Out] ref int numAttribs, out nint attribNames, out nint attribValues);

    /// <summary>
    /// The name comes back as a BSTR that the runtime turns into a managed string, and each colour
    /// component is a byte in the range 0 to 255.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getColorAttribute([In] uint refId, [Out, MarshalAs(UnmanagedType.BStr)] out string attribNames, out byte red, out byte green, out byte blue);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void replaceGenericAttributeValue([In] uint refId, [In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.Struct)] object _value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void replaceGenericAttributeName([In] uint refId, [In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string newName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void replaceNamedSelectionName([In] uint refId, [In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string newName);

    /// <summary>
    /// refIds is a raw address that the caller builds holding Size ids; the two results come back
    /// as separate ints.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void isAnnular([In] int Size, [In] IntPtr refIds, out int isIt, out int numProfiles);

    /// <summary>
    /// Sets one angle value on its own; adjacentFaces, which follows, has no angle parameter.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void adjacentFaces_setAngle([In] double maxAngle);

    /// <summary>
    /// Because seedList is passed as ref IntPtr, the callee receives the address of the caller's
    /// IntPtr variable rather than the IntPtr value itself; nSeed gives the seed count, and the
    /// found faces come back as a count and a native address.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void adjacentFaces(
        [In] int nSeed,
        [In] ref IntPtr seedList,
        [In] ansAdjacentType adType,
        [In, Out] ref int nFaces,
        out nint faceList);

    /// <summary>
    /// eList is a caller-owned buffer of nEdges entries passed by address; the flood result comes
    /// back through the usual count and address pair.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getFloodFaces([In] ansGeomTag face, [In] int nEdges, [In] IntPtr eList, [In, Out] ref int nFaces, out nint flood_faces);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getSmoothAdjacentEdges([In] uint refId, [In, Out] ref int nE, out nint eList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getMidPoint([In] uint entity, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] midPoint, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] direction);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getBodyRefFaceSeqNums([In] uint BodyRefId, [In, Out] ref int num, out nint seqNums);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getBodyRefEdgeSeqNums([In] uint BodyRefId, [In, Out] ref int num, out nint seqNums);

    /// <summary>
    /// The faces go in as a single uint by reference, with nFaces as their count. Only the edge
    /// count travels both ways; no separate count is returned for fSeqNums.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getFaceandEdgeSeqNums([In] int nFaces, [In] ref uint faces, out nint fSeqNums, [In, Out] ref int nEdges, out nint eSeqNums);

    /// <summary>
    /// Sequence numbers and reference ids come back as two native addresses that share the one
    /// count num; the edge and vertex variants below follow the same shape.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getBodyFaceSeqNumsAndRefIds([In] uint BodyRefId, [In, Out] ref int num, out nint seqNums, out nint refIds);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getBodyEdgeSeqNumsAndRefIds([In] uint BodyRefId, [In, Out] ref int num, out nint seqNums, out nint refIds);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getBodyVertSeqNumsAndRefIds([In] uint BodyRefId, [In, Out] ref int num, out nint seqNums, out nint refIds);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEdgeRefFaceSeqNums([In] uint EdgeRefId, [In, Out] ref int num, out nint seqNums);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEntityBodyType([In] uint RefId, out ansBodyType bType);

    /// <summary>
    /// The class name is not marshaled as a string: the caller passes a 1024-element sbyte array,
    /// which is filled in place, and then converts the bytes to text.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getGeomClassString([In] uint RefId, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] label);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEntityGroupType([In] uint RefId, out ansBodyType bType);

    /// <summary>
    /// Unlike isPlane, the flag is ref rather than out, so it must be assigned before the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void isBody([In] uint RefId, [In, Out] ref int flag);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getBody([In] uint RefId, out ansGeomTag bodyTag);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEntityBodies([In] uint RefId, [In, Out] ref int numBodies, out nint bodyTags);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getBodyType([In] uint RefId, out ansBodyType bType);

    /// <summary>
    /// The caller supplies a six-element array, filled in place; getBRepBoundBox uses the same
    /// size, while GetNonAlignedBoundBox needs 24 elements, the same length HitDetectBox takes as
    /// its box input.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getBoundBox([In] uint entity, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] double[] xyzbox);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getBRepBoundBox([In] uint entity, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] double[] xyzbox);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNonAlignedBoundBox([In] uint entity, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 24)] double[] xyzbox);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEntityClass([In] uint entity, out ansTopoType entityClass);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEntityFaceList([In] uint entity, [In, Out] ref int numFaces, out nint fList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEntityEdgeList([In] uint entity, [In, Out] ref int numEdges, out nint eList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEntityVertList([In] uint entity, [In, Out] ref int numVerts, out nint vList);

    /// <summary>
    /// These three count queries take no entity argument and return only the count; all three are
    /// hidden from IntelliSense.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getNumEntityFaces(out int numFaces);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getNumEntityEdges(out int numEdges);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getNumEntityVerts(out int numVerts);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getFaceEdges([In] uint face, [In, Out] ref int numEdges, out nint eList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getFaceVertices([In] uint face, [In, Out] ref int numVerts, out nint vList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getFaceIsolatedVertices([In] uint face, [In, Out] ref int nVerts, out nint fIsoVertList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getFaceSolidRegions([In] uint face, [In, Out] ref int nRegions, out nint rList);

    /// <summary>
    /// O and N are both caller-allocated three-element arrays filled in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getFaceMidNormal([In] uint face, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] O, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] N);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void isFaceValid([In] uint face, [In] ref int valid);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getFaceLoopEdges([In] uint face, [In, Out] ref int nLoops, out nint faceLoops);

    /// <summary>
    /// Points and normals travel as one double each by reference, with nPtCount for the points sent
    /// in and nEvalRst, passed in and out, for the evaluated results.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void evaluateFaceSurfNormal([In] uint face, [In] int nPtCount, [In] ref double dPt, [In, Out] ref int nEvalRst, [In, Out] ref double dNormal);

    /// <summary>
    /// Both faceSet and adjFaces are addresses passed by value, so the caller allocates both
    /// buffers; nFaceSet travels in and out, while nAdjFaces is output only.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void findAdjacentFacesInSet([In, Out] ref int nFaceSet, [In, Out] IntPtr faceSet, out int nAdjFaces, [Out] IntPtr adjFaces);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEdgeEdgeInteriorAngle([In] uint face, [In] uint edge0, [In] uint edge1, out double angle);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEdgeFaceList([In] uint edge, [In, Out] ref int numFaces, out nint fList);

    /// <summary>
    /// length is ref rather than out, so it must be assigned before the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEdgeLength([In] uint RefId, [In, Out] ref double length);

    /// <summary>
    /// The caller passes an array of two ansGeomTag values, marshaled in and out, that receives the
    /// edge's end vertices.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEdgeEnds([In] uint edge, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] ansGeomTag[] v);

    /// <summary>
    /// nVerts comes back alongside two caller-allocated three-element arrays, c1 and c2.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEdgeEndCoords([In] uint edge, out int nVerts, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] c1, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] c2);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEdgeLoops([In] uint edge, out int numLoop);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getNumEdgeFins([In] uint edge, out int numFins);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEdgeStartTangent([In] uint edge, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] startTan);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEdgeEndTangent([In] uint edge, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] endTan);

    /// <summary>
    /// point is read as input and Tangent is filled in place; getEdgeTangentAtPointWrtFace has the
    /// same shape with a face id added.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEdgeTangentAtPoint([In] uint edge, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] point, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] Tangent);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEdgeTangentAtPointWrtFace(
        [In] uint edge,
        [In] uint face,
        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] point,
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] Tangent);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEdgeIntervalLength([In] uint edge, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] startPoint, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] endPoint, out double length);

    /// <summary>
    /// This answers with an ansTopoType, while GetCurveType below answers with an ansEdgeType for
    /// the same edge id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEdgeType([In] uint edge, out ansTopoType type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetCurveType([In] uint edge, out ansEdgeType type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void isStraightLine([In] uint edge, out int flag);

    /// <summary>
    /// Faces around the vertex come back through the usual count and address pair; getVertexEdges
    /// below returns two addresses, eList and sList, that share the one nEdges count.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getVertexFaces([In] uint vert, [In, Out] ref int nFaces, out nint fList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getVertexEdges([In] uint vert, [In, Out] ref int nEdges, out nint eList, out nint sList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getVertexCoords([In] uint vert, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] coords);

    /// <summary>
    /// Takes the assembly, the item's RefId, its part id and IPmPart, a topo id and the B-rep as a
    /// plain IUnknown; removeItem takes only the assembly and RefId to identify what it removes.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void InsertItem([In, MarshalAs(UnmanagedType.Interface)] IPmAssembly assembly, [In] uint RefId, [In] uint partId, [In, MarshalAs(UnmanagedType.Interface)] IPmPart piPMPart, [In] uint topoId, [In, MarshalAs(UnmanagedType.IUnknown)] object brepUnk);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void removeItem([In, MarshalAs(UnmanagedType.Interface)] IPmAssembly assembly, [In] uint RefId);

    /// <summary>
    /// The label goes in as one sbyte by reference, while returnLabel reads labels back into a
    /// 1024-element sbyte array.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void setLabel([In] uint RefId, [In] ref sbyte str);

    /// <summary>
    /// seqNum is marked optional with a default of 0 and travels in and out.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void returnLabel([In] uint RefId, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] str, [In, Out, Optional, DefaultParameterValue(0)] ref int seqNum);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void clearLabel([In] uint RefId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void attachSeqNum([In] uint RefId, [In] int seqNum);

    /// <summary>
    /// These id getters return their value directly rather than through an out parameter; returnPID
    /// returns an int, whereas getPartID and getTopoID return uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int returnPID([In] uint RefId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern uint getPartID([In] uint RefId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern uint getTopoID([In] uint RefId);

    /// <summary>
    /// The returned object is marshaled from IUnknown, so a COM object arrives as a runtime
    /// callable wrapper.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    public virtual extern object getTopoIDIUnknown([In] uint RefId);

    /// <summary>
    /// str is a raw address to len units of caller-owned data; seqLabels is a separate int setting.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void setFeatureContext([In] int len, [In] IntPtr str, [In] int seqLabels);

    /// <summary>
    /// color is a three-element input; fList and eList are caller-owned buffers of nFaces and
    /// nEdges entries, and error reports a status through its own out int, separate from any
    /// HRESULT exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void loadBodyFacets(
        [In] uint RefId,
        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] color,
        [In] int nFaces,
        [In] int nEdges,
        [In] IntPtr fList,
        [In] IntPtr eList,
        out int error);

    /// <summary>
    /// O and V are three-element inputs and bLst is a caller-built list of nBody bodies. hits,
    /// hitCoords and hitDists come back as three native addresses that share the one nHits count,
    /// and checkSagRegionForHit is optional with a default of 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getHits(
        [In] int eDim,
        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] O,
        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] V,
        [In] int nBody,
        [In] IntPtr bLst,
        [In] double radius,
        [In] double lenSegment,
        [In, Out] ref int nHits,
        out nint hits,
        out nint hitCoords,
        out nint hitDists,
        [Optional, In, DefaultParameterValue(0)]int checkSagRegionForHit);

    /// <summary>
    /// fBox has 24 elements, the same size GetNonAlignedBoundBox fills; dim and selectType are
    /// plain ints, and the hits come back as a count and a native address.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void HitDetectBox(
        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 24)] double[] fBox,
        [In] int dim,
        [In] int selectType,
        [In] int nBody,
        [In] IntPtr bLst,
        [Out, In] ref int nHits,
        out nint hits);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getSurfaceAreaOfFace([In] uint RefId, out double area);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEdgeRadius([In] uint RefId, out double radius);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getSurfaceRadii([In] uint RefId, out double radius);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getWireLength([In] uint RefId, out double length);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEntityTolerance([In] uint RefId, out double tolerance);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getTopoDim([In] uint RefId, out int dim);

    /// <summary>
    /// a is an address passed by value with numIn values, so the callee can write into that buffer
    /// but cannot replace the address; distConvOut has the identical signature.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void distConvIn([In] uint RefId, [In] int numIn, [In, Out] IntPtr a, [In] int type);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void distConvOut([In] uint RefId, [In] int numIn, [In, Out] IntPtr a, [In] int type);

    /// <summary>
    /// volume and area are out doubles, while C and M are caller-allocated arrays of 3 and 6
    /// elements filled in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getBodyProperties([In] uint RefId, out double volume, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] C, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] double[] M, out double area);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getMassProperties([In] uint RefId, out double X, out double Y, out double Z, out double CParam);

    /// <summary>
    /// faults and entities are ref IntPtr in both directions, so, unlike a by-value address, the
    /// callee can hand back different addresses; both, together with nFaults, must be assigned
    /// before the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void analyzeBody([In] uint b,
        [In] uint analyzeOptions,
        [Out, In] ref int nFaults,
        [Out, In] ref IntPtr faults,
        [Out, In] ref IntPtr entities);

    /// <summary>
    /// pos and dir are three-element inputs; the hit coordinates come back as a count and a native
    /// address.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getHitDetectionPoint([In] uint entity, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pos, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dir, [In] double hitRadius, [In, Out] ref int numHits, out nint hCoords);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getHostEntities([In] uint refId, [In, Out] ref int numHosts, out nint hostRefIds);

    /// <summary>
    /// faces is a caller-owned list of numFaces entries for the given body; clearFacesToBeRefaceted
    /// takes the same body id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void putFacesToBeRefaceted([In] uint body, [In] int numFaces, [In] IntPtr faces);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void clearFacesToBeRefaceted([In] uint body);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void clearAll();

    /// <summary>
    /// AddAssemblyMap and ClearAssemblyMap take the same IPmAssembly interface, so they are called
    /// with the same assembly object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void AddAssemblyMap([In, MarshalAs(UnmanagedType.Interface)] IPmAssembly assembly);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ClearAssemblyMap([In, MarshalAs(UnmanagedType.Interface)] IPmAssembly assembly);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getBodyName([In] uint RefId, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] bodyName);

    /// <summary>
    /// The name goes in as a 1024-element sbyte array, the same size getBodyName fills; the last
    /// int is optional with a default of 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getBodyRefId([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] bodyName, out uint RefId, [In, Optional, DefaultParameterValue(0)] int looOnlykInImportAss);

    /// <summary>
    /// The part comes back as an IPmPart interface, the same type setPM's part manager and
    /// InsertItem work with.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IPmPart getPmPart([In] uint body);

    /// <summary>
    /// point, _params and projectedPoint are raw addresses; the two outputs are passed by value, so
    /// the caller allocates them, and guessParams goes in as a single double by reference.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getPointProjectionOnTopo(
        [In] ref ansGeomTag pTopo,
        [In] IntPtr point,
        [In] ref double guessParams,
        [Out] IntPtr _params,
        [Out] IntPtr projectedPoint);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getFaceCoordFromNormalizedParameter(
        [In] uint RefId,
        [In] IntPtr _params,
        [Out] IntPtr projectedPoint);

    /// <summary>
    /// projectedPoint is the input, while _params and paramBounds are caller-allocated buffers that
    /// the callee fills.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getFaceParameters(
        [In] uint RefId,
        [In] IntPtr projectedPoint,
        [Out] IntPtr _params,
        [Out] IntPtr paramBounds);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void isParamFractionLieOnFace([In] uint RefId, [In] IntPtr paramFraction, out int isInside);

    /// <summary>
    /// numNewFaces is output only and guestRef is a caller-supplied address, so the callee is not
    /// told the buffer's size by this call.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getActiveGuestEntitiesRefIds([In] uint RefId, out int numNewFaces, [Out] IntPtr guestRef);

    /// <summary>
    /// X is a three-element input and face goes by reference; edge and vertex are both out, so each
    /// comes back set.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void isSpotOnEdge(
        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] X,
        [In] ref ansGeomTag face,
        [Out] out ansGeomTag edge,
        [Out] out ansGeomTag vertex);

    /// <summary>
    /// These three conversions link coordinates, curve parameters and length fractions on one edge
    /// tag; getCoordFromEdgeLengthFraction goes from a fraction back to a three-element coordinate.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEdgeLengthFractionAtCoords([In] ref ansGeomTag pEdge, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] coord, out double fraction);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEdgeLengthFractionAtParam([In] ref ansGeomTag pEdge, [In] double param, out double fraction);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getCoordFromEdgeLengthFraction([In] ref ansGeomTag pEdge, [In] double fraction, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] coord);

    /// <summary>
    /// Turns a two-element uv input into a three-element coordinate filled in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void evaluateFaceParams(
        [In] ref ansGeomTag pFace,
        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] uv,
        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] coord);

    /// <summary>
    /// flabel goes in as one sbyte by reference and sigma, omega and delta as plain doubles. err
    /// travels both ways, so it must be assigned before the call, and it reports separately from
    /// any HRESULT exception; the resulting edges come back as a count and a native address.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RME_VirtualEdgeSplit(
        [In] ref sbyte flabel,
        [In] uint edgeRefId,
        [In] double sigma,
        [In] double omega,
        [In] double delta,
        [In, Out] ref int numSplitEdges,
        out nint edgeList,
        [In, Out] ref ansFeatureErrorType err);

    /// <summary>
    /// The fractions go in as one double by reference with numFractions as their count; featErr
    /// travels both ways like err in RME_VirtualEdgeSplit.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RME_VirtualEdgeSplitAtLengthFractions(
        [In] ref sbyte flabel,
        [In] uint edgeRefId,
        [In] int numFractions,
        [In] ref double fractions,
        [In, Out] ref int numSplitEdges,
        out nint edgeList,
        [In, Out] ref ansFeatureErrorType featErr);

    /// <summary>
    /// The face count here is a uint, not the int used by most counts; the faces go in as one uint
    /// by reference and the merged face comes back as an ansGeomTag.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RME_VirtualFaceMerge([In] uint nFaces, [In] ref uint faceRefIds, out ansGeomTag mergedFace);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RME_VirtualEdgeMerge([In] uint nEdges, [In] ref uint edgeRefIds);

    /// <summary>
    /// xyz and uv are raw input addresses; the new vertex id comes back as a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RME_InsertHardVertex([In] uint hostRef, [In] IntPtr xyz, [In] IntPtr uv, out uint vertexRefId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RemoveVirtualEntities([In] int nEdges, [In] ref uint edgeRefIds);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ReInstanceParts([In] uint part1Id, [In] uint part2Id);

    /// <summary>
    /// faceList and edgeList are addresses passed by value, so the caller allocates both, while
    /// numNewFaces, numNewEdges and err are output only; RME_VirtualFaceSplitByLocations below
    /// marshals them the same way.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RME_VirtualFaceSplitByVertices(
        [In] uint faceRefId,
        [In] uint vert1RefId,
        [In] uint vert2RefId,
        out int numNewFaces,
        [Out] IntPtr faceList,
        out int numNewEdges,
        [Out] IntPtr edgeList,
        out ansFeatureErrorType err);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RME_VirtualFaceSplitByLocations(
        [In] uint faceRefId,
        [In] int isEdgeMergeRequired,
        [In] int numLoc,
        [In] ref double pointCoords,
        out int numNewFaces,
        [Out] IntPtr faceList,
        out int numNewEdges,
        [Out] IntPtr edgeList,
        out ansFeatureErrorType err);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void isLaminar([In] uint edgeRefId, out int flag);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getAnsSurfaceType([In] uint faceRefId, [Out] out ansSurfaceType surfType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getEdgeEdgeAngle([In] uint edge1RefId, [In] uint edge2RefId, [In] uint vertexRefId, out double angle);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getFaceFaceAngleAtEdge([In] uint edgeRefId, out double angle);

    /// <summary>
    /// numRequestedPoints is what is asked for, while numReturnedPoints travels in and out and
    /// describes both returned addresses, points and normals.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void sampleRandomPointsOnFace(
        [In] uint faceRefId,
        [In] int numRequestedPoints,
        [In, Out] ref int numReturnedPoints,
        out nint points,
        out nint normals);

    /// <summary>
    /// location and axis are caller-allocated three-element arrays marshaled in and out, and radius
    /// goes by reference; the conical, toroidal and spherical variants follow the same pattern with
    /// extra ref doubles.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getCylindricalSurfaceDetails([In] uint surfRefID, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] location, [In, Out] ref double radius, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] axis);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getConicalSurfaceDetails([In] uint surfRefID, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] location, [In, Out] ref double radius, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] axis, [In, Out] ref double halfAngle);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getToroidalSurfaceDetails(
        [In] uint surfRefID,
        [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] location,
        [In, Out] ref double majorradius,
        [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] axis,
        [In, Out] ref double minorRadius);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getSphericalSurfaceDetails([In] uint faceRefId, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] center, [In, Out] ref double pRadius);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void clearModel();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void deleteRollMark([In] uint roll);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void deleteRollMarkList([In] int n_rollmarks, [In] IntPtr rollmarks);

    /// <summary>
    /// Roll marks are uint handles: createRollMark, getInitialRollMark and getCurrentRollMark hand
    /// them out, and deleteRollMark and deleteRollMarkList take them back.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void createRollMark(out uint rollmark);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getInitialRollMark(out uint initMark);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getCurrentRollMark(out uint roll, out int atMark);

    /// <summary>
    /// Maps a uint roll mark to an int identifier; getRollMark below takes such an identifier and
    /// returns the uint mark.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getRollMarkIdentifier([In] uint rollMark, out int identifer);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getRollMark([In] int identifier, out uint roll);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void setToInitialMark(out uint roll);

    /// <summary>
    /// Takes a mark and an int track setting, while setToInitialMark and setToPrecedingMark each
    /// return a mark through an out parameter.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void setToCurrentMark([In] uint roll, [In] int track);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void setToPrecedingMark([In] uint curRoll, out uint prevRoll);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void checkFeatureMark([In] uint roll, out int check);

    /// <summary>
    /// Takes a roll mark as its starting point, the same uint handle the other roll-mark methods
    /// exchange.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void setEntitiesToBeReFaceted([In] uint fromRollMark);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Save();

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Load();

    /// <summary>
    /// action is a plain int selector, and n_bodies, passed in and out, describes the returned body
    /// list; pushEntityToBulletinBoard takes one body tag as a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void BulletinBoard([In] int action, [In, Out] ref int n_bodies, out nint bodyList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void pushEntityToBulletinBoard([In] uint bodyTag);

    /// <summary>
    /// AddDSConversionRollMark and AddPSConversionRollMark share one signature: a count and a
    /// caller-owned list of converted body ids.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void AddDSConversionRollMark([In] int n_ConvertBodySize, [In] IntPtr convertedBodyRefIds);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void AddPSConversionRollMark([In] int n_ConvertBodySize, [In] IntPtr convertedBodyRefIds);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void isLineBodyEdge([In] uint edgeRefId, out int lineBodyEdge);

    /// <summary>
    /// guessParams is a two-element input. paramCount and _params are out parameters marked
    /// optional with defaults of 0 and 0.0, and _params is a single double, not an array.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void validateSpotOnFace(
        [In] uint faceRefId, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] coord,
        [In] double tolFactor,
        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] guessParams, [In] int bUpdateCoords,
        out int touching,
        [Optional, Out, DefaultParameterValue(0)] out int paramCount,
        [Optional, Out, DefaultParameterValue(0.0)] out double _params);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void validateSpotOnEdge(
        [In] uint edgeRefId, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] coord,
        [In] double tolFactor, [In] int bUpdateCoords,
        out int touching);

    /// <summary>
    /// Takes a caller-owned list of edgeCount edge ids and returns one length for the whole list.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getArcLength([In] int edgeCount, [In] IntPtr edgeRefIdList, out double length);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void isEdgeAdjacent([In] uint edge, [In] int nf, [In] IntPtr face_list, out int adjacent);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetConversionAssemblyId([In] uint asmId);

    /// <summary>
    /// nSharpAngles travels in and out and describes the returned address; angleLimit is a plain
    /// double.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getSharpAnglesInFace(
        [In] ansGeomTag body,
        [In] double angleLimit,
        [In, Out] ref int nSharpAngles,
        out nint sharpAngles);

    /// <summary>
    /// Reads a fault collection passed as an interface; mergingFaces is caller-allocated and
    /// numMergingFaces is output only.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void suggestFacesForSharpAngleRemoval(
        [In, MarshalAs(UnmanagedType.Interface)] IAnsFaultCollection sharpAngle,
        out int numMergingFaces,
        [Out] IntPtr mergingFaces);

    /// <summary>
    /// The assembly id is an int here, whereas SetConversionAssemblyId and
    /// GetAnsGeomTagFromImportAssembly take a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RME_ApplyTransformationToPMAssembly([In] int asmId, [In] idlDSGeMatrix3d transfMatrix);

    /// <summary>
    /// targets is a caller-owned list of n_targets entries; range and rangeCoord travel both ways,
    /// so they must hold values before the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void topoVector(
        [In] int n_targets, [In] IntPtr targets,
        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] coord,
        [In] int testType,
        [In, Out] ref double range,
        [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] rangeCoord);

    /// <summary>
    /// Returns three results at once: the owner body id, the entity's topo id and the owning part
    /// as an IPmPart interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetOwnerBodyAndPMPart([In] uint entity,
        out uint ownerBody,
        out uint entityTopoId,
        [MarshalAs(UnmanagedType.Interface)] out IPmPart ppiPrt);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetAnsGeomTagFromImportAssembly(
        [In] uint asmId,
        [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] bodyLabel,
        out ansGeomTag bodyGT);

    /// <summary>
    /// The bodies go in as one ansGeomTag by reference with numBodies as their count, and the
    /// factor is a plain double; ScalePmPart scales by part id instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void scaleBodies([In] double factor, [In] int numBodies, [In] ref ansGeomTag bodies);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RME_markBodyDeleted([In] uint geom);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getInstancedSiblings([In] uint entityRef, [In, Out] ref int numSiblings, out nint siblingsRefs);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetFloodBlendFaces([In] uint faceRefId, [In, Out] ref int nF, out nint blendFaceRefIds);

    /// <summary>
    /// The topology cell comes back as an IABrTopoCell interface through an out parameter.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetIAbrInterfaceFromTag([In] uint refId, [Out, MarshalAs(UnmanagedType.Interface)] out IABrTopoCell pTopoCell);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ScalePmPart([In] uint partId, [In] double factor);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ClearProbGeomRecords();

    /// <summary>
    /// ppProblems must be a 1024-element IntPtr array, marshaled in and out, while ppRefids is a
    /// single address passed by value; ClearProbGeomRecords takes no arguments.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void TransferProbGeomRecords(
        [In, Out] ref int numRecords,
        [In, Out] IntPtr ppRefids,
        [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] IntPtr[] ppProblems);

    /// <summary>
    /// Takes only a body id and has no output or return value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void deleteUnwantedAttribute([In] uint body);
}
