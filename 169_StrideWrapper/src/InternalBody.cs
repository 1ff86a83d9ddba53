/*
 * Adapts one kernel body, identified by an unsigned blob key, to the OblaLio modeler's internal
 * body interfaces through explicit interface members. A static map shared by all instances links
 * each blob key to its StrideBodyWrapper. RegisterWrapper fills that map, and GetWrapper,
 * TryGetWrapper and ITopology.Body read it, so a wrapper must be registered before its body is
 * asked for. The body can also own an unmanaged copy of PS data: SetPSAttribute sets it, GetPSSize
 * and GetPSData read it, and ClearCaches releases it and then hands the body's wrapper to
 * StrideModeler.Instance.AddBodyToHW. Many geometry members throw or return a fixed failure or
 * empty value, and the extreme-point, ray-selection, collision and manifold queries all end in
 * members that throw NotSupportedException.
 */
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal partial class InternalBody : IStrideBodyInternal
{
    private string _pName;
    /// <summary>
    /// Kernel key of the wrapped body. Cast to int, it is the key used by all three Key properties
    /// and by the static wrapper map, so every lookup of this body uses the same number. Values
    /// above int.MaxValue wrap under the default unchecked cast, so 4294967295 becomes -1, and both
    /// sides still agree because each uses the same cast.
    /// </summary>
    private uint _blobKey;
    /// <summary>
    /// Set once in the constructor from the modeler partition current at that moment, and
    /// afterwards only read through Undoable.
    /// </summary>
    private bool _undoable;
    /// <summary>
    /// Byte count of the block at psData. It is zero whenever psData is null, and SetPSAttribute
    /// and ClearCaches change the two together.
    /// </summary>
    private ulong psSize;
    /// <summary>
    /// Unmanaged block from Marshal.AllocHGlobal that this object owns. Only Free releases it, and
    /// it is null when no PS data is held, which is what HasPSAttribute tests.
    /// </summary>
    private unsafe void* psData;
    /// <summary>
    /// Rendering cache keyed by tessellation settings. ClearCaches drops the whole dictionary by
    /// setting it to null, so any code that fills it must create it again first.
    /// </summary>
    private Dictionary<TessellationInfo, IBodyRendering> _cachedPRCFacetRenderings;

    /// <summary>
    /// Returns the stored byte count, which matches the block from the last SetPSAttribute and is
    /// zero after ClearCaches. Unlike the Size property, it never throws.
    /// </summary>
    internal ulong GetPSSize()
    {
        return psSize;
    }

    /// <summary>
    /// Returns the owned pointer itself, not a copy. It stays valid only until the next
    /// SetPSAttribute or ClearCaches frees the block, and callers must not free it themselves.
    /// </summary>
    internal unsafe void* GetPSData()
    {
        return psData;
    }

    /// <summary>
    /// Releases the PS data and the rendering cache, then passes this body's wrapper to
    /// StrideModeler.Instance.AddBodyToHW. A second call is harmless for the memory, because the
    /// pointer is null by then and Free skips null.
    /// </summary>
    internal unsafe void ClearCaches()
    {
        // Size goes to zero before the free, so the pair never reports bytes for a released block.
        psSize = 0;
        // ReSharper disable once PossibleNullReferenceException
        Free(psData);
        // Nulling the pointer makes HasPSAttribute false and stops a later Free from releasing the
        // same block twice.
        psData = null;

        // Looks up this body's wrapper by the same int cast of _blobKey used elsewhere. The
        // explicit cast throws InvalidCastException if the item found is not a StrideBodyWrapper,
        // and then the cache below is not cleared.
        var body = (StrideBodyWrapper)StrideModeler.StrideHW.Bodies.Item((int)_blobKey);

        StrideModeler.Instance.AddBodyToHW(body);

        // Done last, after the wrapper is handed on. Any facet rendering cached before the clear
        // is discarded.
        _cachedPRCFacetRenderings = null;
    }

    /// <summary>
    /// Tells whether changes are recorded for undo. The answer is fixed at construction and never
    /// changes for this object.
    /// </summary>
    internal bool Undoable()
    {
        return _undoable;
    }

    /// <summary>
    /// Static, so one map serves every InternalBody. It stays null until the first RegisterWrapper,
    /// which is why both readers test it for null before looking up.
    /// </summary>
    static WeakDictionary<int, StrideBodyWrapper> wrapperDictionary = null;
    /// <summary>
    /// Guards the lazy creation of wrapperDictionary and the writes to it in RegisterWrapper.
    /// </summary>
    static object wrapperDictionaryLock = new object();

    void cln()
    {
    }

    // Implement repeated interfaces from base classes (e.g. ISpatial) to clarify which is the most-derived one.
    // CAUTION: this bodge only works for fully-implemented interfaces!  See MSG-89619

    Key<IBodyInternal> IBodyInternal.Key
    {
        // Builds a new Key on each read. The three Key properties all use the int cast of _blobKey
        // with ModelerImplementation.Stride, so they name one body whichever interface asks.
        get
        {
            return new Key<IBodyInternal>((int)_blobKey, ModelerImplementation.Stride);
        }
    }

    Key<ISolidBodyInternal> ISolidBodyInternal.Key
    {
        get
        {
            // Same key value as IBodyInternal.Key, typed for the solid-body interface.
            return new Key<ISolidBodyInternal>((int)_blobKey, ModelerImplementation.Stride);
        }
    }

    Key<ITopology> ITopology.Key
    {
        get
        {
            // Same key value again, typed for ITopology, so topology lookups and body lookups
            // match.
            return new Key<ITopology>((int)_blobKey, ModelerImplementation.Stride);
        }
    }

    /// <summary>
    /// Maps the body's blob key to its wrapper so that GetWrapper, TryGetWrapper and ITopology.Body
    /// can find it. A second wrapper registered for the same key replaces the first, because the
    /// indexer assigns rather than adds.
    /// </summary>
    public static void RegisterWrapper(StrideBodyWrapper wrapper, InternalBody internalBody)
    {
        if (wrapper == null || internalBody == null)
        {
            // A null argument is reported and the method returns instead of throwing, so a bad
            // call leaves the map as it was.
            Debug.UnexpectedCase("error registering wrapper");
            return;
        }

        // The lock makes creation and store one step, so two first registrations on different
        // threads cannot each create their own map and lose an entry.
        lock (wrapperDictionaryLock)
        {
            if (wrapperDictionary == null)
            {
                wrapperDictionary = new WeakDictionary<int, StrideBodyWrapper>();
            }

            // Uses the int cast of the blob key, matching the Key properties and the lookups in
            // GetWrapper and TryGetWrapper.
            wrapperDictionary[(int)internalBody._blobKey] = wrapper;
        }
    }

    /// <summary>
    /// Strict lookup: a missing map or a missing key is reported through Debug.UnexpectedCase and
    /// gives null, so callers still need a null check.
    /// </summary>
    public static StrideBodyWrapper GetWrapper(int key)
    {
        StrideBodyWrapper ret = null;

        if (wrapperDictionary == null || !wrapperDictionary.TryGetValue(key, out ret))
        {
            Debug.UnexpectedCase("failed to get wrapper");
            return null;
        }

        return ret;
    }

    /// <summary>
    /// Quiet form of GetWrapper for callers that expect the key may not be registered. It returns
    /// null without reporting anything.
    /// </summary>
    public static StrideBodyWrapper TryGetWrapper(int key)
    {
        StrideBodyWrapper ret = null;

        if (wrapperDictionary == null || !wrapperDictionary.TryGetValue(key, out ret))
        {
            return null;
        }

        return ret;
    }

    // OblaLio.Modeler.IBody implementation

    BodyType IBodyInternal.Type
    {
        // Constant tag that lets callers tell this body kind apart without a type test.
        get { return BodyType.Stride; }
    }

    IMultiValueDictionary<IFace, IEdge> IBodyWithFacesInternal.DeleteFilletFaces(ICollection<IFace> fillets, RemoveFilletOptions rfo, ITracker tracker, IModelerStatus status, out ICollection<IEdge> unmanagedEdges, bool doFailSafe, out ICollection<ITopology> failSafeEntities)
    {
        // Like the other members that throw NotImplementedException, the message names the member
        // and the body kind, so a stack trace shows which call was reached.
        throw new NotImplementedException("InternalBody::IBody_DeleteFilletFaces" + " Not implemented for StrideBody.");
    }

    IMultiValueDictionary<IFace, IEdge> IBodyWithFacesInternal.DeleteFilletFaces2(ICollection<IFace> fillets, RemoveFilletOptions rfo, ITracker tracker, IModelerStatus status, IMultiValueDictionary<IFace, IEdge> capInfo)
    {
        throw new NotImplementedException("InternalBody::IBody_DeleteFilletFaces2" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.MakeSolidFromFaces(ICollection<IFace> faceList, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_MakeSolidFromFaces" + " Not implemented for StrideBody.");
    }

    BodyVolume IBodyWithFacesInternal.FaceEncloseVolume(IFace seedFace, bool seedForward, bool fixFaceSideUse)
    {
        throw new NotImplementedException("InternalBody::IBody_FaceEncloseVolume" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.DeleteFaces(ICollection<IFace> faces, ITracker tracker, IModelerStatus status)
    {
        throw new NotImplementedException("InternalBody::IBody_DeleteFaces" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Returns false and leaves status unchanged, so a caller that reads only status will not see
    /// the failure.
    /// </summary>
    bool IBodyWithFacesInternal.DeleteFaces(ICollection<IFace> faces, HealAction healAction, ITracker tracker, IModelerStatus status)
    {
        // Surface healing is not relevant for stride
        return false;
    }

    bool IBodyWithFacesInternal.DeleteSliverFaces(ICollection<IFace> faces, double tolerance, ITracker tracker, IModelerStatus status)
    {
        throw new NotImplementedException("InternalBody::IBody_DeleteSliverFaces" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.Offset(double iOffsetDistance, bool iAllowNonManifold, ITracker tracker, IModelerStatus status)
    {
        throw new NotImplementedException("InternalBody::Offset" + " Not implemented for StrideBody.");
    }


    /// <summary>
    /// Returns false without touching status or faceOffsets, and no offset is applied.
    /// </summary>
    bool IBodyWithFacesInternal.OffsetFaces(ICollection<KeyValuePair<IFace, double>> faceOffsets, bool allowNonManifold, bool doRBI, ITracker tracker, IModelerStatus status)
    {
        return false;
    }

    bool IBodyWithFacesInternal.TaperFaces(ICollection<IFace> faces, OblaLio.Geometry.IPlane partingPlane, double taperAngle, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::TaperFaces" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.EdgeTaperFaces(ICollection<KeyValuePair<IFace, IEdge>> faceEdges, Direction taperDirection, double taperAngle, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::EdgeTaperFaces" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.ShadowTaperFaces(ICollection<IFace> faces, Direction taperDirection, double taperAngle, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::ShadowTaperFaces" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.CapOpening(ICollection<IEdge> laminarEdgeLoop, ITracker tracker, Box box, bool useCoverOnFailure)
    {
        throw new NotImplementedException("InternalBody::IBody_CapOpening" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.CapOpening(ICollection<IEdge> laminarEdgeLoop, ITracker tracker, Box box)
    {
        throw new NotImplementedException("InternalBody::IBody_CapOpening" + " Not implemented for StrideBody.");
    }

    ICollection<IFace> IBodyWithFacesInternal.CapOpening(ICollection<IEdge> laminarEdgeLoop, ISolidBody fillSheet, bool tryRemoveLoop, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_CapOpening" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.TightenEdges(ICollection<IEdge> iEdges)
    {
        throw new NotImplementedException("InternalBody::IBody_TightenEdges" + " Not implemented for StrideBody.");
    }

    ICollection<IFace> IBodyWithFacesInternal.GetFaces(Box box)
    {
        throw new NotImplementedException("InternalBody::GetFaces" + " Not implemented for StrideBody.");
    }

    ICollection<IEdge> IBodyWithEdgesInternal.GetEdges(Box box)
    {
        throw new NotImplementedException("InternalBody::GetEdges" + " Not implemented for StrideBody.");
    }

    ICollection<IFace> IBodyWithFacesInternal.GetNonAdjacentFaces(IFace seedFace, Box box)
    {
        throw new NotImplementedException("InternalBody::GetNonAdjacentFaces" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Casts one ray per origin, each starting at that origin and running along iRayDirection, and
    /// collects the hits of each ray. An empty iRayOrigins gives an empty list without ever calling
    /// the single-ray overload.
    /// </summary>
    IList<IList<ISelectedGeometry>> IBodyWithFacesInternal.SelectGeometry(Direction iRayDirection, double iRayRadius, ICollection<Point3D> iRayOrigins, ICollection<IFace> iFaces, bool tightTolerance, double iMaxDist, bool iNeedUV)
    {
        List<IList<ISelectedGeometry>> hitsList = new List<IList<ISelectedGeometry>>();

        foreach (Point3D pt in iRayOrigins)
        {
            IList<ISelectedGeometry> selectedGeomList;
            // Each origin gets its own new Line, and all of them share the same direction.
            Line ray = new OblaLio.Geometry.Line(pt, iRayDirection);
            // Goes through the single-ray SelectGeometry, which in this class throws
            // NotSupportedException, so any non-empty iRayOrigins ends in that exception.
            selectedGeomList = ((IBodyWithFacesInternal)this).SelectGeometry(ray, iFaces, iMaxDist, iNeedUV);
            // Null results are dropped, so the output can be shorter than the input and its
            // positions then no longer match the origins. With three origins and a null for the
            // second, entries 0 and 1 belong to origins 0 and 2.
            if (null != selectedGeomList)
                hitsList.Add(selectedGeomList);
        }


        return hitsList;
    }

    bool IBodyWithFacesInternal.IsGeometrySelected(ILine ray, ICollection<IFace> faces, double maxDist)
    {
        throw new NotImplementedException("InternalBody::IBody_IsGeometrySelected" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.SimplifyFaceSurface(IFace targetFace, SimplifySurfaceOptions simpOptions, out SimplifySurfaceResults simpResults)
    {
        // An out parameter must be assigned on every path, so default results go out along with
        // false.
        simpResults = default(SimplifySurfaceResults);
        return false;
    }

    /// <summary>
    /// Public and virtual so a derived class can replace the answer. Here it always reports false
    /// and changes nothing.
    /// </summary>
    public virtual bool SimplifyFaceSurfaceModeler(IFace targetFace, ITracker tracker, double tol)
    {
        return false;
    }


    bool IBodyWithFacesInternal.MakeFaceNormalConsistentWithSurface()
    {
        throw new NotImplementedException("InternalBody::IBody_MakeFaceNormalsConsistentWithSurface" + " Not implemented for StrideBody.");
    }

    IWireRendering IBodyWithFacesInternal.GetWireRendering(RenderingMode renderingMode, Matrix trans, Visibility? visibility)
    {
        // Returns a fresh EmptyWireRendering on every call, whatever the mode, transform or
        // visibility, so callers get an object to draw rather than null.
        return new EmptyWireRendering();
    }

    IBodyRendering IBodyWithFacesInternal.GetFacetRenderingWithText(IEnumerable<KeyValuePair<IFace, IList<IList<ISolidBody>>>> faceToText, Dictionary<IFace, Pair<bool, ICollection<ITrimmedCurve>>> creases, TessellationInfo tessellationInfo)
    {
        throw new NotImplementedException("InternalBody::IBody_GetFacetRenderingWithText" + " Not implemented for StrideBody.");
    }

    void IBodyWithFacesInternal.RepairEdges(System.Collections.Generic.ICollection<IEdge> edges)
    {
        throw new NotImplementedException("InternalBody::IBody_RepairEdges" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.GetGlobalMesh(IFacetBody fb, TessellationInfo tessellationInfo)
    {
        throw new NotImplementedException("InternalBody::IBody_GetGlobalMesh" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.RepairFins(ICollection<IFace> faces, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_RepairFins" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.SimplifyEdgeCurves(ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_SimplifyEdgeCurves" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.DeleteEdges(ICollection<IEdge> edges, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_DeleteEdges" + " Not implemented for StrideBody.");
    }

    ICollection<IBlendedEdge> IBodyWithFacesInternal.BlendEdges(ICollection<IBlendDetails> details, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_BlendEdges" + " Not implemented for StrideBody.");
    }

    ICollection<IBlendedEdge> IBodyWithFacesInternal.VertexBlendEdges(ICollection<IEdge> edges, double radius, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_VertexBlendEdges" + " Not implemented for StrideBody.");
    }

    ICollection<IBlendedEdge> IBodyWithFacesInternal.ChamferEdges(ICollection<IBlendDetails> details, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ChamferEdges" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Forwards each pair to that face's own SetAttribute and returns true. An empty dictionary
    /// still gives true. An exception from one face stops the loop, and faces already visited keep
    /// their new values.
    /// </summary>
    bool IBodyWithFacesInternal.SetFaceAttributes(AttributeType type, IDictionary<IFace, string> faceToValue)
    {
        foreach (var kvPair in faceToValue)
        {
            kvPair.Key.SetAttribute(type, kvPair.Value);
        }

        return true;
    }

    /// <summary>
    /// Edge counterpart of SetFaceAttributes with the same rules: each edge gets its own
    /// SetAttribute call, empty input gives true, and an exception leaves earlier edges changed.
    /// </summary>
    bool IBodyWithEdgesInternal.SetEdgeAttributes(AttributeType type, IDictionary<IEdge, string> edgeToValue)
    {
        foreach (var kvPair in edgeToValue)
        {
            kvPair.Key.SetAttribute(type, kvPair.Value);
        }

        return true;
    }

    IAssociation<IFace, int> IBodyWithFacesInternal.CreateFaceIdentifiers()
    {
        throw new NotImplementedException("InternalBody::CreateFaceIdentifiers" + " Not implemented for StrideBody.");
    }

    ICollection<ICollection<IFace>> GetFaceNetworks()
    {
        throw new NotImplementedException("InternalBody::GetFaceNetworks" + " Not implemented for StrideBody.");
    }

    ICollection<IList<IEdge>> IBodyWithFacesInternal.GetLaminarEdgeChains()
    {
        // A new empty list on each call means no laminar edge chains rather than an error.
        return new List<IList<IEdge>>();
    }

    ICollection<IEdge> IBodyWithFacesInternal.GetLaminarEdges()
    {
        throw new NotImplementedException("InternalBody::IBody_GetLaminarEdges" + " Not implemented for StrideBody.");
    }

    ILoop IBodyWithFacesInternal.EdgeListIsInnerLoop(ICollection<IEdge> edgeList)
    {
        throw new NotImplementedException("InternalBody::EdgeListIsInnerLoop" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Returns a two-entry list without applying transforms or seedIndex. Entry 0 is the input
    /// faces list itself, not a copy, and entry 1 is null, so callers must check the second entry
    /// before using it.
    /// </summary>
    IList<IList<IFace>> IBodyWithFacesInternal.PatternFaces(IList<IFace> faces, IList<Matrix> transforms, int seedIndex, bool bPatternFacesConnected, ITracker tracker)
    {
        IList<IList<IFace>> results = new List<IList<IFace>>();
        results.Add(faces); // solid body
        results.Add(null); // Wire body
        return results;
    }

    IList<IList<IFace>> IBodyWithFacesInternal.PatternFaces(IList<IFace> faces, IList<Matrix> transforms, int seedIndex, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::PatternFaces" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.ImprintBodies(IBodyWithFaces toolBody, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::ImprintBodies" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.FacesContainPoint(Point3D point, IList<IFace> faceList, IList<int> faceSense)
    {
        throw new NotImplementedException("InternalBody::FacesContainPoint" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.Tolerize(ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_Tolerize" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.MoveSeams(ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_MoveSeams" + " Not implemented for StrideBody.");
    }

    ICollection<IFace> IBodyWithFacesInternal.ApplyEntityEntityBlend(ITopology ent1, ITopology ent2, double radius, Point3D? helpPnt, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ApplyEntityEntityBlend" + " Not implemented for StrideBody.");
    }

    ICollection<IFace> IBodyWithFacesInternal.BlendFaces(ICollection<IFace> supports1, ICollection<IFace> supports2, double radius, EdgeConvexity convexity, Point3D? helpPnt, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_BlendFaces" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.Thicken(double distance, ThickenOptions options, ITracker tracker, IModelerStatus status, ThickenErrorInfo errorInfo)
    {
        // Marks status as failed before returning false. A null status throws
        // NullReferenceException here instead.
        status.IsSuccess = false;
        return false;
    }

    bool IBodyWithFacesInternal.Thicken(double distance, bool bothSides, ITracker tracker, IModelerStatus status, bool checkRemoteFaceFaceIntersections, bool checkResult)
    {
        // Reports failure the same way as the other Thicken overload, through both status and the
        // return value.
        status.IsSuccess = false;
        return false;
    }

    void IBodyWithFacesInternal.OffsetByThicken(double distance, ITracker tracker, IModelerStatus status)
    {
        throw new NotImplementedException("InternalBody::IBody_OffsetByThicken" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.RepairSelfIntersections(ICollection<IFace> faces, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_RepairSelfIntersections" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.ExtendEdgesUptoBody(ICollection<IList<IEdge>> laminarLoops, ICollection<bool> laminarLoopConcavities, ExtendFacesetType extendType, IList<ICollection<IEdge>> resultLaminarLoops, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ExtendEdgesUptoBody" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.TransformFaces(ICollection<IFace> facesToTransform, Matrix matrix, RepairOptions repairOptions, ITracker tracker, IModelerStatus status)
    {
        throw new NotImplementedException("InternalBody::IBody_TransformFaces" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.ReplaceFaceGeometry(ICollection<IFaceGeometry> faceGeometries, ICollection<IEdgeGeometry> edgeGeometries, ICollection<IVertexGeometry> vertexGeometries, ReplaceGeometryHints hints, RepairOptions repairOptions, ITracker tracker, IModelerStatus status)
    {
        // Reports failure through the return value only. Status is not set, unlike in Thicken and
        // Shell.
        return false;
    }

    bool IBodyWithFacesInternal.ReplaceFaceSurface(IFace targetFace, ReplaceFaceOptions options, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ReplaceFaceSurface" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.ReplaceEdgeGeometry(System.Collections.Generic.ICollection<IEdgeGeometry> edgeGeometries, ITracker tracker)
    {
        return false;
    }

    bool IBodyWithFacesInternal.CombineLaminarLoops(System.Collections.Generic.IList<IEdge> loopOne, System.Collections.Generic.IList<IEdge> loopTwo, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_CombineLaminarLoops" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.ExtendEdgesUpToBox(ICollection<IList<IEdge>> laminarLoops, Box pastBox, ITracker tracker, out ICollection<IFace> newPlanarFaces)
    {
        throw new NotImplementedException("InternalBody::IBody_ExtendEdgesUpToBox" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.ExtendLaminarLoops(System.Collections.Generic.ICollection<IList<IEdge>> laminarLoops, double extendDistance, SheetExtendOptions extendOptions, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ExtendLaminarLoops" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Neither Extend overload adds to outEdges, so a caller that checks only outEdges sees no new
    /// edges.
    /// </summary>
    bool IBodyWithFacesInternal.Extend(ICollection<IEdge> edges, double distance, SheetExtendOptions options, ICollection<IEdge> outEdges, ITracker tracker)
    {
        return false;
    }

    bool IBodyWithFacesInternal.Extend(ICollection<IEdge> edges, double distance, ICollection<IEdge> outEdges, ITracker tracker)
    {
        return false;
    }

    bool IBodyWithFacesInternal.SewEdges(ICollection<IEdge> edges, double tol, ITracker tracker, bool combineBodies, bool runMultiThreaded, bool removeSplitVertices)
    {
        throw new NotImplementedException("InternalBody::IBody_SewEdges" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.SewEdges(ICollection<KeyValuePair<IEdge, IEdge>> edgepairs, double tol, ITracker tracker, bool combineBodies, bool runMultiThreaded, bool removeSplitVertices)
    {
        throw new NotImplementedException("InternalBody::SewEdges" + " Not implemented for StrideBody.");
    }

    void IBodyWithFacesInternal.DeleteMergeableEdges(ICollection<IEdge> edges, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_DeleteMergeableEdges" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.ProjectCurve(ITrimmedCurve curve, double accuracy, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ProjectCurve" + " Not implemented for StrideBody.");
    }

    ICollection<ITrimmedCurve> IBodyWithFacesInternal.GetImprintedCurves(IEnumerable<ITrimmedCurve> curves, ICollection<IFace> facesToUse)
    {
        throw new NotImplementedException("InternalBody::IBody_GetImprintedCurves" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Returns a new empty dictionary on each call, so a caller that counts results sees zero
    /// imprinted edges.
    /// </summary>
    IMultiValueDictionary<ITrimmedCurve, IEdge> IBodyWithFacesInternal.ImprintCurves(IEnumerable<ITrimmedCurve> curves, ICollection<IFace> facesToUse, ITracker tracker, IProgressTrackerTask progressTask)
    {
        // This method appears to be called (and checked for results) by the Composites Module
        return new MultiValueDictionary<ITrimmedCurve, IEdge>();
    }

    IMultiValueDictionary<ITrimmedCurve, IEdge> IBodyWithFacesInternal.ImprintCurves(IEnumerable<ITrimmedCurve> curves, ICollection<IFace> facesToUse, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ImprintCurves" + " Not implemented for StrideBody.");
    }

    IMultiValueDictionary<ITrimmedCurve, IEdge> IBodyWithFacesInternal.ImprintCurves(IEnumerable<ITrimmedCurve> curves)
    {
        throw new NotImplementedException("InternalBody::IBody_ImprintCurves" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.ImprintWire(ISolidBody tool, double tol, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ImprintWire" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.ImprintWire(ISolidBody tool)
    {
        throw new NotImplementedException("InternalBody::IBody_ImprintWire" + " Not implemented for StrideBody.");
    }

    ICollection<IEdgePair> IBodyWithFacesInternal.ImprintBody(IBodyWithFaces tool, bool imprintOnTool, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ImprintBody" + " Not implemented for StrideBody.");
    }

    ICollection<IEdgePair> IBodyWithFacesInternal.ImprintFaces(ICollection<IFace> targetFaces, ICollection<IFace> toolFaces, bool imprintOnTool, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ImprintFaces" + " Not implemented for StrideBody.");
    }

    ICollection<IImprintFaceResult> IBodyWithFacesInternal.ImprintFaces(ICollection<IFace> targetFaces, IBodyWithFaces toolBody, ICollection<IFace> toolFaces, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ImprintFaces" + " Not implemented for StrideBody.");
    }

    CollisionType IBodyWithFacesInternal.GetCollisionType(ISolidBody toolBody)
    {
        // Uses identity for both transforms, placing both bodies as they stand, and forwards to
        // the three-argument overload, which here throws NotSupportedException.
        return ((IBodyWithFacesInternal)this).GetCollisionType(toolBody, Matrix.Identity, Matrix.Identity);
    }

    bool IBodyWithFacesInternal.FinishChop(ICollection<IBodyIntersectionGraph> intersectionGraphs, ICollection<IFace> selectedFaces, ICollection<IEdge> selectedEdges, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_FinishChop" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.GetSliceIntersections(ISurface inputPlaneOrCyl, out IBodyIntersectionGraph intGraph)
    {
        throw new NotImplementedException("InternalBody::IBody_GetSliceIntersections" + " Not implemented for StrideBody.");
    }

    ICollection<IBodyIntersectionResult> IBodyWithFacesInternal.GetIntersections(Matrix targetTransform, ICollection<IFace> targetFaces, IBodyWithFaces toolBody, Matrix toolTransform, ICollection<IFace> toolFaces, double tolerance)
    {
        // Returns a new empty list rather than null, for any inputs and tolerance.
        return new List<IBodyIntersectionResult>();
    }

    bool IBodyWithFacesInternal.FixFaceNormals(ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_FixFaceNormals" + " Not implemented for StrideBody.");
    }

    void IBodyWithFacesInternal.Reverse(ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_Reverse" + " Not implemented for StrideBody.");
    }

    bool IBodyWithFacesInternal.DebugBody(DebugBodyOptions options, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_DebugBody" + " Not implemented for StrideBody.");
    }

    ICollection<IFace> IBodyWithFacesInternal.RubberFaces
    {
        get { throw new NotImplementedException("InternalBody::RubberFaces" + "::get" + " Not implemented for StrideBody."); }
    }

    bool IBodyInternal.IsValid
    {
        // Reading IsValid throws NotImplementedException, so callers cannot use it to check this
        // body.
        get { throw new NotImplementedException("InternalBody::IsValid" + "::get" + " Not implemented for StrideBody."); }
    }

    void IBodyWithEdgesInternal.DeleteMergeableVertices(ICollection<IVertex> vertices, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBodyWithEdges_DeleteMergeableVertices" + " Not implemented for StrideBody.");
    }

    void IBodyWithEdgesInternal.DeleteMergeableVertices(ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBodyWithEdges_DeleteMergeableVertices" + " Not implemented for StrideBody.");
    }

    void IBodyWithEdgesInternal.SetEdgesMergeAttribute(ICollection<IEdge> edges, bool merge)
    {
        // Does nothing with the edges or the merge flag.
        return;
    }

    void IBodyWithVerticesInternal.SetVerticesMergeAttribute(ICollection<IVertex> vertices, bool merge)
    {
        throw new NotImplementedException("InternalBody::SetVerticesMergeAttribute" + " Not implemented for StrideBody.");
    }

    bool IBodyInternal.QueryEdgesWithBigDihedralAngle(double angTolDegrees, out ICollection<IEdge> edges)
    {
        throw new NotImplementedException("InternalBody::IBody_QueryEdgesWithBigDihedralAngle" + " Not implemented for StrideBody.");
    }

    bool IBodyInternal.QueryEdgesWithBigGap(double gapTol, out ICollection<IEdge> edges, out IList<double> gaps)
    {
        throw new NotImplementedException("InternalBody::IBody_QueryEdgesWithBigGap" + " Not implemented for StrideBody.");
    }

    bool IBodyInternal.QACheckFaces(int level, out ICollection<IFace> badFaces)
    {
        throw new NotImplementedException("InternalBody::IBody_QACheckFaces" + " Not implemented for StrideBody.");
    }

    bool IBodyInternal.QAPreciseFacetCount(out int count)
    {
        throw new NotImplementedException("InternalBody::IBody_QAPreciseFacetCount" + " Not implemented for StrideBody.");
    }

    bool IBodyInternal.QASurfaceControlPointCount(out int count)
    {
        throw new NotImplementedException("InternalBody::IBody_QASurfaceControlPointCount" + " Not implemented for StrideBody.");
    }

    bool IBodyInternal.QAMedianEdgeTol(out double tolMed, out double tolMax)
    {
        throw new NotImplementedException("InternalBody::IBody_QAMedianEdgeTol" + " Not implemented for StrideBody.");
    }

    bool IBodyInternal.QAMedianEdgeDihedralAngleDeg(out double ang)
    {
        throw new NotImplementedException("InternalBody::IBody_QAMedianEdgeDihedralAngleDeg" + " Not implemented for StrideBody.");
    }

    bool IBodyInternal.QAVertexTolMaxAndMedian(out double maxTol, out double medianTol)
    {
        throw new NotImplementedException("InternalBody::IBody_QAVertexTolMaxAndMedian" + " Not implemented for StrideBody.");
    }

    Box IBodyInternal.GetExactCostlyBoundingBox(Matrix trans)
    {
        throw new NotImplementedException("InternalBody::IBody_GetExactCostlyBoundingBox" + " Not implemented for StrideBody.");
    }

    bool IBodyInternal.JournalMassProperties(string journalName)
    {
        throw new NotImplementedException("InternalBody::IBody_JournalMassProperties" + " Not implemented for StrideBody.");
    }

    IList<Triple<string, string, string>> IBodyInternal.GetMaterialProperties()
    {
        throw new NotImplementedException("InternalBody::IBody_GetMaterialProperties" + " Not implemented for StrideBody.");
    }

    void IBodyInternal.SetMaterialProperties(IList<Triple<string, string, string>> materialProperties)
    {
        throw new NotImplementedException("InternalBody::IBody_SetMaterialProperties" + " Not implemented for StrideBody.");
    }

    bool IBodyInternal.DoubleOut(out double x)
    {
        throw new NotImplementedException("InternalBody::IBody_DoubleOut" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Does nothing, and the body is left as it was.
    /// </summary>
    void IBodyInternal.DeleteMergeableTopology(ITracker tracker)
    {
    }

    void IBodyInternal.MirrorInPlace(IPlane plane, ITracker tracker)
    {
        // Throws NotPossibleException rather than NotImplementedException, so callers that catch
        // one of the two types do not catch the other.
        throw new NotPossibleException();
    }

    ISolidBody IBodyOperations<ISolidBody>.Mirror(IPlane plane, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::Mirror" + " Not implemented for StrideBody.");
    }

    void IBodyInternal.Scale(NonUniformScale scale, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::Scale" + " Not implemented for StrideBody.");
    }

    Point3D ISpatial.ProjectPoint(Point3D point)
    {
        throw new NotImplementedException("InternalBody::ISpatial_ProjectPoint" + " Not implemented for StrideBody.");
    }

    #region ISolidBody Members
    Point3D IBodyInternal.ProjectPoint(Point3D point, out ITopology topy)
    {
        throw new NotImplementedException("InternalBody::ISpatial_ProjectPoint" + " Not implemented for StrideBody.");
    }

    int IBodyInternal.RGB
    {
        get { throw new NotImplementedException("InternalBody::RGB" + "::get" + " Not implemented for StrideBody."); }
        set { throw new NotImplementedException("InternalBody::RGB" + "::set" + " Not implemented for StrideBody."); }
    }

    double IBodyInternal.Transparency
    {
        get { throw new NotImplementedException("InternalBody::Transparency" + "::get" + " Not implemented for StrideBody."); }
        set { throw new NotImplementedException("InternalBody::Transparency" + "::set" + " Not implemented for StrideBody."); }
    }

    bool IBodyInternal.IsManifold
    {
        get 
        { 
            ICollection<IVertex> vrts = null;
            ICollection<IEdge> edgs = null;
            edgs = new List<IEdge>();
            vrts = new List<IVertex>();
            // The result is whatever GetNonManifoldTopology returns. In this class that member
            // throws NotSupportedException, so reading IsManifold throws it too.
            return ((IBodyOperations<ISolidBody>)this).GetNonManifoldTopology(out edgs, out vrts);
        }
    }

    bool IHasExtremePoints.TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
    {
        // modelerBehavior is ignored, and the call forwards to the four-argument overload below.
        return (((IHasExtremePoints)this).TryGetExtremePoint(dir1, dir2, dir3, out extremePoint));
    }

    /// <summary>
    /// Picks the extreme point of the whole body by asking each face for its own extreme point and
    /// keeping the best one. dir1 is the main direction. dir2 and dir3 only break ties, and only
    /// when they are non-zero. Returns false, with extremePoint undefined, when dir1 is zero
    /// or when no face reports a point.
    /// </summary>
    bool IHasExtremePoints.TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
    {
        // Set first because an out parameter must be assigned on every path, including the early
        // return.
        extremePoint = Point3D.UnDefined;
        // A zero main direction gives no ordering at all, so it is rejected before any face is
        // asked.
        if (dir1.IsZero)
        {
            Debug.UnexpectedCase("primary direction was zero");
            return false;
        }
        Point3D tempExtremePoint, overallExtremePoint = Point3D.UnDefined;
        // In this class the Faces getter throws NotSupportedException, so with a non-zero dir1 the
        // call ends in that exception before any face is visited.
        foreach (IFace face in ((IBodyWithFacesInternal)this).Faces)
        {
            // Placeholder only; the out argument of face.TryGetExtremePoint overwrites it.
            tempExtremePoint = new Point3D();
            if (face.TryGetExtremePoint(dir1, dir2, dir3, out tempExtremePoint))
            {
                // The first face that reports a point seeds the running best without any
                // comparison.
                if (!(overallExtremePoint.IsSet))
                {
                    overallExtremePoint = tempExtremePoint;
                }
                else
                {
                    Vector vec;
                    // Vector from the current best to the candidate. Its dot products tell which
                    // of the two points lies further along each direction.
                    vec = new Vector(overallExtremePoint, tempExtremePoint);
                    // A positive dot means the candidate lies further along dir1 and wins. With
                    // best (0,0,0), candidate (2,1,0) and dir1 (1,0,0), the dot is 2, so the
                    // candidate replaces the best.
                    if (Vector.Dot(vec, dir1) > 0)
                    {
                        overallExtremePoint = tempExtremePoint;
                    }
                    else if ((!dir2.IsZero) && Vector.Dot(vec, dir1) == 0)
                    {
                        // Reached only on an exact tie along dir1, tested with == on doubles, so
                        // points that differ only by rounding never tie. With best (0,0,0),
                        // candidate (0,3,0), dir1 (1,0,0) and dir2 (0,1,0), the dir1 dot is 0 and
                        // the dir2 dot is 3, so the candidate wins.
                        double temp = Vector.Dot(vec, dir2);
                        // dir3 decides only when dir2 also ties exactly and dir3 is non-zero. In
                        // every other case the earlier point is kept, so ties favour the face met
                        // first.
                        if (temp > 0)
                            overallExtremePoint = tempExtremePoint;
                        else if ((!dir3.IsZero) && (temp == 0) && (Vector.Dot(vec, dir3) > 0))
                            overallExtremePoint = tempExtremePoint;
                    }
                }
            }
        }

        // Only a point set from some face gets here as valid. When no face reported a point,
        // extremePoint is left undefined and false is returned.
        if (overallExtremePoint.IsValid)
        {
            extremePoint = overallExtremePoint;
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion

    IAssociation<IEdge, int> IBodyWithEdgesInternal.CreateEdgeIdentifiers()
    {
        throw new NotImplementedException("InternalBody::CreateEdgeIdentifiers" + " Not implemented for StrideBody.");
    }

    IBody ITopology.Body
    {
        // Reads the static map through GetWrapper, so an unregistered body gives null and a
        // Debug.UnexpectedCase report. Register the wrapper before anything asks for Body.
        get { return GetWrapper((int)_blobKey); }
    }

    ITopologyExtreme ITopology.GetExtreme(IFrame frame)
    {
        // A null frame throws ArgumentNullException. Any other frame is reported through
        // Debug.UnexpectedCase and gives null, so callers never get an extreme.
        if (frame == null)
            throw new ArgumentNullException("ITopology.GetExtreme", "IFrame frame");
        Debug.UnexpectedCase();
        return null;
    }

    IModel ITopology.Model
    {
        get { throw new NotImplementedException("InternalBody::Model" + "::get" + " Not implemented for StrideBody."); }
    }

    string IDebugToString.DebugToString()
    {
        throw new NotImplementedException("InternalBody::IDebugPrint_DebugToString" + " Not implemented for StrideBody.");
    }

    void IDebugToString.DebugWrite()
    {
        throw new NotImplementedException("InternalBody::IDebugPrint_DebugWrite" + " Not implemented for StrideBody.");
    }

    bool ISpatial.ContainsPoint(Point3D point)
    {
        throw new NotImplementedException("InternalBody::ISpatial_ContainsPoint" + " Not implemented for StrideBody.");
    }

    ISolidBody ISolidBodyInternal.SplitBeamAtPoints(Point3D[] splitPts)
    {
        throw new NotImplementedException("InternalBody::IBody_SplitBeamAtPoints" + " Not implemented for StrideBody");
    }

    ICollection<IFace> ISolidBodyInternal.CheckForGapFaces(double clearance, Box box, Box[] faceBoxes, ProgressTrackerTask progressTask, int stepSize, ref int counter, ref int nextStep)
    {
        throw new NotImplementedException("InternalBody::IBody_CheckForGapFaces" + " Not implemented for StrideBody");
    }

    ICollection<ITrimmedCurve> ISolidBodyInternal.IntersectCurve(ITrimmedCurve trimCurve)
    {
        throw new NotImplementedException("InternalBody::IBody_IntersectCurve" + " Not implemented for StrideBody");
    }

    ISolidBody ISolidBodyInternal.ConvertToSpline()
    {
        throw new NotImplementedException("InternalBody::IBody_ConvertToSpline" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.ReplaceEdgesWithTVertices(ICollection<IEdge> edgesToCollapse, double tolerance, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ReplaceEdgesWithTVertices" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.ReduceFace(IFace face, ITracker tracker, double shapeValue, bool keepParameterization, int subDivisions)
    {
        throw new NotImplementedException("InternalBody::IBody_ReduceFace" + " Not implemented for StrideBody");
    }

    ICollection<Quadruple<IFace, Point3D[], int, int>> ISolidBodyInternal.FindFacesToReduce(double complexity, int maxKnotNumber)
    {
        throw new NotImplementedException("InternalBody::IBody_FindFacesToReduce" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.Warp(ICollection<IFace> bendFaceCopies, ICollection<IEdge> fixedEdges, ICollection<IFace> adjFaceCopies, double bendAllowance, double chordLength, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::Warp" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.Warp(OblaLio.Geometry.ISurface surfaceToWarp, OblaLio.Geometry.ISurface warpVector, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::Warp" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.Warp(string lawString, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::Warp" + " Not implemented for StrideBody");
    }

    ICollection<IFace> ISolidBodyInternal.DetectSliverFaces(double tolerance)
    {
        throw new NotImplementedException("InternalBody::IBody_DetectSliverFaces" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.RemoveTinyEdges(double tolerance, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_RemoveTinyEdges" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.Repair(int repairLevel, double repairTolerance, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_Repair" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.CheckDiscontinuities(IList<IFace> errorFaces, IList<IEdge> errorEdges)
    {
        throw new NotImplementedException("InternalBody::IBody_CheckDiscontinuities" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.CheckEntities(ICollection<ITopology> entities, ModelerCheckLevel level, bool showWarnings, IList<CheckMessage> checkMessages)
    {
        throw new NotImplementedException("InternalBody::IBody_CheckEntities" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.Prune(ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::Prune" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.SelectivelySplit(ICollection<Pair<IFace, IFace>> facePairs, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_SelectivelyIntersect" + " Not implemented for StrideBody");
    }

    IDictionary<IFace, IFace> ISolidBodyInternal.Shell(double offset, ICollection<IFace> pierceFaces, ITracker tracker, IModelerStatus status)
    {
        // Marks status failed and returns a new empty map from original faces to shell faces. A
        // null status throws NullReferenceException before the return.
        status.IsSuccess = false;
        return new Dictionary<IFace, IFace>();
    }

    ISolidBody ISolidBodyInternal.IcepakEnclosure(ITracker tracker, IList<bool> iThinOptions, out bool oWarningNeeded)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakEnclosure" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.IcepakEnclosureParameters(ITracker tracker, Matrix iTransform, out IList<bool> oOpenSides, out IList<double> oSideThickness)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakEnclosureParameters" + " Not implemented for StrideBody");
    }

    IList<ISolidBody> ISolidBodyInternal.IcepakSimplify(ITracker tracker, int SimplifyLevel, Matrix transform, bool cleanup, bool split, int enforceAxis, int pointsOnArc, double lengthThreshold)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakSimplify" + " Not implemented for StrideBody");
    }

    int ISolidBodyInternal.IcepakIdentify(ITracker tracker, bool searchForExtrusionWithCurvedEdges, Matrix transform, bool allowShelledBox)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakIdentify" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.IcepakFacets(ITracker tracker, int facetQuality, Matrix transform, out int numNodes, out IList<double> nodes, out int numFacets, out IList<int> facets)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakFacets" + " Not implemented for StrideBody");
    }

    IList<ISolidBody> ISolidBodyInternal.IcepakOpening(ITracker tracker, IFace face, bool createValidIcepakBodies)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakOpening" + " Not implemented for StrideBody");
    }

    ISolidBody ISolidBodyInternal.IcepakFan(ITracker tracker, IFace face1, IFace face2, Matrix face1BodyTransform, Matrix face2BodyTransform, ISolidBody otherBody, out int errorCode)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakFan" + " Not implemented for StrideBody");
    }

    ISolidBody ISolidBodyInternal.IcepakGrilleFromOpenings(ITracker tracker, IList<ISolidBody> openings, int grilleType, out double freeAreaRatio)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakGrilleFromOpenings" + " Not implemented for StrideBody");
    }

    ISolidBody ISolidBodyInternal.IcepakGrilleFromPolygonalSheet(ITracker tracker, IFace faceToCreateGrill, out double freeAreaRatio)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakGrilleFromPolygonalSheet" + " Not implemented for StrideBody");
    }

    void ISolidBodyInternal.ConvertToSheet()
    {
        throw new NotImplementedException("InternalBody::IBody_ConvertToSheet" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.CoverByAdvanced(IDictionary<IEdge, bool> loopEdgesWithTangEnforcement, bool isTangent, IList<Pair<ITrimmedCurve,bool>> guideCurves, ITracker bodyTracker, out string message)
    {
        throw new NotImplementedException("InternalBody::IBody_CoverByAdvanced" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.AssignGhostSurfaces(IMultiValueDictionary<IFace, FilletGhost> allFacesEdgesToOwnedGhosts)
    {
        throw new NotImplementedException("InternalBody::IBody_AssignGhostSurfaces" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.SewNonManifold(ICollection<ISolidBody> tools, double gapWidth, ITracker tracker, IProgressTrackerTask progressTask)
    {
        throw new NotImplementedException("InternalBody::IBody_SewNonManifold" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.SewApply(ISewHandle handle, bool doClean, ITracker tracker, IProgressTrackerTask progressTask)
    {
        throw new NotImplementedException("InternalBody::IBody_SewApply" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.Sew(ICollection<ISolidBody> tools, double gapWidth, bool allowNonManifold, ITracker tracker, IProgressTrackerTask progressTask)
    {
        throw new NotImplementedException("InternalBody::IBody_Sew" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.SewNew(ICollection<ISolidBody> tools, double gapWidth, bool allowNonManifold, ITracker tracker, IProgressTrackerTask progressTask)
    {
        throw new NotImplementedException("InternalBody::IBody_SewNew" + " Not implemented for StrideBody");
    }

    ISewHandle ISolidBodyInternal.SewInit(ICollection<ISolidBody> tools, double gapWidth, bool allowNonManifold, bool doPreview, ITracker tracker, IProgressTrackerTask progressTask)
    {
        throw new NotImplementedException("InternalBody::IBody_SewInit" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.ProjectAndImprintWireBody(IBody wireToProject, out IList<IEdge> newEdges, ITracker tracker, double tolerance)
    {
        throw new NotImplementedException("InternalBody::IBody_ProjectAndImprintWireBody" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.ProjectAndImprintWireBody(IBody wireToProject, out IList<IEdge> newEdges, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ProjectAndImprintWireBody" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.ReplaceFacesWithSheet(ICollection<IFace> faces, ISolidBody sheet, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ReplaceFacesWithSheet" + " Not implemented for StrideBody");
    }    

    ISolidBody ISolidBodyInternal.RemoveFaces(ICollection<IFace> faces, HealAction parentHealAction, HealAction childHealAction)
    {
        throw new NotImplementedException("InternalBody::IBody_RemoveFaces" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.UncoverFaces(ICollection<IFace> faces)
    {
        throw new NotImplementedException("InternalBody::IBody_UncoverFaces" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.HasIntersections(IBody iOtherBody, double tol)
    {
        throw new NotImplementedException("InternalBody::IBody_HasIntersections" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.FormsBaffle(IBody surface, Matrix transform, Matrix surfaceTransform, double tol)
    {
        throw new NotImplementedException("InternalBody::IBody_FormsBaffle" + " Not implemented for StrideBody");
    }

    ICollection<ISolidBody> ISolidBodyInternal.CopyFaces2(ICollection<IFace> faces, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_CopyFaces2" + " Not implemented for StrideBody");
    }

    ISolidBody ISolidBodyInternal.CopyFacesIntoNewBody(ICollection<IFace> faces)
    {
        throw new NotImplementedException("InternalBody::IBody_CopyFacesIntoNewBody" + " Not implemented for StrideBody");
    }

    bool ISolidBodyInternal.SeparateEachFace(ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_SeparateEachFace" + " Not implemented for StrideBody");
    }

    ISolidBody ISolidBodyInternal.SeparateFaces(ICollection<IFace> faces, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_SeparateFaces" + " Not implemented for StrideBody");
    }

    bool IDeformableBody.SnapTangnet(IFace face1, IFace face2, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_SnapTangent" + " Not implemented for StrideBody");
    }

    bool IDeformableBody.DeformableMovePoint(ICollection<IFace> affectedFaces, IFace pointFace, Point3D point, Point3D targetPoint, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_DeformableMovePoint" + " Not implemented for StrideBody");
    }

    bool IDeformableBody.DeformableReplaceEdge(IEdge edge, ITrimmedCurve target, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_DeformableReplaceEdge" + " Not implemented for StrideBody");
    }

    bool IBodyOperations<ISolidBody>.Glue(ISolidBody tool, ICollection<IFace> toolFaces, ICollection<IFace> targetFaces, ITracker tracker, IModelerStatus modelerStatus)
    {
        throw new NotImplementedException("InternalBody::IBody_Glue" + " Not implemented for StrideBody");
    }

    bool IBodyOperations<ISolidBody>.CombineDisjoint(ICollection<ISolidBody> tools, bool keepTargetFirst, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_CombineDisjoint" + " Not implemented for StrideBody");
    }

    bool IBodyOperations<ISolidBody>.DeletePieces(ICollection<IFace> seedFaces, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_DeletePieces" + " Not implemented for StrideBody");
    }

    ICollection<ISolidBody> IBodyOperations<ISolidBody>.SeparateDisjoint(bool rearrangeLumps)
    {
        // Returns a new empty list on each call, so callers get no separate pieces rather than
        // null.
        return new List<ISolidBody>();
    }

    bool IBodyOperations<ISolidBody>.Fuse(ICollection<ISolidBody> tools, bool allowNonManifold, bool allowDisjoint, bool mergeImprinted, ITracker tracker, out bool wouldBeNonManifold, IModelerStatus modelerStatus)
    {
        throw new NotImplementedException("InternalBody::IBody_Fuse" + " Not implemented for StrideBody");
    }

    bool IBodyOperations<ISolidBody>.Fuse(ICollection<ISolidBody> tools, bool allowNonManifold, bool allowDisjoint, bool mergeImprinted, ITracker tracker, IModelerStatus modelerStatus)
    {
        throw new NotImplementedException("InternalBody::IBody_Fuse" + " Not implemented for StrideBody");
    }

    bool IBodyOperations<ISolidBody>.Merge(ICollection<ISolidBody> tools, MergeBodiesOptions mergeOptions, ITracker tracker, IModelerStatus modelerStatus, ref BooleanFailureInfo info)
    {
        throw new NotImplementedException("InternalBody::IBody_Merge" + " Not implemented for StrideBody");
    }

    bool IBodyOperations<ISolidBody>.Merge(ICollection<ISolidBody> tools, MergeBodiesOptions mergeOptions, ITracker tracker, IModelerStatus modelerStatus)
    {
        throw new NotImplementedException("InternalBody::IBody_Merge" + " Not implemented for StrideBody");
    }

    ICollection<ISolidBody> IBodyOperations<ISolidBody>.SeparateManifold(SeparateOptions options)
    {
        throw new NotImplementedException("InternalBody::IBody_SeparateManifold" + " Not implemented for StrideBody");
    }

    bool IBodyOperations<ISolidBody>.AnyRubberTopology(ICollection<ITopology> topology)
    {
        throw new NotImplementedException("InternalBody::IBody_AnyRubberTopology" + " Not implemented for InternalBody");
    }

    bool IBodyOperations<ISolidBody>.Boolean(ISolidBody tool, BooleanOperation operation, BooleanOptions options, ITracker tracker, IModelerStatus status)
    {
        // Both Boolean overloads return false without setting status or failType, so callers must
        // read the return value to see the failure.
        return false;
    }

    bool IBodyOperations<ISolidBody>.Boolean(ISolidBody tool, BooleanOperation operation, BooleanOptions options, ITracker tracker, IModelerStatus status, ref BooleanFailureInfo failType)
    {
        return false;
    }

    int IBodyOperations<ISolidBody>.RegionCount
    {
        // Always one region, whatever the body holds.
        get { return 1; }
    }

    /// <summary>
    /// Protected and virtual so a derived class can add its own clean-up. The managed path calls
    /// cln, and the other path only asks the runtime to skip finalization.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool isManaged)
    {
        if (isManaged)
        {
            cln();
        }
        else
        {
            try
            {
            }
            finally
            {
                System.GC.SuppressFinalize(this);
            }
        }
    }

    public void Dispose()
    {
        // true selects the managed path before finalization is suppressed for this object.
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Wraps the kernel body stored under blobKey. It records its changes for undo when made in
    /// the partition where Stride records them.
    /// </summary>
    internal InternalBody(uint blobKey)
    {
        // Stores the key unchanged and registers no wrapper, so RegisterWrapper must be called
        // separately before Body is read.
        _blobKey = blobKey;
        // Read once, so the partition current at construction fixes Undoable for the object's
        // whole life.
        _undoable = DefaultModeler.Modeler.Partition == Partition.OblaLio;
    }

    /// <summary>
    /// True while the body holds Parasolid data from its heavyweight conversion.
    /// </summary>
    internal unsafe bool HasPSAttribute()
    {
        return psData != null;
    }

    /// <summary>
    /// Keeps a copy of the size bytes at data as the body's Parasolid data, releasing any held
    /// before.
    /// </summary>
    internal unsafe void SetPSAttribute(ulong size, void* data)
    {
        // The old block is freed first, so replacing the data never holds two blocks. Free skips
        // null when nothing was held. The caller keeps ownership of data, because only its bytes
        // are copied.
        Free(psData);
        // The ulong size goes through long to IntPtr because AllocHGlobal takes a native-sized
        // count.
        psData = (void*)System.Runtime.InteropServices.Marshal.AllocHGlobal((IntPtr)(long)size);
        // Copies exactly size bytes. The destination capacity passed equals the copy length, which
        // is the size just allocated.
        Buffer.MemoryCopy(data, psData, (long)size, (long)size);
        // Recorded after the copy, which keeps psSize in step with psData for GetPSSize.
        psSize = size;
    }

    /// <summary>
    /// Null-tolerant release of a block from AllocHGlobal. It must only receive pointers from that
    /// allocator, such as psData. The memory at psData is released only here, through ClearCaches
    /// or SetPSAttribute.
    /// </summary>
    static unsafe void Free(void* data)
    {
        if (data != null)
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)data);
        }
    }

    /// <summary>
    /// Throws NotSupportedException on every call, and so does each member from here to the end,
    /// each with a message naming the operation. Callers must catch the exception or avoid these
    /// calls.
    /// </summary>
    internal IMeshBody GetMeshBody()
    {
        throw new NotSupportedException("The Stride kernel is not available to make a mesh body.");
    }

    internal IntPtr GetStrideItem()
    {
        throw new NotSupportedException("The Stride kernel is not available to reach the item.");
    }

    public ulong Size
    {
        get
        {
            // Throws, unlike GetPSSize, which returns the byte count of the held PS data without
            // reaching the kernel.
            throw new NotSupportedException("The Stride kernel is not available to measure a body.");
        }
    }

    public List<ISolidBody> GetHybridInnerBodiesOnLoad()
    {
        throw new NotSupportedException("The Stride kernel is not available to read inner bodies.");
    }

    ISolidBody ISolidBodyInternal.CopyFaces(ICollection<IFace> faces, ITracker tracker)
    {
        throw new NotSupportedException("The Stride kernel is not available to copy faces.");
    }

    bool ISolidBodyInternal.Check(ModelerCheckLevel level, bool showWarnings, IList<CheckMessage> checkMessages)
    {
        throw new NotSupportedException("The Stride kernel is not available to check a body.");
    }

    bool ISolidBodyInternal.CheckForBadFaceting(TessellationInfo tessellationInfo, out ICollection<IFace> badFaces, out ICollection<IEdge> badEdges)
    {
        throw new NotSupportedException("The Stride kernel is not available to check faceting.");
    }

    ICollection<IShell> IBodyWithFacesInternal.Shells
    {
        get
        {
            throw new NotSupportedException("The Stride kernel is not available to read shells.");
        }
    }

    ICollection<IFace> IBodyWithFacesInternal.Faces
    {
        get
        {
            // TryGetExtremePoint loops over this property, so it throws this same exception.
            throw new NotSupportedException("The Stride kernel is not available to read faces.");
        }
    }

    bool IBodyWithFacesInternal.IsClosedBody
    {
        get
        {
            throw new NotSupportedException("The Stride kernel is not available to read a body.");
        }
    }

    CollisionType IBodyWithFacesInternal.GetCollisionType(ISolidBody toolBody, Matrix transform, Matrix toolTransform)
    {
        // The one-argument GetCollisionType forwards here with identity transforms, so it throws
        // the same exception.
        throw new NotSupportedException("The Stride kernel is not available to find collisions.");
    }

    IList<ISelectedGeometry> IBodyWithFacesInternal.SelectGeometry(ILine ray, ICollection<IFace> faces, double maxDist, bool needUV)
    {
        // The multi-origin SelectGeometry calls this once per origin, so it throws as soon as one
        // origin is given.
        throw new NotSupportedException("The Stride kernel is not available to select geometry.");
    }

    ICollection<ICollection<IFace>> IBodyWithFacesInternal.GetInnerFaces()
    {
        throw new NotSupportedException("The Stride kernel is not available to read inner faces.");
    }

    IBodyRendering IBodyWithFacesInternal.GetFacetRendering(ICollection<IFace> faces, TessellationInfo tessellationInfo)
    {
        throw new NotSupportedException("The Stride kernel is not available to facet a body.");
    }

    IBodyRendering IBodyWithFacesInternal.GetFacetRendering(TessellationInfo bodyTessInfo, IEnumerable<KeyValuePair<IFace, TessellationInfo>> tessellationInfo)
    {
        throw new NotSupportedException("The Stride kernel is not available to facet a body.");
    }

    ICollection<IEdge> IBodyWithEdgesInternal.Edges
    {
        get
        {
            throw new NotSupportedException("The Stride kernel is not available to read edges.");
        }
    }

    ICollection<IVertex> IBodyWithVerticesInternal.Vertices
    {
        get
        {
            throw new NotSupportedException("The Stride kernel is not available to read vertices.");
        }
    }

    bool IBodyInternal.IsEmpty
    {
        get
        {
            throw new NotSupportedException("The Stride kernel is not available to read a body.");
        }
    }

    bool IBodyInternal.TryGetMassProperties(out double volumeOrArea, out Point3D centerOfMass, bool doAxes, out IList<Pair<double, Direction>> principalMomentsAndAxes, out double relAccy)
    {
        throw new NotSupportedException("The Stride kernel is not available to measure a body.");
    }

    bool ITopology.IsDeleted
    {
        get
        {
            // Because IsDeleted throws, callers cannot use it to test whether this body is still
            // live.
            throw new NotSupportedException("The Stride kernel is not available to read a body.");
        }
    }

    void ITransformable.Transform(Matrix transform)
    {
        throw new NotSupportedException("The Stride kernel is not available to transform a body.");
    }

    Box IBounded.GetBoundingBox(Matrix trans)
    {
        throw new NotSupportedException("The Stride kernel is not available to bound a body.");
    }

    string IHasAttributes.GetAttribute(AttributeType type)
    {
        // The body-level attribute members throw. SetFaceAttributes and SetEdgeAttributes above
        // still work, because they call SetAttribute on each face or edge rather than on this
        // body.
        throw new NotSupportedException("The Stride kernel is not available to read attributes.");
    }

    void IHasAttributes.SetAttribute(AttributeType type, string value)
    {
        throw new NotSupportedException("The Stride kernel is not available to set attributes.");
    }

    void IHasAttributes.RemoveAttributes(Traversal traversal)
    {
        throw new NotSupportedException("The Stride kernel is not available to remove attributes.");
    }

    bool IHasAttributes.HasAttribute(string attribName)
    {
        throw new NotSupportedException("The Stride kernel is not available to read attributes.");
    }

    string IHasAttributes.GetStringAttribute(string attribName, string defaultAttrib)
    {
        throw new NotSupportedException("The Stride kernel is not available to read attributes.");
    }

    bool IHasAttributes.SetStringAttribute(string attribName, string value)
    {
        throw new NotSupportedException("The Stride kernel is not available to set attributes.");
    }

    ISolidBody IBodyOperations<ISolidBody>.Copy(ITracker tracker)
    {
        throw new NotSupportedException("The Stride kernel is not available to copy a body.");
    }

    bool IBodyOperations<ISolidBody>.GetNonManifoldTopology(out ICollection<IEdge> edges, out ICollection<IVertex> vertices)
    {
        // IsManifold reads its result from this call, so it throws the same exception.
        throw new NotSupportedException("The Stride kernel is not available to read topology.");
    }

    bool IBodyOperations<ISolidBody>.PointDistance(IEnumerable<Point3D> pts, int numPts, out IList<double> ditances, out IList<Point3D> outPts, ProgressTrackerTask progressTracker, TessellationInfo ti)
    {
        throw new NotSupportedException("The Stride kernel is not available to measure distances.");
    }

    int IBodyOperations<ISolidBody>.PieceCount
    {
        get
        {
            // PieceCount throws while RegionCount returns 1, so the two counts cannot be compared
            // for this body.
            throw new NotSupportedException("The Stride kernel is not available to count pieces.");
        }
    }
};
