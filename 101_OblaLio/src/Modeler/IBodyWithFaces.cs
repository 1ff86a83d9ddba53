using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  /// <summary>
  /// The face-level body contract, covering booleans, imprinting, repair, offsets, blends and
  /// rendering.
  /// </summary>
  public interface IBodyWithFacesInternal : IBodyWithEdgesInternal
  {
    ICollection<IShell> Shells { get; }

    ICollection<IFace> Faces { get; }

    /// <summary>
    /// Returns only the faces within the box.
    /// </summary>
    ICollection<IFace> GetFaces(Box box);

    /// <summary>
    /// Get faces "near" the seedFace that are in the given box. Near means that the given faces have a spatial intersection to 
    /// the seed face and they don't share any edges with it.
    /// </summary>
    ICollection<IFace> GetNonAdjacentFaces(IFace seedFace, Box box);

    /// <summary>
    /// Assigns an integer identifier to each face, matching the edge identifier scheme.
    /// </summary>
    IAssociation<IFace, int> CreateFaceIdentifiers();

    /// <summary>
    /// Options select which debug checks are run; changes go to the tracker.
    /// </summary>
    bool DebugBody(DebugBodyOptions options, ITracker tracker);

    /// <summary>
    /// True when the faces enclose a volume with no laminar edges.
    /// </summary>
    bool IsClosedBody { get; }

    /// <summary>
    /// Reverses face orientation, turning the body inside out; the tracker records the changed
    /// faces.
    /// </summary>
    void Reverse(ITracker tracker = null);

    /// <summary>
    /// Returns false when the normals could not be made consistent.
    /// </summary>
    bool FixFaceNormals(ITracker tracker);

    /// <summary>
    /// Each body is placed with its own matrix; a tolerance of 0.0 uses the default tolerance.
    /// </summary>
    ICollection<IBodyIntersectionResult> GetIntersections(Matrix targetTransform, ICollection<IFace> targetFaces, IBodyWithFaces toolBody,
      Matrix toolTransform, ICollection<IFace> toolFaces, double tolerance = 0.0);

    /// <summary>
    /// Intersects a body with a plane or or cylinder.  Takes the intersection result and build a IBodyIntersectionGraph.  This graph is needed
    /// to determine what entities get hit by future operations.  The intersection graph can be used to determine what faces and edges a plane or cyl 
    /// will cut with FinsishChop after the below Delete operation will happen. There is no guarantee that the entities you get back from the intersections
    /// slices are as you expect, but if so, you can then glue them (not that they are glueable in the case of plane/cyl intersection) and treat them like one
    /// entity.  In this case, the FinishChop would remove them through a special operation called gluing.
    ///       
    ///  ISurface slicePlaneOrCyl = IPlane or ICylindricalSurface;
    ///  GetSliceIntersections intGraph = targetBody.GetSliceIntersections(surface);
    ///  DeleteFaces ();
    ///  FinishChop();
    ///  
    /// </summary>
    /// <param name="slicePlaneOrCyl"> the plane or cylinder, very important that each face of this plane or cyl intersect with the body so Boolean either works or fails</param>
    /// <param name="intGraph">the graph used for mapping </param>
    bool GetSliceIntersections(ISurface slicePlaneOrCyl, out IBodyIntersectionGraph intGraph);

    /// <summary>
    /// Call after GetSliceIntersections and DeleteFaces, passing the graphs that call returned; the
    /// selected faces and edges are the entities to remove.
    /// </summary>
    bool FinishChop(ICollection<IBodyIntersectionGraph> intersectionGraphs, ICollection<IFace> selectedFaces, ICollection<IEdge> selectedEdges,
      ITracker tracker);

    /// <summary>
    /// This body is the target; the collision type is relative to it.
    /// </summary>
    CollisionType GetCollisionType(ISolidBody toolBody);

    /// <summary>
    /// Places both bodies with their matrices before testing.
    /// </summary>
    CollisionType GetCollisionType(ISolidBody toolBody, Matrix transform,
      Matrix toolTransform);

    /// <summary>
    /// Imprints the tool faces onto the target faces and returns one result per imprinted face.
    /// </summary>
    ICollection<IImprintFaceResult> ImprintFaces(ICollection<IFace> targetFaces,
      IBodyWithFaces toolBody, ICollection<IFace> toolFaces = null, ITracker tracker = null);

    /// <summary>
    /// This method calls ImprintFaces, which requires a tool body. This method is mainly for two way imprinting of curves (like in
    /// a sketcher) where it is fine and even desired to only worry about imprinting the faces on the body in. This method is faster
    /// in this case.
    /// </summary>
    bool ImprintBodies(IBodyWithFaces toolBody, ITracker tracker);

    /// <summary>
    /// Obsolete and not implemented for ACIS; use the overload that takes a tool body.
    /// </summary>
    [System.Obsolete("Not implemented for ACIS. Use other form of ImprintFaces instead.")]
    ICollection<IEdgePair> ImprintFaces(ICollection<IFace> targetFaces, ICollection<IFace> toolFaces, bool imprintOnTool, ITracker tracker);

    /// <summary>
    /// Obsolete and not implemented for ACIS; use GetIntersections or ImprintFaces instead.
    /// </summary>
    [System.Obsolete("Not implemented for ACIS. Use GetIntersections or ImprintFaces instead.")]
    ICollection<IEdgePair> ImprintBody(IBodyWithFaces tool, bool imprintOnTool, ITracker tracker);

    /// <summary>
    /// Imprints a wire body; the overload taking a tolerance also reports changes to the tracker.
    /// </summary>
    bool ImprintWire(ISolidBody tool);

    bool ImprintWire(ISolidBody tool,
      double tol,
      ITracker tracker);

    /// <summary>
    /// Maps each input curve to the edges it created; a single curve can give several edges.
    /// </summary>
    IMultiValueDictionary<ITrimmedCurve, IEdge>
      ImprintCurves(IEnumerable<ITrimmedCurve> curves);

    /// <summary>
    /// Restricts imprinting to facesToUse and reports changes to the tracker.
    /// </summary>
    IMultiValueDictionary<ITrimmedCurve, IEdge> ImprintCurves(IEnumerable<ITrimmedCurve> curves,
      ICollection<IFace> facesToUse, ITracker tracker);

    /// <summary>
    /// Also reports progress to the given task.
    /// </summary>
    IMultiValueDictionary<ITrimmedCurve, IEdge> ImprintCurves(IEnumerable<ITrimmedCurve> curves,
      ICollection<IFace> facesToUse, ITracker tracker, IProgressTrackerTask progressTracker);

    /// <summary>
    /// Returns the imprinted form of the curves without changing the body.
    /// </summary>
    ICollection<ITrimmedCurve> GetImprintedCurves(IEnumerable<ITrimmedCurve> curves,
      ICollection<IFace> facesToUse);

    /// <summary>
    /// Removes the faces, and the status reports failures.
    /// </summary>
    bool DeleteFaces(ICollection<IFace> faces, ITracker tracker = null, IModelerStatus status = null);

    /// <summary>
    /// Covers a laminar loop with fillSheet and returns the new faces; tryRemoveLoop asks for
    /// removal of the loop.
    /// </summary>
    ICollection<IFace> CapOpening(ICollection<IEdge> laminarEdgeLoop,
      ISolidBody fillSheet, bool tryRemoveLoop, ITracker tracker);

    /// <summary>
    /// Caps the opening within the box and returns false on failure.
    /// </summary>
    bool CapOpening(ICollection<IEdge> laminarEdgeLoop,
      ITracker tracker, Box box);

    /// <summary>
    /// useCoverOnFailure falls back to a cover surface when the normal cap fails.
    /// </summary>
    bool CapOpening(ICollection<IEdge> laminarEdgeLoop,
      ITracker tracker, Box box, bool useCoverOnFailure);

    /// <summary>
    /// Tightens the edge tolerances on the given edges.
    /// </summary>
    bool TightenEdges(ICollection<IEdge> edges);

    /// <summary>
    /// Obsolete and not implemented for ACIS.
    /// </summary>
    [System.Obsolete("Not implemented for ACIS.")]
    ICollection<IFace> RubberFaces { get; }

    /// <summary>
    /// Obsolete and not implemented for ACIS.
    /// </summary>
    [System.Obsolete("Not implemented for ACIS.")]
    bool ProjectCurve(ITrimmedCurve curve,
      double accuracy, ITracker tracker);

    /// <summary>
    /// Deletes only those edges of the given set that can be merged.
    /// </summary>
    void DeleteMergeableEdges(ICollection<IEdge> edges, ITracker tracker = null);

    /// <summary>
    /// Picks along a ray within maxDist; UV parameters are filled in only when needUV is true.
    /// </summary>
    IList<ISelectedGeometry> SelectGeometry(ILine ray,
      ICollection<IFace> faces, double maxDist, bool needUV = false);

    /// <summary>
    /// One result list per ray origin; a null faces argument means all faces, and maxDist -1.0
    /// means no distance limit.
    /// </summary>
    IList<IList<ISelectedGeometry>> SelectGeometry(Direction rayDirection, double rayRadius,
        ICollection<Point3D> rayOrigins, 
        ICollection<IFace> faces = null, 
        bool tightTolerance = false, double maxDist = -1.0, bool needUV = false);

    /// <summary>
    /// Returns true when the ray selects any of the faces within maxDist.
    /// </summary>
    bool IsGeometrySelected(ILine ray, ICollection<IFace> faces,
      double maxDist);

    /// <summary>
    /// Sews edges that lie within tol; combineFirst combines the bodies before sewing.
    /// </summary>
    bool SewEdges(ICollection<IEdge> edges,
      double tol, ITracker tracker, bool combineFirst, bool runMultiThreaded = false, bool removeSplitVertices = false);

    /// <summary>
    /// Sews the explicit pairs rather than searching for matches.
    /// </summary>
    bool SewEdges(ICollection<KeyValuePair<IEdge, IEdge>> edgepairs,
      double tol, ITracker tracker, bool combineFirst, bool runMultiThreaded = false, bool removeSplitVertices = false);

    /// <remarks>
    ///  Each loop is a chain of edges from a face. 
    ///  Outer loops are ordered counterclockwise, 
    ///  inner loops are ordered clockwise. 
    /// </remarks>
    ICollection<IList<IEdge>> GetLaminarEdgeChains();

    /// <summary>
    /// Laminar edges without chain order; use GetLaminarEdgeChains when loop order matters.
    /// </summary>
    ICollection<IEdge> GetLaminarEdges();

    /// <summary>
    /// Each inner collection is one group of faces.
    /// </summary>
    ICollection<ICollection<IFace>> GetInnerFaces();

    /// <summary>
    /// Extends sheet edges by distance; new edges go into outEdges when it is given.
    /// </summary>
    bool Extend(ICollection<IEdge> edges, double distance, ICollection<IEdge> outEdges = null, ITracker tracker = null);

    /// <summary>
    /// Same as the overload above, with sheet extend options.
    /// </summary>
    bool Extend(ICollection<IEdge> edges, double distance, SheetExtendOptions options, ICollection<IEdge> outEdges = null, ITracker tracker = null);

    /// <summary>
    /// Extends the loops until they pass the box; the new planar faces are returned through the out
    /// parameter.
    /// </summary>
    bool ExtendEdgesUpToBox(
      ICollection<IList<IEdge>> laminarLoops, Box pastBox,
      ITracker tracker, out ICollection<IFace> newPlanarFaces);

    /// <summary>
    /// Extends each laminar loop by extendDistance, applying the given options.
    /// </summary>
    bool ExtendLaminarLoops(
      ICollection<IList<IEdge>> laminarLoops, double extendDistance,
      SheetExtendOptions extendOptions,
      ITracker tracker);

    /// <summary>
    /// Joins the two loops into one, reporting changes to the tracker.
    /// </summary>
    bool CombineLaminarLoops(
      IList<IEdge> loopOne, IList<IEdge> loopTwo, ITracker tracker);

    /// <summary>
    /// Results are returned through the out parameter.
    /// </summary>
    bool SimplifyFaceSurface(IFace targetFace,
      SimplifySurfaceOptions simpOptions,
      out SimplifySurfaceResults simpResults);

    /// <summary>
    /// The options choose the replacement surface.
    /// </summary>
    bool ReplaceFaceSurface(IFace targetFace, ReplaceFaceOptions options, ITracker tracker);

    /// <summary>
    /// Simplifies within tol and reports the changes to the tracker.
    /// </summary>
    bool SimplifyFaceSurfaceModeler(IFace targetFace, ITracker tracker, double tol);

    bool MakeFaceNormalConsistentWithSurface();

    /// <summary>
    /// The face, edge and vertex geometries are applied together, guided by the hints and repaired
    /// as the options say.
    /// </summary>
    bool ReplaceFaceGeometry(ICollection<IFaceGeometry> faceGeometries, ICollection<IEdgeGeometry> edgeGeometries = null, ICollection<IVertexGeometry> vertexGeometries = null, ReplaceGeometryHints hints = null, RepairOptions repairOptions = null, ITracker tracker = null, IModelerStatus status = null);

    /// <summary>
    /// Replaces only edge geometry.
    /// </summary>
    bool ReplaceEdgeGeometry(ICollection<IEdgeGeometry> edgeGeometries, ITracker tracker);

    /// <summary>
    /// Moves only the given faces by the matrix, then repairs as transformOptions says.
    /// </summary>
    bool TransformFaces(ICollection<IFace> facesToTransform, Matrix matrix, RepairOptions transformOptions, ITracker tracker, IModelerStatus status);

    /// <summary>
    /// laminarLoopConcavities runs parallel to laminarLoops; the resulting loops are added to
    /// resultLaminarLoops.
    /// </summary>
    bool ExtendEdgesUptoBody(
      ICollection<IList<IEdge>> laminarLoops,
      ICollection<bool> laminarLoopConcavities,
      ExtendFacesetType extendType,
      IList<ICollection<IEdge>> resultLaminarLoops,
      ITracker tracker);

    /// <summary>
    /// The heal action decides how the gap left by the faces is closed.
    /// </summary>
    bool DeleteFaces(ICollection<IFace> faces,
      HealAction healAction, ITracker tracker, IModelerStatus status = null);

    /// <summary>
    /// Deletes those of the given faces that are thinner than tolerance.
    /// </summary>
    bool DeleteSliverFaces(ICollection<IFace> faces, double tolerance,
      ITracker tracker, IModelerStatus status);

    /// <summary>
    /// Maps each removed fillet to its cap edges; unmanaged edges and fail-safe entities are
    /// reported through the out parameters.
    /// </summary>
    IMultiValueDictionary<IFace, IEdge> DeleteFilletFaces(ICollection<IFace> fillets,
      RemoveFilletOptions rfo,
      ITracker tracker, IModelerStatus status, out ICollection<IEdge> unmanagedEdges, bool doFailSafe, out ICollection<ITopology> failSafeEntities);

    /// <summary>
    /// Takes cap information supplied by the caller instead of producing it.
    /// </summary>
    IMultiValueDictionary<IFace, IEdge> DeleteFilletFaces2(ICollection<IFace> fillets,
      RemoveFilletOptions rfo,
      ITracker tracker, IModelerStatus status, IMultiValueDictionary<IFace, IEdge> capInfo);

    /// <summary>
    /// Returns false when the faces cannot enclose a solid.
    /// </summary>
    bool MakeSolidFromFaces(ICollection<IFace> faceList,
      ITracker tracker);

    /// <summary>
    /// seedForward picks the side of the seed face; fixFaceSideUse corrects side use while
    /// enclosing.
    /// </summary>
    BodyVolume FaceEncloseVolume(IFace seedFace, bool seedForward,
      bool fixFaceSideUse);

    /// <summary>
    /// Repairs only the given faces.
    /// </summary>
    bool RepairSelfIntersections(ICollection<IFace> faces, ITracker tracker);

    /// <summary>
    /// Offsets by thickening; failures are reported through status, since there is no return value.
    /// </summary>
    void OffsetByThicken(double distance, ITracker tracker, IModelerStatus status);

    /// <summary>
    /// Offsets every face by the same signed amount.
    /// </summary>
    bool Offset(double offset,
      bool allowNonManifold, ITracker tracker = null, IModelerStatus status = null);

    /// <summary>
    /// Each face gets its own offset; doRBI is passed on to the offset.
    /// </summary>
    bool OffsetFaces(ICollection<KeyValuePair<IFace, double>> faceOffsets,
       bool allowNonManifold, bool doRBI, ITracker tracker, IModelerStatus status);

    /// <summary>
    /// Tapers the faces about the parting plane by taperAngle.
    /// </summary>
    bool TaperFaces(ICollection<IFace> faces, IPlane partingPlane, double taperAngle, ITracker tracker);

    /// <summary>
    /// Each face is tapered about its paired edge.
    /// </summary>
    bool EdgeTaperFaces(ICollection<KeyValuePair<IFace, IEdge>> faceEdges, Direction taperDirection, double taperAngle, ITracker tracker);

    /// <summary>
    /// Tapers along the shadow outline seen from taperDirection.
    /// </summary>
    bool ShadowTaperFaces(ICollection<IFace> faces, Direction taperDirection, double taperAngle, ITracker tracker);

    /// <summary>
    /// bothSides thickens in both directions; the result and face-face checks are on by default.
    /// </summary>
    bool Thicken(double distance, bool bothSides, ITracker tracker = null, IModelerStatus status = null, bool checkRemoteFaceFaceIntersections = true, bool checkResult = true);

    /// <summary>
    /// Null options, tracker and status are all allowed; errorInfo receives failure details when
    /// given.
    /// </summary>
    bool Thicken(double distance, ThickenOptions options = null, ITracker tracker = null, IModelerStatus status = null, ThickenErrorInfo errorInfo = null);

    /// <summary>
    /// A null visibility value leaves visibility unset.
    /// </summary>
    IWireRendering GetWireRendering(
      RenderingMode renderingMode,
      Matrix transform,
      Visibility? visibility);

    /// <summary>
    /// Facets only the given faces.
    /// </summary>
    IBodyRendering GetFacetRendering(ICollection<IFace> faces, TessellationInfo tessellationInfo);

    /// <summary>
    /// Uses the per-face tessellation when given, and the body setting for all other faces.
    /// </summary>
    IBodyRendering GetFacetRendering(TessellationInfo bodyTessInfo,
      IEnumerable<KeyValuePair<IFace, TessellationInfo>> tessellationInfo);

    /// <summary>
    /// This creates body/face rendering with text drawing happening instead of just the default (body) reendering.
    /// This is an optional to speed up native drawing.
    /// </summary>
    /// <param name="faceToText"> map of face -> list of LIST of ISolidBody's the outer lits are the group per face, the text inside is golfed </param>
    /// <param name="creases">map of face -> Pair(isMLS, List: or untrimmed or discrete ICurve creases) </param>
    /// <param name="tessellationInfo">the tesslation info </param>
    IBodyRendering GetFacetRenderingWithText(IEnumerable<KeyValuePair<IFace, IList<IList<ISolidBody>>>> faceToText,
      Dictionary<IFace, Pair<bool, ICollection<ITrimmedCurve>>> creases,
      TessellationInfo tessellationInfo);

    /// <summary>
    /// Repairs only the given edges.
    /// </summary>
    void RepairEdges(ICollection<IEdge> edges);

    /// <summary>
    /// Writes the mesh into fb and returns false on failure.
    /// </summary>
    bool GetGlobalMesh(IFacetBody fb, TessellationInfo tessellationInfo);

    /// <summary>
    /// Repairs only the fins of the given faces.
    /// </summary>
    bool RepairFins(ICollection<IFace> faces, ITracker tracker);
    bool SimplifyEdgeCurves(ITracker tracker);

    /// <summary>
    /// Returns false when the edges cannot be removed.
    /// </summary>
    bool DeleteEdges(ICollection<IEdge> edges, ITracker tracker);

    /// <summary>
    /// Returns one result per blended edge, pairing the edge with its new face.
    /// </summary>
    ICollection<IBlendedEdge> BlendEdges(ICollection<IBlendDetails> details, ITracker tracker);

    /// <summary>
    /// Uses a single radius for all edges with vertex blending.
    /// </summary>
    ICollection<IBlendedEdge> VertexBlendEdges(ICollection<IEdge> edges, double radius, ITracker tracker);

    /// <summary>
    /// Chamfers use the distances held in the details.
    /// </summary>
    ICollection<IBlendedEdge> ChamferEdges(ICollection<IBlendDetails> details, ITracker tracker);

    /// <remarks>
    /// On torid faces we only support the help point method
    /// the convexity and the lists of 3 faces are all only used when the help point is not 
    /// provided.  In the case that the two sets of three faces have shared faces the code
    /// adds additional code to avoid breaking the topology
    /// </remarks>
    ICollection<IFace> BlendFaces(ICollection<IFace> supports1, ICollection<IFace> supports2,
    double radius, EdgeConvexity convexity,
    Point3D? helpPos, ITracker tracker);

    /// <summary>
    /// helpPnt may be null; the entities may be faces or edges.
    /// </summary>
    ICollection<IFace> ApplyEntityEntityBlend(
      ITopology ent1, ITopology ent2, double radius,
      Point3D? helpPnt,
      ITracker tracker);


    /// <summary>
    /// Returns the loop that the edges form when it is an inner loop.
    /// </summary>
    ILoop EdgeListIsInnerLoop(ICollection<IEdge> edges);

    /// <summary>
    /// facesSense runs parallel to facesList, one sense per face.
    /// </summary>
    bool FacesContainPoint(Point3D point,
      IList<IFace> facesList, IList<int> facesSense);

    /// <summary>
    /// Returns false when the tolerances cannot be set.
    /// </summary>
    bool Tolerize(ITracker tracker);

    bool MoveSeams(ITracker tracker);

    /// <summary>
    /// The result has one face list per transform; seedIndex picks the source transform.
    /// </summary>
    IList<IList<IFace>> PatternFaces(
      IList<IFace> faces, IList<Matrix> transforms,
      int seedIndex, ITracker tracker);
    /// <summary>
    /// bPatternFacesConnected treats the faces as one connected set.
    /// </summary>
    IList<IList<IFace>> PatternFaces(IList<IFace> faces, IList<Matrix> transforms, int seedIndex, bool bPatternFacesConnected, ITracker tracker);
    /// <summary>
    /// Sets the value for each face in the dictionary under the given attribute name.
    /// </summary>
    bool SetFaceAttributes(AttributeType type, IDictionary<IFace, string> faceToValue);
  }

  /// <summary>
  /// Public body type that has faces, edges and vertices.
  /// </summary>
  public interface IBodyWithFaces : IBodyWithEdges, IBodyWithFacesInternal
  {
  }

  #region Enums

  /// <summary>
  /// Unknown is zero and is the default.
  /// </summary>
  public enum ExtendFacesetType
  {
    Unknown,

    Protrusion,

    Depression,
    Complicate,
  }

  #endregion
}
