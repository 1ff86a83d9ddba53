namespace OblaLio.Modeler
{
  using System;
  using System.Collections.Generic;
  using OblaLio.Collections;
  using OblaLio.Geometry;

  /// <summary>
  /// Full set of operations on a solid body: face separation and copying, sewing, healing,
  /// checking, warping, Icepak simplification and spline reduction.
  /// </summary>
  public interface ISolidBodyInternal : IBodyWithFacesInternal, IBodyWithEdgesInternal, IBodyWithVerticesInternal, IBodyInternal, IBoundedSpatial, IDebugToString, ITransformable, IDisposable, IBoundedSpatialWithExtremePointsAndSpan, IHasAttributes, IBodyOperations<ISolidBody>, IDeformableBody
  {
    Key<ISolidBodyInternal> Key { get; }
    //create new solid body from selected faces, faces are removed from original body as in SeparateFaces
    // and then converted to solid body with sewing tolerance based on face tolerance
    //the new body is sheet connected to the original body along the newly created surface
    ISolidBody SeparateFaces(ICollection<IFace> faces, ITracker tracker);

    /// <summary>
    /// Separates every face of the body into its own piece, with results reported through the
    /// tracker.
    /// </summary>
    bool SeparateEachFace(ITracker tracker);

    /// <summary>
    /// Copies the given faces into one new body and leaves this body unchanged.
    /// </summary>
    ISolidBody CopyFaces(ICollection<IFace> faces, ITracker tracker = null);

    /// <summary>
    /// Like CopyFaces but can return several bodies.
    /// </summary>
    ICollection<ISolidBody> CopyFaces2(ICollection<IFace> faces, ITracker tracker);

    /// <summary>
    /// Copies the given faces into a new body without a tracker.
    /// </summary>
    ISolidBody CopyFacesIntoNewBody(ICollection<IFace> faces);

    /// <summary>
    /// The body and the surface each have their own transform, and tol is the distance used in the
    /// test.
    /// </summary>
    bool FormsBaffle(IBody surface, Matrix transform, Matrix surfaceTransform, double tol);
    
    bool HasIntersections(IBody surface, double tol);

    bool UncoverFaces(ICollection<IFace> faces);

    /// <summary>
    /// The heal actions are set separately for the parent body and the child body made from the
    /// removed faces.
    /// </summary>
    ISolidBody RemoveFaces(ICollection<IFace> faces, HealAction parentHealAction, HealAction childHealAction);

    bool ReplaceFacesWithSheet(ICollection<IFace> faces, ISolidBody sheet, ITracker tracker);

    bool ProjectAndImprintWireBody(IBody wireToProject, out IList<IEdge> newEdges, ITracker tracker);

    /// <summary>
    /// This overload also takes an explicit projection tolerance.
    /// </summary>
    bool ProjectAndImprintWireBody(IBody wireToProject, out IList<IEdge> newEdges, ITracker tracker, double tolerance);

    /// <summary>
    /// gapWidth is the largest gap that is closed; results are reported through the tracker and the
    /// progress task.
    /// </summary>
    bool Sew(
        ICollection<ISolidBody> tools,
        double gapWidth,
        bool allowNonManifold = false,
        ITracker tracker = null,
        IProgressTrackerTask progressTask = null);

    /// <summary>
    /// Same parameters as Sew.
    /// </summary>
    bool SewNew(ICollection<ISolidBody> tools,
        double gapWidth,
        bool allowNonManifold,
        ITracker tracker,
        IProgressTrackerTask progressTask);

    /// <summary>
    /// Build a sew handle that can be used to modify edge pairs.
    /// </summary>
    /// <param name="tools">Bodies to sew into this body. One body must be specified for sewing.</param>
    /// <param name="gapWidth">Gap Width to check.</param>
    /// <param name="allowNonManifold">Allow non-manifold edges.</param>
    /// <param name="doPreview">Do not perform sewing, used for preview only.</param>
    /// <param name="tracker">Resulting edges will be tracked.</param>
    /// <param name="progressTask">Allows the progress bar to be updated.</param>
    /// <returns>A sew operation handle that can be used with SewApply.</returns>
    ISewHandle SewInit(ICollection<ISolidBody> tools,
        double gapWidth,
        bool allowNonManifold,
        bool doPreview,
        ITracker tracker,
        IProgressTrackerTask progressTask);

    /// <summary>
    /// Apply the sew operation to the body.  If the sew handle was previewed this will reuse the computations
    /// from the preview operation.
    /// </summary>
    /// <param name="handle">handle generated from a SewInit call.</param>
    /// <param name="doClean">Before sewing do a more high precision clean up. This collapses extra small edges.</param>
    /// <param name="tracker">Resulting edges will be tracked.</param>
    /// <param name="progressTask">Allows the progress bar to be updated.</param>
    /// <returns>true if successful.</returns>
    bool SewApply(ISewHandle handle, bool doClean, ITracker tracker, IProgressTrackerTask progressTask);


    /// <summary>
    /// Sew that always allows non-manifold results, so it takes no allowNonManifold flag.
    /// </summary>
    bool SewNonManifold(
        ICollection<ISolidBody> tools,
        double gapWidth,
        ITracker tracker,
        IProgressTrackerTask progressTask);

    /// <summary>
    /// Use fillet ghosts to construct surfaces to upgrade cylinders and blends from CFIs to SurfSurIs.
    /// </summary>
    /// <param name="allFacesEdgesToOwnedGhosts">Edges of faces to any ghosts that they own</param>
    /// <returns>True on success</returns>
    bool AssignGhostSurfaces(IMultiValueDictionary<IFace, FilletGhost> allFacesEdgesToOwnedGhosts);

    /// <summary>
    /// Use cover by surface to make traced surface out of geometry and cfi's that
    /// bound it.  if tang enforcement complies with default rules, then this call
    /// is forwarded to cover by
    /// </summary>
    /// <param name="loopEdgesWithTangEnforcement">Map from edges to their tangent state safe for sewing, pass null to use default rules</param>
    /// <param name="isTangent">The patches that this body makes are -to be- tangent with the surrounding geometry.</param>
    /// <param name="guideCurves">Guide curves that constrain the shape of the patches.</param>
    /// <param name="bodyTracker">Allows tracking of modeler entities.</param>
    /// <param name="message">Additional explanation of result</param>
    /// <returns>false on failure.</returns>
    bool CoverByAdvanced(
                         IDictionary<IEdge, bool> loopEdgesWithTangEnforcement,
                         bool isTangent,
                         IList<Pair<ITrimmedCurve, bool>> guideCurves, 
                         ITracker bodyTracker, 
                         out string message);

    /// <summary>
    /// Marked obsolete as an error, so any call fails to compile.
    /// </summary>
    [Obsolete("No longer necessary since solid bodies can be incomplete", true)]
    void ConvertToSheet();

    /// <summary>
    /// Do icepak main geometry detection and simplification
    /// </summary>
    /// <param name="bodyTracker">Results are tracked</param>
    /// <param name="simplifyLevel">right bit shifted by body sequence number for User Simplify Level</param>
    /// <param name="transform">transform from nominal coords for all of HFSS design to current coord system </param>
    /// <param name="cleanup">Detect cleanup opportunities (usually problems that can't be handled with cyldrical coords</param>
    /// <param name="split">Undo merge operation, and split bodies</param>
    /// <param name="enforceAxis">one of X=0,Y=1,Z=2</param>
    /// <param name="pointsOnArc">controlls the resolution of lofted objects</param>
    /// <param name="lengthThreshold">enforces a minimum length of cylinders in a loft</param>
    /// <returns>null on error</returns>
    IList<ISolidBody> IcepakSimplify(ITracker bodyTracker
			, int simplifyLevel
      , Matrix transform
      , bool cleanup, bool split, int enforceAxis, int pointsOnArc, double lengthThreshold);

    /// <summary>
    /// Indentify Icepak main geometry types
    /// </summary>
    /// <param name="bodyTracker">Results are tracked</param>
    /// <param name="transform">transform from nominal coords for all of HFSS design to current coord system </param>
    /// <param name="allowShelledBox">allow a (cuboid + extra 6 faces) to be advertised as simple, false leaves it as complex</param>
    /// <returns>0 success</returns>
    int IcepakIdentify(ITracker bodyTracker, bool searchForExtrusionWithCurvedEdges, Matrix transform, bool allowShelledBox);

    /// <summary>
    /// Generate icepak facets
    /// </summary>
    /// <param name="tracker">Results are tracked</param>
    /// <param name="facetQuality">the numeric value of the enum IcepakFacetQuality</param>
    /// <param name="transform">transform from nominal coords for all of HFSS design to current coord system </param>
    /// <param name="numNodes">number of Nodes found</param>
    /// <param name="nodes">Nodes only found in first body</param>
    /// <param name="numFacets">number of Facets found</param>
    /// <param name="facets">three vertex indices for each facet only found in first body</param>
    /// <returns>false on failure</returns>
    bool IcepakFacets(ITracker tracker, int facetQuality, Matrix transform, out int numNodes, out IList<double> nodes,
      out int numFacets, out IList<int> facets);

    /// <summary>
    /// Compress a body down to its enclosing rectangle
    /// </summary>
    /// <param name="createValidIcepakOpenings">if true the cutout is assumed to be acceptable to Icepak</param>
    ///     if false we look through the cutout to confirm it is valid.  This works for cutouts around an edge
    ///     or surrounded by void after test, but it doesn't work for a typical weird shaped hole (since 
    ///     once you remove the body, everything looks like a valid cutout)
    /// <returns>a valid cutout or null</returns>
    IList<ISolidBody> IcepakOpening(ITracker tracker, IFace face, bool createValidIcepakOpenings);

    /// <summary>
    /// Generate four fans to fill in the blank regions around two opposing fans on a box
    /// </summary>
    /// <param name="tracker">Results are tracked</param>
    /// <param name="face1BodyTransform">the transform from the Coordinate System of des->first selected body at the time the bloody was selected.</param>
    /// <param name="face2BodyTransform">the transform from the Coordinate System of des->second selected body at the time the bloody was selected.</param>
    /// <param name="otherBody">the shelling box </param>
    /// <param name="errorCode">non zero means failure</param>
    /// <returns>null on failure</returns>
    ISolidBody IcepakFan(ITracker tracker, IFace face1, IFace face2
      , Matrix face1BodyTransform, Matrix face2BodyTransform, ISolidBody otherBody, out int errorCode);

    /// <summary>
    /// Generate grille from openings, should go away when design opening extraction comes back...
    /// </summary>
    /// <param name="tracker">Results are tracked</param>
    /// <param name="openings">a collection of found openings</param>
    /// <param name="grilleType">perpendicular to X=0 Y=1 Z=2 or GrilleFromOpening=3</param>
    /// <param name="freeAreaRatio">Free Area Ratio of grille relative to bounding box face</param>
    ISolidBody IcepakGrilleFromOpenings(ITracker tracker, IList<ISolidBody> openings, int grilleType, out double freeAreaRatio);

    /// <summary>
    /// Generate grille from a sheet body
    /// </summary>
    /// <param name="tracker">Results are tracked</param>
    /// <param name="face">the box face to shelve the grille</param>
    /// <param name="freeAreaRatio">Free Area Ratio of grille relative to bounding box face</param>
    ISolidBody IcepakGrilleFromPolygonalSheet(ITracker tracker, IFace face, out double freeAreaRatio);

    /// <summary>
    /// Convert sheet to thickened solid
    /// </summary>
    /// <param name="tracker">Results are tracked</param>
    /// <param name="thinOptions">
    /// true -> thickened face and split, false -> trim and stitch</param>
    /// <param name="warningNeeded">warning: trim and stitch failed to thicken</param>
    ISolidBody IcepakEnclosure(ITracker tracker, IList<bool> thinOptions, out bool warningNeeded);

    /// <summary>
    /// test that normals of box faces agree with thickness sense of boundary sheet
    /// </summary>
    /// <param name="tracker">Results are tracked</param>
    /// <param name="transform">transform from nominal coords for all of HFSS design to current coord system </param>
    bool IcepakEnclosureParameters(ITracker tracker, Matrix transform, out IList<bool> openSides, out IList<double> sidesThickness);

    /// <summary>
    /// Shell a solid
    /// </summary>
    /// <param name="offset">
    /// wall thickness > 0 means removed inwards, offset side starts infinitely.
    /// wall thickness < 0 means removed outwards, offset side starts outside section.
    /// 
    /// </param>
    /// <param name="pierceFaces">faces that are not offset but new surface is pulled in
    /// leaving a hole (cannot contain both sides of a single skin)
    /// </param>
    /// <param name="tracker">Allows topology tracking</param>
    /// <returns>a mapper of (key=original face which offset surface is pulled from) to (value = offset surface)</returns>
    /// offsetFaces map to offset surfaces, note those offset surfaces may themselves be pierceFaces
    /// e.g. a solid box, Offset(10, [zFrontFace], track) on the zBackFace returns zBackFace > 10mm forward
    IDictionary<IFace, IFace> Shell(double offset, ICollection<IFace> pierceFaces, ITracker tracker, IModelerStatus status);


    /// <summary>
    /// allows for different sides of two different skins that intersect along a single curve to be separated
    /// only faces that contain at least one geometrically coincident edge with another face will be split
    /// Presently only supports... splitting one side of a large loop that two surfaces intersect transversely
    /// </summary>
    /// <param name="facePairs">all divisible faces should be released into some facePair</param>
    bool SelectivelySplit(ICollection<Pair<IFace, IFace>> facePairs, ITracker tracker);

    /// <summary>
    /// Results are reported through the tracker; the return value gives success.
    /// </summary>
    bool Prune(ITracker tracker);

    /// <summary>
    /// Check body using user-specified level.
    /// </summary>
    /// <param name="level">Check level for each entites.</param>
    /// <remarks>Boolean on interior body errors.
    /// If only warnings, then need to call GetStatus() to get warning messages about whether body is broken.</remarks>
    bool Check(ModelerCheckLevel level, bool showWarnings, IList<CheckMessage> checkMessages);


    /// <summary>
    /// Check list of topologies using user-specified level
    /// </summary>
	  bool CheckEntities(ICollection<ITopology> entities, ModelerCheckLevel level, bool showWarnings, IList<CheckMessage> checkMessages);


    /// <summary>
    /// Check for edges and faces with derivative discontinuities.
    /// Because this is expensive, it will only be called if the level is NOT SIMPLE, and if
    /// there are no errors or warnings.
    /// </summary>
    bool CheckDiscontinuities(IList<IFace> errorFaces, IList<IEdge> errorEdges);

    /// <summary>
    /// Repair body.
    /// </summary>
    /// <param name="repairLevel">Level of repair dqesired</param> 
    /// <param name="repairTolerance">Tolerance desired</param>
    /// <param name="tracker">Specify whether the step should be tracked.</param>
    bool Repair(int repairLevel, double repairTolerance, ITracker tracker);

    /// <summary>
    /// tolerance sets the length below which an edge counts as tiny.
    /// </summary>
    bool RemoveTinyEdges(double tolerance, ITracker tracker);


    /// <summary>
    /// Detect wide open surfaces with close disconnected edges, typically neutral sheets from CAD importers
    /// </summary>
    /// <param name="tolerance">maximum distance from edge to sliver face annulus</param>
    ICollection<IFace> DetectSliverFaces(double tolerance);

    /// <summary>
    /// This method is used to transform a body which has been incrementally bent by the sheet metal bender.
    /// The body is bent using the bend law and the rotation angle of each bend.
    /// </summary>
    /// <param name="lawString">
    /// A bar seperated string which encodes the parameters of the bending operation.
    /// The string consists of the limit radius, the bend plane normal, a point on the bend plane, and the rigth-handed bend axis separated by semicolons. Points and vectors
    /// are encoded by separating the x, y, and z coordinates by colons.
    /// 
    /// Example: 1.00:0:0:1:1:0:1:2:3
    ///    Limit Radius = 1.00
    ///    Bend Plane Normal = (0, 0, 1)
    ///    Bend Plane Point = (1, 1, 0)
    ///    Bend Axis = (1, 2, 3)
    /// </param>
    /// <param name="tracker">Specify whether the step should be tracked.</param>
    /// <returns>True if the body was successfully bent.</returns>
    bool Warp(string lawString, ITracker tracker);

    /// <summary>
    /// This method is used to transform a body using a good, degenerate bend law
    /// </summary>
    /// <param name="surfaceToWarp">
    /// The surface to use as the bend law.
    /// </param>
    /// <param name="warpLawSurface">
    /// A surface which represents the warped state.
    /// The U parameter will be mapped from zero to pi / 4.0.
    /// </param>
    /// <param name="tracker">Specify whether the step should be tracked.</param>
    /// <returns>True if the body was successfully bent.</returns>
    bool Warp(ISurface surfaceToWarp, ISurface warpLawSurface, ITracker tracker);

    /// <summary>
    /// This method is used to transform a body which has been incrementally bent by the sheet metal bender.
    /// The body is bent using the bend law and the rotation angle of each bend.
    /// </summary>
    /// <param name="bendFaceCopies">
    /// collection of all faces copies of faces on the body to bend.
    /// </param>
    /// <param name="fixedEdges">
    /// A curve which stays fixed during the bending.
    /// </param>
    /// <param name="adjFaceCopies">
    /// collection of all faces copies of faces touching the bend faces.
    /// </param>
    /// <param name="tracker">Specify whether the step should be tracked.</param>
    /// <returns>True if the body was successfully bent.</returns>
    bool Warp(
      ICollection<IFace> bendFaceCopies, 
      ICollection<IEdge> fixedEdges,
      ICollection<IFace> adjFaceCopies,
      double bendAllowance,
      double chordLength,
      ITracker tracker
    );

	  /// <summary>
	  /// Each result gives a face, its points and two integers. complexity and maxKnotNumber set
	  /// which faces are chosen.
	  /// </summary>
	  ICollection<Quadruple<IFace, Point3D[], int, int>> FindFacesToReduce(double complexity, int maxKnotNumber);
	  /// <summary>
	  /// subsubDivisions sets how finely the face is split during reduction.
	  /// </summary>
	  bool ReduceFace(IFace face, ITracker tracker, double shapeValue, bool keepParameterization, int subsubDivisions);

	  /// <summary>
	  /// Each collapsed edge is replaced by a T-vertex when it lies within tolerance.
	  /// </summary>
	  bool ReplaceEdgesWithTVertices(ICollection<IEdge> edgesToCollapse, double tolerance, ITracker tracker);

	  /// <summary>
	  /// Returns a new body with spline geometry.
	  /// </summary>
	  ISolidBody ConvertToSpline();

    ICollection<ITrimmedCurve> IntersectCurve(ITrimmedCurve curve);

    //facegap
    ICollection<IFace> CheckForGapFaces(double clearance, Box box, Box[] faceBoxes, ProgressTrackerTask progressTask, int stepSize, ref int counter, ref int nextStep);
    //CheckForBadFaceting
    bool CheckForBadFaceting(TessellationInfo tessellationInfo, out ICollection<IFace> badFaces, out ICollection<IEdge> badEdges);
  
    //split wire body
    ISolidBody SplitBeamAtPoints(Point3D[] splitPts);
	
  }
}
