namespace WelsaFen.Engine.COM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.MelmedexBRepTypes;
    using Melmedex.Common.Interop.DSPartMgrTypes;
    using WelsaFen.Adapter.BRep.COM;
    using WelsaFen.ReferenceManager;
    using WelsaFen.ReferenceManager.COM;

    /// <summary>
    /// Methods/data which are common to all topology types
    /// </summary>
    [Guid("74bd5a40-f032-4aff-a8a7-6409f866962a"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsTopologyQueryCOM
    {
        /// <summary>
        /// Retrieve the scoped topology id.
        /// </summary>
        /// <param name="topology">The reference object with the topology query.  This can apply to any Ans.ModelManager reference object</param>
        /// <returns>The scoped id for the specified topology</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint
        GetTopoId([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology);

        /// <summary>
        /// Retrieve the parent bodies.
        /// </summary>
        /// <remarks>
        /// The specified reference could be 
        /// shared by multiple bodies (e.g. faces can be shared between two bodies).
        /// </remarks>
        /// <param name="topology">The reference object with the topology query.  This can apply to any Ans.ModelManager reference object</param>
        /// <returns>The parent bodies associated with this topology.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM 
        GetParentBodyReferences([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology);

        /// <summary>
        /// Retrieve the parent topologies.
        /// </summary>
        /// <param name="topology">The topology reference for which we need to find the parent to</param>
        /// <returns>The parent topologies of the specified topology</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM 
        GetParentReferences([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology);

        /// <summary>
        /// Retrieve the child topologies.
        /// </summary>
        /// <param name="topology">The topology reference for which we need to find the child</param>
        /// <returns>The child topologies of the specified topology reference</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM 
        GetChildReferences([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology);

        /// <summary>
        /// Retrieve the vertices of an edge.
        /// </summary>
        /// <param name="edge">The edge reference for which we need to find the vertices</param>
        /// <returns>The vertex topologies of the specified edge</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM
        GetEdgeVertices([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM edge);

        /// <summary>
        /// Retrieve the edges of a vertex.
        /// </summary>
        /// <param name="vertex">The vertex reference for which we need to find the edges</param>
        /// <returns>The edge topologies of the specified vertex</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM
        GetVertexEdges([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM vertex);

        /// <summary>
        /// Indicate whether the topology is valid 
        /// </summary>
        /// <param name="reference">Reference to test</param>
        /// <returns>True, when the reference is live (i.e. not suppressed nor in an error state), false otherwise</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool
        IsReferenceAlive([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM reference);

        /// <summary>
        /// Indicate whether the body topology is sharing topology with other bodies
        /// </summary>
        /// <param name="body">Body to test</param>
        /// <returns>True, when the body is sharing topology with another body, false otherwise</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool
        IsSharingTopoWithOtherBody([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM body);

        /// <summary>
        /// Retrieve all attributes associated with the given topology.
        /// </summary>
        /// <param name="topology">The topology reference for which we need to find the attributes</param>
        /// <returns>Collection of attributes for the given topology</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM 
        GetAttributes([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology);

        /// <summary>
        /// Retrieve the attributes associated with this topology based on the input type.
        /// </summary>
        /// <param name="topology">The topology reference for which we need to find the attributes</param>
        /// <param name="attributeType">Attribute type of the attributes to be matched against</param>
        /// <returns>Collection of attributes for the given topology</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM
        GetAttributesByType([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology,
                            [In] ePMAttributeType attributeType);

        /// <summary>
        /// Returns all the named selection names associated with the given topology reference
        /// </summary>
        /// <param name="topologyReference">An Ans.ModelManager topoology reference </param>
        /// <returns>List of strings with named selection names associated with the given Ans.ModelManager topology</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl
        GetNamedSelectionNames([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topologyReference);

        /// <summary>
        /// Returns the bounding box of the given topology reference.  
        /// Be sure that you do not modify the contents of the input array because it may affect the geometry.
        /// </summary>
        /// <param name="topology">An Ans.ModelManager topology reference</param>
        /// <param name="boxLowerBound">Lower Bound of Bounding Box: pass-in a double array with at least 3 elements</param>
        /// <param name="boxUpperBound">Upper Bound of Bounding Box: pass-in a double array with at least 3 elements</param>
        /// <param name="applyTransform">Apply the transform to the bounding box of a component based entity</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        GetBoundingBox([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology,
                       [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boxLowerBound,
                       [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boxUpperBound,
                       [In, MarshalAs(UnmanagedType.I1)]bool applyTransform = true);

        /// <summary>
        /// Get the 64-bit unsigned int value that uniquely identifies this entity.
        /// </summary>
        /// <param name="topology">An Ans.ModelManager topology reference</param>
        /// <returns>Return the unique ID assigned to this Ans.ModelManager topology reference</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        ulong
        GetReferenceId([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology);

        /// <summary>
        /// Provides access to a UUID used to uniquely identify the part this reference object belongs to.
        /// </summary>
        /// <param name="topology">An Ans.ModelManager topology reference</param>
        /// <returns>Part UUID for this reference</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        ulong 
        GetPartId([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology);

        /// <summary>
        /// Returns the parent part reference given a topology reference
        /// </summary>
        /// <param name="topology">An Ans.ModelManager topology reference</param>
        /// <returns>Parent Part reference for this Ans.ModelManager topology reference</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCOM 
        GetParentPartReference([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology);

        /// <summary>
        /// Returns the type of this Ans.ModelManager topology 
        /// </summary>
        /// <param name="topology">An Ans.ModelManager topology reference</param>
        /// <returns>melmedex brep type of Ans.ModelManager reference</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        eAnsABrTopoType 
        GetTopologyType([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology);

        /// <summary>
        /// Returns the type of this Ans.ModelManager topology
        /// </summary>
        /// <param name="topology">An Ans.ModelManager topology reference</param>
        /// <returns> Ans.ModelManager type of Ans.ModelManager reference</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        melvirenTopologyType 
        GetAnsTopologyType([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology);

        /// <summary>
        /// Returns the geometry type of this Ans.ModelManager topology
        /// </summary>
        /// <param name="topology">An Ans.ModelManager topology reference</param>
        /// <returns>Geometry type of Ans.ModelManager reference</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        melvirenGeometryType 
        GetGeometryType([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology);

        /// <summary>
        /// Reports a point associated with a given Ans.ModelManager topology
        /// </summary>
        /// <param name="topology">An Ans.ModelManager topology reference</param>
        /// <param name="point">Point for the given Ans.ModelManager topology</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        GetPointForEntity([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology,
                          [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] point);

        /// <summary>
        /// Reports a vector associated with a given Ans.ModelManager topology
        /// </summary>
        /// <param name="topology">An Ans.ModelManager topology reference</param>
        /// <param name="direction">Direction for the given Ans.ModelManager topology</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        GetVectorForEntity([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology,
                           [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] direction);

        /// <summary>
        /// Returns centroid of the given topology reference
        /// </summary>
        /// <param name="topology">An Ans.ModelManager topology reference</param>
        /// <param name="centroid">Computes the topology's centroid as accurately as possible.
        /// This requires that at least 3 double elements have been allocated in the return array</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        GetCentroid([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology,
                    [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] centroid);

        /// <summary>
        /// Retrieves the surface area of the body that represents a body reference.
        /// </summary>
        /// <param name="topology">An Ans.ModelManager topology reference</param>
        /// <param name="surfaceArea">Surface area of the topology</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        GetSurfaceArea([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology, out double surfaceArea);

        /// <summary>
        /// Retrieves the volume of the body that represents a body reference.
        /// </summary>
        /// <param name="topology">An Ans.ModelManager topology reference</param>
        /// <param name="volume">Volume of the topology</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
        GetVolume([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology, out double volume);

        /// <summary>
        /// Retrieve a tessellation representation for the specified topology
        /// </summary>
        /// <param name="topology">An Ans.ModelManager topology reference</param>
        /// <returns>An instance of IAnsTessellationDataCOM that contains tessellation data for the specified topology</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsTessellationDataCOM
        GetTessellation([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology);

        /// <summary>
        /// Returns the query object specific to bodies, obtained from the same engine as this
        /// interface. This interface is InterfaceIsIUnknown, so each member takes a vtable slot in
        /// the order it is declared. This getter's slot follows GetTessellation, so reordering,
        /// inserting or removing any member above it shifts every later slot and binds calls to the
        /// wrong native method.
        /// </summary>
        IAnsBodyQueryCOM BodyQuery
        {
            // The attributes sit on the getter, not on the property, because the getter is the
            // member that takes the vtable slot. The Interface return marshalling makes the
            // runtime wrap the returned pointer in a runtime callable wrapper typed as
            // IAnsBodyQueryCOM. The cast to that type happens on the managed side, so the native
            // object must really implement it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the query object for faces. Its slot comes right after BodyQuery, so the four
        /// sub-query properties must keep the order Body, Face, Edge, Vertex. Swapping two of them
        /// makes the native side return the wrong object under the right managed type.
        /// </summary>
        IAnsFaceQueryCOM FaceQuery
        {
            // The return is marshalled as an interface pointer, so the same wrapper and cast rules
            // as BodyQuery apply. If the native getter returns a failure HRESULT, the interop
            // layer raises it as an exception rather than returning null.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the query object for edges. Edge-to-vertex and vertex-to-edge navigation is
        /// already on this interface as GetEdgeVertices and GetVertexEdges. This property gives
        /// access to the edge-specific queries beyond those.
        /// </summary>
        IAnsEdgeQueryCOM EdgeQuery
        {
            // This getter is marked InternalCall like every other member, so the call goes
            // straight through the COM vtable and no managed body exists. Adding a body or
            // changing the attributes would break the binding to the native implementation.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the query object for vertices. This is the last slot of the interface, so new
        /// members can be appended after it without moving any existing slot. Placing them anywhere
        /// earlier is not safe in the same way.
        /// </summary>
        IMelvirenVertexQueryCOM VertexQuery
        {
            // The returned wrapper holds a reference on the native object until the wrapper is
            // released or garbage-collected. Callers that fetch this often may keep native query
            // objects alive longer than expected unless they release the wrappers explicitly.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
