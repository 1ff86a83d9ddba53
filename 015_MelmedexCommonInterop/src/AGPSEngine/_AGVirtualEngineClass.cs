namespace Melmedex.Common.Interop.AGPSEngine
{
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.Guid("d0059e6f-db63-4c0b-9c03-9fd7b87f185b")]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class _AGVirtualEngineClass : Melmedex.Common.Interop.AgEngine.IAGVirtualEngine
    {
        /// <summary>
        /// This functions initializes the virtual engine instance.
        /// </summary>
        /// <param name="ptr2geomModeler">Pointer to the Geometry Modeler.</param>
        /// <param name="registryPath">Registry path.</param>
        /// <param name="psEngine">Pointer to the AgEngine instance.</param>
        /// <param name="dsEngine">Pointer to the AgDSEngine instance.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object ptr2geomModeler, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string registryPath, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AgEngine.IAgEngine psEngine, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AGDSEngine.IAgDSEngine dsEngine);

        /// <summary>
        /// Function which sets the unit factors to be used for geometric calculations.
        /// </summary>
        /// <param name="dist">Conversion factor for Distance.</param>
        /// <param name="angle">Conversion factor for Angle.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setUnitFactors([System.Runtime.InteropServices.In] double dist, [System.Runtime.InteropServices.In] double angle);

        /// <summary>
        /// Function which sets the tolerance to be used for cluster operations.
        /// </summary>
        /// <param name="dist">Tolerance required for clustering.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetToleranceFactor([System.Runtime.InteropServices.In] double dist);

        /// <summary>
        /// Function which clear the storage of ANS_GEOM_TAGS, ANS_NODE_TAGS, and ANS_ELEM_TAGS except for those in a given list.
        /// </summary>
        /// <param name="n">Number of globally unique transient objects.</param>
        /// <param name="geoms">Array of objects to be saved.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void clearExcept([System.Runtime.InteropServices.In] int n, [System.Runtime.InteropServices.In] ref System.IntPtr geoms);

        /// <summary>
        /// Function which performs a consistency check between Geometry Data Service (GDS) instance of the kernel
        /// and geometry helper system (PIDL) instance of the kernel to find untracked MELMEDEX geometry PS bodies that
        /// have leaked out of GDS instance of the kernel.
        /// </summary>
        /// <param name="numAnsBodies">Number of MELMEDEX Geometry bodies that are already tracked by GDS.</param>
        /// <param name="ansBodiesGPs">Full list of body geometry primitives to which the user is actively working.</param>
        /// <param name="numLeakedBodies">Number of leaked bodies found.</param>
        /// <param name="leakedPSBodies">Pointer to an array of leaked bodies found.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FindUntrackedPSBodies([System.Runtime.InteropServices.In] int numAnsBodies, [System.Runtime.InteropServices.In] ref System.IntPtr ansBodiesGPs, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int numLeakedBodies, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] System.IntPtr leakedPSBodies);

        /// <summary>
        /// Determines all the face entities of the given body and returns a list of faces.
        /// </summary>
        /// <param name="body">Body for which faces need to be found.</param>
        /// <param name="n">Number of faces.</param>
        /// <param name="fList">List of faces.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getBodyFaceList([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int n, [System.Runtime.InteropServices.Out] out System.IntPtr fList);

        /// <summary>
        /// Determines all the edge entities of the given body and returns a list of edges.
        /// </summary>
        /// <param name="body">Body for which edges need to be found.</param>
        /// <param name="n">Number of edges.</param>
        /// <param name="fList">List of edges.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getBodyEdgeList([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int n, [System.Runtime.InteropServices.Out] out System.IntPtr fList);

        /// <summary>
        /// Determines all the vertex entities of the given body and returns a list of vertices.
        /// </summary>
        /// <param name="body">Body for which vertices need to be found.</param>
        /// <param name="n">Number of vertices.</param>
        /// <param name="fList">List of vertices.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getBodyVertList([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int n, [System.Runtime.InteropServices.Out] out System.IntPtr fList);

        /// <summary>
        /// Determines all the group entities of the given body and returns a list of groups.
        /// </summary>
        /// <param name="body">Body for which groups need to be found.</param>
        /// <param name="n">Number of groups.</param>
        /// <param name="fList">List of groups.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getBodyGroupList([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int n, [System.Runtime.InteropServices.Out] out System.IntPtr fList);

        /// <summary>
        /// Determines the sequence numbers of all the face entities of the given body.
        /// </summary>
        /// <param name="body">Body for which face sequence numbers need to be found.</param>
        /// <param name="num">Number of sequence numbers.</param>
        /// <param name="seqNums">List of face sequence numbers.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getBodyFaceSeqNums([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int num, [System.Runtime.InteropServices.Out] out System.IntPtr seqNums);

        /// <summary>
        /// Determines the sequence numbers of all the edge entities of the given body.
        /// </summary>
        /// <param name="body">Body for which edges sequence numbers need to be found.</param>
        /// <param name="num">Number of sequence numbers.</param>
        /// <param name="seqNums">List of edges sequence numbers.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getBodyEdgeSeqNums([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int num, [System.Runtime.InteropServices.Out] out System.IntPtr seqNums);

        /// <summary>
        /// Determines the sequence numbers of all the face and edge entities of the given faces.
        /// </summary>
        /// <param name="brepType">Brep type.</param>
        /// <param name="nFaces">Number of faces.</param>
        /// <param name="faces">List of faces.</param>
        /// <param name="fSeqNums">List of face sequence numbers.</param>
        /// <param name="nEdges">Number of edges.</param>
        /// <param name="eSeqNums">List of edge sequence numbers.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getFaceandEdgeSeqNums([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansBRepType brepType, [System.Runtime.InteropServices.In] int nFaces, [System.Runtime.InteropServices.In] ref uint faces, [System.Runtime.InteropServices.Out] out System.IntPtr fSeqNums, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nEdges, [System.Runtime.InteropServices.Out] out System.IntPtr eSeqNums);

        /// <summary>
        /// Determines the adjoining faces of the given edge.
        /// </summary>
        /// <param name="edge">Edge for which adjoining faces need to be determined.</param>
        /// <param name="num">Number of face sequence numbers.</param>
        /// <param name="seqNums">List of face sequence numbers.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeFaceSeqNums([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int num, [System.Runtime.InteropServices.Out] out System.IntPtr seqNums);

        /// <summary>
        /// Gets the faces attached to the entity
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <param name="n">N faces </param>
        /// <param name="fList">Face list </param>
        /// <param name="preserveOrder">Whether to preserve the order.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEntityFaceList([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int n, [System.Runtime.InteropServices.Out] out System.IntPtr fList, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(1)] int preserveOrder);

        /// <summary>
        /// Gets the edges attached to the entity
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <param name="n">N edges </param>
        /// <param name="fList">Edge list </param>
        /// <param name="preserveOrder">Whether to preserve the order.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEntityEdgeList([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int n, [System.Runtime.InteropServices.Out] out System.IntPtr fList, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(1)] int preserveOrder);

        /// <summary>
        /// Gets the vertices attached to the entity
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <param name="n">N vertices </param>
        /// <param name="fList">Vertex list </param>
        /// <param name="preserveOrder">Whether to preserve the order.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEntityVertList([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int n, [System.Runtime.InteropServices.Out] out System.IntPtr fList, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(1)] int preserveOrder);

        /// <summary>
        /// Gets the number of faces of the entity
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <param name="n">N faces </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getNumEntityFaces([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.Out] out int n);

        /// <summary>
        /// Gets Number of Edges of the entity
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <param name="n">N edges </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getNumEntityEdges([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.Out] out int n);

        /// <summary>
        /// Gets Number of vertices of the entity
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <param name="n">N vertices </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getNumEntityVerts([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.Out] out int n);

        /// <summary>
        /// Gets the faces adjacent to the edge
        /// </summary>
        /// <param name="edge">Selected Edge </param>
        /// <param name="n">Number of Face </param>
        /// <param name="fList">List of faces </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeFaceList([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int n, [System.Runtime.InteropServices.Out] out System.IntPtr fList);

        /// <summary>
        /// Determines the list of voids and fills the input pointer numFaceData
        /// </summary>
        /// <param name="body">Body.</param>
        /// <param name="nVoids">Number of void.</param>
        /// <param name="numFaceData">List of faces.</param>
        /// <param name="voidData"> pointer to the list of WET faces adjacent to each void (lengths of the array numFaceData[nVoids])</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getVoids([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nVoids, [System.Runtime.InteropServices.Out] out System.IntPtr numFaceData, [System.Runtime.InteropServices.Out] System.IntPtr voidData);

        /// <summary>
        /// Determines if a face is a plane or not.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="flag">Flag to determine if face is plane or not(yes = 1 or no = 0).</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void isPlane([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.Out] out int flag);

        /// <summary>
        /// Determines the placement origin, parameters and normal of a non-planar face given a hit type.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="hitType">Hit type.</param>
        /// <param name="hit">Hit point.</param>
        /// <param name="parm">Parameters.</param>
        /// <param name="origin">Origin of the placement.</param>
        /// <param name="normal">Normal vector of the placement.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getPlacementOnNonPlanarFace([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In] int hitType, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] hit, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 2)] double[] parm, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] origin, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] normal);

        /// <summary>
        /// Determines the placement origin, parameters, normal and axis of a face given a hit type.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="hitType">Hit type.</param>
        /// <param name="arcEdges">Arc edges.</param>
        /// <param name="hit">Hit point.</param>
        /// <param name="parm">Parameters.</param>
        /// <param name="origin">Origin of the placement.</param>
        /// <param name="normal">Normal vector of the placement.</param>
        /// <param name="axis">Axis vector of the placement.</param>
        /// <param name="edge1">Edge1.</param>
        /// <param name="edge2">Edge2.</param>
        /// <param name="dir">Direction.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getPlacementOnFace([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In] int hitType, [System.Runtime.InteropServices.In] int arcEdges, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] hit, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 2)] double[] parm, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] origin, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] normal, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] axis, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge1, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge2, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int dir);

        /// <summary>
        /// Attaches a generic attribute with a given name to a body.
        /// </summary>
        /// <param name="body">Body on which the attribute is attached.</param>
        /// <param name="name">Attribute name.</param>
        /// <param name="_value">Value stored in the attribute.</param>
        /// <param name="clearAttr">Indicates whether to delete all attribute structures with given name.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void attachGenericAttribute([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object _value, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0)] int clearAttr);

        /// <summary>
        /// Clears a generic attribute with a given name from a body.
        /// </summary>
        /// <param name="body">Body on which the attribute is attached.</param>
        /// <param name="name">Attribute name being searched for.</param>
        /// <param name="attrValue">Value stored in the attribute.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void clearGenericAttribute([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object attrValue);

        /// <summary>
        /// Returns all generic attributes attached to a body.
        /// </summary>
        /// <param name="body">Body on which the attribute is attached.</param>
        /// <param name="numAttribs">Number of attributes.</param>
        /// <param name="attribNames">Attribute names.</param>
        /// <param name="attribValues">Values stored in the attribute.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void returnAllGenericAttributes([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int numAttribs, [System.Runtime.InteropServices.Out] out System.IntPtr attribNames, [System.Runtime.InteropServices.Out] out System.IntPtr attribValues);

        /// <summary>
        /// Determines if set of edges is of annular type.
        /// </summary>
        /// <param name="Size">Size of edges array.</param>
        /// <param name="entities">Array of selected edges.</param>
        /// <param name="isIt">Flag to determine if set of edges is of annular type.</param>
        /// <param name="numProfiles">Number of profiles.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void isAnnular([System.Runtime.InteropServices.In] int Size, [System.Runtime.InteropServices.In] System.IntPtr entities, [System.Runtime.InteropServices.Out] out int isIt, [System.Runtime.InteropServices.Out] out int numProfiles);

        /// <summary>
        /// Sets the maximum angle between two faces for it to be considered adjacent.
        /// </summary>
        /// <param name="brepType">Brep type.</param>
        /// <param name="maxAngle">Maximum angle in degrees.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void adjacentFaces_setAngle([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansBRepType brepType, [System.Runtime.InteropServices.In] double maxAngle);

        /// <summary>
        /// Determines the adjacent face(s) for the a given body or selected faces or a given face sequence number.
        /// </summary>
        /// <param name="nSeed">Number of seeds.</param>
        /// <param name="seedList">Seed list.</param>
        /// <param name="adType">Adjacenct type.</param>
        /// <param name="maxIterations">Maximum number of iterations to go out from seed face.</param>
        /// <param name="nFaces">Number of faces.</param>
        /// <param name="faceList">Face list.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void adjacentFaces([System.Runtime.InteropServices.In] int nSeed, [System.Runtime.InteropServices.In] ref System.IntPtr seedList, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansAdjacentType adType, [System.Runtime.InteropServices.In] int maxIterations, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nFaces, [System.Runtime.InteropServices.Out] out System.IntPtr faceList);

        /// <summary>
        /// This function does a face flood fill outward from a starting face using the GEOM_TAG for the bounding
        /// edge as the flood bounding agent.
        /// </summary>
        /// <param name="face">Face to start from.</param>
        /// <param name="nEdges">Number of bounding edges.</param>
        /// <param name="eList">List of edges.</param>
        /// <param name="nFaces">Number of flooded faces.</param>
        /// <param name="flood_faces">Faces that have been flood filled.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getFloodFaces([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In] int nEdges, [System.Runtime.InteropServices.In] System.IntPtr eList, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nFaces, [System.Runtime.InteropServices.Out] out System.IntPtr flood_faces);

        /// <summary>
        /// Determines smooth edges connected to the given edge.
        /// </summary>
        /// <param name="edge">Edge.</param>
        /// <param name="nE">Number of connected edges.</param>
        /// <param name="eList">Pointer to the list of connected edges.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getSmoothAdjacentEdges([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nE, [System.Runtime.InteropServices.Out] out System.IntPtr eList);

        /// <summary>
        /// Determines the body type given an entity.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <param name="bType">Body type.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEntityBodyType([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.Out] out Melmedex.Common.Interop.agmTypes.ansBodyType bType);

        /// <summary>
        /// Returns class of an entity.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <param name="label">Class.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getGeomClassString([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] label);

        /// <summary>
        /// Gets the offset distance of an offset surface.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <param name="offsetDist">Offset distance.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSurfaceOffsetDist([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.Out] out double offsetDist);

        /// <summary>
        /// Determines the distance between targets and tools.
        /// </summary>
        /// <param name="targetSize">Size of target.</param>
        /// <param name="targets">Targets.</param>
        /// <param name="toolSize">Size of tool.</param>
        /// <param name="tools">Tools.</param>
        /// <param name="distance">Distance between the points.</param>
        /// <param name="endPt1">Coordinate of nearest point from target.</param>
        /// <param name="endPt2">Coordinate of nearest point from tool.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void findDistance([System.Runtime.InteropServices.In] int targetSize, [System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag targets, [System.Runtime.InteropServices.In] int toolSize, [System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag tools, [System.Runtime.InteropServices.Out] out double distance, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] endPt1, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] endPt2);

        /// <summary>
        /// Find clash between two given bodies.
        /// </summary>
        /// <param name="target">Target body.</param>
        /// <param name="tool">Tool body.</param>
        /// <param name="abutmentOutputSize">Size of abutment Output.</param>
        /// <param name="abutmentOutput">Abutment output.</param>
        /// <param name="interferenceOutputSize">Size of interference.</param>
        /// <param name="interferenceOutput">Interference output.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void areBodiesClashing([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag target, [System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag tool, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int abutmentOutputSize, [System.Runtime.InteropServices.Out] System.IntPtr abutmentOutput, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int interferenceOutputSize, [System.Runtime.InteropServices.Out] System.IntPtr interferenceOutput);

        /// <summary>
        /// Inspects the Body selected on Abutment and Interference.
        /// </summary>
        /// <param name="target">Target body.</param>
        /// <param name="analyzeOptions">Option to select abutment and/or interference.</param>
        /// <param name="numFaults">Number of faults.</param>
        /// <param name="abutmentOutput">Results.</param>
        /// <param name="entities">Pointer to the faults.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void inspectBody([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag target, [System.Runtime.InteropServices.In] uint analyzeOptions, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int numFaults, [System.Runtime.InteropServices.Out] out System.IntPtr abutmentOutput, [System.Runtime.InteropServices.Out] out System.IntPtr entities);

        /// <summary>
        /// Determines the group type given an entity.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <param name="bType">Body type.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEntityGroupType([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.Out] out Melmedex.Common.Interop.agmTypes.ansBodyType bType);

        /// <summary>
        /// Determines the list of WET regions of the face.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="n">Number of WET regions.</param>
        /// <param name="fList">List of WET regions.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getFaceSolidRegions([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int n, [System.Runtime.InteropServices.Out] out System.IntPtr fList);

        /// <summary>
        /// Determines the normal at mid point of a face.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="orign">Normal origin.</param>
        /// <param name="normal">Normal.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getFaceMidNormal([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] orign, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] normal);

        /// <summary>
        /// Determines the edge loops in a face.
        /// </summary>
        /// <param name="geom">Selected face.</param>
        /// <param name="numLoop">Number of loops.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeLoops([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag geom, [System.Runtime.InteropServices.In] ref int numLoop);

        /// <summary>
        /// Determines the number of fins of an edge.
        /// </summary>
        /// <param name="edge">Edge to gets its fin.</param>
        /// <param name="numFins">Number of fins returned.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getNumEdgeFins([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.Out] out int numFins);

        /// <summary>
        /// Function to extract the sequence number from a given AGM geom tag.
        /// </summary>
        /// <param name="geom">Geometry tag.</param>
        /// <param name="seqNum">Sequence number of the selected MELMEDEX Geometry.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void returnPID([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag geom, [System.Runtime.InteropServices.Out] out int seqNum);

        /// <summary>
        /// Function to extract label or sequence number from an object.
        /// </summary>
        /// <param name="geom">Object/geometry.</param>
        /// <param name="str">Corresponding label.</param>
        /// <param name="seqNum">Sequence number of the object.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void returnLabel([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag geom, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] str, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0)] ref int seqNum);

        /// <summary>
        /// Function to Set the user label given the geometric data tag.
        /// </summary>
        /// <param name="geom">Object/geometry.</param>
        /// <param name="str">Corresponding label.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setLabel([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag geom, [System.Runtime.InteropServices.In] string str);

        /// <summary>
        /// Retrieves Body Id corresponding to an entity.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <param name="ownerId">Owner Body ID.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getOwnerBodyId([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] ownerId);

        /// <summary>
        /// Determines the body corresponding to an entity.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <param name="ownerBody">Owner Body.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getBody([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.Out] out Melmedex.Common.Interop.agmTypes.ansGeomTag ownerBody);

        /// <summary>
        /// Determines the type of the body (whether the tag corresponds to a body or not).
        /// </summary>
        /// <param name="geom">Body tag.</param>
        /// <param name="flag">Flag to determine whether the tag is that of a body or not.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void isBody([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag geom, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int flag);

        /// <summary>
        /// Determines the type of a body.
        /// </summary>
        /// <param name="bodyTag">Body tag.</param>
        /// <param name="bType">Body type.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getBodyType([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag bodyTag, [System.Runtime.InteropServices.Out] out Melmedex.Common.Interop.agmTypes.ansBodyType bType);

        /// <summary>
        /// Determines if the body is of type generalbody.
        /// </summary>
        /// <param name="bodyTag">Body tag.</param>
        /// <param name="generalBody">Flag to determine whether body is of type generalbody or not.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void isGeneralBody([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag bodyTag, [System.Runtime.InteropServices.Out] out int generalBody);

        /// <summary>
        /// Function to set the sequence number for the object prior to drawing the geometry.
        /// </summary>
        /// <param name="geom">Object geometry.</param>
        /// <param name="seq">Sequence number.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void attachSeqNum([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag geom, [System.Runtime.InteropServices.In] int seq);

        /// <summary>
        /// Determines the class of an entity.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <param name="eClass">Entity class.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEntityClass([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.Out] out Melmedex.Common.Interop.agmTypes.ansTopoType eClass);

        /// <summary>
        /// Assigns kernel entity name to the selected entity.
        /// </summary>
        /// <param name="e">Entity on which to strike the sequence number.</param>
        /// <param name="str">Sequence number string.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void assignKernelEntityName([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag e, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] str);

        /// <summary>
        /// Finds the solid body of a sheet body.
        /// </summary>
        /// <param name="body">Source sheet body.</param>
        /// <param name="_value">Solid body output.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void returnBodyAttribute([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.Out] out int _value);

        /// <summary>
        /// Attach solid body attribute to a sheet body.
        /// </summary>
        /// <param name="body">Source sheet body.</param>
        /// <param name="_value">Solid body.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void attachBodyAttribute([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In] int _value);

        /// <summary>
        /// Checks whether a PS face is valid or not.
        /// </summary>
        /// <param name="face">PS face.</param>
        /// <param name="valid">Output flag which is 0 if given face is not valid else 1.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void isFaceValid([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In] ref int valid);

        /// <summary>
        /// Returns the list of open/closed edges in a face.
        /// </summary>
        /// <param name="face">PS face.</param>
        /// <param name="nLoops">Number of loops.</param>
        /// <param name="faceLoops">List of edges which is arranged as [nOpenEdges, nClosedEdges, openEdgeTag1, ..., closedEdgeTag1, ...].</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getFaceLoopEdges([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nLoops, [System.Runtime.InteropServices.Out] out System.IntPtr faceLoops);

        /// <summary>
        /// Finds the faces adjacent to a given set of faces.
        /// </summary>
        /// <param name="nFaceSet">Number of faces in the set.</param>
        /// <param name="faceSet">Set of faces.</param>
        /// <param name="nAdjFaces">Number of adjacent faces.</param>
        /// <param name="adjFaces">List of adjacent faces.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void findAdjacentFacesInSet([System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nFaceSet, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] System.IntPtr faceSet, [System.Runtime.InteropServices.Out] out int nAdjFaces, [System.Runtime.InteropServices.Out] System.IntPtr adjFaces);

        /// <summary>
        /// Calculates the length of an edge.
        /// </summary>
        /// <param name="edge">Edge.</param>
        /// <param name="length">Length of an edge.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeLength([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.Out] out double length);

        /// <summary>
        /// Function to return the edge start tangent.
        /// </summary>
        /// <param name="edge">Edge.</param>
        /// <param name="startTan">Start tangent.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeStartTangent([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] startTan);

        /// <summary>
        /// Function to return the edge end tangent.
        /// </summary>
        /// <param name="edge">Edge.</param>
        /// <param name="endTan">End tangent.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeEndTangent([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] endTan);

        /// <summary>
        /// Function to return the edge tangent at a point.
        /// </summary>
        /// <param name="edge">Edge.</param>
        /// <param name="point">Point.</param>
        /// <param name="tangent">Tangent.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeTangentAtPoint([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] point, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] tangent);

        /// <summary>
        /// Function to return the edge tangent at a point with respect to a face.
        /// </summary>
        /// <param name="edge">Edge.</param>
        /// <param name="face">Face.</param>
        /// <param name="point">Point.</param>
        /// <param name="tangent">Tangent.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeTangentAtPointWrtFace([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] point, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] tangent);

        /// <summary>
        /// Determines the fins of the edge.
        /// </summary>
        /// <param name="edge">Selected Edge.</param>
        /// <param name="numFins">Number of fins.</param>
        /// <param name="finList">Fin list in the order [numFaces, Face1, RightFin1, LeftFin1, FacetDirection1, ..., nFaceN, FaceN, RightFinN, LeftFinN, FacetDirectionN].</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeFins([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int numFins, [System.Runtime.InteropServices.Out] out System.IntPtr finList);

        /// <summary>
        /// Calculates length of an edge between the start and end intervals.
        /// </summary>
        /// <param name="edge">Selected Edge.</param>
        /// <param name="startPoint">Startpoint of the interval.</param>
        /// <param name="endPoint">Endpoint of the interval.</param>
        /// <param name="length">Length of an edge.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeIntervalLength([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] startPoint, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] endPoint, [System.Runtime.InteropServices.Out] out double length);

        /// <summary>
        /// Function which specifically seeks to compute the segments of an EDGE AGM_Geometry tag which can then be used
        /// to return a FACET list. The routing returns triples comprising of segment start parameter, segment end
        /// parameter, and squared chord error.
        /// </summary>
        /// <param name="edge">Object tag of EDGE in question.</param>
        /// <param name="facetSize">Maximum size of facets.</param>
        /// <param name="numFacets">Number of triplets that desribe the facets.</param>
        /// <param name="facets">Array of parameter range limits and error measures on chord deviation from surface.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void tessellateEdge([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.In] double facetSize, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int numFacets, [System.Runtime.InteropServices.Out] System.IntPtr facets);

        /// <summary>
        /// Determines the closed loops of laminar edges of a sheet body.
        /// </summary>
        /// <param name="body">Body.</param>
        /// <param name="nClosedLoops">Number of closed edge loops.</param>
        /// <param name="closedLoops">List of closed edge loops.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getClosedLaminarEdges([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nClosedLoops, [System.Runtime.InteropServices.Out] out System.IntPtr closedLoops);

        /// <summary>
        /// Test whether this topology is a g1 edge.
        /// </summary>
        /// <param name="EdgeAnsGeomTag">Edge.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getG1Edges([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag EdgeAnsGeomTag);

        /// <summary>
        /// Returns the closed loop edges containing a vertex.
        /// </summary>
        /// <param name="faceTag">Face.</param>
        /// <param name="v">Closed loop selection vertex.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getClosedLoopEdgesFromFace([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag faceTag, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] v);

        /// <summary>
        /// Determines the angle between two edges on the given face.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="edge0">Edge.</param>
        /// <param name="edge1">Edge.</param>
        /// <param name="angle">Angle between the edges.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeEdgeInteriorAngle([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge0, [System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge1, [System.Runtime.InteropServices.Out] out double angle);

        /// <summary>
        /// Determines the topological type of the given edge.
        /// </summary>
        /// <param name="edge">Edge.</param>
        /// <param name="type">Type of the edge.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeType([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.Out] out Melmedex.Common.Interop.agmTypes.ansTopoType type);

        /// <summary>
        /// Determines the underlying curve type of an edge entity.
        /// </summary>
        /// <param name="edge">Queried Edge.</param>
        /// <param name="type">Type of underlying curve.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetCurveType([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.Out] out Melmedex.Common.Interop.agmTypes.ansEdgeType type);

        /// <summary>
        /// Determines if the edge is a straight line.
        /// </summary>
        /// <param name="edge">Edge.</param>
        /// <param name="flag">Flag to determine whether the edge is a straight line or not.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void isStraightLine([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.Out] out int flag);

        /// <summary>
        /// Locates topological entities of the given topology in a given range.
        /// </summary>
        /// <param name="n_targets">Number of targets.</param>
        /// <param name="targets">Pointer to the targets.</param>
        /// <param name="coord">Projection direction.</param>
        /// <param name="testType">Test type.</param>
        /// <param name="range">Range.</param>
        /// <param name="rangeCoord">Closest point.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void topoVector([System.Runtime.InteropServices.In] int n_targets, [System.Runtime.InteropServices.In] System.IntPtr targets, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] coord, [System.Runtime.InteropServices.In] int testType, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref double range, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] rangeCoord);

        /// <summary>
        /// Returns the bounding box of a body.
        /// </summary>
        /// <param name="body">Body.</param>
        /// <param name="xyzbox">Box in the order {xMin, yMin, zMin, xMax, yMax, zMax}.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getBoundBox([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 6)] double[] xyzbox);

        /// <summary>
        /// Returns the B-Rep bounding box of a body.
        /// </summary>
        /// <param name="body">Body.</param>
        /// <param name="xyzbox">Box in the order {xMin, yMin, zMin, xMax, yMax, zMax}.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getBRepBoundBox([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 6)] double[] xyzbox);

        /// <summary>
        /// Returns the bounding box of a set of entities.
        /// </summary>
        /// <param name="numEntities">number of objects.</param>
        /// <param name="EntityList">List of objects.</param>
        /// <param name="xyzBox">Box in the order {xMin, yMin, zMin, xMax, yMax, zMax}.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEntitiesBoundBox([System.Runtime.InteropServices.In] int numEntities, [System.Runtime.InteropServices.In] System.IntPtr EntityList, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 6)] double[] xyzBox);

        /// <summary>
        /// Determines the model tolerance of a body.
        /// </summary>
        /// <param name="body">Body.</param>
        /// <param name="tolerance">Tolerance of a body.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getModelTolerance([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref double tolerance);

        /// <summary>
        /// Deletes an entity.
        /// </summary>
        /// <param name="geom">Selected geometry to delete.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void deleteEntity([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag geom);

        /// <summary>
        /// Marks the entities for facetting.
        /// </summary>
        /// <param name="n_entities">Number of entities.</param>
        /// <param name="entities">Pointer to the entities.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void markEntitiesForFacetting([System.Runtime.InteropServices.In] int n_entities, [System.Runtime.InteropServices.In] System.IntPtr entities);

        /// <summary>
        /// Determines if the given edge is Frenet Friendly.
        /// </summary>
        /// <param name="edge">Edge.</param>
        /// <param name="isFriendly">Indicates if edge is Frenet Friendly.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void isFrenetFriendly([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.Out] out int isFriendly);

        /// <summary>
        /// Determines the MELMEDEX Geometry objects hit by the ray emanating from either the origin of the segment (for
        /// use on a set of MELMEDEX Geometry bodies or by the entire shape.
        /// </summary>
        /// <param name="eDim">Topology element that user want to get dimension.</param>
        /// <param name="O">Ray origin.</param>
        /// <param name="V">Unit vector.</param>
        /// <param name="nBody">Number of bodies.</param>
        /// <param name="bLst">Body gemetric tags.</param>
        /// <param name="radius">Ray radius.</param>
        /// <param name="lenSegment">Length of segment (used for ray tracing only).</param>
        /// <param name="numSlices">Number of equi-cylindrical slices to the sphere of interest.</param>
        /// <param name="flipDir">Flip ray direction.</param>
        /// <param name="nHits">Number of hits.</param>
        /// <param name="hits">Hit object geometry tags.</param>
        /// <param name="hitCoords">List of nHits in the x,y,z orientation.</param>
        /// <param name="hitDists">Array of distances along ray.</param>
        /// <param name="checkSagRegionForHit">Check if we need to wide the ray tube.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getHits([System.Runtime.InteropServices.In] int eDim, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] O, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] V, [System.Runtime.InteropServices.In] int nBody, [System.Runtime.InteropServices.In] System.IntPtr bLst, [System.Runtime.InteropServices.In] double radius, [System.Runtime.InteropServices.In] double lenSegment, [System.Runtime.InteropServices.In] int numSlices, [System.Runtime.InteropServices.In] int flipDir, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nHits, [System.Runtime.InteropServices.Out] out System.IntPtr hits, [System.Runtime.InteropServices.Out] out System.IntPtr hitCoords, [System.Runtime.InteropServices.Out] out System.IntPtr hitDists, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0)] int checkSagRegionForHit);

        /// <summary>
        /// Determines the topologies hit within a screen box.
        /// </summary>
        /// <param name="stream3d">Physical dsg stream named 3D view.</param>
        /// <param name="nBody">Number of bodies. Set it to -1 for all visible topologies.</param>
        /// <param name="bList">Body gemetric tags.</param>
        /// <param name="dim">Dimension for querying.</param>
        /// <param name="filterType">Type of topologies for querying.</param>
        /// <param name="selectType">Selection type between: ANS_GT_NO_FILTER, ANS_GT_SURFACE or ANS_GT_WIRE_FRAME.</param>
        /// <param name="edgeFlag">Edge flag.</param>
        /// <param name="x1">X1.</param>
        /// <param name="y1">Y1.</param>
        /// <param name="x2">X2.</param>
        /// <param name="y2">Y2.</param>
        /// <param name="fBox">Box.</param>
        /// <param name="nHits">Number of hits.</param>
        /// <param name="hList">List of hits.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HitDetectBox([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.DSGStream.IDSGStream3DItf stream3d, [System.Runtime.InteropServices.In] int nBody, [System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag bList, [System.Runtime.InteropServices.In] int dim, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansTopoType filterType, [System.Runtime.InteropServices.In] int selectType, [System.Runtime.InteropServices.In] int edgeFlag, [System.Runtime.InteropServices.In] int x1, [System.Runtime.InteropServices.In] int y1, [System.Runtime.InteropServices.In] int x2, [System.Runtime.InteropServices.In] int y2, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 24)] double[] fBox, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nHits, [System.Runtime.InteropServices.Out] out System.IntPtr hList);

        /// <summary>
        /// Function to return the i-th label associated with an object.
        /// </summary>
        /// <param name="g">Object/geometry.</param>
        /// <param name="i">Index of the label.</param>
        /// <param name="str">Corresponding label.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void returnIthLabel([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag g, [System.Runtime.InteropServices.In] int i, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] str);

        /// <summary>
        /// Delete a user label given the geometric data tag.
        /// </summary>
        /// <param name="geom">Object/geometry.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void clearLabel([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag geom);

        /// <summary>
        /// Determines the list of edges and their fin-ness bound to a vertex.
        /// </summary>
        /// <param name="v">PS Vertices.</param>
        /// <param name="nEdges">Number of edges.</param>
        /// <param name="eList">Edges bind to the vertices.</param>
        /// <param name="sList">Fin-ness of the edges, 1 for boundary edge and 0 for internal edge.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getVertexEdges([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag v, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nEdges, [System.Runtime.InteropServices.Out] out System.IntPtr eList, [System.Runtime.InteropServices.Out] out System.IntPtr sList);

        /// <summary>
        /// Determines the list of faces from a vertex.
        /// </summary>
        /// <param name="v">Vertex.</param>
        /// <param name="nFaces">Number of faces.</param>
        /// <param name="fList">Faces.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getVertexFaces([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag v, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nFaces, [System.Runtime.InteropServices.Out] out System.IntPtr fList);

        /// <summary>
        /// Determines the coordinates of a given vertex.
        /// </summary>
        /// <param name="V">Vertex.</param>
        /// <param name="coords">Coordinates of a vertex in the order [xCoOrd1, yCoOrd1, zCoOrd1].</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getVertexCoords([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag V, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] coords);

        /// <summary>
        /// Determines the start and end to an edge.
        /// </summary>
        /// <param name="edge">Edge.</param>
        /// <param name="v">Start and end vertex.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeEnds([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 2)] Melmedex.Common.Interop.agmTypes.ansGeomTag[] v);

        /// <summary>
        /// Determines the coordinates of the end points of an edge.
        /// </summary>
        /// <param name="p1">Edge.</param>
        /// <param name="p2">Number of ends of an edge.</param>
        /// <param name="c1">End coordinate of an edge.</param>
        /// <param name="c2">End coordinate of an edge.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeEndCoords([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag p1, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int p2, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] c1, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] c2);

        /// <summary>
        /// Determines the vertices of a face that are not part of an edge.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="nVerts">Number of isolated vertices in 'fIsoVertList'.</param>
        /// <param name="fIsoVertList">List of isolated vertices.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getFaceIsolatedVertices([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nVerts, [System.Runtime.InteropServices.Out] out System.IntPtr fIsoVertList);

        /// <summary>
        /// Function for Transformation of body.
        /// </summary>
        /// <param name="body">Body to be transformed.</param>
        /// <param name="xAxis">Transformation matrix X-axis.</param>
        /// <param name="yAxis">Transformation matrix Y-axis.</param>
        /// <param name="zAxis">Transformation matrix Z-axis.</param>
        /// <param name="outOfBoxTransf">Transformation type, if true transformation type is OUT_OF_BOX_TRANSF else transformation type is OUT_OF_TRANSF.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void transformBody1([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 4)] double[] xAxis, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 4)] double[] yAxis, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 4)] double[] zAxis, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(1)] int outOfBoxTransf);

        /// <summary>
        /// Moves a given body into active partition.
        /// </summary>
        /// <param name="body">Body.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void moveToActivePartition([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body);

        /// <summary>
        /// Produces a duplicate of a sourceBody.
        /// </summary>
        /// <param name="sourceBody">Source Body.</param>
        /// <param name="destBody">Destination Body.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void copyBody([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag sourceBody, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref Melmedex.Common.Interop.agmTypes.ansGeomTag destBody);

        /// <summary>
        /// Returns kernel entity name given a body.
        /// </summary>
        /// <param name="b">Body.</param>
        /// <param name="index">Index.</param>
        /// <param name="str">Kernal name.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void returnKernelEntityName([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag b, [System.Runtime.InteropServices.In] int index, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] str);

        /// <summary>
        /// Returns bodies corresponding to an entity.
        /// </summary>
        /// <param name="entityGT">Entity tag.</param>
        /// <param name="nBodies">Number of bodies.</param>
        /// <param name="bodies">Body list.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEntityBodies([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag entityGT, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nBodies, [System.Runtime.InteropServices.Out] out System.IntPtr bodies);

        /// <summary>
        /// Examines whether the two given entities belong to same body(topologically connected).
        /// </summary>
        /// <param name="entity1GT">Entity tag 1.</param>
        /// <param name="entity2GT">Entity tag 2.</param>
        /// <param name="doEntitiesBelongsToSameBody">Output info from kernel.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void doEntitiesBelongsToSameBody([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag entity1GT, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag entity2GT, [System.Runtime.InteropServices.Out] out int doEntitiesBelongsToSameBody);

        /// <summary>
        /// Get the unique idenitfier that PS assigns on a per topology level when model is constructed.
        /// This is unique on a per body level when the body is created.
        /// This is NOT a "sequence number".
        /// </summary>
        /// <param name="ent">Entity tag.</param>
        /// <param name="topoId">Id of entity tag.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getTopoId([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag ent, [System.Runtime.InteropServices.Out] out uint topoId);

        /// <summary>
        /// Function which moves given body to PS memory partition.
        /// </summary>
        /// <param name="body">Body.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void moveToMemoryPartition([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body);

        /// <summary>
        /// Function to determine whether a tag is a group or not.
        /// </summary>
        /// <param name="geom">Body tag.</param>
        /// <param name="flag">Indicates whether the tag is a group or not.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void isGroup([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag geom, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int flag);

        /// <summary>
        /// Function which finds the groups corresponding to an entity.
        /// </summary>
        /// <param name="entity">Entity tag.</param>
        /// <param name="numGroups">Number of groups.</param>
        /// <param name="groupGPs">Tags of corresponding group entities.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getGroupsFromEntity([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int numGroups, [System.Runtime.InteropServices.Out] out System.IntPtr groupGPs);

        /// <summary>
        ///  Function which returns the entities corresponding to a group.
        /// </summary>
        /// <param name="entity">Entity tag.</param>
        /// <param name="nEntities">Number of entities.</param>
        /// <param name="entityGPs">Tags of corresponding entities.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEntitiesFromGroup([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nEntities, [System.Runtime.InteropServices.Out] out System.IntPtr entityGPs);

        /// <summary>
        /// Scales the list of bodies.
        /// </summary>
        /// <param name="flabel">Scaling bodies label.</param>
        /// <param name="factor">Scaling factor.</param>
        /// <param name="origin">Body scale origin.</param>
        /// <param name="relabel">Relabel flag.</param>
        /// <param name="numBodies">Number of bodies.</param>
        /// <param name="bodies">Body set pointer.</param>
        /// <param name="numFailedBodies">number of failed bodies.</param>
        /// <param name="failedBodies">Failed bodies pointer.</param>
        /// <param name="error">Output error code.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void scaleBodies([System.Runtime.InteropServices.In] ref sbyte flabel, [System.Runtime.InteropServices.In] double factor, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] origin, [System.Runtime.InteropServices.In] int relabel, [System.Runtime.InteropServices.In] int numBodies, [System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag bodies, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref uint numFailedBodies, [System.Runtime.InteropServices.Out] System.IntPtr failedBodies, [System.Runtime.InteropServices.Out] out Melmedex.Common.Interop.agmTypes.ansFeatureErrorType error);

        /// <summary>
        /// Analyzes selected body.
        /// </summary>
        /// <param name="b">Body.</param>
        /// <param name="analyzeOptions">Type of faults.</param>
        /// <param name="nFaults">Number of faults.</param>
        /// <param name="faults">Pointers to faults.</param>
        /// <param name="entities">Pointer to entities.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void analyzeBody([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag b, [System.Runtime.InteropServices.In] uint analyzeOptions, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nFaults, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref System.IntPtr faults, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref System.IntPtr entities);

        /// <summary>
        /// Geometry attributes are meant to be used as short-term carriers of extra and specialized knowledge about an
        /// object. However, it is difficult to determine how a model will be used, and so these declared attributes
        /// are propagated forever. Since attributes can hog memory, and make unnecessary process calls while
        /// traversing theobject trees, we offer the client ways to remove them. This function will remove all
        /// attributes from the root object of a model (or group).
        /// </summary>
        /// <param name="body">Body.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void deleteUnwantedAttribute([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body);

        /// <summary>
        /// Returns the exportable Attribute Definition(AttDef) on an entity.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <param name="expAttDef">Pointer to the exportable Attribute Definition(AttDef)
        /// Caller should perform a cast to get the real Exportable AttributeDefinition.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void returnExportAttDef([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.Out] out uint expAttDef);

        /// <summary>
        /// Returns the value of the specified Exportable Attribute Definition(AttDef) on an entity.
        /// </summary>
        /// <param name="ent">Entity.</param>
        /// <param name="attDef">Pointer Attribute Definition(AttDef) on an entity.</param>
        /// <param name="fNo">Field number for which to retrieve the attribute string.</param>
        /// <param name="str">Returned attribute string in the sequence of the fields.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void returnAttribString([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag ent, [System.Runtime.InteropServices.In] uint attDef, [System.Runtime.InteropServices.In] int fNo, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] str);

        /// <summary>
        /// Returns the integer value of the specified Exportable Attribute Definition(AttDef) on an entity.
        /// </summary>
        /// <param name="ent">Entity.</param>
        /// <param name="attDef">Pointer to the exportable Attribute Definition(AttDef)
        /// Caller should perform a cast to get the real Exportable AttributeDefinition.</param>
        /// <param name="fieldNo">Field number for which to retrieve the attribute integer.</param>
        /// <param name="intOrder">Integer order</param>
        /// <param name="intVal">Returned attribute integer.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void returnAttribInteger([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag ent, [System.Runtime.InteropServices.In] uint attDef, [System.Runtime.InteropServices.In] int fieldNo, [System.Runtime.InteropServices.In] int intOrder, [System.Runtime.InteropServices.Out] out int intVal);

        /// <summary>
        /// Sets the PS feature context.
        /// </summary>
        /// <param name="psEngine">AgEngine's PS Engine instance.</param>
        /// <param name="len">Length of the string of PS Feature.</param>
        /// <param name="str">Name of the PS Feature.</param>
        /// <param name="seqLabels">Flag indicating whether PS Feature consists of sequence numbers.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setFeatureContext([System.Runtime.InteropServices.In] int psEngine, [System.Runtime.InteropServices.In] int len, [System.Runtime.InteropServices.In] System.IntPtr str, [System.Runtime.InteropServices.In] int seqLabels);

        /// <summary>
        /// Loads body facets.
        /// </summary>
        /// <param name="ent">Entity tag.</param>
        /// <param name="color">BGR array.</param>
        /// <param name="nFaces">Total number of faces.</param>
        /// <param name="nEdges">Total number of edges.</param>
        /// <param name="fList">Face list.</param>
        /// <param name="eList">Edge list.</param>
        /// <param name="error">Output flag.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void loadBodyFacets([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag ent, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] color, [System.Runtime.InteropServices.In] int nFaces, [System.Runtime.InteropServices.In] int nEdges, [System.Runtime.InteropServices.In] System.IntPtr fList, [System.Runtime.InteropServices.In] System.IntPtr eList, [System.Runtime.InteropServices.Out] out int error);

        /// <summary>
        /// Calculate the area of the selected face.
        /// </summary>
        /// <param name="face">Face object tag.</param>
        /// <param name="area">Area of the face.</param>
        /// <param name="accuracy">Accuracy value.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getSurfaceAreaOfFace([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.Out] out double area, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0.98)] double accuracy);

        /// <summary>
        /// Calculates the constant radius of the selected edge.
        /// </summary>
        /// <param name="edge">Edge object tag.</param>
        /// <param name="radius">Radius of the edge.</param>
        /// <param name="accuracy">Accuracy value.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeRadius([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.Out] out double radius, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0.98)] double accuracy);

        /// <summary>
        /// Calculates the constant radius of the selected face.
        /// </summary>
        /// <param name="face">Face object tag.</param>
        /// <param name="radius">Radius of the face.</param>
        /// <param name="accuracy">Accuracy value.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getSurfaceRadii([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.Out] out double radius, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0.98)] double accuracy);

        /// <summary>
        /// Calculate the length of the selected wire.
        /// </summary>
        /// <param name="wire">Wire object tag.</param>
        /// <param name="length">Length of the wire.</param>
        /// <param name="accuracy">Accuracy value.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getWireLength([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag wire, [System.Runtime.InteropServices.Out] out double length, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0.98)] double accuracy);

        /// <summary>
        /// Determines the dimensions of a given entity.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <param name="dim">Dimension of entity.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getTopoDim([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.Out] out int dim);

        /// <summary>
        /// Calculate the properties of a selected body.
        /// </summary>
        /// <param name="body">Body object tag.</param>
        /// <param name="volume">Volume of the body.</param>
        /// <param name="C">Centroid of the body.</param>
        /// <param name="M">Inertia tensor of the body.</param>
        /// <param name="area">Area of the body.</param>
        /// <param name="accuracy">Accuracy value.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getBodyProperties([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.Out] out double volume, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] C, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 6)] double[] M, [System.Runtime.InteropServices.Out] out double area, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0.98)] double accuracy);

        /// <summary>
        /// Function to compute mass properties.
        /// </summary>
        /// <param name="bodies">Pointer to the list of bodies for whom the properties need to be computed. Assumed to all have the same density.</param>
        /// <param name="num">Number of bodies.</param>
        /// <param name="C">Position of centroid.</param>
        /// <param name="accuracy">Accuracy value.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getMassProperties([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag bodies, [System.Runtime.InteropServices.In] int num, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] C, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0.98)] double accuracy);

        /// <summary>
        /// Merges clusters of faces to a single face, and returns the new face.
        /// </summary>
        /// <param name="nFaces">Number of faces.</param>
        /// <param name="faceList">List of faces.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.agmTypes.ansGeomTag mergeFaceCluster([System.Runtime.InteropServices.In] int nFaces, [System.Runtime.InteropServices.In] System.IntPtr faceList);

        /// <summary>
        /// Applies MERGE to a given list of edges and returns a list of result edges.
        /// </summary>
        /// <param name="nEdges">Number of edges.</param>
        /// <param name="edgeArray">List of edges.</param>
        /// <param name="showProbGeom">To show problematic entities.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void mergeEdgeList([System.Runtime.InteropServices.In] int nEdges, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edgeArray, [System.Runtime.InteropServices.In] int showProbGeom);

        /// <summary>
        /// Applies MERGE to a given list of edges whose info is saved in 'clusters' and returns a list of result edges.
        /// </summary>
        /// <param name="clusters">Clusters.</param>
        /// <param name="nResultEdges">Number of resultant edges.</param>
        /// <param name="resultEdgeList">List of resultant edges.</param>
        /// <param name="showProbGeom">To show problematic entities.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void mergeEdges([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AgEngine.IAGClusters clusters, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nResultEdges, [System.Runtime.InteropServices.Out] out System.IntPtr resultEdgeList, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(1)] int showProbGeom);

        /// <summary>
        /// Applies CLUSTER_MERGEABLE_EDGES to a given list of edges.
        /// </summary>
        /// <param name="nEdges">Number of edges.</param>
        /// <param name="edgeList">List of edges.</param>
        /// <param name="minAngle">Minimum angle to apply cluster.</param>
        /// <param name="keepSingleton">To keep singleton.</param>
        /// <param name="showProbGeom">To show problematic entities.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void clusterMergeableEdges([System.Runtime.InteropServices.In] int nEdges, [System.Runtime.InteropServices.In] System.IntPtr edgeList, [System.Runtime.InteropServices.In] double minAngle, [System.Runtime.InteropServices.In] int keepSingleton, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(1)] int showProbGeom);

        /// <summary>
        /// Applies CLUSTER_MERGEABLE_EDGES to a given list of edges.
        /// </summary>
        /// <param name="nEdges">Number of edges.</param>
        /// <param name="edgeList">List of edges.</param>
        /// <param name="minAngle">Minimum angle to apply cluster.</param>
        /// <param name="nEntity">Number of entities we defined in API.</param>
        /// <param name="entitySeqNum">Array of sequence number for each entity.</param>
        /// <param name="numNSPerEntity">Array of number of node set sequence number for each entity.</param>
        /// <param name="NSSeqNums">Node set sequence numbers.</param>
        /// <param name="keepSingleton">To keep singleton.</param>
        /// <param name="showProbGeom">To show problematic entities.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void clusterMergeableEdges_2([System.Runtime.InteropServices.In] int nEdges, [System.Runtime.InteropServices.In] System.IntPtr edgeList, [System.Runtime.InteropServices.In] double minAngle, [System.Runtime.InteropServices.In] int nEntity, [System.Runtime.InteropServices.In] ref int entitySeqNum, [System.Runtime.InteropServices.In] ref int numNSPerEntity, [System.Runtime.InteropServices.In] System.IntPtr NSSeqNums, [System.Runtime.InteropServices.In] int keepSingleton, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(1)] int showProbGeom);

        /// <summary>
        /// Unified clustering function using for faces, extended from clusterMergeableFaces interface.
        /// </summary>
        /// <param name="nFaces">Number of faces.</param>
        /// <param name="faceArray">List of faces.</param>
        /// <param name="minAngleDegree">Minimum angle (in degrees) between two faces for which ClusterMergeableFaces is being called.</param>
        /// <param name="searchBehavior">Search behavior used by this method.</param>
        /// <param name="showProbGeom">To show problematic entities.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void clusterMergeableFaces([System.Runtime.InteropServices.In] int nFaces, [System.Runtime.InteropServices.In] System.IntPtr faceArray, [System.Runtime.InteropServices.In] double minAngleDegree, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansMergeSearchBehavior searchBehavior, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(1)] int showProbGeom);

        /// <summary>
        /// Unified clustering function using for faces, extended from clusterMergeableFaces interface.
        /// </summary>
        /// <param name="nFaces">Number of faces.</param>
        /// <param name="faceArray">List of faces.</param>
        /// <param name="minAngleDegree">Minimum angle (in degrees) between two faces for which ClusterMergeableFaces is being called.</param>
        /// <param name="searchBehavior">Search behavior used by this method.</param>
        /// <param name="nEntity">Number of entities we defined in API.</param>
        /// <param name="entitySeqNum">Array of sequence number for each entity.</param>
        /// <param name="numNSPerEntity">Array of number of node set sequence number for each entity.</param>
        /// <param name="NSSeqNums">Node set sequence numbers.</param>
        /// <param name="showProbGeom">To show problematic entities.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void clusterMergeableFaces_2([System.Runtime.InteropServices.In] int nFaces, [System.Runtime.InteropServices.In] System.IntPtr faceArray, [System.Runtime.InteropServices.In] double minAngleDegree, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansMergeSearchBehavior searchBehavior, [System.Runtime.InteropServices.In] int nEntity, [System.Runtime.InteropServices.In] ref int entitySeqNum, [System.Runtime.InteropServices.In] ref int numNSPerEntity, [System.Runtime.InteropServices.In] System.IntPtr NSSeqNums, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(1)] int showProbGeom);

        /// <summary>
        /// Applies CLUSTER_MERGEABLE_FACES to a given list of faces.
        /// </summary>
        /// <param name="nFaces">Number of faces.</param>
        /// <param name="faceArray">List of faces.</param>
        /// <param name="minAngleDegree">Minimum angle in degrees.</param>
        /// <param name="showProbGeom">To show problematic entities.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void clusterMergeableFaces_old([System.Runtime.InteropServices.In] int nFaces, [System.Runtime.InteropServices.In] ref System.IntPtr faceArray, [System.Runtime.InteropServices.In] double minAngleDegree, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(1)] int showProbGeom);

        /// <summary>
        /// Checks whether a given body is a sheet body or not.
        /// </summary>
        /// <param name="body">Body.</param>
        /// <param name="flag">Whether a given body is a sheet body or not.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void isSheet([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.Out] out int flag);

        /// <summary>
        /// Checks whether a given edge is laminar type or not.
        /// </summary>
        /// <param name="edge">Edge.</param>
        /// <param name="flag">Whether edge is laminar or not.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void isLaminar([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.Out] out int flag);

        /// <summary>
        /// Determines whether the given edge type is on a line body or not.
        /// </summary>
        /// <param name="edge">Entity under consideration.</param>
        /// <param name="lineBodyEdge">Query the line body edge. Determines whether the given edge type is on a line body or not.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void isLineBodyEdge([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.Out] out int lineBodyEdge);

        /// <summary>
        /// Validates whether a given coordinate lies on a face entity.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="coord">Coordinate of a point on face.</param>
        /// <param name="tolFactor">Factor by which tolerance need to be calculated.</param>
        /// <param name="guessParams">Guess parameters.</param>
        /// <param name="bUpdateCoords">Flag to indicate whether coords are to be updated for results produced by this function.</param>
        /// <param name="touching">Flag to determine whether given coordinate lies on a face entity or not.</param>
        /// <param name="paramCount">Number of parameters.</param>
        /// <param name="_params">Parameters.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void validateSpotOnFace([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] coord, [System.Runtime.InteropServices.In] double tolFactor, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 2)] double[] guessParams, [System.Runtime.InteropServices.In] int bUpdateCoords, [System.Runtime.InteropServices.Out] out int touching, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0)] out int paramCount, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0d)] out double _params);

        /// <summary>
        /// Calculates the arc length of a list of edges.
        /// </summary>
        /// <param name="eCount">Number of edges.</param>
        /// <param name="edgeGTList">List of edges.</param>
        /// <param name="length">Length of the edges.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getArcLength([System.Runtime.InteropServices.In] int eCount, [System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edgeGTList, [System.Runtime.InteropServices.Out] out double length);

        /// <summary>
        /// Validates whether a given coordinate lies on an edge entity.
        /// </summary>
        /// <param name="edge">Edge.</param>
        /// <param name="coord">Coordinate of a point lies on an edge.</param>
        /// <param name="tolFactor">Factor by which tolerance need to be calculated.</param>
        /// <param name="bUpdateCoords">Flag to indicate whether coords are to be updated for results produced by this function.</param>
        /// <param name="touching">Flag to determine whether given coordinate lies on a edge entity or not.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void validateSpotOnEdge([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] coord, [System.Runtime.InteropServices.In] double tolFactor, [System.Runtime.InteropServices.In] int bUpdateCoords, [System.Runtime.InteropServices.Out] out int touching);

        /// <summary>
        /// Determines whether the given edge is adjacent to the given list of faces.
        /// </summary>
        /// <param name="edge">Edge.</param>
        /// <param name="nf">Number of faces.</param>
        /// <param name="face_list">List of faces.</param>
        /// <param name="adjacent">Flag to determine whether the edge is adjacent or not.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void isEdgeAdjacent([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.In] int nf, [System.Runtime.InteropServices.In] System.IntPtr face_list, [System.Runtime.InteropServices.Out] out int adjacent);

        /// <summary>
        /// Determines the B-Rep face entity(in selected body) containing a given coordinate within given range.
        /// </summary>
        /// <param name="range">Corresponding to a cone defined by a spot and a height along a ray direction.</param>
        /// <param name="coord">Spot found on one side of the face.</param>
        /// <param name="faceGT">GT representing the face where spot sits. This topology will be excluded from consideration.</param>
        /// <param name="nb">Number of user provided candidate bodies.</param>
        /// <param name="bodyGTList">Optional list of user provided candidate bodies to limit search.</param>
        /// <param name="mateFaceGT">Face entity containing the mate position.</param>
        /// <param name="mateCoord">Mate position on body2.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void findSpotMate([System.Runtime.InteropServices.In] double range, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] coord, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag faceGT, [System.Runtime.InteropServices.In] int nb, [System.Runtime.InteropServices.In] System.IntPtr bodyGTList, [System.Runtime.InteropServices.Out] out Melmedex.Common.Interop.agmTypes.ansGeomTag mateFaceGT, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] mateCoord);

        /// <summary>
        /// Determines the surface type of a given entity.
        /// </summary>
        /// <param name="gt">Object/geometry.</param>
        /// <param name="surfType">Surface type.</param>
        /// <param name="subSurfType">Sub surface type.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getSurfaceType([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag gt, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref Melmedex.Common.Interop.agmTypes.ansSurfaceType surfType, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(Melmedex.Common.Interop.agmTypes.ansSurfaceType.ANS_UNKNOWN_SURFACE)] ref Melmedex.Common.Interop.agmTypes.ansSurfaceType subSurfType);

        /// <summary>
        /// Determines the analytic type of a given surface.
        /// </summary>
        /// <param name="gt">Object/geometry.</param>
        /// <param name="surfType">Surface type.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSurfaceGeomType([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag gt, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref Melmedex.Common.Interop.agmTypes.ansSurfaceType surfType);

        /// <summary>
        /// Determines parent surface of a given face.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="surface">Surface.</param>
        /// <param name="orient">Orient.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getSurface([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref Melmedex.Common.Interop.agmTypes.ansGeomTag surface, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0)] ref int orient);

        /// <summary>
        /// Calculates sample points and normals on the given face.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="numRequestedPoints">Number of points required to be obtained.</param>
        /// <param name="numOutputPoints">Number of points that are produced.</param>
        /// <param name="points">Pointer to the points.</param>
        /// <param name="normals">Pointer to the normals.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void sampleRandomPointsOnFace([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In] int numRequestedPoints, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int numOutputPoints, [System.Runtime.InteropServices.Out] out System.IntPtr points, [System.Runtime.InteropServices.Out] out System.IntPtr normals);

        /// <summary>
        /// Determines the angle between the two faces at a given edge.
        /// </summary>
        /// <param name="edge">Edge.</param>
        /// <param name="angle">Angle.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getFaceFaceAngleAtEdge([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.Out] out double angle);

        /// <summary>
        /// Determines the location, axis and raidus of the given face.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="location">Location on the face.</param>
        /// <param name="radius">Radius of the face.</param>
        /// <param name="axis">Axis.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getCylindricalSurfaceDetails([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] location, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref double radius, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] axis);

        /// <summary>
        /// Determines the location, axis and radius and half-angle of the given face.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="location">Location on the face.</param>
        /// <param name="radius">Radius of the face.</param>
        /// <param name="axis">Axis.</param>
        /// <param name="halfAngle">Half-Angle.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getConicalSurfaceDetails([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] location, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref double radius, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] axis, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0d)] ref double halfAngle);

        /// <summary>
        /// Determines the angle between two edges on a given face.
        /// </summary>
        /// <param name="edge1">First edge</param>
        /// <param name="edge2">Second edge</param>
        /// <param name="face">Face containing both edges</param>
        /// <param name="angle">Angle between two edges in degrees</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeEdgeAngle([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge1, [System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag edge2, [System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref double angle);

        /// <summary>
        /// Classifies the edges of given faces into those that bound the faces and those that are common between them.
        /// </summary>
        /// <param name="numFaces">Number of faces</param>
        /// <param name="faceList">List of faces</param>
        /// <param name="boundaryEdges">List of edges that bound faces</param>
        /// <param name="commonEdges">List of edges that are common between faces</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getFaceEdgesClassified([System.Runtime.InteropServices.In] int numFaces, [System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag faceList, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper boundaryEdges, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper commonEdges);

        /// <summary>
        /// Returns all edge-adjacent faces for each of the edges of a given face.
        /// The returned list of faces does not include the input face.
        /// </summary>
        /// <param name="face">Face for which to find the adjacent faces.</param>
        /// <param name="nFaces">Number of adjacent faces</param>
        /// <param name="adjacentFaces">List of adjacent faces</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getAdjacentFaces([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nFaces, [System.Runtime.InteropServices.Out] out System.IntPtr adjacentFaces);

        /// <summary>
        /// Defines problematic geometry object.
        /// </summary>
        /// <param name="_BIDL_NAME_0000">Geometry.</param>
        /// <param name="text">Description text.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void addProblematicGeom(ref Melmedex.Common.Interop.agmTypes.ansGeomTag _BIDL_NAME_0000, ref sbyte text);

        /// <summary>
        /// Determines the mid point and direction at the mid point of an entity.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <param name="midPoint">Mid point on entity.</param>
        /// <param name="direction">Direction at the mid point.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getMidPoint([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] midPoint, [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] direction);

        /// <summary>
        /// Projects a point on a topology.
        /// </summary>
        /// <param name="pTopo">Topo.</param>
        /// <param name="point">Point.</param>
        /// <param name="guessParams">Guess Parameter.</param>
        /// <param name="_params">Parameters.</param>
        /// <param name="projectedPoint">Projected Point.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getPointProjectionOnTopo([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag pTopo, [System.Runtime.InteropServices.In] System.IntPtr point, [System.Runtime.InteropServices.In] ref double guessParams, [System.Runtime.InteropServices.Out] System.IntPtr _params, [System.Runtime.InteropServices.Out] System.IntPtr projectedPoint);

        /// <summary>
        /// Gets the face coord from normalized parameters.
        /// </summary>
        /// <param name="pFace">Face.</param>
        /// <param name="_params">Parameters.</param>
        /// <param name="projectedPoint">Projected Point.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getFaceCoordFromNormalizedParameter([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag pFace, [System.Runtime.InteropServices.In] System.IntPtr _params, [System.Runtime.InteropServices.Out]  System.IntPtr projectedPoint);

        /// <summary>
        ///  Gets the face (u,v) parameters.
        /// </summary>
        /// <param name="pFace">Face.</param>
        /// <param name="projectedPoint">Projected Point.</param>
        /// <param name="_params">Parameters.</param>
        /// <param name="paramBounds">Parameter Bounds.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getFaceParameters([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag pFace, [System.Runtime.InteropServices.In] System.IntPtr projectedPoint, [System.Runtime.InteropServices.Out] System.IntPtr _params, [System.Runtime.InteropServices.Out] System.IntPtr paramBounds);

        /// <summary>
        /// Determines if given spot lies on an edge.
        /// </summary>
        /// <param name="X">Coordinate.</param>
        /// <param name="face">Face.</param>
        /// <param name="edge">Edge.</param>
        /// <param name="vertex">Vertex.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void isSpotOnEdge (
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] X, 
            [System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, 
            [System.Runtime.InteropServices.Out] out Melmedex.Common.Interop.agmTypes.ansGeomTag edge, 
            [System.Runtime.InteropServices.Out] out Melmedex.Common.Interop.agmTypes.ansGeomTag vertex);

        /// <summary>
        /// Determines the length fraction of an edge at given coordinates.
        /// </summary>
        /// <param name="pEdge">Edge.</param>
        /// <param name="coord">Coordinates.</param>
        /// <param name="fraction">length fraction.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeLengthFractionAtCoords([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag pEdge, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] coord, [System.Runtime.InteropServices.Out] out double fraction);

        /// <summary>
        /// Determines Edge Length fraction at parameters.
        /// </summary>
        /// <param name="pEdge">Edge.</param>
        /// <param name="param">Parameter.</param>
        /// <param name="fraction">Fraction.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeLengthFractionAtParam([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag pEdge, [System.Runtime.InteropServices.In] double param, [System.Runtime.InteropServices.Out] out double fraction);

        /// <summary>
        /// Determines the coordinates at a edge length fraction.
        /// </summary>
        /// <param name="pEdge">Edge.</param>
        /// <param name="fraction">Length fraction.</param>
        /// <param name="coord">Corresponding coordinates.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getCoordFromEdgeLengthFraction([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag pEdge, [System.Runtime.InteropServices.In] double fraction, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] coord);

        /// <summary>
        /// Evaluates the coordinates of a face at given parameters.
        /// </summary>
        /// <param name="pFace">Face.</param>
        /// <param name="uv">Parameters.</param>
        /// <param name="coord">Coordinates.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void evaluateFaceParams([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag pFace, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 2)] double[] uv, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] coord);

        /// <summary>
        /// Evaluates the surface normals of a face at given parameter points.
        /// </summary>
        /// <param name="pFace">Face.</param>
        /// <param name="nPtCount">Number of points.</param>
        /// <param name="dPt">Array of points of parameters - dimension = [nPtCount][2].</param>
        /// <param name="nEvalRst">Result.</param>
        /// <param name="dNormal">Surface normals.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void evaluateFaceSurfNormal ([System.Runtime.InteropServices.In]ref Melmedex.Common.Interop.agmTypes.ansGeomTag pFace, [System.Runtime.InteropServices.In]int nPtCount, [System.Runtime.InteropServices.In] ref double dPt, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref int nEvalRst, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref double dNormal);

        /// <summary>
        /// Gets spike faces.
        /// </summary>
        /// <param name="target">Body.</param>
        /// <param name="threshold">Threshold value.</param>
        /// <param name="nSpikeFaces">Total number of spikes.</param>
        /// <param name="spikeData">Spike data.</param>
        /// <param name="spikeWidths">Spike widths.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getSpikeFaces ([System.Runtime.InteropServices.In]Melmedex.Common.Interop.agmTypes.ansGeomTag target, [System.Runtime.InteropServices.In]double threshold, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]ref int nSpikeFaces, [System.Runtime.InteropServices.Out]out System.IntPtr spikeData, [System.Runtime.InteropServices.Out]out System.IntPtr spikeWidths);

        /// <summary>
        /// Gets sliver faces.
        /// </summary>
        /// <param name="target">Body.</param>
        /// <param name="threshold">Threshold value.</param>
        /// <param name="nSlivers">Total number of slivers.</param>
        /// <param name="sliverData">Sliver data.</param>
        /// <param name="sliverWidths">Sliver widths.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getSliverFaces ([System.Runtime.InteropServices.In]Melmedex.Common.Interop.agmTypes.ansGeomTag target, [System.Runtime.InteropServices.In]double threshold, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]ref int nSlivers, [System.Runtime.InteropServices.Out]out System.IntPtr sliverData, [System.Runtime.InteropServices.Out]out System.IntPtr sliverWidths);

        /// <summary>
        /// Function to convert in btw mm and meter.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <param name="numIn">Number of input.</param>
        /// <param name="a">Two dimensional array whose first index(nNum) represents number of values and second dimension represents 3d location.</param>
        /// <param name="type">Indicates UI2PS or PS2UI.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void distConvIn([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.In] int numIn, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] System.IntPtr a, [System.Runtime.InteropServices.In] int type);

        /// <summary>
        /// Function to convert in btw mm and meter.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <param name="numIn">Number of input.</param>
        /// <param name="a">Two dimensional array whose first index(nNum) represents number of values and second dimension represents 3d location.</param>
        /// <param name="type">Indicates UI2PS OR PS2UI.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void distConvOut([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag entity, [System.Runtime.InteropServices.In] int numIn, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] System.IntPtr a, [System.Runtime.InteropServices.In] int type);

        /// <summary>
        /// Determines the angle between two given vectors.
        /// </summary>
        /// <param name="normal">Normal at mid point of a face.</param>
        /// <param name="vector1">First Vector.</param>
        /// <param name="vector2">Second Vector.</param>
        /// <param name="angle">Angle between vectors in degrees.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getVectorAngle([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] normal, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] vector1, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] vector2, [System.Runtime.InteropServices.Out] out double angle);

        /// <summary>
        /// Determines sharp angles in a face.
        /// </summary>
        /// <param name="body">PS body.</param>
        /// <param name="angleLimit">Angle limit.</param>
        /// <param name="nSharpAngles">Number of sharp angles.</param>
        /// <param name="sharpAngles">List of sharp angles.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getSharpAnglesInFace([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In] double angleLimit, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nSharpAngles, [System.Runtime.InteropServices.Out] out System.IntPtr sharpAngles);
                
        /// <summary>
        /// Suggests merging faces for sharp angle fault on a face.
        /// </summary>
        /// <param name="sharpAngle">Sharp angle fault collection.</param>
        /// <param name="numMergingFaces">Number of merging faces.</param>
        /// <param name="mergingFaces">MergingFaces along the sampled fault.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void suggestFacesForSharpAngleRemoval([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AGObjects.IAnsFaultCollection sharpAngle, [System.Runtime.InteropServices.Out] out int numMergingFaces, [System.Runtime.InteropServices.Out] System.IntPtr mergingFaces);

        /// <summary>
        /// Determines the list of vertices of a face.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="numVerts">Number of vertices.</param>
        /// <param name="vList">List of vertices.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getFaceVertices([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int numVerts, [System.Runtime.InteropServices.Out] out System.IntPtr vList);

        /// <summary>
        /// Determines the list of edges of a face.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="nEdges">Number of edges.</param>
        /// <param name="edges">List of edges.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getFaceEdges([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nEdges, [System.Runtime.InteropServices.Out] out System.IntPtr edges);

        /// <summary>
        /// Determines holes in a sheet body.
        /// </summary>
        /// <param name="geomTag">Sheet body.</param>
        /// <param name="holeSize">Hole size.</param>
        /// <param name="nHoles">Total number of holes.</param>
        /// <param name="sheetHoles">List of faces.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getHolesInSheetBody([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag geomTag, [System.Runtime.InteropServices.In] double holeSize, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nHoles, [System.Runtime.InteropServices.Out] out System.IntPtr sheetHoles);

        /// <summary>
        /// Determines holes in a solid body.
        /// </summary>
        /// <param name="geomTag">Solid body.</param>
        /// <param name="holeSize">Hole size.</param>
        /// <param name="nHoles">Total number of holes.</param>
        /// <param name="solidHoles">List of faces in couples attached on either ends of a hole.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getHolesInSolidBody([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag geomTag, [System.Runtime.InteropServices.In] double holeSize, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nHoles, [System.Runtime.InteropServices.Out] out System.IntPtr solidHoles);

        /// <summary>
        /// Returns faces that are attached to a face within a maximum angle.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="maxAngle">Maximum angle.</param>
        /// <param name="nF">Number of faces.</param>
        /// <param name="fList">List of connected faces.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getAdjacentFacesByAngle([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In] double maxAngle, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nF, [System.Runtime.InteropServices.Out] out System.IntPtr fList);

        /// <summary>
        /// Suggests merging faces for small face fault.
        /// </summary>
        /// <param name="smallFace">Small face fault collection.</param>
        /// <param name="numFaces">Number of merging faces.</param>
        /// <param name="mergingFaces">Merging faces along the sampled fault.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void suggestMergingEntityForSmallFace([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AGObjects.IAnsFaultCollection smallFace, [System.Runtime.InteropServices.Out] out int numFaces, [System.Runtime.InteropServices.Out] System.IntPtr mergingFaces);

        /// <summary>
        /// Suggests repair method and merging entity for small edge fault.
        /// </summary>
        /// <param name="edge">Small edge.</param>
        /// <param name="method">Suggested Repair method.</param>
        /// <param name="numMergingEntity">Number of suggested merging entities.</param>
        /// <param name="mergingEntites">Merging Entities along the sampled fault.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void suggestSmallEdgeRepairMethod([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag edge, [System.Runtime.InteropServices.Out] out Melmedex.Common.Interop.agmTypes.ansRepairToolsMethod method, [System.Runtime.InteropServices.Out] out int numMergingEntity, [System.Runtime.InteropServices.Out] System.IntPtr mergingEntites);

        /// <summary>
        /// Determines sliver faults in a body.
        /// </summary>
        /// <param name="body">Input body.</param>
        /// <param name="threshold">Threshold value.</param>
        /// <param name="nSlivers">Total number of slivers.</param>
        /// <param name="slivers">Sliver result data.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSliverFaults([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In] double threshold, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nSlivers, [System.Runtime.InteropServices.Out] out System.IntPtr slivers);

        /// <summary>
        /// Determines spike faults in a body.
        /// </summary>
        /// <param name="body">Input body.</param>
        /// <param name="threshold">Threshold value.</param>
        /// <param name="nSpikes">Total number of spikes.</param>
        /// <param name="spikes">Spike result data.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSpikeFaults([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In] double threshold, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nSpikes, [System.Runtime.InteropServices.Out] out System.IntPtr spikes);

        /// <summary>
        /// Determines seam faults in a body.
        /// </summary>
        /// <param name="body">Input body.</param>
        /// <param name="threshold">Threshold value.</param>
        /// <param name="nSeams">Total number of seams.</param>
        /// <param name="seams">Seam result data.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSeamFaults([System.Runtime.InteropServices.In] Melmedex.Common.Interop.agmTypes.ansGeomTag body, [System.Runtime.InteropServices.In] double threshold, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int nSeams, [System.Runtime.InteropServices.Out] out System.IntPtr seams);

        /// <summary>
        /// Determine the direction vector and nearby face for surface mating.
        /// </summary>
        /// <param name="range">Within the distance of range.</param>
        /// <param name="spotPos">Spot found on one side of the face.</param>
        /// <param name="rayVect">Direction vector.</param>
        /// <param name="nBodies">Number of user provided candidate bodies.</param>
        /// <param name="bodies">List of user provided candidate bodies to limit search.</param>
        /// <param name="flipDir">Whether hits will be obtained in reverse.</param>
        /// <param name="tolerance">User defined tolerance.</param>
        /// <param name="face">Out parameter face.</param>
        /// <param name="dist">Distance between base position and hit point.</param>
        /// <param name="hitPoint">Hit Point.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void mateSearch([System.Runtime.InteropServices.In] double range, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] spotPos, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] rayVect, [System.Runtime.InteropServices.In] int nBodies, [System.Runtime.InteropServices.In] System.IntPtr bodies, [System.Runtime.InteropServices.In] int flipDir, [System.Runtime.InteropServices.In] double tolerance, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref double dist, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] hitPoint);

        /// <summary>
        /// Determines the characteristics of a toroidal surface such as center, major and minor radius and axis of the
        /// surface.
        /// </summary>
        /// <param name="face">Toroidal surface.</param>
        /// <param name="location">Center.</param>
        /// <param name="majorradius">MajorRadius.</param>
        /// <param name="axis">Axis of the surface.</param>
        /// <param name="minorRadius">Minor radius of the surface.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getToroidalSurfaceDetails([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] location, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref double majorradius, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] axis, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0d)] ref double minorRadius);

        /// <summary>
        /// Determines the characteristics of a swept surface such as center, and radius and axis of the surface.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="location">Center.</param>
        /// <param name="radius">Radius of the swept surface.</param>
        /// <param name="axis">Axis of the surface.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getSweptSurfaceDetails([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] location, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref double radius, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] axis);

        /// <summary>
        /// Determines the characteristics of a spun surface such as center, and radius and axis of the surface.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="location">Center.</param>
        /// <param name="radius">Radius of the spun surface.</param>
        /// <param name="axis">Axis of the surface.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getSpunSurfaceDetails([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] location, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref double radius, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] axis);

        /// <summary>
        /// Determines the characteristics of a spherical surface such as center and radius.
        /// </summary>
        /// <param name="face">Face.</param>
        /// <param name="center">Center.</param>
        /// <param name="pRadius">Radius of the face.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getSphericalSurfaceDetails([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.agmTypes.ansGeomTag face, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out]  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] center, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref double pRadius);

        /// <summary>
        /// Function to retrieve list of problematic geometry data.
        /// </summary>
        /// <param name="numDetails">Number of problematic geometric data.</param>
        /// <param name="ppGeoms">Array of problematic geometric data.</param>
        /// <param name="ppErrors">Array of problematic geometric data error code.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getProblematicGeometryDetails([System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int numDetails, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] System.IntPtr ppGeoms, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 1024)] System.IntPtr[] ppErrors);

        /// <summary>
        /// Determines weld edge chain.
        /// </summary>
        /// <param name="numEdges">Number of edges.</param>
        /// <param name="edgeList">Edges.</param>
        /// <param name="tol">Tolerance.</param>
        /// <param name="numData">Number of edge chains.</param>
        /// <param name="edgeChainData">Edge chains.</param>
        /// <param name="edgeChainDirnData">Edge chain direction.</param>
        /// <param name="acrossBodies">Allow edges from different bodies in an edge chain.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetWeldEdgeChains([System.Runtime.InteropServices.In] int numEdges, [System.Runtime.InteropServices.In] System.IntPtr edgeList, [System.Runtime.InteropServices.In] double tol, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int numData, [System.Runtime.InteropServices.Out] out System.IntPtr edgeChainData, [System.Runtime.InteropServices.Out] out System.IntPtr edgeChainDirnData, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0)] int acrossBodies);
    }
}
