/*
 * Declares the COM interface that managed code uses to reach a native geometry engine: entity
 * queries, measurements, labels, attributes, hit tests, merges and checks on bodies, faces, edges
 * and vertices. Every member maps to one native vtable slot and passes entities as ansGeomTag
 * values, either by value or by reference. Variable-length results mostly come back as a count
 * passed by reference plus a raw IntPtr that the caller reads by hand. Fixed-size double arrays
 * carry points and vectors, and 0x400-element sbyte arrays carry text. Because no member uses
 * PreserveSig, a failing HRESULT from the native side surfaces as an exception instead of a return
 * value.
 */
namespace Melmedex.Common.Interop.AgEngine
{
    using Melmedex.Common.Interop.AGDSEngine;
    using Melmedex.Common.Interop.agmTypes;
    using Melmedex.Common.Interop.AGObjects;
    using Melmedex.Common.Interop.DSGStream;
    using Melmedex.Common.Interop.idlDSLibrary;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes the runtime query the native object for exactly this
    /// interface ID, so a mismatch makes the cast fail. InterfaceIsIUnknown means the vtable holds
    /// only IUnknown's three methods before these, so declaration order is the slot order.
    /// Inserting, removing or reordering any member shifts every later slot and sends calls to the
    /// wrong native function.
    /// </summary>
    [ComImport, Guid("a239fb64-3ca9-4b7a-a498-e62a2dd0f82e"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAGVirtualEngine
    {
        /// <summary>
        /// The modeler object is marshalled as an IDispatch pointer and must support that
        /// interface. The path goes across as a BSTR, and both engines are passed as raw COM
        /// interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([MarshalAs(UnmanagedType.IDispatch), In] object ptr2geomModeler, [MarshalAs(UnmanagedType.BStr), In] string registryPath, [MarshalAs(UnmanagedType.Interface), In] IAgEngine psEngine, [MarshalAs(UnmanagedType.Interface), In] IAgDSEngine dsEngine);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setUnitFactors([In] double dist, [In] double angle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetToleranceFactor([In] double dist);
        /// <summary>
        /// A ref IntPtr with a count hands the native side the address of the first of n
        /// pointer-sized entries. Pass the first element of a contiguous IntPtr array, not a single
        /// stand-alone variable, when n is above 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void clearExcept([In] int n, [In] ref IntPtr geoms);
        /// <summary>
        /// leakedPSBodies is an IntPtr passed by value, so native code can only write into memory
        /// the caller has already allocated. Its count travels in and out beside it, unlike the out
        /// IntPtr lists elsewhere. EditorBrowsable(Never) only hides the member from IntelliSense;
        /// it is still callable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void FindUntrackedPSBodies([In] int numAnsBodies, [In] ref IntPtr ansBodiesGPs, [In, Out] ref int numLeakedBodies, [In, Out] IntPtr leakedPSBodies);
        /// <summary>
        /// This is the common list pattern used by most getters here. The count goes both ways, and
        /// the native side sets the out IntPtr to a buffer the marshaler does not interpret. The
        /// caller must read the returned count of elements from that address itself, for example
        /// with the Marshal class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBodyFaceList([In] ref ansGeomTag body, [In, Out] ref int n, out IntPtr fList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBodyEdgeList([In] ref ansGeomTag body, [In, Out] ref int n, out IntPtr fList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBodyVertList([In] ref ansGeomTag body, [In, Out] ref int n, out IntPtr fList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBodyGroupList([In] ref ansGeomTag body, [In, Out] ref int n, out IntPtr fList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBodyFaceSeqNums([In] ref ansGeomTag body, [In, Out] ref int num, out IntPtr seqNums);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBodyEdgeSeqNums([In] ref ansGeomTag body, [In, Out] ref int num, out IntPtr seqNums);
        /// <summary>
        /// The faces go in as a count plus a ref to the first uint of a contiguous block. Only the
        /// edge list has an in/out count; the face results come back through fSeqNums with no count
        /// parameter of their own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFaceandEdgeSeqNums([In] ansBRepType brepType, [In] int nFaces, [In] ref uint faces, out IntPtr fSeqNums, [In, Out] ref int nEdges, out IntPtr eSeqNums);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeFaceSeqNums([In] ref ansGeomTag edge, [In, Out] ref int num, out IntPtr seqNums);
        /// <summary>
        /// The preserveOrder default of 1 is compiled into each calling assembly. Changing it here
        /// affects callers only after they are rebuilt. The same holds for every default value in
        /// this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEntityFaceList([In] ref ansGeomTag entity, [In, Out] ref int n, out IntPtr fList, [In] int preserveOrder = 1);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEntityEdgeList([In] ref ansGeomTag entity, [In, Out] ref int n, out IntPtr fList, [In] int preserveOrder = 1);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEntityVertList([In] ref ansGeomTag entity, [In, Out] ref int n, out IntPtr fList, [In] int preserveOrder = 1);
        /// <summary>
        /// This returns only a count, with no buffer, which makes it the cheap way to learn a size
        /// before calling the list version.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumEntityFaces([In] ref ansGeomTag entity, out int n);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumEntityEdges([In] ref ansGeomTag entity, out int n);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumEntityVerts([In] ref ansGeomTag entity, out int n);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeFaceList([In] ref ansGeomTag edge, [In, Out] ref int n, out IntPtr fList);
        /// <summary>
        /// This member mixes two output styles. numFaceData receives a pointer from native code,
        /// while voidData is a caller-allocated buffer passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void getVoids([In] ref ansGeomTag body, [In, Out] ref int nVoids, out IntPtr numFaceData, [Out] IntPtr voidData);
        /// <summary>
        /// The tag is passed by value here but by reference in most other members. The native
        /// signature differs accordingly, so switching between the two forms changes what the
        /// native side receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isPlane([In] ansGeomTag face, out int flag);
        /// <summary>
        /// Each array must be allocated by the caller with at least its SizeConst length: 3 for
        /// hit, origin and normal, and 2 for parm. The native code writes the results into those
        /// arrays.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPlacementOnNonPlanarFace([In] ansGeomTag face, [In] int hitType, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] hit, [MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] parm, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), Out] double[] origin, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), Out] double[] normal);
        /// <summary>
        /// edge1, edge2 and dir are in/out, so whatever the caller puts in them is sent to native
        /// code before being overwritten. Initialize them deliberately. axis needs a 3-element
        /// array allocated by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPlacementOnFace([In] ansGeomTag face, [In] int hitType, [In] int arcEdges, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] hit, [MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] parm, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), Out] double[] origin, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), Out] double[] normal, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), Out] double[] axis, [In, Out] ref ansGeomTag edge1, [In, Out] ref ansGeomTag edge2, [In, Out] ref int dir);
        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, so _value must be
        /// a type the COM variant conversion can represent. clearAttr defaults to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void attachGenericAttribute([In] ref ansGeomTag body, [MarshalAs(UnmanagedType.BStr), In] string name, [MarshalAs(UnmanagedType.Struct), In] object _value, [In] int clearAttr = 0);
        /// <summary>
        /// The attribute value goes as a VARIANT by reference, so native code can replace the
        /// object the caller holds after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void clearGenericAttribute([In] ref ansGeomTag body, [MarshalAs(UnmanagedType.BStr), In] string name, [MarshalAs(UnmanagedType.Struct), In] ref object attrValue);
        /// <summary>
        /// Two separate output pointers share the single numAttribs count, one holding names and
        /// one holding values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void returnAllGenericAttributes([In] ref ansGeomTag body, [In, Out] ref int numAttribs, out IntPtr attribNames, out IntPtr attribValues);
        /// <summary>
        /// entities is a raw pointer the caller must have filled with Size entries in the layout
        /// the native code expects. Both isIt and numProfiles are pure outputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isAnnular([In] int Size, [In] IntPtr entities, out int isIt, out int numProfiles);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void adjacentFaces_setAngle([In] ansBRepType brepType, [In] double maxAngle);
        /// <summary>
        /// The seeds are passed as the address of the first of nSeed IntPtr entries. nFaces and
        /// faceList follow the usual count-plus-pointer return pattern, and maxIterations is passed
        /// through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void adjacentFaces([In] int nSeed, [In] ref IntPtr seedList, [In] ansAdjacentType adType, [In] int maxIterations, [In, Out] ref int nFaces, out IntPtr faceList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFloodFaces([In] ansGeomTag face, [In] int nEdges, [In] IntPtr eList, [In, Out] ref int nFaces, out IntPtr flood_faces);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSmoothAdjacentEdges([In] ansGeomTag edge, [In, Out] ref int nE, out IntPtr eList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEntityBodyType([In] ref ansGeomTag entity, out ansBodyType bType);
        /// <summary>
        /// The label is written into a caller-supplied sbyte array declared as 0x400 (1024)
        /// elements. Allocate at least that many so the native write stays inside the array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGeomClassString([In] ref ansGeomTag entity, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=0x400)] sbyte[] label);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSurfaceOffsetDist([In] ref ansGeomTag entity, out double offsetDist);
        /// <summary>
        /// Targets and tools are each a count plus a ref to the first tag of a contiguous run. Both
        /// end points need caller-allocated 3-element arrays, and distance is a pure output.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void findDistance([In] int targetSize, [In] ref ansGeomTag targets, [In] int toolSize, [In] ref ansGeomTag tools, out double distance, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] endPt1, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] endPt2);
        /// <summary>
        /// Both outputs are caller-allocated buffers passed by value, each with its own in/out
        /// size.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void areBodiesClashing([In] ref ansGeomTag target, [In] ref ansGeomTag tool, [In, Out] ref int abutmentOutputSize, [Out] IntPtr abutmentOutput, [In, Out] ref int interferenceOutputSize, [Out] IntPtr interferenceOutput);
        /// <summary>
        /// Unlike analyzeBody, both result pointers here are pure outputs, so nothing the caller
        /// holds in them is sent in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void inspectBody([In] ref ansGeomTag target, [In] uint analyzeOptions, [In, Out] ref int numFaults, out IntPtr abutmentOutput, out IntPtr entities);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEntityGroupType([In] ref ansGeomTag entity, out ansBodyType bType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFaceSolidRegions([In] ref ansGeomTag face, [In, Out] ref int n, out IntPtr fList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFaceMidNormal([In] ref ansGeomTag face, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), Out] double[] orign, [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] normal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeLoops([In] ref ansGeomTag geom, [In] ref int numLoop);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumEdgeFins([In] ref ansGeomTag edge, out int numFins);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void returnPID([In] ref ansGeomTag geom, out int seqNum);
        /// <summary>
        /// seqNum is optional with a default of 0 for callers that honour the Optional attribute.
        /// Because it is passed by reference, the native side can also write it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void returnLabel([In] ref ansGeomTag geom, [MarshalAs(UnmanagedType.LPArray, SizeConst=0x400), Out] sbyte[] str, [In, Out, Optional, DefaultParameterValue(0)] ref int seqNum);
        /// <summary>
        /// A string on a COM interface method with no MarshalAs attribute defaults to BSTR
        /// marshalling, the same as the explicitly attributed strings elsewhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setLabel([In] ref ansGeomTag geom, [In] string str);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getOwnerBodyId([In] ref ansGeomTag entity, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=0x400)] sbyte[] ownerId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBody([In] ref ansGeomTag entity, out ansGeomTag ownerBody);
        /// <summary>
        /// flag is in/out, so its starting value is sent to native code too. Set it before the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isBody([In] ref ansGeomTag geom, [In, Out] ref int flag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBodyType([In] ref ansGeomTag bodyTag, out ansBodyType bType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isGeneralBody([In] ref ansGeomTag bodyTag, out int generalBody);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void attachSeqNum([In] ref ansGeomTag geom, [In] int seq);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEntityClass([In] ref ansGeomTag entity, out ansTopoType eClass);
        /// <summary>
        /// The name goes in as an sbyte array declared at 0x400 elements; the native side reads
        /// from that caller-owned buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void assignKernelEntityName([In] ref ansGeomTag e, [MarshalAs(UnmanagedType.LPArray, SizeConst=0x400), In] sbyte[] str);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void returnBodyAttribute([In] ref ansGeomTag body, out int _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void attachBodyAttribute([In] ref ansGeomTag body, [In] int _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isFaceValid([In] ref ansGeomTag face, [In] ref int valid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFaceLoopEdges([In] ref ansGeomTag face, [In, Out] ref int nLoops, out IntPtr faceLoops);
        /// <summary>
        /// Both face arrays are caller buffers passed by value. nFaceSet goes both ways, while
        /// nAdjFaces is only an output.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void findAdjacentFacesInSet([In, Out] ref int nFaceSet, [In, Out] IntPtr faceSet, out int nAdjFaces, [Out] IntPtr adjFaces);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeLength([In] ref ansGeomTag edge, out double length);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeStartTangent([In] ref ansGeomTag edge, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] startTan);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeEndTangent([In] ref ansGeomTag edge, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] endTan);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeTangentAtPoint([In] ref ansGeomTag edge, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] point, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] tangent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeTangentAtPointWrtFace([In] ref ansGeomTag edge, [In] ref ansGeomTag face, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] point, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] tangent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeFins([In] ref ansGeomTag edge, [In, Out] ref int numFins, out IntPtr finList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeIntervalLength([In] ref ansGeomTag edge, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] startPoint, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] endPoint, out double length);
        /// <summary>
        /// facets must point to caller-allocated memory, and numFacets is sent in and read back
        /// after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void tessellateEdge([In] ref ansGeomTag edge, [In] double facetSize, [In, Out] ref int numFacets, [Out] IntPtr facets);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getClosedLaminarEdges([In] ref ansGeomTag body, [In, Out] ref int nClosedLoops, out IntPtr closedLoops);
        /// <summary>
        /// This declares no output parameter, so the caller gets back nothing beyond success or an
        /// exception from the HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void getG1Edges([In] ansGeomTag EdgeAnsGeomTag);
        /// <summary>
        /// The 3-element double array is input only, and the method declares no output parameter,
        /// so only success or an exception comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void getClosedLoopEdgesFromFace([In] ansGeomTag faceTag, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), In] double[] v);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeEdgeInteriorAngle([In] ref ansGeomTag face, [In] ref ansGeomTag edge0, [In] ref ansGeomTag edge1, out double angle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeType([In] ref ansGeomTag edge, out ansTopoType type);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCurveType([In] ref ansGeomTag edge, out ansEdgeType type);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isStraightLine([In] ref ansGeomTag edge, out int flag);
        /// <summary>
        /// range and rangeCoord are in/out, so the values passed in reach the native side as well
        /// as the results coming back. targets is a raw pointer to n_targets entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void topoVector([In] int n_targets, [In] IntPtr targets, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] coord, [In] int testType, [In, Out] ref double range, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] rangeCoord);
        /// <summary>
        /// xyzbox is in/out and declared at 6 doubles, so the caller must allocate a 6-element
        /// array. getBRepBoundBox and getEntitiesBoundBox use the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBoundBox([In] ref ansGeomTag body, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=6)] double[] xyzbox);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBRepBoundBox([In] ref ansGeomTag body, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=6)] double[] xyzbox);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEntitiesBoundBox([In] int numEntities, [In] IntPtr EntityList, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=6)] double[] xyzBox);
        /// <summary>
        /// tolerance is in/out, so the value it holds on entry is sent to the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getModelTolerance([In] ref ansGeomTag body, [In, Out] ref double tolerance);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void deleteEntity([In] ref ansGeomTag geom);
        /// <summary>
        /// This takes a count plus a raw pointer to a caller-prepared array, and nothing is
        /// returned beyond the HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void markEntitiesForFacetting([In] int n_entities, [In] IntPtr entities);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isFrenetFriendly([In] ansGeomTag edge, out int isFriendly);
        /// <summary>
        /// The three output pointers (hits, hitCoords, hitDists) all share the one nHits count.
        /// bLst is a raw pointer to nBody entries, and checkSagRegionForHit defaults to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getHits([In] int eDim, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] O, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] V, [In] int nBody, [In] IntPtr bLst, [In] double radius, [In] double lenSegment, [In] int numSlices, [In] int flipDir, [In, Out] ref int nHits, out IntPtr hits, out IntPtr hitCoords, out IntPtr hitDists, [In] int checkSagRegionForHit = 0);
        /// <summary>
        /// The bodies are a count plus a ref to the first tag of a contiguous run. fBox is input
        /// and declared at 0x18, which is 24 doubles, so pass at least that many. Results come back
        /// as nHits plus a raw pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HitDetectBox([MarshalAs(UnmanagedType.Interface), In] IDSGStream3DItf stream3d, [In] int nBody, [In] ref ansGeomTag bList, [In] int dim, [In] ansTopoType filterType, [In] int selectType, [In] int edgeFlag, [In] int x1, [In] int y1, [In] int x2, [In] int y2, [MarshalAs(UnmanagedType.LPArray, SizeConst=0x18), In] double[] fBox, [In, Out] ref int nHits, out IntPtr hList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void returnIthLabel([In] ref ansGeomTag g, [In] int i, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=0x400)] sbyte[] str);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void clearLabel([In] ref ansGeomTag geom);
        /// <summary>
        /// eList and sList are two separate output pointers that share the nEdges count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVertexEdges([In] ref ansGeomTag v, [In, Out] ref int nEdges, out IntPtr eList, out IntPtr sList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVertexFaces([In] ref ansGeomTag v, [In, Out] ref int nFaces, out IntPtr fList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVertexCoords([In] ref ansGeomTag V, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), In, Out] double[] coords);
        /// <summary>
        /// v is a caller-allocated two-element tag array that is passed in and filled on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeEnds([In] ref ansGeomTag edge, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] ansGeomTag[] v);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeEndCoords([In] ref ansGeomTag p1, [In, Out] ref int p2, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] c1, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] c2);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFaceIsolatedVertices([In] ref ansGeomTag face, [In, Out] ref int nVerts, out IntPtr fIsoVertList);
        /// <summary>
        /// Each axis array is declared at 4 doubles rather than 3. outOfBoxTransf defaults to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void transformBody1([In] ref ansGeomTag body, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=4)] double[] xAxis, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=4)] double[] yAxis, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=4)] double[] zAxis, [In] int outOfBoxTransf = 1);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void moveToActivePartition([In] ref ansGeomTag body);
        /// <summary>
        /// destBody is in/out: the tag the caller passes is sent to native code, and the tag
        /// returned replaces it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void copyBody([In] ref ansGeomTag sourceBody, [In, Out] ref ansGeomTag destBody);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void returnKernelEntityName([In] ref ansGeomTag b, [In] int index, [MarshalAs(UnmanagedType.LPArray, SizeConst=0x400), Out] sbyte[] str);
        /// <summary>
        /// The entity tag is passed by value, not by reference, and the bodies come back through
        /// the usual count-plus-pointer pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEntityBodies([In] ansGeomTag entityGT, [In, Out] ref int nBodies, out IntPtr bodies);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void doEntitiesBelongsToSameBody([In] ansGeomTag entity1GT, [In] ansGeomTag entity2GT, out int doEntitiesBelongsToSameBody);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTopoId([In] ref ansGeomTag ent, out uint topoId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void moveToMemoryPartition([In] ref ansGeomTag body);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isGroup([In] ref ansGeomTag geom, [In, Out] ref int flag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGroupsFromEntity([In] ref ansGeomTag entity, [In, Out] ref int numGroups, out IntPtr groupGPs);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEntitiesFromGroup([In] ref ansGeomTag entity, [In, Out] ref int nEntities, out IntPtr entityGPs);
        /// <summary>
        /// flabel is a ref to a single sbyte, so native code receives the address of the first byte
        /// of the caller's character buffer. failedBodies is caller-allocated, numFailedBodies is
        /// an in/out uint, and error reports an enum value in addition to the HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void scaleBodies([In] ref sbyte flabel, [In] double factor, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] origin, [In] int relabel, [In] int numBodies, [In] ref ansGeomTag bodies, [In, Out] ref uint numFailedBodies, [Out] IntPtr failedBodies, out ansFeatureErrorType error);
        /// <summary>
        /// faults and entities are in/out IntPtr references, so their current values are sent in
        /// and may be replaced. Start them at IntPtr.Zero unless the native side expects an
        /// existing buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void analyzeBody([In] ref ansGeomTag b, [In] uint analyzeOptions, [In, Out] ref int nFaults, [In, Out] ref IntPtr faults, [In, Out] ref IntPtr entities);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void deleteUnwantedAttribute([In] ref ansGeomTag body);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void returnExportAttDef([In] ref ansGeomTag entity, out uint expAttDef);
        /// <summary>
        /// The attribute text is written into a caller-supplied sbyte array declared at 0x400
        /// elements, selected by the attDef and field number passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void returnAttribString([In] ref ansGeomTag ent, [In] uint attDef, [In] int fNo, [MarshalAs(UnmanagedType.LPArray, SizeConst=0x400), Out] sbyte[] str);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void returnAttribInteger([In] ref ansGeomTag ent, [In] uint attDef, [In] int fieldNo, [In] int intOrder, out int intVal);
        /// <summary>
        /// psEngine is a plain int here, not an interface pointer as in Initialize. The string goes
        /// as an explicit length plus a raw pointer rather than a marshalled string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setFeatureContext([In] int psEngine, [In] int len, [In] IntPtr str, [In] int seqLabels);
        /// <summary>
        /// error reports a status through an out int in addition to the HRESULT, so a call can
        /// succeed at the COM level and still set a nonzero error. fList and eList are raw pointers
        /// to nFaces and nEdges entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void loadBodyFacets([In] ref ansGeomTag ent, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] color, [In] int nFaces, [In] int nEdges, [In] IntPtr fList, [In] IntPtr eList, out int error);
        /// <summary>
        /// The accuracy default of 0.98 is compiled into each caller, as with every accuracy
        /// parameter below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSurfaceAreaOfFace([In] ref ansGeomTag face, out double area, [In] double accuracy = 0.98);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeRadius([In] ref ansGeomTag edge, out double radius, [In] double accuracy = 0.98);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSurfaceRadii([In] ref ansGeomTag face, out double radius, [In] double accuracy = 0.98);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getWireLength([In] ref ansGeomTag wire, out double length, [In] double accuracy = 0.98);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTopoDim([In] ref ansGeomTag entity, out int dim);
        /// <summary>
        /// volume and area are scalar outputs, and the two caller-allocated arrays are declared at
        /// 3 and 6 doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBodyProperties([In] ref ansGeomTag body, out double volume, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), Out] double[] C, [MarshalAs(UnmanagedType.LPArray, SizeConst=6), Out] double[] M, out double area, [In] double accuracy = 0.98);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMassProperties([In] ref ansGeomTag bodies, [In] int num, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), Out] double[] C, [In] double accuracy = 0.98);
        /// <summary>
        /// This is the only member with a return value. Because PreserveSig is absent, the native
        /// method returns an HRESULT and delivers the tag through a final retval pointer, which the
        /// runtime turns into this return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        ansGeomTag mergeFaceCluster([In] int nFaces, [In] IntPtr faceList);
        /// <summary>
        /// edgeArray is a ref to the first of nEdges tags and is in/out, so native code can
        /// overwrite the caller's tags in place. Unlike the members around it, showProbGeom has no
        /// default here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void mergeEdgeList([In] int nEdges, [In, Out] ref ansGeomTag edgeArray, [In] int showProbGeom);
        /// <summary>
        /// The edges to merge come in through the clusters interface rather than as a tag array;
        /// the results come back as a count plus a raw pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void mergeEdges([MarshalAs(UnmanagedType.Interface), In] IAGClusters clusters, [In, Out] ref int nResultEdges, out IntPtr resultEdgeList, [In] int showProbGeom = 1);
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void clusterMergeableEdges([In] int nEdges, [In] IntPtr edgeList, [In] double minAngle, [In] int keepSingleton, [In] int showProbGeom = 1);
        /// <summary>
        /// Beyond the _2-less version, this takes nEntity together with refs to the first ints of
        /// two arrays and a raw pointer for NSSeqNums.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void clusterMergeableEdges_2([In] int nEdges, [In] IntPtr edgeList, [In] double minAngle, [In] int nEntity, [In] ref int entitySeqNum, [In] ref int numNSPerEntity, [In] IntPtr NSSeqNums, [In] int keepSingleton, [In] int showProbGeom = 1);
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void clusterMergeableFaces([In] int nFaces, [In] IntPtr faceArray, [In] double minAngleDegree, [In] ansMergeSearchBehavior searchBehavior, [In] int showProbGeom = 1);
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void clusterMergeableFaces_2([In] int nFaces, [In] IntPtr faceArray, [In] double minAngleDegree, [In] ansMergeSearchBehavior searchBehavior, [In] int nEntity, [In] ref int entitySeqNum, [In] ref int numNSPerEntity, [In] IntPtr NSSeqNums, [In] int showProbGeom = 1);
        /// <summary>
        /// faceArray is a ref IntPtr here but a plain IntPtr in the other face-clustering members.
        /// This one therefore expects the address of a pointer, and passing the pointer itself
        /// hands the native code the wrong level of indirection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void clusterMergeableFaces_old([In] int nFaces, [In] ref IntPtr faceArray, [In] double minAngleDegree, [In] int showProbGeom = 1);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSheet([In] ref ansGeomTag body, out int flag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isLaminar([In] ref ansGeomTag edge, out int flag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isLineBodyEdge([In] ref ansGeomTag edge, out int lineBodyEdge);
        /// <summary>
        /// guessParams is declared at 2 doubles. paramCount and _params are optional outs with
        /// defaults, and touching is always written.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void validateSpotOnFace([In] ansGeomTag face, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] coord, [In] double tolFactor, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] guessParams, [In] int bUpdateCoords, out int touching, [Optional, DefaultParameterValue(0)] out int paramCount, [Optional, DefaultParameterValue(0.0)] out double _params);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getArcLength([In] int eCount, [In] ref ansGeomTag edgeGTList, out double length);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void validateSpotOnEdge([In] ansGeomTag edge, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] coord, [In] double tolFactor, [In] int bUpdateCoords, out int touching);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isEdgeAdjacent([In] ansGeomTag edge, [In] int nf, [In] IntPtr face_list, out int adjacent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void findSpotMate([In] double range, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] coord, [In] ansGeomTag faceGT, [In] int nb, [In] IntPtr bodyGTList, out ansGeomTag mateFaceGT, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), Out] double[] mateCoord);
        /// <summary>
        /// subSurfType is optional and defaults to ANS_UNKNOWN_SURFACE. Like surfType, it is
        /// in/out, so its starting value is sent to native code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSurfaceType([In] ref ansGeomTag gt, [In, Out] ref ansSurfaceType surfType, [In, Out, Optional, DefaultParameterValue(ansSurfaceType.ANS_UNKNOWN_SURFACE)] ref ansSurfaceType subSurfType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSurfaceGeomType([In] ref ansGeomTag gt, [In, Out] ref ansSurfaceType surfType);
        /// <summary>
        /// orient is optional with a default of 0, and surface is in/out, so the caller's tag is
        /// replaced on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSurface([In] ref ansGeomTag face, [In, Out] ref ansGeomTag surface, [In, Out, Optional, DefaultParameterValue(0)] ref int orient);
        /// <summary>
        /// numRequestedPoints is what the caller asks for, and numOutputPoints is what comes back.
        /// points and normals both share that output count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void sampleRandomPointsOnFace([In] ref ansGeomTag face, [In] int numRequestedPoints, [In, Out] ref int numOutputPoints, out IntPtr points, out IntPtr normals);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFaceFaceAngleAtEdge([In] ref ansGeomTag edge, out double angle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCylindricalSurfaceDetails([In] ref ansGeomTag face, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] location, [In, Out] ref double radius, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] axis);
        /// <summary>
        /// halfAngle is optional with a default of 0.0. location and axis need caller-allocated
        /// 3-element arrays that are sent in and overwritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getConicalSurfaceDetails([In] ref ansGeomTag face, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] location, [In, Out] ref double radius, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] axis, [In, Out, Optional, DefaultParameterValue(0.0)] ref double halfAngle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeEdgeAngle([In] ref ansGeomTag edge1, [In] ref ansGeomTag edge2, [In] ref ansGeomTag face, [In, Out] ref double angle);
        /// <summary>
        /// The results are not returned through pointers. They are placed into the two list wrapper
        /// objects the caller supplies, one for boundary edges and one for common edges.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFaceEdgesClassified([In] int numFaces, [In] ref ansGeomTag faceList, [MarshalAs(UnmanagedType.Interface), In] IDSListWrapper boundaryEdges, [MarshalAs(UnmanagedType.Interface), In] IDSListWrapper commonEdges);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAdjacentFaces([In] ref ansGeomTag face, [In, Out] ref int nFaces, out IntPtr adjacentFaces);
        /// <summary>
        /// There are no direction attributes here, so both refs marshal as in/out by default. text
        /// is the address of the caller's first sbyte.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void addProblematicGeom(ref ansGeomTag geom, ref sbyte text);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMidPoint([In] ref ansGeomTag entity, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), Out] double[] midPoint, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), Out] double[] direction);
        /// <summary>
        /// Every array argument in this member is a raw pointer, so the caller must allocate and
        /// lay out the point, parameter and projected point buffers; the marshaler checks nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void getPointProjectionOnTopo([In] ref ansGeomTag pTopo, [In] IntPtr point, [In] ref double guessParams, [Out] IntPtr _params, [Out] IntPtr projectedPoint);
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void getFaceCoordFromNormalizedParameter([In] ansGeomTag pFace, [In] IntPtr _params, [Out] IntPtr projectedPoint);
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void getFaceParameters([In] ansGeomTag pFace, [In] IntPtr projectedPoint, [Out] IntPtr _params, [Out] IntPtr paramBounds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSpotOnEdge([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] X, [In] ref ansGeomTag face, out ansGeomTag edge, out ansGeomTag vertex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeLengthFractionAtCoords([In] ref ansGeomTag pEdge, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] coord, out double fraction);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeLengthFractionAtParam([In] ref ansGeomTag pEdge, [In] double param, out double fraction);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoordFromEdgeLengthFraction([In] ref ansGeomTag pEdge, [In] double fraction, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] coord);
        /// <summary>
        /// uv is declared at 2 doubles and coord at 3. The caller allocates both, and coord is
        /// filled on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void evaluateFaceParams([In] ref ansGeomTag pFace, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] uv, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), Out] double[] coord);
        /// <summary>
        /// dPt is a ref to the first double of nPtCount points. dNormal and nEvalRst are in/out, so
        /// the normal buffer must be sized by the caller before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void evaluateFaceSurfNormal([In] ref ansGeomTag pFace, [In] int nPtCount, [In] ref double dPt, [In, Out] ref int nEvalRst, [In, Out] ref double dNormal);
        /// <summary>
        /// spikeData and spikeWidths are two output pointers that share the nSpikeFaces count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpikeFaces([In] ansGeomTag target, [In] double threshold, [In, Out] ref int nSpikeFaces, out IntPtr spikeData, out IntPtr spikeWidths);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSliverFaces([In] ansGeomTag target, [In] double threshold, [In, Out] ref int nSlivers, out IntPtr sliverData, out IntPtr sliverWidths);
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void distConvIn([In] ref ansGeomTag entity, [In] int numIn, [In, Out] IntPtr a, [In] int type);
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void distConvOut([In] ref ansGeomTag entity, [In] int numIn, [In, Out] IntPtr a, [In] int type);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVectorAngle([MarshalAs(UnmanagedType.LPArray, SizeConst=3), In] double[] normal, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), In] double[] vector1, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), In] double[] vector2, out double angle);
        /// <summary>
        /// The body is passed by value as a tag; angleLimit is a threshold passed through, and the
        /// results come back as a count plus a raw pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSharpAnglesInFace([In] ansGeomTag body, [In] double angleLimit, [In, Out] ref int nSharpAngles, out IntPtr sharpAngles);
        /// <summary>
        /// The fault collection is passed in as an interface. mergingFaces is a caller-allocated
        /// buffer, while numMergingFaces is only an output.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void suggestFacesForSharpAngleRemoval([MarshalAs(UnmanagedType.Interface), In] IAnsFaultCollection sharpAngle, out int numMergingFaces, [Out] IntPtr mergingFaces);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFaceVertices([In] ref ansGeomTag face, [In, Out] ref int numVerts, out IntPtr vList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFaceEdges([In] ref ansGeomTag face, [In, Out] ref int nEdges, out IntPtr edges);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getHolesInSheetBody([In] ref ansGeomTag geomTag, [In] double holeSize, [In, Out] ref int nHoles, out IntPtr sheetHoles);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getHolesInSolidBody([In] ref ansGeomTag geomTag, [In] double holeSize, [In, Out] ref int nHoles, out IntPtr solidHoles);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAdjacentFacesByAngle([In] ansGeomTag face, [In] double maxAngle, [In, Out] ref int nF, out IntPtr fList);
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void suggestMergingEntityForSmallFace([MarshalAs(UnmanagedType.Interface), In] IAnsFaultCollection smallFace, out int numFaces, [Out] IntPtr mergingFaces);
        /// <summary>
        /// method returns an enum choice, and mergingEntites must be caller-allocated memory that
        /// native code fills up to numMergingEntity entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void suggestSmallEdgeRepairMethod([In] ansGeomTag edge, out ansRepairToolsMethod method, out int numMergingEntity, [Out] IntPtr mergingEntites);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSliverFaults([In] ansGeomTag body, [In] double threshold, [In, Out] ref int nSlivers, out IntPtr slivers);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSpikeFaults([In] ansGeomTag body, [In] double threshold, [In, Out] ref int nSpikes, out IntPtr spikes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSeamFaults([In] ansGeomTag body, [In] double threshold, [In, Out] ref int nSeams, out IntPtr seams);
        /// <summary>
        /// face, dist and hitPoint are all in/out, so their starting values are sent in. hitPoint
        /// needs a caller-allocated 3-element array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void mateSearch([In] double range, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] spotPos, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] rayVect, [In] int nBodies, [In] IntPtr bodies, [In] int flipDir, [In] double tolerance, [In, Out] ref ansGeomTag face, [In, Out] ref double dist, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] hitPoint);
        /// <summary>
        /// minorRadius is optional with a default of 0.0, while majorradius is required and in/out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getToroidalSurfaceDetails([In] ref ansGeomTag face, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] location, [In, Out] ref double majorradius, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] axis, [In, Out, Optional, DefaultParameterValue(0.0)] ref double minorRadius);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSweptSurfaceDetails([In] ref ansGeomTag face, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] location, [In, Out] ref double radius, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] axis);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpunSurfaceDetails([In] ref ansGeomTag face, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] location, [In, Out] ref double radius, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] axis);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSphericalSurfaceDetails([In] ref ansGeomTag face, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] center, [In, Out] ref double pRadius);
        /// <summary>
        /// ppErrors is an IntPtr array declared at 0x400 entries and passed in and out. Allocate at
        /// least that many so the native side stays within the array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void getProblematicGeometryDetails([In, Out] ref int numDetails, [In, Out] IntPtr ppGeoms, [MarshalAs(UnmanagedType.LPArray, SizeConst=0x400), In, Out] IntPtr[] ppErrors);
        /// <summary>
        /// edgeChainData and edgeChainDirnData share the numData count. acrossBodies defaults to 0,
        /// and edgeList is a raw pointer to numEdges entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetWeldEdgeChains([In] int numEdges, [In] IntPtr edgeList, [In] double tol, [In, Out] ref int numData, out IntPtr edgeChainData, out IntPtr edgeChainDirnData, [In] int acrossBodies = 0);
    }
}
