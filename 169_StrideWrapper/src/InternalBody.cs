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
    private uint _blobKey;
    private bool _undoable;
    private ulong psSize;
    private unsafe void* psData;
    private Dictionary<TessellationInfo, IBodyRendering> _cachedPRCFacetRenderings;

    /// <summary>
    /// Size of the buffer returned by GetPSData. It is 0 after ClearCaches.
    /// </summary>
    internal ulong GetPSSize()
    {
        return psSize;
    }

    /// <summary>
    /// Raw native pointer. It is null after ClearCaches, so callers must check it before
    /// dereferencing and must not keep it across a ClearCaches call.
    /// </summary>
    internal unsafe void* GetPSData()
    {
        return psData;
    }

    /// <summary>
    /// Releases the native data buffer and rebuilds this body's hardware representation. The order
    /// matters. The size is cleared and the pointer is nulled right after Free, so GetPSSize and
    /// GetPSData never hand out a size or address for memory that has been released.
    /// </summary>
    internal unsafe void ClearCaches()
    {
        psSize = 0;
        // ReSharper disable once PossibleNullReferenceException
        Free(psData);
        // Nulling the pointer after Free means a second call to ClearCaches passes null to Free
        // instead of the released address.
        psData = null;

        // The body is looked up in the hardware list by the same blob key that the identity keys
        // and the wrapper registry use. The explicit cast throws InvalidCastException if the item
        // found is not a StrideBodyWrapper.
        var body = (StrideBodyWrapper)StrideModeler.StrideHW.Bodies.Item((int)_blobKey);

        // The body is re-added only after the native data has been released, so the hardware side
        // is rebuilt from the current state.
        StrideModeler.Instance.AddBodyToHW(body);

        // Dropping the cached facet renderings forces them to be rebuilt on next use instead of
        // serving renderings made from the freed data.
        _cachedPRCFacetRenderings = null;
    }

    internal bool Undoable()
    {
        return _undoable;
    }

    /// <summary>
    /// Static registry shared by all bodies, mapping blob key to wrapper. It stays null until the
    /// first registration, and both lookups treat a null registry as "not found".
    /// </summary>
    static WeakDictionary<int, StrideBodyWrapper> wrapperDictionary = null;
    /// <summary>
    /// Guards creation of the registry and writes to it. A single object is used so that two
    /// threads registering at once cannot each create their own dictionary.
    /// </summary>
    static object wrapperDictionaryLock = new object();

    void cln()
    {
    }

    // Implement repeated interfaces from base classes (e.g. ISpatial) to clarify which is the most-derived one.
    // CAUTION: this bodge only works for fully-implemented interfaces!  See MSG-89619

    Key<IBodyInternal> IBodyInternal.Key
    {
        // All three identity keys wrap the same int value built from the blob key, so this body
        // compares equal whether it is seen as IBodyInternal, ISolidBodyInternal or ITopology.
        get
        {
            // The uint-to-int cast wraps keys above int.MaxValue to negative numbers. It must stay
            // identical to the cast used by the registry, or lookups by key will miss.
            return new Key<IBodyInternal>((int)_blobKey, ModelerImplementation.Stride);
        }
    }

    Key<ISolidBodyInternal> ISolidBodyInternal.Key
    {
        get
        {
            return new Key<ISolidBodyInternal>((int)_blobKey, ModelerImplementation.Stride);
        }
    }

    Key<ITopology> ITopology.Key
    {
        get
        {
            return new Key<ITopology>((int)_blobKey, ModelerImplementation.Stride);
        }
    }

    /// <summary>
    /// Associates a wrapper with the blob key of an internal body. Registering another wrapper
    /// under the same key replaces the earlier entry, so the last registration wins.
    /// </summary>
    public static void RegisterWrapper(StrideBodyWrapper wrapper, InternalBody internalBody)
    {
        // Null arguments are reported and ignored without throwing, so registration never leaves a
        // null wrapper in the registry.
        if (wrapper == null || internalBody == null)
        {
            Debug.UnexpectedCase("error registering wrapper");
            return;
        }

        lock (wrapperDictionaryLock)
        {
            // The registry is created lazily inside the lock, so only one instance is ever
            // assigned.
            if (wrapperDictionary == null)
            {
                wrapperDictionary = new WeakDictionary<int, StrideBodyWrapper>();
            }

            // The key is the blob key cast to int, the same value used by the identity keys and by
            // GetWrapper. A blob key above int.MaxValue wraps to a negative key. For example,
            // 4294967295 becomes -1.
            wrapperDictionary[(int)internalBody._blobKey] = wrapper;
        }
    }

    /// <summary>
    /// Strict lookup. A missing registry or a missing key is reported as an unexpected case and
    /// returns null. Use TryGetWrapper where absence is normal.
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
    /// Quiet lookup. Same result as GetWrapper but without the report, for callers that expect the
    /// key may not be registered.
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

    BodyType IBody.Type
    {
        get { return BodyType.Stride; }
    }

    IMultiValueDictionary<IFace, IEdge> IBody.DeleteFilletFaces(ICollection<IFace> fillets, RemoveFilletOptions rfo, ITracker tracker, IModelerStatus status, ref ICollection<IEdge> unmanagedEdges, bool doFailSafe, ref ICollection<ITopology> failSafeEntities)
    {
        throw new NotImplementedException("InternalBody::IBody_DeleteFilletFaces" + " Not implemented for StrideBody.");
    }

    IMultiValueDictionary<IFace, IEdge> IBody.DeleteFilletFaces2(ICollection<IFace> fillets, RemoveFilletOptions rfo, ITracker tracker, IModelerStatus status, IMultiValueDictionary<IFace, IEdge> capInfo)
    {
        throw new NotImplementedException("InternalBody::IBody_DeleteFilletFaces2" + " Not implemented for StrideBody.");
    }

    bool IBody.MakeSolidFromFaces(ICollection<IFace> faceList, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_MakeSolidFromFaces" + " Not implemented for StrideBody.");
    }

    BodyVolume IBody.FaceEncloseVolume(IFace seedFace, bool seedForward, bool fixFaceSideUse)
    {
        throw new NotImplementedException("InternalBody::IBody_FaceEncloseVolume" + " Not implemented for StrideBody.");
    }

    bool IBody.DeleteFaces(ICollection<IFace> faces, ITracker tracker, IModelerStatus status)
    {
        throw new NotImplementedException("InternalBody::IBody_DeleteFaces" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Returns false rather than throwing, so callers of this overload see an ordinary failure
    /// instead of an exception.
    /// </summary>
    bool IBody.DeleteFaces(ICollection<IFace> faces, HealAction healAction, ITracker tracker, IModelerStatus status)
    {
        // Surface healing is not relevant for stride
        return false;
    }

    bool IBody.DeleteSliverFaces(ICollection<IFace> faces, double tolerance, ITracker tracker, IModelerStatus status)
    {
        throw new NotImplementedException("InternalBody::IBody_DeleteSliverFaces" + " Not implemented for StrideBody.");
    }

    bool IBody.Offset(double iOffsetDistance, bool iAllowNonManifold, ITracker tracker, IModelerStatus status)
    {
        throw new NotImplementedException("InternalBody::Offset" + " Not implemented for StrideBody.");
    }


    /// <summary>
    /// Returns false rather than throwing, so a failed offset can be handled by the caller.
    /// </summary>
    bool IBody.OffsetFaces(ICollection<KeyValuePair<IFace, double>> faceOffsets, bool allowNonManifold, bool doRBI, ITracker tracker, IModelerStatus status)
    {
        return false;
    }

    bool IBody.TaperFaces(ICollection<IFace> faces, OblaLio.Geometry.IPlane partingPlane, double taperAngle, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::TaperFaces" + " Not implemented for StrideBody.");
    }

    bool IBody.EdgeTaperFaces(ICollection<KeyValuePair<IFace, IEdge>> faceEdges, Direction taperDirection, double taperAngle, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::EdgeTaperFaces" + " Not implemented for StrideBody.");
    }

    bool IBody.ShadowTaperFaces(ICollection<IFace> faces, Direction taperDirection, double taperAngle, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::ShadowTaperFaces" + " Not implemented for StrideBody.");
    }

    bool IBody.CapOpening(ICollection<IEdge> laminarEdgeLoop, ITracker tracker, Box box, bool useCoverOnFailure)
    {
        throw new NotImplementedException("InternalBody::IBody_CapOpening" + " Not implemented for StrideBody.");
    }

    bool IBody.CapOpening(ICollection<IEdge> laminarEdgeLoop, ITracker tracker, Box box)
    {
        throw new NotImplementedException("InternalBody::IBody_CapOpening" + " Not implemented for StrideBody.");
    }

    ICollection<IFace> IBody.CapOpening(ICollection<IEdge> laminarEdgeLoop, ISolidBody fillSheet, bool tryRemoveLoop, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_CapOpening" + " Not implemented for StrideBody.");
    }

    bool IBody.TightenEdges(ICollection<IEdge> iEdges)
    {
        throw new NotImplementedException("InternalBody::IBody_TightenEdges" + " Not implemented for StrideBody.");
    }

    ICollection<IFace> IBody.GetFaces(Box box)
    {
        throw new NotImplementedException("InternalBody::GetFaces" + " Not implemented for StrideBody.");
    }

    ICollection<IEdge> IBody.GetEdges(Box box)
    {
        throw new NotImplementedException("InternalBody::GetEdges" + " Not implemented for StrideBody.");
    }

    ICollection<IFace> IBody.GetNonAdjacentFaces(IFace seedFace, Box box)
    {
        throw new NotImplementedException("InternalBody::GetNonAdjacentFaces" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Casts one ray per origin along the shared direction and collects the hits per ray.
    /// iRayRadius and tightTolerance are not used.
    /// </summary>
    IList<IList<ISelectedGeometry>> IBody.SelectGeometry(Direction iRayDirection, double iRayRadius, ICollection<Point3D> iRayOrigins, ICollection<IFace> iFaces, bool tightTolerance, double iMaxDist, bool iNeedUV)
    {
        List<IList<ISelectedGeometry>> hitsList = new List<IList<ISelectedGeometry>>();

        foreach (Point3D pt in iRayOrigins)
        {
            IList<ISelectedGeometry> selectedGeomList;
            Line ray = new OblaLio.Geometry.Line(pt, iRayDirection);
            selectedGeomList = SelectGeometry(ray, iFaces, iMaxDist, iNeedUV);
            // Rays that return null are left out, so the outer list can be shorter than
            // iRayOrigins and its positions need not match the origin order. An empty origin
            // collection gives an empty list.
            if (null != selectedGeomList)
                hitsList.Add(selectedGeomList);
        }


        return hitsList;
    }

    bool IBody.IsGeometrySelected(ILine ray, ICollection<IFace> faces, double maxDist)
    {
        throw new NotImplementedException("InternalBody::IBody_IsGeometrySelected" + " Not implemented for StrideBody.");
    }

    bool IBody.SimplifyFaceSurface(IFace targetFace, SimplifySurfaceOptions simpOptions, ref SimplifySurfaceResults simpResults)
    {
        return false;
    }

    public virtual bool SimplifyFaceSurfaceModeler(IFace targetFace, ITracker tracker, double tol)
    {
        return false;
    }


    bool IBody.MakeFaceNormalConsistentWithSurface()
    {
        throw new NotImplementedException("InternalBody::IBody_MakeFaceNormalsConsistentWithSurface" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Returns an empty wire rendering rather than null, so drawing code can use the result without
    /// a check.
    /// </summary>
    IWireRendering IBody.GetWireRendering(RenderingMode renderingMode, Matrix trans, Visibility? visibility)
    {
        return new EmptyWireRendering();
    }

    IBodyRendering IBody.GetFacetRenderingWithText(IEnumerable<KeyValuePair<IFace, IList<IList<ISolidBody>>>> faceToText, Dictionary<IFace, Pair<bool, ICollection<ITrimmedCurve>>> creases, TessellationInfo tessellationInfo)
    {
        throw new NotImplementedException("InternalBody::IBody_GetFacetRenderingWithText" + " Not implemented for StrideBody.");
    }

    void IBody.RepairEdges(System.Collections.Generic.ICollection<IEdge> edges)
    {
        throw new NotImplementedException("InternalBody::IBody_RepairEdges" + " Not implemented for StrideBody.");
    }

    bool IBody.GetGlobalMesh(IFacetBody fb, TessellationInfo tessellationInfo)
    {
        throw new NotImplementedException("InternalBody::IBody_GetGlobalMesh" + " Not implemented for StrideBody.");
    }

    bool IBody.RepairFins(ICollection<IFace> faces, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_RepairFins" + " Not implemented for StrideBody.");
    }

    bool IBody.SimplifyEdgeCurves(ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_SimplifyEdgeCurves" + " Not implemented for StrideBody.");
    }

    bool IBody.DeleteEdges(ICollection<IEdge> edges, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_DeleteEdges" + " Not implemented for StrideBody.");
    }

    ICollection<IBlendedEdge> IBody.BlendEdges(ICollection<IBlendDetails> details, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_BlendEdges" + " Not implemented for StrideBody.");
    }

    ICollection<IBlendedEdge> IBody.VertexBlendEdges(ICollection<IEdge> edges, double radius, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_VertexBlendEdges" + " Not implemented for StrideBody.");
    }

    ICollection<IBlendedEdge> IBody.ChamferEdges(ICollection<IBlendDetails> details, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ChamferEdges" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Applies each attribute to its face and always returns true. An empty dictionary changes
    /// nothing, and an exception from SetAttribute stops the loop with earlier faces already
    /// changed.
    /// </summary>
    bool IBody.SetFaceAttributes(AttributeType type, IDictionary<IFace, string> faceToValue)
    {
        foreach (var kvPair in faceToValue)
        {
            kvPair.Key.SetAttribute(type, kvPair.Value);
        }

        return true;
    }

    /// <summary>
    /// Same behaviour as SetFaceAttributes, applied to edges.
    /// </summary>
    bool IBody.SetEdgeAttributes(AttributeType type, IDictionary<IEdge, string> edgeToValue)
    {
        foreach (var kvPair in edgeToValue)
        {
            kvPair.Key.SetAttribute(type, kvPair.Value);
        }

        return true;
    }

    IAssociation<IFace, int> IBody.CreateFaceIdentifiers()
    {
        throw new NotImplementedException("InternalBody::CreateFaceIdentifiers" + " Not implemented for StrideBody.");
    }

    ICollection<ICollection<IFace>> IBody.GetFaceNetworks()
    {
        throw new NotImplementedException("InternalBody::GetFaceNetworks" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// An empty collection, not null, so callers can enumerate it directly.
    /// </summary>
    ICollection<IList<IEdge>> IBody.GetLaminarEdgeChains()
    {
        return new List<IList<IEdge>>();
    }

    ICollection<IEdge> IBody.GetLaminarEdges()
    {
        throw new NotImplementedException("InternalBody::IBody_GetLaminarEdges" + " Not implemented for StrideBody.");
    }

    ILoop IBody.EdgeListIsInnerLoop(ICollection<IEdge> edgeList)
    {
        throw new NotImplementedException("InternalBody::EdgeListIsInnerLoop" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Returns a two-entry list, solid result first and wire result second, as the callers of this
    /// overload index it. The input faces are returned unchanged, with no transform applied, and
    /// the wire entry is null.
    /// </summary>
    IList<IList<IFace>> IBody.PatternFaces(IList<IFace> faces, IList<Matrix> transforms, int seedIndex, bool bPatternFacesConnected, ITracker tracker)
    {
        IList<IList<IFace>> results = new List<IList<IFace>>();
        results.Add(faces); // solid body
        results.Add(null); // Wire body
        return results;
    }

    IList<IList<IFace>> IBody.PatternFaces(IList<IFace> faces, IList<Matrix> transforms, int seedIndex, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::PatternFaces" + " Not implemented for StrideBody.");
    }

    bool IBody.ImprintBodies(IBodyWithFaces toolBody, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::ImprintBodies" + " Not implemented for StrideBody.");
    }

    bool IBody.FacesContainPoint(Point3D point, IList<IFace> faceList, IList<int> faceSense)
    {
        throw new NotImplementedException("InternalBody::FacesContainPoint" + " Not implemented for StrideBody.");
    }

    bool IBody.Tolerize(ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_Tolerize" + " Not implemented for StrideBody.");
    }

    bool IBody.MoveSeams(ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_MoveSeams" + " Not implemented for StrideBody.");
    }

    ICollection<IFace> IBody.ApplyEntityEntityBlend(ITopology ent1, ITopology ent2, double radius, Point3D? helpPnt, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ApplyEntityEntityBlend" + " Not implemented for StrideBody.");
    }

    ICollection<IFace> IBody.BlendFaces(ICollection<IFace> supports1, ICollection<IFace> supports2, double radius, EdgeConvexity convexity, Point3D? helpPnt, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_BlendFaces" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Reports failure through the status as well as the return value, so callers that only check
    /// the status also see that nothing was thickened.
    /// </summary>
    bool IBody.Thicken(double distance, ThickenOptions options, ITracker tracker, IModelerStatus status, ThickenErrorInfo errorInfo)
    {
        status.IsSuccess = false;
        return false;
    }

    /// <summary>
    /// Same failure reporting as the other Thicken overload.
    /// </summary>
    bool IBody.Thicken(double distance, bool bothSides, ITracker tracker, IModelerStatus status, bool checkRemoteFaceFaceIntersections, bool checkResult)
    {
        status.IsSuccess = false;
        return false;
    }

    void IBody.OffsetByThicken(double distance, ITracker tracker, IModelerStatus status)
    {
        throw new NotImplementedException("InternalBody::IBody_OffsetByThicken" + " Not implemented for StrideBody.");
    }

    bool IBody.RepairSelfIntersections(ICollection<IFace> faces, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_RepairSelfIntersections" + " Not implemented for StrideBody.");
    }

    bool IBody.ExtendEdgesUptoBody(ICollection<IList<IEdge>> laminarLoops, ICollection<bool> laminarLoopConcavities, ExtendFacesetType extendType, IList<ICollection<IEdge>> resultLaminarLoops, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ExtendEdgesUptoBody" + " Not implemented for StrideBody.");
    }

    bool IBody.TransformFaces(ICollection<IFace> facesToTransform, Matrix matrix, RepairOptions repairOptions, ITracker tracker, IModelerStatus status)
    {
        throw new NotImplementedException("InternalBody::IBody_TransformFaces" + " Not implemented for StrideBody.");
    }

    bool IBody.ReplaceFaceGeometry(ICollection<IFaceGeometry> faceGeometries, ICollection<IEdgeGeometry> edgeGeometries, ICollection<IVertexGeometry> vertexGeometries, ReplaceGeometryHints hints, RepairOptions repairOptions, ITracker tracker, IModelerStatus status)
    {
        return false;
    }

    bool IBody.ReplaceFaceSurface(IFace targetFace, ReplaceFaceOptions options, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ReplaceFaceSurface" + " Not implemented for StrideBody.");
    }

    bool IBody.ReplaceEdgeGeometry(System.Collections.Generic.ICollection<IEdgeGeometry> edgeGeometries, ITracker tracker)
    {
        return false;
    }

    bool IBody.CombineLaminarLoops(System.Collections.Generic.IList<IEdge> loopOne, System.Collections.Generic.IList<IEdge> loopTwo, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_CombineLaminarLoops" + " Not implemented for StrideBody.");
    }

    bool IBody.ExtendEdgesUpToBox(ICollection<IList<IEdge>> laminarLoops, Box pastBox, ITracker tracker, ref ICollection<IFace> newPlanarFaces)
    {
        throw new NotImplementedException("InternalBody::IBody_ExtendEdgesUpToBox" + " Not implemented for StrideBody.");
    }

    bool IBody.ExtendLaminarLoops(System.Collections.Generic.ICollection<IList<IEdge>> laminarLoops, double extendDistance, SheetExtendOptions extendOptions, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ExtendLaminarLoops" + " Not implemented for StrideBody.");
    }

    bool IBody.Extend(ICollection<IEdge> edges, double distance, SheetExtendOptions options, ICollection<IEdge> outEdges, ITracker tracker)
    {
        return false;
    }

    bool IBody.Extend(ICollection<IEdge> edges, double distance, ICollection<IEdge> outEdges, ITracker tracker)
    {
        return false;
    }

    bool IBody.SewEdges(ICollection<IEdge> edges, double tol, ITracker tracker, bool combineBodies, bool runMultiThreaded, bool removeSplitVertices)
    {
        throw new NotImplementedException("InternalBody::IBody_SewEdges" + " Not implemented for StrideBody.");
    }

    bool IBody.SewEdges(ICollection<KeyValuePair<IEdge, IEdge>> edgepairs, double tol, ITracker tracker, bool combineBodies, bool runMultiThreaded, bool removeSplitVertices)
    {
        throw new NotImplementedException("InternalBody::SewEdges" + " Not implemented for StrideBody.");
    }

    void IBody.DeleteMergeableEdges(ICollection<IEdge> edges, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_DeleteMergeableEdges" + " Not implemented for StrideBody.");
    }

    bool IBody.ProjectCurve(ITrimmedCurve curve, double accuracy, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ProjectCurve" + " Not implemented for StrideBody.");
    }

    ICollection<ITrimmedCurve> IBody.GetImprintedCurves(IEnumerable<ITrimmedCurve> curves, ICollection<IFace> facesToUse)
    {
        throw new NotImplementedException("InternalBody::IBody_GetImprintedCurves" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Returns an empty dictionary instead of throwing, because this overload is called and its
    /// result checked. An empty result means that no curve produced an edge.
    /// </summary>
    IMultiValueDictionary<ITrimmedCurve, IEdge> IBody.ImprintCurves(IEnumerable<ITrimmedCurve> curves, ICollection<IFace> facesToUse, ITracker tracker, IProgressTrackerTask progressTask)
    {
        // This method appears to be called (and checked for results) by the Composites Module
        return new MultiValueDictionary<ITrimmedCurve, IEdge>();
    }

    IMultiValueDictionary<ITrimmedCurve, IEdge> IBody.ImprintCurves(IEnumerable<ITrimmedCurve> curves, ICollection<IFace> facesToUse, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ImprintCurves" + " Not implemented for StrideBody.");
    }

    IMultiValueDictionary<ITrimmedCurve, IEdge> IBody.ImprintCurves(IEnumerable<ITrimmedCurve> curves)
    {
        throw new NotImplementedException("InternalBody::IBody_ImprintCurves" + " Not implemented for StrideBody.");
    }

    bool IBody.ImprintWire(ISolidBody tool, double tol, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ImprintWire" + " Not implemented for StrideBody.");
    }

    bool IBody.ImprintWire(ISolidBody tool)
    {
        throw new NotImplementedException("InternalBody::IBody_ImprintWire" + " Not implemented for StrideBody.");
    }

    ICollection<IEdgePair> IBody.ImprintBody(IBodyWithFaces tool, bool imprintOnTool, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ImprintBody" + " Not implemented for StrideBody.");
    }

    ICollection<IEdgePair> IBody.ImprintFaces(ICollection<IFace> targetFaces, ICollection<IFace> toolFaces, bool imprintOnTool, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ImprintFaces" + " Not implemented for StrideBody.");
    }

    ICollection<IImprintFaceResult> IBody.ImprintFaces(ICollection<IFace> targetFaces, IBodyWithFaces toolBody, ICollection<IFace> toolFaces, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ImprintFaces" + " Not implemented for StrideBody.");
    }

    CollisionType IBody.GetCollisionType(ISolidBody toolBody)
    {
        // Delegates with identity transforms, so both bodies are compared in their own
        // coordinates.
        return (this as IBody).GetCollisionType(toolBody, Matrix.Identity, Matrix.Identity);
    }

    bool IBody.FinishChop(ICollection<IBodyIntersectionGraph> intersectionGraphs, ICollection<IFace> selectedFaces, ICollection<IEdge> selectedEdges, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_FinishChop" + " Not implemented for StrideBody.");
    }

    bool IBody.GetSliceIntersections(ISurface inputPlaneOrCyl, ref IBodyIntersectionGraph intGraph)
    {
        throw new NotImplementedException("InternalBody::IBody_GetSliceIntersections" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Always returns an empty list, meaning no intersections were found.
    /// </summary>
    ICollection<IBodyIntersectionResult> IBody.GetIntersections(Matrix targetTransform, ICollection<IFace> targetFaces, IBodyWithFaces toolBody, Matrix toolTransform, ICollection<IFace> toolFaces, double tolerance)
    {
        return new List<IBodyIntersectionResult>();
    }

    bool IBody.FixFaceNormals(ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_FixFaceNormals" + " Not implemented for StrideBody.");
    }

    void IBody.Reverse(ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_Reverse" + " Not implemented for StrideBody.");
    }

    bool IBody.DebugBody(DebugBodyOptions options, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_DebugBody" + " Not implemented for StrideBody.");
    }

    ICollection<IFace> IBody.RubberFaces
    {
        get { throw new NotImplementedException("InternalBody::RubberFaces" + "::get" + " Not implemented for StrideBody."); }
    }

    bool IBody.IsValid
    {
        get { throw new NotImplementedException("InternalBody::IsValid" + "::get" + " Not implemented for StrideBody."); }
    }

    void IBodyWithEdges.DeleteMergeableVertices(ICollection<IVertex> vertices, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBodyWithEdges_DeleteMergeableVertices" + " Not implemented for StrideBody.");
    }

    void IBodyWithEdges.DeleteMergeableVertices(ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBodyWithEdges_DeleteMergeableVertices" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Accepted and ignored, so callers that set the merge attribute on edges do not fail.
    /// </summary>
    void IBodyWithEdges.SetEdgesMergeAttribute(ICollection<IEdge> edges, bool merge)
    {
        return;
    }

    void IBodyWithEdges.SetVerticesMergeAttribute(ICollection<IVertex> vertices, bool merge)
    {
        throw new NotImplementedException("InternalBody::SetVerticesMergeAttribute" + " Not implemented for StrideBody.");
    }

    bool IBody.QueryEdgesWithBigDihedralAngle(double angTolDegrees, ref ICollection<IEdge> edges)
    {
        throw new NotImplementedException("InternalBody::IBody_QueryEdgesWithBigDihedralAngle" + " Not implemented for StrideBody.");
    }

    bool IBody.QueryEdgesWithBigGap(double gapTol, ref ICollection<IEdge> edges, ref IList<double> gaps)
    {
        throw new NotImplementedException("InternalBody::IBody_QueryEdgesWithBigGap" + " Not implemented for StrideBody.");
    }

    bool IBody.QACheckFaces(int level, ref ICollection<IFace> badFaces)
    {
        throw new NotImplementedException("InternalBody::IBody_QACheckFaces" + " Not implemented for StrideBody.");
    }

    bool IBody.QAPreciseFacetCount(ref int count)
    {
        throw new NotImplementedException("InternalBody::IBody_QAPreciseFacetCount" + " Not implemented for StrideBody.");
    }

    bool IBody.QASurfaceControlPointCount(ref int count)
    {
        throw new NotImplementedException("InternalBody::IBody_QASurfaceControlPointCount" + " Not implemented for StrideBody.");
    }

    bool IBody.QAMedianEdgeTol(ref double tolMed, ref double tolMax)
    {
        throw new NotImplementedException("InternalBody::IBody_QAMedianEdgeTol" + " Not implemented for StrideBody.");
    }

    bool IBody.QAMedianEdgeDihedralAngleDeg(ref double ang)
    {
        throw new NotImplementedException("InternalBody::IBody_QAMedianEdgeDihedralAngleDeg" + " Not implemented for StrideBody.");
    }

    bool IBody.QAVertexTolMaxAndMedian(ref double maxTol, ref double medianTol)
    {
        throw new NotImplementedException("InternalBody::IBody_QAVertexTolMaxAndMedian" + " Not implemented for StrideBody.");
    }

    Box IBody.GetExactCostlyBoundingBox(Matrix trans)
    {
        throw new NotImplementedException("InternalBody::IBody_GetExactCostlyBoundingBox" + " Not implemented for StrideBody.");
    }

    bool IBody.JournalMassProperties(string journalName)
    {
        throw new NotImplementedException("InternalBody::IBody_JournalMassProperties" + " Not implemented for StrideBody.");
    }

    IList<Triple<string, string, string>> IBody.GetMaterialProperties()
    {
        throw new NotImplementedException("InternalBody::IBody_GetMaterialProperties" + " Not implemented for StrideBody.");
    }

    void IBody.SetMaterialProperties(IList<Triple<string, string, string>> materialProperties)
    {
        throw new NotImplementedException("InternalBody::IBody_SetMaterialProperties" + " Not implemented for StrideBody.");
    }

    bool IBody.DoubleOut(ref double x)
    {
        throw new NotImplementedException("InternalBody::IBody_DoubleOut" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Intentionally does nothing, so callers that tidy topology after an edit do not fail.
    /// </summary>
    void ISolidBodyInternal.DeleteMergeableTopology(ITracker tracker)
    {
    }

    /// <summary>
    /// Throws NotPossibleException rather than NotImplementedException, so callers can tell this
    /// operation apart from the unimplemented ones.
    /// </summary>
    void ISolidBodyInternal.MirrorInPlace(IPlane plane, ITracker tracker)
    {
        throw new NotPossibleException();
    }

    ISolidBody ISolidBodyInternal.Mirror(IPlane plane, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::Mirror" + " Not implemented for StrideBody.");
    }

    void ISolidBodyInternal.Scale(NonUniformScale scale, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::Scale" + " Not implemented for StrideBody.");
    }

    Point3D ISpatial.ProjectPoint(Point3D point)
    {
        throw new NotImplementedException("InternalBody::ISpatial_ProjectPoint" + " Not implemented for StrideBody.");
    }

    #region ISolidBody Members
    Point3D ISpatial.ProjectPoint(Point3D point, ref ITopology topy)
    {
        throw new NotImplementedException("InternalBody::ISpatial_ProjectPoint" + " Not implemented for StrideBody.");
    }

    int ISolidBodyInternal.RGB
    {
        set { throw new NotImplementedException("InternalBody::RGB" + "::set" + " Not implemented for StrideBody."); }
    }

    double ISolidBodyInternal.Transparency
    {
        set { throw new NotImplementedException("InternalBody::Transparency" + "::set" + " Not implemented for StrideBody."); }
    }

    bool ISolidBodyInternal.IsManifold
    {
        get 
        { 
            ICollection<IVertex> vrts = null;
            ICollection<IEdge> edgs = null;
            edgs = new List<IEdge>();
            vrts = new List<IVertex>();
            // Passes empty collections so the query has lists to fill. The result of
            // GetNonManifoldTopology is returned as the manifold flag directly.
            return (this as IBody).GetNonManifoldTopology(ref edgs, ref vrts);
        }
    }

    /// <summary>
    /// The ModelerBehavior argument is ignored. Both overloads give the same result for the same
    /// directions.
    /// </summary>
    bool ISolidBodyInternal.TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, ref Point3D extremePoint)
    {
        return (((ISolidBodyInternal)this).TryGetExtremePoint(dir1, dir2, dir3, ref extremePoint));
    }

    /// <summary>
    /// Picks the extreme point of the whole body by asking each face for its own extreme point and
    /// keeping the best one. dir1 is the main direction. dir2 and dir3 only break ties, and only
    /// when they are non-zero. Returns false, and leaves extremePoint untouched, when dir1 is zero
    /// or when no face reports a point.
    /// </summary>
    bool ISolidBodyInternal.TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ref Point3D extremePoint)
    {
        // A zero primary direction gives every candidate a dot product of 0, so no ordering would
        // be possible. It is reported and rejected before any face is visited.
        if (dir1.IsZero)
        {
            Debug.UnexpectedCase("primary direction was zero");
            return false;
        }
        // overallExtremePoint starts undefined, so the first face that reports a point is taken as
        // it is, with no comparison.
        Point3D tempExtremePoint, overallExtremePoint = Point3D.UnDefined;
        foreach (IFace face in this.Faces)
        {
            // This value is always overwritten by the out parameter of the next call. Only its
            // type matters here.
            tempExtremePoint = new Point3D();
            // Faces that cannot give an extreme point are skipped and do not affect the result. A
            // body whose faces all fail ends with the undefined start value.
            if (face.TryGetExtremePoint(dir1, dir2, dir3, out tempExtremePoint))
            {
                if (!(overallExtremePoint.IsSet))
                {
                    overallExtremePoint = tempExtremePoint;
                }
                else
                {
                    Vector vec;
                    // vec is built from the candidate and the current best point. The sign of its
                    // dot product with each direction decides whether the candidate replaces the
                    // current best.
                    vec = new Vector(tempExtremePoint, overallExtremePoint);
                    // A positive dot product with dir1 makes the candidate win outright. For
                    // example, a dot product of 0.5 replaces the point, and -0.5 or 0 keeps the
                    // current one unless the tie-breakers below apply.
                    if (Vector.Dot(vec, dir1) > 0)
                    {
                        overallExtremePoint = tempExtremePoint;
                    }
                    else if ((!dir2.IsZero) && Vector.Dot(vec, dir1) == 0)
                    {
                        // Secondary tie-break. The candidate wins on a positive dot product with
                        // dir2. If that is also exactly 0, and dir3 is non-zero, dir3 decides the
                        // same way.
                        double temp = Vector.Dot(vec, dir2);
                        if (temp > 0)
                            overallExtremePoint = tempExtremePoint;
                        else if ((!dir3.IsZero) && (temp == 0) && (Vector.Dot(vec, dir3) > 0))
                            overallExtremePoint = tempExtremePoint;
                    }
                }
            }
        }

        // Only a point set from some face gets here as valid. When no face reported a point,
        // extremePoint is left as the caller passed it and false is returned.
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

    IAssociation<IEdge, int> ISolidBodyInternal.CreateEdgeIdentifiers()
    {
        throw new NotImplementedException("InternalBody::CreateEdgeIdentifiers" + " Not implemented for StrideBody.");
    }

    /// <summary>
    /// Returns the registered wrapper for this body's blob key. The result is null, after an
    /// unexpected-case report, if the body was never registered.
    /// </summary>
    IBody ISolidBodyInternal.Body
    {
        get { return GetWrapper((int)_blobKey); }
    }

    /// <summary>
    /// A null frame throws ArgumentNullException. Any other frame is reported as an unexpected case
    /// and returns null.
    /// </summary>
    ITopologyExtreme ISolidBodyInternal.GetExtreme(IFrame frame)
    {
        if (frame == null)
            throw new ArgumentNullException("ITopology.GetExtreme", "IFrame frame");
        Debug.UnexpectedCase();
        return null;
    }

    IModel ISolidBodyInternal.Model
    {
        get { throw new NotImplementedException("InternalBody::Model" + "::get" + " Not implemented for StrideBody."); }
    }

    string IDebugPrint.DebugToString()
    {
        throw new NotImplementedException("InternalBody::IDebugPrint_DebugToString" + " Not implemented for StrideBody.");
    }

    void IDebugPrint.DebugWrite()
    {
        throw new NotImplementedException("InternalBody::IDebugPrint_DebugWrite" + " Not implemented for StrideBody.");
    }

    bool ISpatial.ContainsPoint(Point3D point)
    {
        throw new NotImplementedException("InternalBody::ISpatial_ContainsPoint" + " Not implemented for StrideBody.");
    }

    ISolidBody IBody.SplitBeamAtPoints(Point3D[] splitPts)
    {
        throw new NotImplementedException("InternalBody::IBody_SplitBeamAtPoints" + " Not implemented for StrideBody");
    }

    ICollection<IFace> IBody.CheckForGapFaces(double clearance, Box box, Box[] faceBoxes, ProgressTrackerTask progressTask, int stepSize, ref int counter, ref int nextStep)
    {
        throw new NotImplementedException("InternalBody::IBody_CheckForGapFaces" + " Not implemented for StrideBody");
    }

    ICollection<ITrimmedCurve> IBody.IntersectCurve(ITrimmedCurve trimCurve)
    {
        throw new NotImplementedException("InternalBody::IBody_IntersectCurve" + " Not implemented for StrideBody");
    }

    ISolidBody IBody.ConvertToSpline()
    {
        throw new NotImplementedException("InternalBody::IBody_ConvertToSpline" + " Not implemented for StrideBody");
    }

    bool IBody.ReplaceEdgesWithTVertices(ICollection<IEdge> edgesToCollapse, double tolerance, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ReplaceEdgesWithTVertices" + " Not implemented for StrideBody");
    }

    bool IBody.ReduceFace(IFace face, ITracker tracker, double shapeValue, bool keepParameterization, int subDivisions)
    {
        throw new NotImplementedException("InternalBody::IBody_ReduceFace" + " Not implemented for StrideBody");
    }

    ICollection<Quadruple<IFace, Point3D[], int, int>> IBody.FindFacesToReduce(double complexity, int maxKnotNumber)
    {
        throw new NotImplementedException("InternalBody::IBody_FindFacesToReduce" + " Not implemented for StrideBody");
    }

    bool IBody.Warp(ICollection<IFace> bendFaceCopies, ICollection<IEdge> fixedEdges, ICollection<IFace> adjFaceCopies, double bendAllowance, double chordLength, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::Warp" + " Not implemented for StrideBody");
    }

    bool IBody.Warp(OblaLio.Geometry.ISurface surfaceToWarp, OblaLio.Geometry.ISurface warpVector, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::Warp" + " Not implemented for StrideBody");
    }

    bool IBody.Warp(string lawString, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::Warp" + " Not implemented for StrideBody");
    }

    ICollection<IFace> IBody.DetectSliverFaces(double tolerance)
    {
        throw new NotImplementedException("InternalBody::IBody_DetectSliverFaces" + " Not implemented for StrideBody");
    }

    bool IBody.RemoveTinyEdges(double tolerance, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_RemoveTinyEdges" + " Not implemented for StrideBody");
    }

    bool IBody.Repair(int repairLevel, double repairTolerance, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_Repair" + " Not implemented for StrideBody");
    }

    bool IBody.CheckDiscontinuities(IList<IFace> errorFaces, IList<IEdge> errorEdges)
    {
        throw new NotImplementedException("InternalBody::IBody_CheckDiscontinuities" + " Not implemented for StrideBody");
    }

    bool IBody.CheckEntities(ICollection<ITopology> entities, ModelerCheckLevel level, bool showWarnings, IList<CheckMessage> checkMessages)
    {
        throw new NotImplementedException("InternalBody::IBody_CheckEntities" + " Not implemented for StrideBody");
    }

    bool IBody.Prune(ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::Prune" + " Not implemented for StrideBody");
    }

    bool IBody.SelectivelySplit(ICollection<Pair<IFace, IFace>> facePairs, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_SelectivelyIntersect" + " Not implemented for StrideBody");
    }

    /// <summary>
    /// Marks the status as failed and returns an empty map rather than null, so callers can iterate
    /// the result without a null check.
    /// </summary>
    IDictionary<IFace, IFace> IBody.Shell(double offset, ICollection<IFace> pierceFaces, ITracker tracker, IModelerStatus status)
    {
        status.IsSuccess = false;
        return new Dictionary<IFace, IFace>();
    }

    ISolidBody IBody.IcepakEnclosure(ITracker tracker, IList<bool> iThinOptions, ref bool oWarningNeeded)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakEnclosure" + " Not implemented for StrideBody");
    }

    bool IBody.IcepakEnclosureParameters(ITracker tracker, Matrix iTransform, ref IList<bool> oOpenSides, ref IList<double> oSideThickness)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakEnclosureParameters" + " Not implemented for StrideBody");
    }

    IList<ISolidBody> IBody.IcepakSimplify(ITracker tracker, int SimplifyLevel, Matrix transform, bool cleanup, bool split, int enforceAxis, int pointsOnArc, double lengthThreshold)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakSimplify" + " Not implemented for StrideBody");
    }

    int IBody.IcepakIdentify(ITracker tracker, bool searchForExtrusionWithCurvedEdges, Matrix transform, bool allowShelledBox)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakIdentify" + " Not implemented for StrideBody");
    }

    bool IBody.IcepakFacets(ITracker tracker, int facetQuality, Matrix transform, ref int numNodes, ref IList<double> nodes, ref int numFacets, ref IList<int> facets)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakFacets" + " Not implemented for StrideBody");
    }

    IList<ISolidBody> IBody.IcepakOpening(ITracker tracker, IFace face, bool createValidIcepakBodies)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakOpening" + " Not implemented for StrideBody");
    }

    ISolidBody IBody.IcepakFan(ITracker tracker, IFace face1, IFace face2, Matrix face1BodyTransform, Matrix face2BodyTransform, ISolidBody otherBody, ref int errorCode)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakFan" + " Not implemented for StrideBody");
    }

    ISolidBody IBody.IcepakGrilleFromOpenings(ITracker tracker, IList<ISolidBody> openings, int grilleType, ref double freeAreaRatio)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakGrilleFromOpenings" + " Not implemented for StrideBody");
    }

    ISolidBody IBody.IcepakGrilleFromPolygonalSheet(ITracker tracker, IFace faceToCreateGrill, ref double freeAreaRatio)
    {
        throw new NotImplementedException("InternalBody::IBody_IcepakGrilleFromPolygonalSheet" + " Not implemented for StrideBody");
    }

    void ISolidBodyInternal.ConvertToSheet()
    {
        throw new NotImplementedException("InternalBody::IBody_ConvertToSheet" + " Not implemented for StrideBody");
    }

    bool IBody.CoverByAdvanced(IDictionary<IEdge, bool> loopEdgesWithTangEnforcement, bool isTangent, IList<Pair<ITrimmedCurve,bool>> guideCurves, ITracker bodyTracker, ref string message)
    {
        throw new NotImplementedException("InternalBody::IBody_CoverByAdvanced" + " Not implemented for StrideBody");
    }

    bool IBody.AssignGhostSurfaces(IMultiValueDictionary<IFace, FilletGhost> allFacesEdgesToOwnedGhosts)
    {
        throw new NotImplementedException("InternalBody::IBody_AssignGhostSurfaces" + " Not implemented for StrideBody");
    }

    bool IBody.SewNonManifold(ICollection<ISolidBody> tools, double gapWidth, ITracker tracker, IProgressTrackerTask progressTask)
    {
        throw new NotImplementedException("InternalBody::IBody_SewNonManifold" + " Not implemented for StrideBody");
    }

    bool IBody.SewApply(ISewHandle handle, bool doClean, ITracker tracker, IProgressTrackerTask progressTask)
    {
        throw new NotImplementedException("InternalBody::IBody_SewApply" + " Not implemented for StrideBody");
    }

    bool IBody.Sew(ICollection<ISolidBody> tools, double gapWidth, bool allowNonManifold, ITracker tracker, IProgressTrackerTask progressTask)
    {
        throw new NotImplementedException("InternalBody::IBody_Sew" + " Not implemented for StrideBody");
    }

    bool IBody.SewNew(ICollection<ISolidBody> tools, double gapWidth, bool allowNonManifold, ITracker tracker, IProgressTrackerTask progressTask)
    {
        throw new NotImplementedException("InternalBody::IBody_SewNew" + " Not implemented for StrideBody");
    }

    ISewHandle IBody.SewInit(ICollection<ISolidBody> tools, double gapWidth, bool allowNonManifold, bool doPreview, ITracker tracker, IProgressTrackerTask progressTask)
    {
        throw new NotImplementedException("InternalBody::IBody_SewInit" + " Not implemented for StrideBody");
    }

    bool IBody.ProjectAndImprintWireBody(IBody wireToProject, ref IList<IEdge> newEdges, ITracker tracker, double tolerance)
    {
        throw new NotImplementedException("InternalBody::IBody_ProjectAndImprintWireBody" + " Not implemented for StrideBody");
    }

    bool IBody.ProjectAndImprintWireBody(IBody wireToProject, ref IList<IEdge> newEdges, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ProjectAndImprintWireBody" + " Not implemented for StrideBody");
    }

    bool IBody.ReplaceFacesWithSheet(ICollection<IFace> faces, ISolidBody sheet, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_ReplaceFacesWithSheet" + " Not implemented for StrideBody");
    }    

    ISolidBody IBody.RemoveFaces(ICollection<IFace> faces, HealAction parentHealAction, HealAction childHealAction)
    {
        throw new NotImplementedException("InternalBody::IBody_RemoveFaces" + " Not implemented for StrideBody");
    }

    bool IBody.UncoverFaces(ICollection<IFace> faces)
    {
        throw new NotImplementedException("InternalBody::IBody_UncoverFaces" + " Not implemented for StrideBody");
    }

    bool IBody.HasIntersections(IBody iOtherBody, double tol)
    {
        throw new NotImplementedException("InternalBody::IBody_HasIntersections" + " Not implemented for StrideBody");
    }

    bool IBody.FormsBaffle(IBody surface, Matrix transform, Matrix surfaceTransform, double tol)
    {
        throw new NotImplementedException("InternalBody::IBody_FormsBaffle" + " Not implemented for StrideBody");
    }

    ICollection<ISolidBody> IBody.CopyFaces2(ICollection<IFace> faces, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_CopyFaces2" + " Not implemented for StrideBody");
    }

    ISolidBody IBody.CopyFacesIntoNewBody(ICollection<IFace> faces)
    {
        throw new NotImplementedException("InternalBody::IBody_CopyFacesIntoNewBody" + " Not implemented for StrideBody");
    }

    bool IBody.SeparateEachFace(ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_SeparateEachFace" + " Not implemented for StrideBody");
    }

    ISolidBody IBody.SeparateFaces(ICollection<IFace> faces, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_SeparateFaces" + " Not implemented for StrideBody");
    }

    bool IBody.SnapTangnet(IFace face1, IFace face2, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_SnapTangent" + " Not implemented for StrideBody");
    }

    bool IBody.DeformableMovePoint(ICollection<IFace> affectedFaces, IFace pointFace, Point3D point, Point3D targetPoint, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_DeformableMovePoint" + " Not implemented for StrideBody");
    }

    bool IBody.DeformableReplaceEdge(IEdge edge, ITrimmedCurve target, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_DeformableReplaceEdge" + " Not implemented for StrideBody");
    }

    bool IBody.Glue(ISolidBody tool, ICollection<IFace> toolFaces, ICollection<IFace> targetFaces, ITracker tracker, IModelerStatus modelerStatus)
    {
        throw new NotImplementedException("InternalBody::IBody_Glue" + " Not implemented for StrideBody");
    }

    bool IBody.CombineDisjoint(ICollection<ISolidBody> tools, bool keepTargetFirst, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_CombineDisjoint" + " Not implemented for StrideBody");
    }

    bool IBody.DeletePieces(ICollection<IFace> seedFaces, ITracker tracker)
    {
        throw new NotImplementedException("InternalBody::IBody_DeletePieces" + " Not implemented for StrideBody");
    }

    /// <summary>
    /// Always returns an empty list, so no separate pieces are reported.
    /// </summary>
    ICollection<ISolidBody> IBody.SeparateDisjoint(bool rearrangeLumps)
    {
        return new List<ISolidBody>();
    }

    bool IBody.Fuse(ICollection<ISolidBody> tools, bool allowNonManifold, bool allowDisjoint, bool mergeImprinted, ITracker tracker, ref bool wouldBeNonManifold, IModelerStatus modelerStatus)
    {
        throw new NotImplementedException("InternalBody::IBody_Fuse" + " Not implemented for StrideBody");
    }

    bool IBody.Fuse(ICollection<ISolidBody> tools, bool allowNonManifold, bool allowDisjoint, bool mergeImprinted, ITracker tracker, IModelerStatus modelerStatus)
    {
        throw new NotImplementedException("InternalBody::IBody_Fuse" + " Not implemented for StrideBody");
    }

    bool IBody.Merge(ICollection<ISolidBody> tools, MergeBodiesOptions mergeOptions, ITracker tracker, IModelerStatus modelerStatus, ref BooleanFailureInfo info)
    {
        throw new NotImplementedException("InternalBody::IBody_Merge" + " Not implemented for StrideBody");
    }

    bool IBody.Merge(ICollection<ISolidBody> tools, MergeBodiesOptions mergeOptions, ITracker tracker, IModelerStatus modelerStatus)
    {
        throw new NotImplementedException("InternalBody::IBody_Merge" + " Not implemented for StrideBody");
    }

    ICollection<ISolidBody> IBody.SeparateManifold(SeparateOptions options)
    {
        throw new NotImplementedException("InternalBody::IBody_SeparateManifold" + " Not implemented for StrideBody");
    }

    bool IBody.AnyRubberTopology(ICollection<ITopology> topology)
    {
        throw new NotImplementedException("InternalBody::IBody_AnyRubberTopology" + " Not implemented for InternalBody");
    }

    /// <summary>
    /// Both Boolean overloads return false without touching the status or the failure info.
    /// </summary>
    bool IBody.Boolean(ISolidBody tool, BooleanOperation operation, BooleanOptions options, ITracker tracker, IModelerStatus status)
    {
        return false;
    }

    bool IBody.Boolean(ISolidBody tool, BooleanOperation operation, BooleanOptions options, ITracker tracker, IModelerStatus status, ref BooleanFailureInfo failType)
    {
        return false;
    }

    /// <summary>
    /// Always reports a single region.
    /// </summary>
    int ISolidBodyInternal.RegionCount
    {
        get { return 1; }
    }

    /// <summary>
    /// The attribute lets corrupted-state exceptions raised during disposal reach this method's
    /// handlers instead of bypassing them.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool isManaged)
    {
        // The managed path is taken from Dispose(). The other branch is for finalizer-driven
        // calls.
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
                // Placed in the finally block so finalization is suppressed even if the cleanup in
                // the try block throws.
                System.GC.SuppressFinalize(this);
            }
        }
    }

    /// <summary>
    /// Calls Dispose(true) and then suppresses finalization, so the finalizer does not run cleanup
    /// a second time after an explicit Dispose.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
};
