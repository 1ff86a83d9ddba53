using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// The interface to a modeler instance
    /// </summary>
    public interface IModeler : IUndoable, IModelerBase, ILockableUndoable, ISketchModeler, IFacetModeler
    {
        /// <summary>
        /// The number of threads this modeler is configured to use, when it can. For example, when 
        /// rebuilding a part to geometry, or performing other potentially parallelized operations
        /// on multiple bodies.
        /// </summary>
        int ThreadCount { get; }

        /// <summary>
        /// The model's partition, which can only be set when the model is empty.
        /// </summary>
        Partition Partition { get; set; }

        /// <summary>
        /// Returns true if the current thread has locked this modeler
        /// </summary>
        bool IsLockedInThisThread { get; }

        /// <summary>
        /// The settings for this modeler. Note that many settings don't take effect until the body is rebuilt.
        /// </summary>
        IModelerSettings Settings { get; }

        /// <summary>
        /// Creates a new <see cref="IModel"/> for this modeler
        /// </summary>
        IModel CreateModel();

        /// <summary>
        /// [Obsolete] No longer used for tracking model changes
        /// </summary>
        [System.Obsolete("No longer supported, and neither is IModelObject.IsCreated.", true)]
        int CurrentTimestamp { get; }

        /// <summary>
        /// The modeler implementation
        /// </summary>
        ModelerImplementation Type { get; }

        /// <summary>
        /// The modeler version
        /// </summary>
        IModelerVersion Version { get; }

        /// <summary>
        /// The subclass of <see cref="ISolidBody"/> that this modeler creates (when it creates
        /// solid bodies)
        /// </summary>
        System.Type SolidBodyType { get; }

        /// <summary>
        /// Returns true if <see cref="IFacetModeler.ModelerBodyDeletedEvent"/> is supported on
        /// this modeler
        /// </summary>
        bool ModelerBodyDeletedEventSupported { get; }

        /// <summary>
        /// Intersects a surface and a trimmed curve
        /// </summary>
        /// <param name="surface">surface to be intersected</param>
        /// <param name="curve">curve to be intersected</param>
        /// <returns>the intersection points</returns>
        ICollection<ISurfaceCurveIntPoint> Intersect(ISurface surface, ITrimmedCurve curve);

        /// <summary>
        /// Intersects a face and a trimmed curve
        /// </summary>
        /// <param name="face">face to be intersected</param>
        /// <param name="curve">curve to be intersected</param>
        /// <returns>the intersection points</returns>
        ICollection<ISurfaceCurveIntPoint> Intersect(IFace face, ITrimmedCurve curve);

        /// <summary>
        /// Intersects a body and a trimmed curve
        /// </summary>
        /// <param name="body">body to be intersected</param>
        /// <param name="curve">curve to be intersected</param>
        /// <param name="intersections">Collection of pairs of the face and the intersection point on it</param>
        void Intersect(IBody body, ITrimmedCurve curve, out ICollection<Pair<IFace, ISurfaceCurveIntPoint>> intersections);

        /// <summary>
        /// Intersects two surfaces
        /// </summary>
        /// <param name="surf1">first surface to intersect</param>
        /// <param name="surf2">second surface to intersect</param>
        ISurfaceSurfaceIntersection Intersect(ISurface surf1, ISurface surf2);

        /// <summary>
        /// Finds if a curve is contained in a surface
        /// </summary>
        /// <param name="surface">do the test against the surface</param>
        /// <param name="curve">do the test against the curve passed in</param>
        /// <param name="partialOk">if the partial of the curve is contained in the surface, is that OK</param>
        /// <returns>true if the curve is contained in the surface; false otherwise</returns>
        bool ContainsCurve(ISurface surface, ITrimmedCurve curve, bool partialOk);

        /// <summary>
        /// Offsets the loops seeded by the given edges within a face
        /// </summary>
        /// <param name="seedEdges">edges to seed the loops</param>
        /// <param name="offset">offset distance</param>
        /// <param name="offsetGapMode">option for choosing what to do with gaps (for example, extend edges or not)</param>
        /// <param name="face">the face in which to offset the loops</param>
        /// <returns>the offset loop expressed as a collection of curves</returns>
        IList<ITrimmedCurve> OffsetLoops(ICollection<IEdge> seedEdges, double offset, OffsetCurveGapType offsetGapMode, IFace face);

        /// <summary>
        /// Offsets a curve in a plane
        /// </summary>
        /// <param name="trimmedCurve">the trimmed curve to be offset</param>
        /// <param name="offset">the offset distance</param>
        /// <param name="section">the plane to offset the curve in</param>
        /// <returns>the offset curves</returns>
        IList<ITrimmedCurve> OffsetCurve(ITrimmedCurve trimmedCurve, double offset, IPlane section);

        /// <summary>
        /// Creates an evenly spaced polyline along the given curves
        /// </summary>
        /// <param name="trimmedCurves">the list of curves to convert into a polyline</param>
        /// <param name="dist">the distance for the evenly spaced polyline</param>
        /// <returns>the points of the polyline</returns>
        Point3D[] CreateEvenlySpacedPolyline(IList<ITrimmedCurve> trimmedCurves, double dist);

        /// <summary>
        /// Offsets the given edges on a face
        /// </summary>
        /// <param name="edges">edges that you'd like to obtain the offset curves from</param>
        /// <param name="face">the face on which the call is made</param>
        /// <param name="offset">offset distance</param>
        ICollection<ITrimmedCurve> OffsetEdgesOnFace(ICollection<IEdge> edges, IFace face, double offset);

        /// <summary>
        /// Create modeler helix Curve
        /// </summary>
        /// <param name="axisStart">one end point on helix axis</param>
        /// <param name="axisEnd">the other end point on helix axis</param>
        /// <param name="startPos">the start position of the helix</param>
        /// <param name="helixRadius">radius to axis</param>
        /// <param name="helixPitch">axial distance of one full turn of helix</param>
        /// <param name="taperAngle">taper angle in radian</param>
        /// <param name="rightHanded">true for right handedness</param>
        /// <param name="startParam">one valid parameter on helix</param>
        /// <param name="endParam">the other valid parameter on helix</param>
        IModelerHelixCurve CreateHelix(Point3D axisStart, Point3D axisEnd, Point3D startPos, double helixRadius, double helixPitch, double taperAngle, bool rightHanded, double startParam, double endParam);

        /// <summary>
        /// Parameterized curve fit to points of U-V coordinates of a surface
        /// </summary>
        ITrimmedCurve CreateSplineUV(IList<ParamUV> points, ISurface surface);

        /// <summary>
        /// Parameterized curve between points of U-V coordinates of a surface
        /// </summary>
        ITrimmedCurve CreateSplineUV(ParamUV startUV, ParamUV endUV, ISurface surface);

        /// <summary>
        /// length between points of U-V coordinates of a surface
        /// </summary>
        bool TryGetSplineUVLength(ParamUV startUV, ParamUV endUV, ISurface surface, out double length);

        /// <summary>
        /// length between points of U-V coordinates of a face
        /// </summary>
        bool TryGetSplineUVLength(ParamUV startUV, ParamUV endUV, IFace face, out double length);

        /// <summary>
        /// Gets the U and V factors of a face
        /// </summary>
        bool TryGetUVFactor(IFace face, out double uFactor, out double vFactor);

        /// <summary>
        /// Creates a block body
        /// </summary>
        ISolidBody CreateBlock(Point3D origin, Vector dirU, Vector dirV, double dx, double dy, double dz);

        /// <summary>
        /// Create parameterized spline curves fit to a BSpline which is defined on a plane
        /// </summary>
        /// <param name="data">the BSpline defined on a plane</param>
        /// <param name="surface">the surface to fit the curve to</param>
        /// <returns>splines which are parameterized in the domain of the surface provided</returns>
        ICollection<ITrimmedCurve> CreateSplineUV(BSplineData data, ISurface surface);

        /// <summary>
        /// Create parameterized spline curves fit to a surface
        /// </summary>
        /// <param name="curve">the external input curve to fit to</param>
        /// <param name="surface">the surface to fit the curve to</param>
        /// <returns>splines which are parameterized in the domain of the surface provided</returns>
        ICollection<ITrimmedCurve> CreateSplineUV(ICurve curve, ISurface surface);

        /// <summary>
        /// Embeds a curve in a surface
        /// </summary>
        /// <param name="curve">curve to embed</param>
        /// <param name="surface">surface to embed the curve in</param>
        /// <returns>The set of curves that have been embedded to the surface</returns>
        ICollection<ITrimmedCurve> EmbedCurve(ITrimmedCurve curve, ISurface surface);

        /// <summary>
        /// Gets the surface of a face with the face domain
        /// </summary>
        ISurface TrimmedNurbsFromFace(IFace face, ref BoxUV uvBox);

        /// <summary>
        /// Gets the surface of a face with the face domain, and whether it is reversed
        /// </summary>
        ISurface TrimmedNurbsFromFace2(IFace face, ref BoxUV uvBox, ref bool isReversed);

        /// <summary>
        /// This creates a bspline surface from the generic data consisting of ,
        /// KU - knotsPerSpanU
        /// KV - knotsPerSpanV
        /// NU - numCurvesU
        /// NV - numCurvesV
        /// closedU - closedU?
        /// closedV - closedV?
        /// periodicU - rational periodic u
        /// periodicV - rational periodic v
        /// knotsList - knots array
        /// controlsList - array of control points
        /// weights - array of weights array
        /// </summary>
        ISurface CreateBSplineSurface(int KU, int KV, int NU, int NV, bool closedU, bool closedV, bool periodicU, bool periodicV,
            IList<double> knotsUList, IList<double> knotsVList, IList<double> controlsList, IList<double> weightsList
        );

        /// <summary>
        /// This creates a bspline surface from the generic data consisting of ,
        /// KU - knotsPerSpanU
        /// KV - knotsPerSpanV
        /// NU - numCurvesU
        /// NV - numCurvesV
        /// closedU - closedU?
        /// closedV - closedV?
        /// periodicU - rational periodic u
        /// periodicV - rational periodic v
        /// knotsList - knots array
        /// controlsList - array of control points
        /// weights - array of weights array
        /// rangeU - the closed range of the spline in U
        /// rangeV - the closed range of the spline in V
        /// </summary>
        ISurface CreateBSplineSurface(int KU, int KV, int NU, int NV, bool closedU, bool closedV, bool periodicU, bool periodicV,
            IList<double> knotsUList, IList<double> knotsVList, IList<double> controlsList, IList<double> weightsList,
            Interval rangeU, Interval rangeV
        );

        /// <summary>
        /// Interpolates a bspline surface through the data points with the given knots
        /// </summary>
        ISurface InterpolateBSplineSurface(int nU, int nV, IList<Point3D> dataPts, IList<Knot> knotsU, IList<Knot> knotsV);

        /// <summary>
        /// Fits a bspline surface to the data points with the tolerance specified
        /// </summary>
        ISurface FitBSplineSurface(int nU, int nV, Point3D[] dataPts, double tol);

        /// <summary>
        /// Interpolates a bspline surface through the data points with the tolerance specified
        /// </summary>
        ISurface IntpBSplineSurface(int nU, int nV, Point3D[] dataPts, double tol);

        /// <summary>
        /// Fits a bspline surface to the data points and creates a body from it
        /// </summary>
        ISolidBody FitBSplineSurfaceAndCreateBody(int nU, int nV, Point3D[] dataPts, double tol);

        /// <summary>
        /// Finds the faces each edge of the bodies interacts with
        /// </summary>
        /// <param name="solidBodies">model captive solid bodies</param>
        /// <param name="tol">distance tolerance</param>
        /// <param name="trackers">the trackers of the bodies</param>
        /// <param name="progressTracker">the progress tracker for the operation</param>
        /// <returns>the edges and all their mapped faces</returns>
        IDictionary<IEdge, System.Collections.Generic.HashSet<IFace>> FindEdgeFaceInteractions(
            ICollection<ISolidBody> solidBodies,
            double tol,
            IDictionary<ISolidBody, ITracker> trackers,
            IProgressTrackerTask progressTracker
        );

        /// <summary>
        /// Finds faces of the bodies that are in contact
        /// </summary>
        /// <param name="solidBodies">bodies in which to find the faces in contact</param>
        /// <param name="tol">the distance tol</param>
        /// <param name="progressTracker">the progress tracker for the operation</param>
        /// <param name="wasInterrupted">flags whether or not the process was interrupted</param>
        /// <param name="contactFaces">the output containing all faces that are in contact</param>
        /// <returns>flags whether or not the process completed</returns>
        bool FindContactFacesFPQ(IList<IBody> solidBodies, double tol, IProgressTrackerTask progressTracker,
            ref bool wasInterrupted, out IList<Pair<IFace, IFace>> contactFaces);

        /// <summary>
        /// This finds all faces of the bodies that may be coincident
        /// </summary>
        /// <param name="solidBodies">bodies in which to find the coincident faces</param>
        /// <param name="tol">the distance tol</param>
        /// <param name="progressTracker">the progress tracker for the operation</param>
        /// <param name="concidentFaces">the output containing all faces that are coincident</param>
        /// <returns>true iff completed normally</returns>
        bool FindCoincidentFacesFPQ(IList<IBody> solidBodies, double tol, IProgressTrackerTask progressTracker,
            out IList<Pair<IFace, IFace>> concidentFaces);

        /// <summary>
        /// Imprints the bodies on each other using a body tracker
        /// </summary>
        void PerformBodyLevelImprintWithFPQTracker(
            ICollection<ISolidBody> solidBodies,
            ITracker bodyTracker,
            double tol,
            IProgressTrackerTask progressTracker,
            out IList<IList<IVertex>> vertexClusters,
            out IDictionary<IEdge, IList<Point3D>> edgeToSplitPoints,
            ref bool wasInterrupted
        );

        /// <summary>
        /// Imprints the bodies on each other
        /// </summary>
        /// <param name="solidBodies">bodies of interest</param>
        /// <param name="tol">tol the cut off tolerance for a zero distance</param>
        /// <param name="progressTracker">progress Tracker</param>
        /// <param name="vertexClusters">vertex Clusters: List of cluster of vertex</param>
        /// <param name="edgeToSplitPoints">edge To Split Points: the edges to split and the points they need to be split at</param>
        /// <param name="wasInterrupted">was interrupted flag</param>
        void PerformBodyLevelImprintWithFPQ(
            ICollection<ISolidBody> solidBodies,
            double tol,
            IProgressTrackerTask progressTracker,
            out IList<IList<IVertex>> vertexClusters,
            out IDictionary<IEdge, IList<Point3D>> edgeToSplitPoints,
            ref bool wasInterrupted
        );

        /// <summary>
        /// Uses a facet approach to solid bodies to imprint them on each other
        /// </summary>
        /// <param name="solidBodies">solidBodies to imprint</param>
        /// <param name="tol">tol to be used for the operation</param>
        /// <param name="progressTracker">progress Tracker for the modeler to callback</param>
        /// <param name="imprintXJunctions">whether to imprint X junctions</param>
        /// <param name="wasInterrupted">was interrupted flag</param>
        void PerformFacetBasedImprint(ICollection<ISolidBody> solidBodies, double tol,
            IProgressTrackerTask progressTracker, bool imprintXJunctions, ref bool wasInterrupted);

        /// <summary>
        /// Same as <see cref="IModeler.PerformFacetBasedImprint"/> but uses a body tracker
        /// </summary>
        void PerformFacetBasedImprintWithFPQTracker(ICollection<ISolidBody> solidBodies, ITracker bodyTracker, double tol,
            IProgressTrackerTask progressTracker, bool imprintXJunctions, ref bool wasInterrupted);

        /// <summary>
        /// Sets the share topology tracking attribute of a topology
        /// </summary>
        /// <param name="topo">the topology that is selected</param>
        /// <param name="value">the value of the attribute</param>
        void SetShareTopologyTrackingAttribute(ITopology topo, int value);

        /// <summary>
        /// Gets the share topology tracking attribute of a topology
        /// </summary>
        /// <param name="topo">the topology from which we are trying to read back the attribute</param>
        /// <returns>the value of the attribute <see cref="IModeler.SetShareTopologyTrackingAttribute"/></returns>
        int GetShareTopologyTrackingAttribute(ITopology topo);

        /// <summary>
        /// Sets the share topology no merge attribute for a collection of edges
        /// </summary>
        /// <param name="edges">edges to set to no merge</param>
        void SetShareTopologyNoMergeAttribute(ICollection<IEdge> edges);

        /// <summary>
        /// Projects edges on the faces they interact with
        /// </summary>
        bool ProjectEdgeFaceInteractions(IDictionary<IEdge, System.Collections.Generic.HashSet<IFace>> edgeFaceDic, double tol, ITracker tracker);

        /// <summary>
        /// Projects edges onto faces of bodies
        /// </summary>
        ICollection<ISolidBody> ProjectEdgesOntoFaces(ICollection<Pair<ISolidBody, ICollection<IFace>>> data, double tol, ITracker tracker);

        /// <summary>
        /// Projects points onto a curve
        /// </summary>
        void ProjectPoints(IModelerCurve iCurve, IEnumerable<Point3D> iPoints, out IEnumerable<ICurveEvaluation> oEvals);

        /// <summary>
        /// This creates a sheet from a surface provided
        /// </summary>
        ISolidBody CreateSheetFromSurface(ISurface iSurface);

        /// <summary>
        /// Interpolates a bspline surface through the points and creates a body from it
        /// </summary>
        ISolidBody IntpBSplineSurfaceAndCreateBody(int nU, int nV, Point3D[] dataPts, double tol);

        /// <summary>
        /// Interpolates a bspline surface through the points with boundary derivatives and creates a body from it
        /// </summary>
        ISolidBody IntpBSplineSurfaceAndCreateBody(int nU, int nV, Point3D[] dataPts, Vector[] boundaryDerivs, double tol);

        /// <summary>
        /// This creates a fillet surface natively at the modeler level
        /// </summary>
        /// <param name="surface1">first surface</param>
        /// <param name="reversed1">Is the first surface reversed</param>
        /// <param name="edge1">Edge on the first surface</param>
        /// <param name="surface2">second surface</param>
        /// <param name="reversed2">Is the second surface reversed</param>
        /// <param name="edge2">Edge on the second surface</param>
        /// <param name="radius">Radius Value</param>
        /// <param name="start">Fillet start reference point</param>
        /// <param name="end">Fillet termination reference point</param>
        /// <returns>the fillet surface</returns>
        ISurface CreateFilletSurface(ISurface surface1, bool reversed1, IEdge edge1, ISurface surface2, bool reversed2,
            IEdge edge2, double radius, Point3D start, Point3D end);

        /// <summary>
        /// Creates CAD bodies from a mesh
        /// </summary>
        /// <returns>true if procedure completed</returns>
        bool CreateCADFromMesh(IFacetBody mesh,
                                   bool smoothenCurves,
                                   bool smoothenCurvesMore,
                                   IProgressTrackerTask progressTracker,
                                   string[] messages,
                                   Point3D[] boundaryLoopPts,
                                   List<List<int>> boundaryLoopIndices,
                                   List<int> boundaryLoopVerticesMeshIndex,
                                   List<IEdge> boundaryEdges,
                                   out ISolidBody[] CADbodies,
                                   out int numBadQuad,
                                   out int numMissingBsplines,
                                   out int numPatches);

        /// <summary>
        /// Smooths the boundary of a mesh with face constraints and splits the CAD faces
        /// </summary>
        /// <returns>
        /// List of boundary vertex index per face
        /// </returns>
        List<List<int>> SmoothBoundaryOfMeshWithFaceConstraintsAndSplitCADFaces(IFacetBody mesh,
                                                                                    IList<int> vertexIndices,
                                                                                    List<IFace> faces,
                                                                                    List<List<int>> groups,
                                                                                    List<int> bcFaceIndices,
                                                                                    out ISolidBody[] splitBodies,
                                                                                    List<Point3D> vertices,
                                                                                    bool useLooserTolForRemeshing,
                                                                                    IProgressTrackerTask progressTracker,
                                                                                    string[] messages);

        /// <summary>
        /// Creates an index mesh for a body
        /// </summary>
        bool IndexMeshForBody(ISolidBody solidBody, TessellationInfo tessellationInfo, List<Point3D> triangleVertices,
            List<int> triangleIndices, List<int> faceDelimiters, List<List<int>> edgePolyIndices);

        /// <summary>
        /// Estimate the fillet radius of an edge
        /// </summary>
        /// <param name="edge">the edge for which to estimate the fillet radius</param>
        /// <param name="pt">the point on the edge to apply the evaluation at</param>
        /// <param name="normal">the normal at the point</param>
        /// <param name="chamfer">whether a chamfer is estimated</param>
        /// <param name="radius">the estimate of the radius</param>
        /// <param name="offset1">the first offset from the edge</param>
        /// <param name="offset2">the second offset from the edge</param>
        /// <returns>true if the estimation was successful and returns values</returns>
        bool EstimateFilletRadius(IEdge edge, Point3D pt, Direction normal, bool chamfer,
            out double radius, out double offset1, out double offset2);

        /// <summary>
        /// Precomputes the fillet information of the faces
        /// </summary>
        void PrecomputeFilletInfo(IEnumerable<IFace> faces);

        /// <summary>
        /// Project a curve on a plane.
        /// </summary>
        /// <param name="trimmedCurve">the trimmed curve to be projected</param>
        /// <param name="targetPlane">the target plane</param>
        /// <returns>the projected trimmed curve</returns>
        ITrimmedCurve ProjectTrimmedCurve(ITrimmedCurve trimmedCurve, IPlane targetPlane);

        /// <summary>
        /// Project a trimmed curve to a surface
        /// </summary>
        /// <param name="trimmedCurve">projected curve</param>
        /// <param name="targetSurface">the surface to project to</param>
        /// <returns>the projected curve</returns>
        ITrimmedCurve ProjectTrimmedCurveToSurfaceAsSingleCurve(ITrimmedCurve trimmedCurve, ISurface targetSurface);

        /// <summary>
        /// Project a trimmed curve to a surface
        /// </summary>
        /// <param name="trimmedCurve">projected curve</param>
        /// <param name="targetSurface">the surface to project to</param>
        /// <returns>the collection of the projected curves</returns>
        ICollection<ITrimmedCurve> ProjectTrimmedCurveToSurface(ITrimmedCurve trimmedCurve, ISurface targetSurface);

        /// <summary>
        /// Project a trimmed curve to a surface, collecting the UV boxes of the projected curves
        /// </summary>
        ICollection<ITrimmedCurve> ProjectTrimmedCurveToSurface(ITrimmedCurve trimmedCurve, ISurface targetSurface,
            ICollection<BoxUV> uvBoxes);

        /// <summary>
        /// Projects curves in a direction onto a body
        /// </summary>
        ICollection<IEdge> GetProjectedCurves(ICollection<ITrimmedCurve> trimmedCurves, Direction direction,
            ISolidBody target, ImprintOptionsStruct imprintOptions, ITracker tracker);

        /// <summary>
        /// Projects a curve onto a body
        /// </summary>
        ICollection<IEdge> GetProjectedCurves(ITrimmedCurve trimmedCurves, ISolidBody target, ITracker tracker);

        /// <summary>
        /// Projects a curve onto a body with a projection tolerance
        /// </summary>
        ICollection<IEdge> GetProjectedCurves(ITrimmedCurve trimmedCurves, ISolidBody target, ITracker tracker, double projectionTolerance);

        /// <summary>
        /// Gets the intersection curves between two bodies
        /// </summary>
        void GetIntersectionCurves(ISolidBody iBlank, ISolidBody iTool, out ICollection<ITrimmedCurve> oCurves);

        /// <summary>
        /// Finds the curve parameters at the given lengths from a start parameter
        /// </summary>
        /// <param name="iCurve">the curve for which the lengths are to be calculated</param>
        /// <param name="iStartParam">the starting parameter from which the lengths are to be calculated</param>
        /// <param name="iLengths">the lengths</param>
        /// <param name="oParamResults">pairs of a flag indicating success and the parameter found for the length</param>
        void FindCurveParamsAtLengths(ICurve iCurve, double iStartParam, ICollection<double> iLengths,
            out ICollection<Pair<bool, double>> oParamResults);

        /// <summary>
        /// Projects a wire body on to another body and returns the projected wire body.
        /// </summary>
        ICollection<IEdge> ProjectWireOnBody(ISolidBody inputWireBody, ISolidBody targetBody, ITracker tracker,
            out IBody projectedWireBody);

        /// <summary>
        /// Projects lines on a body
        /// </summary>
        ICollection<Pair<IEdge, IFace>> ProjectLinesOnBody(ICollection<ITrimmedCurve> trimmedCurves,
            Direction direction, double dist, ISolidBody target);

        /// <summary>
        /// Projects planar curves on a body
        /// </summary>
        bool ProjectPlanarCurvesOnBody(ICollection<ITrimmedCurve> trimmedCurves, Direction direction,
            double dist, ISolidBody target, ITracker tracker);

        /// <summary>
        /// Wraps curves onto a body
        /// </summary>
        ICollection<IEdge> GetWrappedCurves(ICollection<ITrimmedCurve> trimmedCurves, Direction direction,
            ISolidBody target, ImprintOptionsStruct imprintOptions, ref Point3D startSourcePoint,
            ref Point3D startTargetPoint, ITracker tracker, ProgressTrackerTask progressTracker);

        /// <summary>
        /// Wraps multiple source planar bodies (Sheet Bodies) on a set of faces
        /// </summary>
        /// <param name="sourceBodies">bodies to wrap</param>
        /// <param name="sourcePoint">source reference point</param>
        /// <param name="sourceDir">source reference direction</param>
        /// <param name="sourceNormal">source normal</param>
        /// <param name="targetFaces">list of faces to wrap the sheet bodies to</param>
        /// <param name="targetPoint">target reference point</param>
        /// <param name="targetDir">target reference direction</param>
        /// <param name="targetNormal">target normal</param>
        /// <param name="wrappedBody">the wrapped body</param>
        /// <param name="tracker">the modeler tracker</param>
        /// <param name="progressTracker">the progress tracker</param>
        /// <param name="modelerStatus">the status indicator of the modeler process</param>
        /// <returns>the collection of edges wrapped onto the target faces</returns>
        ICollection<IEdge> WrapSheet(IList<IBody> sourceBodies, Point3D sourcePoint, Direction sourceDir,
            Direction sourceNormal, IList<IFace> targetFaces, Point3D targetPoint, Direction targetDir,
            Direction targetNormal, out IBody wrappedBody, ITracker tracker, ProgressTrackerTask progressTracker,
            IModelerStatus modelerStatus);

        /// <summary>
        /// Wraps points onto a set of faces
        /// </summary>
        void WrapPoints(IList<Point3D> sourcePoints, Point3D sourcePoint, Direction sourceDir, Direction sourceNormal,
                   IList<IFace> targetFaces, Point3D targetPoint, Direction targetDir, Direction targetNormal,
                   out IList<Point3D> wrappedPoints, ITracker tracker, ProgressTrackerTask progressTracker, IModelerStatus modelerStatus);

        /// <summary>
        /// Wraps planar curves onto a set of faces
        /// </summary>
        /// <param name="connected">whether the curves are connected</param>
        void WrapPlanarCurves(IList<ITrimmedCurve> sourceCurves, Point3D sourcePoint, Direction sourceDir, Direction sourceNormal,
          IList<IFace> targetFaces, Point3D targetPoint, Direction targetDir, Direction targetNormal,
          out IList<ITrimmedCurve> wrappedCurves, ITracker tracker, ProgressTrackerTask progressTracker, IModelerStatus modelerStatus, bool connected);

        /// <summary>
        /// Wraps planar curves onto a set of faces
        /// </summary>
        /// <param name="connected">whether the curves are connected</param>
        void WrapPlanarCurvesOld(IList<ITrimmedCurve> sourceCurves, Point3D sourcePoint, Direction sourceDir, Direction sourceNormal,
          IList<IFace> targetFaces, Point3D targetPoint, Direction targetDir, Direction targetNormal,
          out IList<ITrimmedCurve> wrappedCurves, ITracker tracker, ProgressTrackerTask progressTracker, IModelerStatus modelerStatus, bool connected);

        /// <summary>
        /// Parallel form of WrapPlanarCurves. It takes the same inputs plus a cores count, which
        /// sits just before the wrappedCurves output. The results come back through the out list,
        /// not a return value, so callers must read wrappedCurves after the call.
        /// </summary>
        void WrapPlanarCurvesParallel(IList<ITrimmedCurve> sourceCurves, Point3D sourcePoint, Direction sourceDir,
            Direction sourceNormal, IList<IFace> targetFaces, Point3D targetPoint, Direction targetDir,
            Direction targetNormal, int cores, out IList<ITrimmedCurve> wrappedCurves, ITracker tracker,
            ProgressTrackerTask progressTracker, IModelerStatus modelerStatus, bool connected);

        /// <summary>
        /// Parallel form of WrapPlanarCurvesOld. Its inputs line up with WrapPlanarCurvesParallel
        /// in the same order, with numThreads in the same slot as cores. Callers should pass
        /// arguments by that position, not by these parameter names.
        /// </summary>
        void WrapPlanarCurvesParallelOld(IList<ITrimmedCurve> trueCurveList, Point3D unwrap, Direction sourceDir,
            Direction sourceNormal, IList<IFace> toList, Point3D point3D, Direction targetDir, Direction targetNormal,
            int numThreads, out IList<ITrimmedCurve> wrappedTrimmedCurves, ITracker tracker,
            ProgressTrackerTask o, IModelerStatus modelerStatus, bool connected);

        /// <summary>
        /// Tells callers whether the extended CreateWire overload below can be used on this
        /// modeler. Check it before calling that overload; the shorter CreateWire has no such flag.
        /// </summary>
        bool SupportsExtendedWireRendering { get; }
        /// <summary>
        /// Builds wire rendering for every body in the scene under the given projection matrix.
        /// Each BodyWithTransformation carries its own placement, so the same body can appear more
        /// than once with different transforms.
        /// </summary>
        void CreateWire(RenderingMode renderingMode, Matrix projection, IList<BodyWithTransformation> scene);

        /// <summary>
        /// Extended wire rendering. The qualityFlags argument is what the caller asks for, and
        /// obtainedQuality is what was actually produced, so compare the two rather than assuming
        /// the request was met. When the filter predicate is given, it decides per Visibility value
        /// what is kept. The three bool flags ask for extra output: intervals, edge classification,
        /// and interior and exterior parts.
        /// </summary>
        void CreateWire(
            RenderingMode renderingMode,
            RenderingModeQualityFlags qualityFlags,
            Matrix projection,
            bool wantInterval,
            bool wantEdgeClassification,
            bool wantInteriorAndExterior,
            System.Predicate<Visibility> filter,
            IList<BodyWithTransformation> scene,
            out RenderingModeQualityFlags obtainedQuality);

        /// <summary>
        /// Create bodies from a tess file
        /// </summary>
        ICollection<ISolidBody> CreateBodiesFromTessFile(string fileName);

        /// <summary>
        /// Scans the body to find small entities within the tolerance
        /// </summary>
        ICollection<ITopology> FindSmallEntities(IBody body, double tolerance);

        /// <summary>
        /// Determines if two faces form a valid coincident pair
        /// </summary>
        bool IsValidCoincidentPair(IFace face1, IFace face2, double tolerance);

        /// <summary>
        /// Groups coincident topology across two sides, each given as a pair of face and edge
        /// collections. Each inner collection in the result is one coincident group. Set
        /// searchWithInBodyAsWell to also compare entities belonging to the same body.
        /// beamVertexConnections pairs a location with the topology that meets there.
        /// </summary>
        ICollection<ICollection<ITopology>> FindCoincidentTopology(
            Pair<ICollection<IFace>, ICollection<IFace>> faces,
            Pair<ICollection<IEdge>, ICollection<IEdge>> edges,
            double tol,
            TessellationInfo tessellationInfo,
            IProgressTrackerTask progressTracker,
            bool searchWithInBodyAsWell,
            out IList<Pair<Point3D, ICollection<ITopology>>> beamVertexConnections
        );

        /// <summary>
        /// Returns an exact bounding box of a face
        /// </summary>
        Box GetFaceExactCostlyBoundingBox(IFace firstFace, Matrix trans);

        /// <summary>
        /// For each trimmed curve, returns two lists of point indices. The indices are keys of
        /// indexToPoint, not positions in any list, so look them up through that dictionary. The
        /// tol argument sets what counts as close.
        /// </summary>
        IDictionary<ITrimmedCurve, Pair<IList<int>, IList<int>>> GetClosestPoints(ICollection<ITrimmedCurve> trimCurves, IDictionary<int, Point3D> indexToPoint, double tol);

        /// <summary>
        /// Resolves how the tool bodies intersect the target body within tol. Changes are reported
        /// through bodyToTracker.
        /// </summary>
        void HandleIntersections(IBody targetBody, IList<IBody> toolBodies, ITracker bodyToTracker, double tol);

        /// <summary>
        /// Removes the tool body from the target body within tol. Changes are reported through
        /// bodyToTracker.
        /// </summary>
        void SubtractBodies(IBody targetBody, IBody toolBody, ITracker bodyToTracker, double tol);

        /// <summary>
        /// Tests whether two faces stand at a thickness apart. The thicknessTol argument bounds
        /// that test.
        /// </summary>
        bool AreThicknessFaces(IFace faceA, IFace faceB, double thicknessTol);

        /// <summary>
        /// Handles tool bodies that enclose, or are enclosed by, the target body, within tol.
        /// Changes are reported through bodyToTracker.
        /// </summary>
        void HandleEnclosures(IBody targetBody, IList<IBody> toolBodies, ITracker bodyToTracker, double tol);

        /// <summary>
        /// Removes short edges found by clashing the bodies within tol. Edges listed in
        /// doNotRemoveEdges are kept. Set doRemoveScars to also remove scars.
        /// </summary>
        void ShortEdgeRemovalByBodyClash(IList<IBody> bodies, ITracker bodyToTracker, double tol, bool doRemoveScars, IList<IEdge> doNotRemoveEdges);

        /// <summary>
        /// Works on the given bodies, faces and edges together under one tolerance. Any of the
        /// lists may carry the entities of interest, and changes are reported through
        /// bodyToTracker.
        /// </summary>
        void CleanupProblematicEntities(IList<IBody> bodies, IList<IFace> faces, IList<IEdge> edges, ITracker bodyToTracker, double tol);

        /// <summary>
        /// Each body is imprinted with its own edge list. bodyToSelectedEntities limits the work
        /// per body, and both dictionaries are keyed by the same bodies.
        /// </summary>
        void ImprintOverlappingEdgesOnBodies(IDictionary<IBody, IList<IEdge>> bodyToImprintEdges, IDictionary<IBody, IList<ITopology>> bodyToSelectedEntities, ProgressTrackerTask progressTracker, double tol);

        /// <summary>
        /// Imprints the given faces where they overlap, within tol.
        /// </summary>
        void ImprintOverlappingFaces(IList<IFace> faces, ProgressTrackerTask progressTracker, double tol);

        /// <summary>
        /// Splits the wire bodies using the given concept topology, within tol.
        /// </summary>
        void SplitWiresUsingConceptSelection(ICollection<IBody> wireBodies, ICollection<ITopology> conceptTopology, double tol);

        /// <summary>
        /// Builds an outline on the plane from curves that have already been projected. The
        /// tolerance argument is used when joining them.
        /// </summary>
        ICollection<ITrimmedCurve> CreateOutline(ICollection<ITrimmedCurve> projectedCurves, IPlane plane, double tolerance);

        /// <summary>
        /// Each returned pair holds a float array and an int array for one capping face. Each edge
        /// is given as two end points. The cap lies in the plane through origin with the given
        /// normal. capWithInterior chooses whether interior regions are capped too.
        /// </summary>
        ICollection<Pair<float[], int[]>> CreateCappingFaces(ICollection<Pair<Point3D, Point3D>> edges, Point3D origin, Direction normal, bool capWithInterior);

        /// <summary>
        /// Converts one connected mesh into a solid. The index arrays must all refer to the same
        /// vertices array. Faces listed in doubleSidedFaces are treated as two-sided.
        /// mergeableEdges holds one entry per edge and says which edges may be merged when
        /// mergeFaces is set. A rendering of the result is also returned through bodyRendering.
        /// </summary>
        ISolidBody ConvertConnectedMeshToSolid(float[] vertices, int[] faceData, int[] edgeData, int[] vertexData, int[] globalEdgeArray, bool mergeFaces,
            System.Collections.Generic.HashSet<int> doubleSidedFaces, double[] ptAndNormal, bool[] mergeableEdges, int[][] faceLoops, int[] nonManifoldEdges,
            int[] nonManifoldVertices, int[] badEdges, IProgressTrackerTask progressTracker, out IBodyRendering bodyRendering);

        /// <summary>
        /// Maps each input curve or edge to its copy. Use the input as the key to find its copy.
        /// </summary>
        IDictionary<ITrimmedCurve, ITrimmedCurve> CopyManyTrimmedCurvesOrEdges(IEnumerable<ITrimmedCurve> trimCurves);

        /// <summary>
        /// Calls visitFin for each fin's UV box. The bool result reports how the walk ended.
        /// </summary>
        bool WalkFinBoxUVs(IEnumerable<IFin> walkFins, VisitFinMethod visitFin);

        /// <summary>
        /// Returns the outer loops found among the given loops.
        /// </summary>
        ICollection<ILoop> GetOuterLoops(IEnumerable<ILoop> loops);

        /// <summary>
        /// The default precision for spline fitting on this modeler. Use it when a caller has no
        /// precision of its own.
        /// </summary>
        double DefaultSplineFitPrecision { get; }

        /// <summary>
        /// Geometry services provided by this modeler.
        /// </summary>
        IGeometryServices GeometryServices { get; }

        /// <summary>
        /// The modeler service behind this instance.
        /// </summary>
        IModelerService ModelerService { get; }

        /// <summary>
        /// Sets floating point control bits. Only the bits set in newMask take the values in
        /// newControl. The int result is a control word, which a caller can keep and pass back
        /// later to restore the previous state.
        /// </summary>
        int FloatControl(int newControl, int newMask);

        /// <summary>
        /// Runs the three-face blend described by blend3F. The modified body is returned through
        /// modifiedBody, and the bool result reports success.
        /// </summary>
        bool PerformBlend3Faces(IBlend3Faces blend3F, out ISolidBody modifiedBody);

        /// <summary>
        /// Makes a sheet over the UV rectangle from uMin to uMax and vMin to vMax of the surface.
        /// For example, uMin 0, uMax 1, vMin 0, vMax 0.5 covers half of a unit V range.
        /// </summary>
        ISolidBody CreatePatchSheet(ISurface surface, double uMin, double uMax, double vMin, double vMax);

        /// <summary>
        /// Builds solids from facet vertices. lengthFactor scales lengths. One rendering is
        /// returned per body in bodyRendering.
        /// </summary>
        ISolidBody[] CreateSolidFromFacets(Point3D[] vertices, double lengthFactor, bool mergeFaces, IProgressTrackerTask progressTracker, out IBodyRendering[] bodyRendering);

        /// <summary>
        /// Merges the curves into one smooth curve within the given precision.
        /// tangencyDiscontinuities receives the places where tangency breaks.
        /// </summary>
        ITrimmedCurve MergeTrimmedCurvesSmooth(IList<ITrimmedCurve> tCurvesToMerge, double precision, out IList<double> tangencyDiscontinuities);

        /// <summary>
        /// Merges the curves into one approximate curve. The precision actually reached comes back
        /// in mergePrec, so read it to learn how close the result is.
        /// </summary>
        ITrimmedCurve MergeTrimmedCurvesApproximately(IList<ITrimmedCurve> tCurvesToMerge, out double mergePrec);

        /// <summary>
        /// Creates a new loft modeler. Each call returns its own instance.
        /// </summary>
        ILoftModeler CreateLoftModeler();

        /// <summary>
        /// Clears every free list this modeler holds.
        /// </summary>
        void ClearAllFreeLists();

        /// <summary>
        /// Makes cylinders of radius r from a flat float coordinate array, taking three floats per
        /// point.
        /// </summary>
        ICollection<ISolidBody> CreateCylindersFromPoints(float[] coords, double r);

        /// <summary>
        /// Makes cylinders of radius r through the points. combine and unite control how the
        /// resulting cylinders are joined.
        /// </summary>
        ICollection<ISolidBody> CreateCylindersFromPoints(Point3D[] pts, double r, bool combine, bool unite);

        /// <summary>
        /// Builds a lattice body of cylinders with radius cylRadius. latticeEdges pairs indices
        /// into verts, and stars and edgeConnections also use indices.
        /// </summary>
        ISolidBody CreateLatticeBodyFromStars(Point3D[] verts, Pair<int, int>[] latticeEdges, int[][] stars, int[][] edgeConnections, double cylRadius);

        /// <summary>
        /// Mesh form of CreateLatticeBodyFromStars. radiusPerStar holds one radius for each entry
        /// of stars. The mesh is returned as a flat vertex array and a triangle index array.
        /// </summary>
        bool CreateMeshBodyFromStars(Point3D[] verts, Pair<int, int>[] latticeEdges, int[][] stars, int[][] edgeConnections, double cylRadius,
            float[] radiusPerStar, out float[] outVertices, out int[] outTriangleIndices);

        /// <summary>
        /// Returns steps frames along the trimmed curve for a 3D sweep.
        /// </summary>
        IFrame[] CreateTransformsFor3DSweep(ITrimmedCurve trimmedCurve, int steps);

        /// <summary>
        /// Creates a subdivision block with the given side length.
        /// </summary>
        ISolidBody CreateSubDivisionBlock(double sideLength);

        /// <summary>
        /// Creates a control cage body from the face.
        /// </summary>
        ISolidBody CreateSubDivisionCrtlCageBody(IFace face);

        /// <summary>
        /// Returns the control cage points of the face.
        /// </summary>
        Point3D[] GetSubDivisionControlCage(IFace face);

        /// <summary>
        /// Subdivides the body. ccBodies is passed by ref, so the collection the caller holds can
        /// be replaced.
        /// </summary>
        void SubDivisionSurfaceSubDivide(IBody body, ref ICollection<ISolidBody> ccBodies, ITracker tracker);

        /// <summary>
        /// Moves control points, each given as a vertex index paired with its new position. The
        /// index uses the same numbering as SubDivisionControlCageVertexIndex.
        /// </summary>
        ICollection<ISolidBody> SubDivisionSurfaceUpdateControlPoints(IBody body, ICollection<Pair<int, Point3D>> pts, ITracker tracker);

        /// <summary>
        /// Tells whether the body is a control cage body.
        /// </summary>
        bool IsSubDivisionControlCageBody(IBody body);

        /// <summary>
        /// Returns the control cage bodies of the body. This is the reverse of
        /// GetSubDivisionBodyFromControlCage.
        /// </summary>
        ICollection<ISolidBody> GetSubDivisonControlCageBodies(ISolidBody body);

        /// <summary>
        /// Returns the subdivision bodies built from a control cage body. This is the reverse of
        /// GetSubDivisonControlCageBodies.
        /// </summary>
        ICollection<ISolidBody> GetSubDivisionBodyFromControlCage(ISolidBody ccBody);

        /// <summary>
        /// Brings the cage body up to date. Set afterSubdivide when the call follows a subdivide.
        /// </summary>
        void UpdateControlCageBody(ISolidBody ccBody, ITracker tracker, bool afterSubdivide);

        /// <summary>
        /// Extrudes the given cage faces by dist. Changes are reported through the tracker.
        /// </summary>
        ICollection<ISolidBody> SubDivisionSurfaceExtrude(ISolidBody ccBody, ICollection<IFace> faces, ITracker tracker, double dist);

        /// <summary>
        /// Joins two faces of the cage body with a bridge.
        /// </summary>
        ISolidBody SubDivisionSurfaceBridge(ISolidBody ccBody, IFace face1, IFace face2, ITracker tracker);

        /// <summary>
        /// Gives a cage vertex's index, in the same numbering used by
        /// SubDivisionSurfaceUpdateControlPoints.
        /// </summary>
        int SubDivisionControlCageVertexIndex(IVertex vertex);

        /// <summary>
        /// Creates a subdivision body from an index mesh. The faces array holds indices into verts.
        /// </summary>
        ISolidBody CreateSubDivisionFromIndexMesh(Point3D[] verts, int[] faces);

        /// <summary>
        /// Makes a spline body from the points on the plane.
        /// </summary>
        ISolidBody MakeSplineFromPoints(ICollection<Point3D> pts, IPlane plane);

        /// <summary>
        /// Makes a spline body from the selected triangles. The values in triSelection are triangle
        /// indices into facetBody.
        /// </summary>
        ISolidBody MakeSplineFromMeshSelection(IFacetBody facetBody, ICollection<int> triSelection);

        /// <summary>
        /// Merges the faces of the target body within tol. The bool result reports whether the
        /// merge happened.
        /// </summary>
        bool MergeFaces(IBody targetBody, ICollection<IFace> faceCollection, double tol, ITracker tracker);

        /// <summary>
        /// Covers the boundary curves, shaped by the guide curves and the options.
        /// </summary>
        ISolidBody CoverCurves(ICollection<BoundaryConstraint> boundary, ICollection<GuideConstraint> guides, CoverCurvesOptions options);

        /// <summary>
        /// Sews the covered body onto the target along sewingTargetEdges, using the same boundary
        /// constraints that were passed to CoverCurves.
        /// </summary>
        ISolidBody CoverCurvesStitch(IBody targetBody, IBody coveredBody, ICollection<BoundaryConstraint> boundary, ICollection<IEdge> sewingTargetEdges, ITracker tracker);

        /// <summary>
        /// Stitches the sheet bodies within the tolerance. The results are returned through
        /// resultbodies, not changed in place.
        /// </summary>
        void StitchBodies(ICollection<ISolidBody> sheetbodies, out ICollection<ISolidBody> resultbodies, double tolerance, ITracker tracker);

        /// <summary>
        /// Each tuple holds a body, its body-level TessellationInfo, and per-face overrides keyed
        /// by face.
        /// </summary>
        void GetBodiesTessellation(ICollection<System.Tuple<ISolidBody, TessellationInfo, ICollection<KeyValuePair<IFace, TessellationInfo>>>> tessInfo,
            out ICollection<IBodyRendering> resultbodies);

        /// <summary>
        /// Runs the task with three inputs. arg4 is passed by ref, so the task can read and replace
        /// it. The bool result comes from the operation.
        /// </summary>
        bool PerformCompoundOperation<T1, T2, T3, T4>(ModelerTask<T1, T2, T3, T4> task, T1 arg1, T2 arg2, T3 arg3, ref T4 arg4);

        /// <summary>
        /// Walks the edge bounding boxes through the enumerator. The bool result reports how the
        /// walk ended.
        /// </summary>
        bool WalkEdgeBoundingBoxes(IEdgeBoundBoxEnumerator walkEdges);

        /// <summary>
        /// Returns the edges of the given faces.
        /// </summary>
        ICollection<IEdge> GetFaceEdges(ICollection<IFace> faces);

        /// <summary>
        /// Tests two face sets placed by their own transforms. On success, faceA and faceB are the
        /// colliding pair.
        /// </summary>
        bool TryGetCollision(ICollection<IFace> facesA, Matrix transformA, ICollection<IFace> facesB, Matrix transformB, out IFace faceA, out IFace faceB);

        /// <summary>
        /// Called when journal replay starts. createLog asks for a log to be opened.
        /// </summary>
        void OnStartReplayJournal(bool createLog);

        /// <summary>
        /// Called before each replay step, with the step number.
        /// </summary>
        void OnStartReplayJournalStep(int stepNumber);

        /// <summary>
        /// Called when replay ends. closeLog asks for the log to be closed.
        /// </summary>
        void OnFinishReplayJournal(bool closeLog);

        /// <summary>
        /// Computes shadow curves on the faces at the given angle from referenceDirection. Set
        /// bothDirections to also use the opposite direction.
        /// </summary>
        ICollection<ITrimmedCurve> ComputeShadowCurves(ICollection<IFace> faces, Direction referenceDirection, double angle, bool bothDirections);

        /// <summary>
        /// Finds the closest points between two bounded entities and the distance between them. The
        /// bool result reports success.
        /// </summary>
        bool TryGetClosestSpan(IBoundedSpatialWithExtremePointsAndSpan firstBounded, IBoundedSpatialWithExtremePointsAndSpan secondBounded,
            out Point3D firstPoint, out Point3D secondPoint, out double distance);

        /// <summary>
        /// Same as the overload above, but each entity is first placed by its own transform.
        /// </summary>
        bool TryGetClosestSpan(IBoundedSpatialWithExtremePointsAndSpan firstBounded, Matrix firstTrans, IBoundedSpatialWithExtremePointsAndSpan secondBounded,
            Matrix secondTrans, out Point3D firstPoint, out Point3D secondPoint, out double distance);

        /// <summary>
        /// Takes each solid body with its tracker and returns groups of bodies. The dictionary
        /// given to newCoinfaceBodyToOldCoinfaceDict is filled in, mapping each new body to its old
        /// coincident faces.
        /// </summary>
        IList<IList<ISolidBody>> DetectAndUnhookCoincidentFaces(IList<Pair<ISolidBody, ITracker>> bodyToTracker, double tol,
            IMultiValueDictionary<ISolidBody, IFace> newCoinfaceBodyToOldCoinfaceDict);

        /// <summary>
        /// Each body is imprinted by its own list of tool bodies.
        /// </summary>
        void ImprintOverlappingBodiesOnEachOther(IDictionary<IBody, IList<IBody>> bodyToToolBodies, ProgressTrackerTask progressTracker, double tol);

        /// <summary>
        /// Saves the imprinted bodies.
        /// </summary>
        void SaveImprintedBodies(ICollection<IBody> imprintedBodies);

        /// <summary>
        /// Imprints the tool bodies on the target. Changes are reported through the tracker.
        /// </summary>
        void ImprintBodies(IBody target, IList<IBody> tools, ITracker tracker);

        /// <summary>
        /// For each solid body, finds its baffles and external shells, with all bodies placed by
        /// their transforms. The results are keyed by solid body.
        /// </summary>
        void GetBafflesAndExternalShells(IDictionary<ISolidBody, Matrix> solidBodyToTransforms, IDictionary<ISolidBody, Matrix> surfBodyToTransforms, double tolerance,
            out Dictionary<ISolidBody, IList<ISolidBody>> SolidBaffles, out Dictionary<ISolidBody, IList<ISolidBody>> SolidExternalShells);

        /// <summary>
        /// Each curve is paired with a double. Every dictionary is keyed by the same bodies. Set
        /// useFacetedApproach to use a facet-based approach.
        /// </summary>
        void ImprintCurvesOnBody(IDictionary<IBody, IList<Pair<ITrimmedCurve, double>>> bodyToTrimmedCurves, IDictionary<IBody, Matrix> bodyToTransform,
            IDictionary<IBody, ITracker> bodyToTracker, ProgressTrackerTask progressTracker, double tol, bool useFacetedApproach);

        /// <summary>
        /// Projection counterpart of ImprintCurvesOnBody, taking the same per-body inputs.
        /// </summary>
        void ProjectCurvesOnBody(IDictionary<IBody, IList<Pair<ITrimmedCurve, double>>> bodyToTrimmedCurves, IDictionary<IBody, Matrix> bodyToTransform,
            IDictionary<IBody, ITracker> bodyToTracker, ProgressTrackerTask progressTracker, double tol);

        /// <summary>
        /// The two flags choose which of the two removals run. If both are false, neither runs.
        /// </summary>
        void RemoveSliversAndShortEdges(IDictionary<IBody, ITracker> bodyToTracker, double tol, bool removeShortEdges, bool removeSlivers);

        /// <summary>
        /// Removes the given imprinted edges from the body.
        /// </summary>
        void RemoveImprintedEdges(IBody body, ICollection<IEdge> edges, ITracker tracker);

        /// <summary>
        /// Repairs body vertices in the XY plane after placing the body by transform. cutoffTol is
        /// the cutoff tolerance.
        /// </summary>
        void RepairBodyVerticesInXYPlane(ISolidBody body, Matrix transform, double cutoffTol);

        /// <summary>
        /// Optimizes the precision of the given vertices. Changes are reported through the tracker.
        /// </summary>
        void OptimizeVertexPrecision(ICollection<IVertex> vertices, ITracker tracker);

        /// <summary>
        /// Imprints curves on each wire body within tol.
        /// </summary>
        void ImprintCurvesOnWire(IDictionary<IBody, IList<ITrimmedCurve>> bodyToTrimmedCurves, ProgressTrackerTask progressTracker, double tol);

        /// <summary>
        /// Imprints the point after placing the body by bodyTransform, within tol.
        /// </summary>
        void ImprintPointOnBody(IBody body, Matrix bodyTransform, Point3D location, ITracker tracker, double tol);

        /// <summary>
        /// Imprints each edge's points on that edge, within tol.
        /// </summary>
        void ImprintPointsOnBodyEdges(IDictionary<IEdge, IList<Point3D>> edgeToPointMap, ITracker tracker, double tol);

        /// <summary>
        /// Tests whether the curve coincides with the edge curve within tol.
        /// </summary>
        bool IsEdgeCoincident(ITrimmedCurve edgeCurve, ITrimmedCurve curve, double tol);

        /// <summary>
        /// Tests whether the point lies on the edge within tol.
        /// </summary>
        bool IsPointOnEdge(IEdge edge, Point3D point, double tol);

        /// <summary>
        /// Tests the points against the face within tol.
        /// </summary>
        bool ArePointsOnFace(IFace face, ICollection<Point3D> points, double tol);

        /// <summary>
        /// Returns two reference points of the edge.
        /// </summary>
        void GetEdgeReferencePoints(IEdge edge, out Point3D firstPoint, out Point3D secondPoint);

        /// <summary>
        /// Computes the given quantile of edge lengths across the bodies. The bool result reports
        /// whether a value was found.
        /// </summary>
        bool GetEdgeLengthsQuantile(IList<IBody> bodies, double quantile, out double value);

        /// <summary>
        /// Returns one rendering per body, using the tessellation settings.
        /// </summary>
        List<IBodyRendering> GetFacetRendering(IList<ISolidBody> bodies, TessellationInfo tessInfo);

        /// <summary>
        /// Tests whether the body intersects itself.
        /// </summary>
        bool DoesBodyHasSelfIntersections(ISolidBody body);

        /// <summary>
        /// Gets a global fuzz value for clashing the bodies. The bool result reports whether a
        /// value was found.
        /// </summary>
        bool GetClashGlobalFuzz(IList<IBody> bodies, out double value);

        /// <summary>
        /// Flattens the sheet body about the reference point.
        /// </summary>
        ISolidBody FlattenSheetBody(ISolidBody body, Point3D refPoint);

        /// <summary>
        /// Fits count cubic Bezier curves to the polyline within fitTol. Set periodic for a closed
        /// fit.
        /// </summary>
        Point3D[] GetFitCubicBezierCurvesPoints(IEnumerable<Point3D> polyLine, int count, double fitTol, bool periodic);

        /// <summary>
        /// Builds a surface from the boundary curves. fixedBoundaries holds one flag for each
        /// boundary curve.
        /// </summary>
        ISurface CreateSurfacePatchFromCurves(ICollection<ITrimmedCurve> boundaryCurves, bool[] fixedBoundaries);

        /// <summary>
        /// Builds a sheet body from four boundary curves. fixedBoundaries holds one flag for each
        /// boundary curve.
        /// </summary>
        ISolidBody CreateSheetBodyFrom4Curves(ICollection<ITrimmedCurve> boundaryCurves, bool[] fixedBoundaries);

        /// <summary>
        /// Each count argument (nPos, nInd, nCorner, nAdjEdges) gives how many entries of its array
        /// are used. The arrays may be longer than that.
        /// </summary>
        ISolidBody CreateSheetBodyFromMesh(Point3D[] positions, int nPos, int[] indices, int nInd, Point3D[] corners, int nCorner, int nU, int nV,
            IEdge[] adjacentEdges, int nAdjEdges);

        /// <summary>
        /// Untrimmed-mesh variant. edgeIsTangent holds one flag for each adjacent edge.
        /// </summary>
        ISolidBody CreateSheetBodyFromUntrimmedMesh(Point3D[] positions, int[] indices, Point3D[] corners, Point3D[] trimPts, int nU, int nV,
            IEdge[] adjacentEdges, bool[] edgeIsTangent, ITrimmedCurve[] bdyCurves);

        /// <summary>
        /// Chopped-mesh variant. cornerPtsIndices gives the mesh vertex index for each corner
        /// point.
        /// </summary>
        ISolidBody CreateSheetBodyFromChoppedMesh(IFacetBody facetBody, Point3D[] cornerPts, int[] cornerPtsIndices, int nU, int nV,
            IEdge[] adjacentEdges, ITrimmedCurve[] bdyCurves);

        /// <summary>
        /// Finds the points of closest approach between two trimmed curves
        /// </summary>
        bool ClosestPointsOfTwoCurves(ITrimmedCurve frist, ITrimmedCurve second, out ICurveEvaluation eval1, out ICurveEvaluation eval2);

        /// <summary>
        /// The maximum gap between two edge curves
        /// </summary>
        double MaxEdgeEdgeGap(ITrimmedCurve first, ITrimmedCurve second);

        /// <summary>
        /// The maximum gap between an edge curve and a face
        /// </summary>
        double MaxEdgeFaceGap(ITrimmedCurve first, IFace second);

        /// <summary>
        /// The maximum gap between two faces
        /// </summary>
        double MaxFaceFaceGap(IFace first, IFace second);

        /// <summary>
        /// The maximum gap between two curves
        /// </summary>
        double MaxCurveCurveGap(ICurve first, ICurve second);

        /// <summary>
        /// The maximum gap between a curve and a surface
        /// </summary>
        double MaxCurveSurfaceGap(ICurve curve, ISurface surface);

        /// <summary>
        /// Creates a trimmed curve from an expression bundle over the interval from min to max.
        /// </summary>
        ITrimmedCurve curveEvalfromEB_create(IExpressionBundle equation, double min, double max);
        /// <summary>
        /// Creates a trimmed surface from an expression bundle over the X range minX to maxX and
        /// the Y range minY to maxY.
        /// </summary>
        ITrimmedSurface surfaceEvalfromEB_create(IExpressionBundle equation, double minX, double maxX, double minY, double maxY);
        /// <summary>
        /// Same as surfaceEvalfromEB_create but returns a modeler surface instead.
        /// </summary>
        IModelerSurface surfaceEvalfromEB_create2(IExpressionBundle equation, double minX, double maxX, double minY, double maxY);

        /// <summary>
        /// Makes edges conformal by stitching them within their bodies
        /// </summary>
        bool MakeEdgesConformalByStitching(IDictionary<ISolidBody, ITracker> bodyToTrackerMap, double stitchTol, IProgressTrackerTask progressTracker);

        /// <summary>
        /// Creates a composite sweep of the profiles along the path
        /// </summary>
        ISolidBody CreateCompositeSweep(ICollection<ITrimmedCurve> profiles, ITrimmedCurve path);

        /// <summary>
        /// Finds sliver appendages of a body
        /// </summary>
        IList<Pair<IFace, IEdge>> FindSliverAppendage(ISolidBody body, double maxArea, double distanceCheck);

        /// <summary>
        /// Adds targetId as a related target.
        /// </summary>
        void AddAsRelatedTarget(int targetId);

        /// <summary>
        /// Bend the body by a bend vector &amp; angle
        /// </summary>
        ISolidBody BendBody(ISolidBody targetBody, Point3D axisStart, Point3D axisEnd, Vector bendVector, double angle, double radius, ITracker tracker);

        /// <summary>
        /// Try simplifying a face
        /// </summary>
        bool SimplifyFace(IFace iFace, double tol);

        /// <summary>
        /// Try simplifying faces
        /// </summary>
        bool SimplifyFaces(ICollection<IFace> iFaces, ref ICollection<IFace> oModifiedFaces, double tol);

        /// <summary>
        /// This determines if a topology is self intersecting or not
        /// </summary>
        bool IsSelfIntersecting(ITopology iTopo);

        /// <summary>
        /// Create a face body from an index mesh
        /// </summary>
        /// <param name="pts">the points of the mesh</param>
        /// <param name="triangleIndices">the triangle indices of the mesh</param>
        /// <param name="loopCurves">the loop curves of the created face</param>
        ISolidBody CreateFaceBodyFromIndexMesh(Point3D[] pts, int[] triangleIndices, System.Collections.Generic.List<ITrimmedCurve> loopCurves);

        /// <summary>
        /// Inspect entities
        /// </summary>
        /// <param name="entities">The entities whose topology is to be inspected</param>
        /// <param name="options">The inspect options</param>
        /// <param name="problems">The problems found</param>
        void Inspect(ICollection<ITopology> entities, InspectOptions options, out InspectResult problems);

        /// <summary>
        /// Repair the issues of a body
        /// </summary>
        /// <param name="issues">A collection of problem messages to be repaired</param>
        /// <param name="options">The repair options</param>
        /// <param name="tracker">Tracker</param>
        bool RepairBody(ICollection<CheckMessage> issues, RepairOptions options, ITracker tracker);

        /// <summary>
        /// Repair an issue
        /// </summary>
        /// <param name="issue">An inspector message to be repaired</param>
        /// <param name="options">The repair options</param>
        /// <param name="tracker">Tracker</param>
        bool Repair(CheckMessage issue, RepairOptions options, ITracker tracker);

        /// <summary>
        /// Revolves profile curves about an axis
        /// </summary>
        /// <param name="profileCurves">Profile curves to be revolved</param>
        /// <param name="origin">The origin of revolution</param>
        /// <param name="axis">The axis of revolution</param>
        /// <param name="angleInDegrees">The angle in degrees</param>
        IBody RevolveProfileCurves(ICollection<ITrimmedCurve> profileCurves, Point3D origin, Direction axis,
            double angleInDegrees);

        /// <summary>
        /// The cutoff radius is to prevent identifications of large holes.
        /// </summary>
        void FindBoltHoles(ISolidBody body, double cutoffRadiusMax, double fitError, System.Collections.Generic.ICollection<System.Collections.Generic.ICollection<IFace>> holes);

        /// <summary>
        /// Overload of <see cref="IModeler.FindBoltHoles"/>
        /// </summary>
        void FindBoltHoles(ISolidBody body, double cutoffRadiusMax, double fitError, System.Collections.Generic.ICollection<KeyValuePair<System.Collections.Generic.ICollection<IFace>, bool>> holes);

        /// <summary>
        /// Finds logos on a body
        /// </summary>
        void FindLogos(
            ISolidBody body,
            double minHeight,
            double maxHeight,
            double maxFilletRadioAsSharp,
            double fitError,
            System.Collections.Generic.ICollection<System.Collections.Generic.ICollection<IFace>> logos
        );

        /// <summary>
        /// Finds logos among faces
        /// </summary>
        void FindLogos(
          ICollection<IFace> faces,
          double minHeight,
          double maxHeight,
          double maxFilletRadioAsSharp,
          double fitError,
          ICollection<System.Collections.Generic.ICollection<IFace>> logos
        );

        /// <summary>
        /// Finds logos given faces and their <see cref="IFaceInfo"/>
        /// </summary>
        void FindLogos(
            IDictionary<IFace, IFaceInfo> facesAndTess,
            double minHeight,
            double maxHeight,
            double maxFilletRadioAsSharp,
            double fitError,
            System.Collections.Generic.ICollection<System.Collections.Generic.ICollection<IFace>> logos
        );

        /// <summary>
        /// Finds helixes in the edges
        /// </summary>
        void FindHelixes(System.Collections.Generic.ICollection<IEdge> inTheseEdges, double minRadius, double maxRadius, double radiusErrorTol,
            System.Collections.Generic.ICollection<Pair<IModelerHelixCurve, System.Collections.Generic.ICollection<IEdge>>> helixes);

        /// <summary>
        /// Finds helixes in the edges
        /// </summary>
        void FindHelixes(System.Collections.Generic.ICollection<IEdge> inTheseEdges, double minRadius, double maxRadius, double radiusErrorTol,
            System.Collections.Generic.ICollection<Triple<IModelerHelixCurve, System.Collections.Generic.ICollection<IEdge>, double>> helixes);

        /// <summary>
        /// Finds helixes in the edges
        /// </summary>
        void FindHelixes(System.Collections.Generic.ICollection<IEdge> inTheseEdges, double minRadius, double maxRadius, double radiusErrorTol,
             System.Collections.Generic.ICollection<IHelixRecognizeResult> helixes);

        /// <summary>
        /// Finds the minimum radius of curvature of a face
        /// </summary>
        void FindMiniumRadiusOfCurvature(IFace iface, System.Collections.Generic.ICollection<Pair<double, SurfaceEvaluation>> results);

        /// <summary>
        /// Finds the minimum radius of curvature of a face
        /// </summary>
        void FindMiniumRadiusOfCurvature(IFace iface, System.Collections.Generic.ICollection<Pair<double, SurfaceEvaluation>> results, bool useSurfaceDomain);

        /// <summary>
        /// Offset faces of the solid body provided
        /// </summary>
        bool OffsetBodyFaces(ISolidBody body, System.Collections.Generic.ICollection<KeyValuePair<IFace, double>> faceData, OffsetBodyFacesOptions opts,
            out OffsetErrorInfo errorInfo, ITracker tracker);
    }
}
