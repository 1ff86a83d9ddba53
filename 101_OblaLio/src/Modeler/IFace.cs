using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Faces referrenece the underlying geometry surface and a collection of one or more loops that define the face boundaries.
    /// </summary>
    public interface IFace : ITopology, ITrimmedSurface, IBoundedSpatialWithExtremePointsAndSpan, IHasSurface, IHasAttributes
    {
        /// <summary>
        /// The unique key associated with this face.
        /// </summary>
        Key<IFace> Key { get; }

        /// <summary>
        /// Returns the parent body.
        /// </summary>
        new IBodyWithFaces Body { get; }
        /// <summary>
        /// Returns true if the underlying surface is a NURBS surface.
        /// </summary>
        bool IsNurbs { get; }

        /// <summary>
        /// Returns true if the underlying surface is a revolved surface.
        /// </summary>
        bool IsRotational { get; }

        /// <summary>
        /// Returns true if the underlying surface is a surface offset from another surface.
        /// </summary>
        bool IsOffset { get; }

        /// <summary>
        /// Returns true if the underlying surface is a ruled surface.
        /// </summary>
        bool IsRuledSurface { get; }

        /// <summary>
        /// Returns whether or not the face sense is flipped relative to the underlying surface (e.g. reverse the surface normal).
        /// </summary>
        bool IsReversed { get; }
        /// <summary>
        /// Check if this face is a vent face
        /// </summary>
        void CheckVentFace();
        /// <summary>
        /// Check if this face is a vent face
        /// </summary>
        bool IsVentFace();
        /// <summary>
        /// Whether or not the simplify should keep the fillet trimmed plane as a fillet surface (for the Fillet Between-Faces feature)
        /// </summary>
        bool NativeFillet { get; set; }
        /// <summary>
        /// Contains information pertaining to the underlying surface, relative sense, and associated loops.
        /// </summary>
        IFaceGeometry Geometry { get; }
        /// <summary>
        /// Returns a collection of loops belonging to this face.
        /// </summary>
        ICollection<ILoop> Loops { get; }
        /// <summary>
        /// Returns a collection of edges belonging to this face (based on collection of loops).
        /// </summary>
        ICollection<IEdge> Edges { get; }
        /// <summary>
        /// The rendered color of the face.
        /// </summary>
        int RGB { get; set; }

        /// <summary>
        /// The opacity of the face. This value should be a fraction but is stated as a percentage. For example, a transparency of 0.4 is 60% opaque.
        /// </summary>
        double Transparency { get; set; }
        /// <summary>
        /// Returns a collection of edges where multiple fins lie on this face.
        /// </summary>
        ICollection<IEdge> GetLaminarEdges();
        /// <summary>
        /// Returns a collection of edges  that are shared between this face and another face.
        /// </summary>
        ICollection<IEdge> GetCommonEdges(IFace anotherFace);

        /// <summary>
        /// Returns the associated faces (e.g. the non-null faces that share at least one edge with this face).
        /// </summary>
        ICollection<IFace> AdjacentFaces { get; }
        /// <summary>
        /// Determines if this face is adjacent to another face (e.g. the faces share at least one edge).
        /// </summary>
        bool IsAdjacent(IFace anotherFace);
        /// <summary>
        /// State whether or not the clipboundary of face is overlap with another face
        /// in UV space or Box space.
        /// </summary>
        bool IsDisjoint(IFace anotherFace);

        /// <summary>
        /// Returns the adjacent loop of this edge.
        /// </summary>
        ILoop GetAdjacentLoop(IEdge edge);
        /// <summary>
        /// Returns the adjacent face of this edge.
        /// </summary>
        IFace GetAdjacentFace(IEdge edge);

        /// <summary>
        /// State whether or not the face has only one adjacent face.
        /// </summary>
        bool OneAdjacentFace();
        /// <summary>
        /// Projects a trimmed curve either direction along the face's underlying surface. The trimmed curve may need to be
        /// translated to the surface creating a new curve that is a perpendicular translation from the original.
        /// <para />
        /// Also, the underlying surface may be shortened or modified to accommodate the new curve shape.
        /// <para />
        /// </summary>
        ICollection<ITrimmedCurve> ProjectCurveToSurface(ITrimmedCurve trimmedCurve, ITracker tracker);
        /// <summary>
        /// Computes the silhouette of the face for a specified view direction. If the face is a silhouette plane, an empty list is returned.
        /// A list is returned in case the face contains holes or appears as multiple faces. All the curves in the
        /// returned list should be joined together to form a single silhouette edge.
        /// </summary>
        ICollection<ITrimmedCurve> GetSilhouetteEdges(Geometry.Direction viewDirection);

        /// <summary>
        /// Projects the given trimmed curve into the face and imprints its projected curves on the face. Return false if trimmedCurve is a closed curve and it can be completely contained by this face.
        /// </summary>
        bool ImprintCurve(ITrimmedCurve curve, ITracker tracker);
        /// <summary>
        /// Projects the given trimmed curve into the face and imprints its projected curves on the face.
        /// </summary>
        bool ImprintConnectedCurves(ICollection<ITrimmedCurve> curves, double precision, ITracker tracker);
        /// <summary>
        /// returns true trimmedCurve is within but not touching the clipboundary.
        /// </summary>
        bool ContainsCurve(ITrimmedCurve curve, bool partialOk);
        /// <summary>
        /// Returns the geometric area of the face.
        /// </summary>
        double Area { get; }
        /// <summary>
        /// Logs the geometric area of the face.
        /// </summary>
        void JournalArea(string journalName);
        /// <summary>
        /// Returns the geometric centroid of the face.
        /// </summary>
        Point3D GetCenterOfMass();
        /// <summary>
        /// Returns the geometric centroid of the face, along with principal moments of inertia.  The principal moments of inertia are ordered pairs
        /// The first element is a scalar value indicating the magnitude of the principal moment. The second element is a direction indicating the
        /// direction of the axis for the principal moment.
        /// </summary>
        Point3D GetCenterOfMass(out IList<Pair<double, Direction>> principalMomentsAndAxes);
        /// <summary>
        /// Gets the minimum shared precision of the all edges and vertices on this face.
        /// </summary>
        double GetEdgesVerticesPrecision();
        /// <summary>
        /// Refines the positions of the geometry for edges' and vertices' positions on this face.
        /// </summary>
        bool TryOptimizeEdgesVerticesPrecision(ICollection<IEdgeGeometry> edgeGeometries, ICollection<IVertexGeometry> vertexGeometries,ITracker tracker);
        /// <summary>
        /// Returns a numU by numV set of points on the undelying parameterized face surface.   Edges of the grid may be omitted if
        /// the underlying face surface is not periodic in u, respectively v.
        /// </summary>
        Point3D[] CreatePointGrid(int numU, int numV);
        /// <summary>
        /// Checks for issues with the face geometry.
        /// </summary>
        /// <param name="faultsMessage">A description of the geometry faults</param>
        /// <returns>
        /// If there are several problems in the fault message, they will be separated by &quot;\n&quot;.
        /// 0x001 (CheckFaults_DirtySurface)         There is an issue with the surface geometry
        /// 0x002 (CheckFaults_OutwardSense)         The face sense is not positive relative to the underlying surface
        /// 0x004 (CheckFaults_AccessibleBouUV)      The accessible UV bounds on the surface do not touch any loop edges
        /// 0x008 (CheckFaults_AccessibleBouUVError) There was an error getting the accessible UV bounds for the underlying face surface
        /// 0x010 (CheckFaults_MinimalLoops)         There are more than one unbounded loop edge.
        /// 0x020 (CheckFaults_Exterior)             One of the loops is not on the outside of the face
        /// 0x040 (CheckFaults_GoodLoops)            Make sure all the loops pointed to by edges are in the loop collection.
        /// 0x080 (CheckFaults_GoodEdgeRef)          Make sure the edge assocated with a fin is also in the loop's collection of edges.
        /// 0x100 (CheckFaults_GoodFaceRef)          Make sure the loop associated with a fin is also in the face's collection of loops.
        /// </returns>
        int CheckFaults(out string faultsMessage);
        /// <summary>
        /// Restricts the underlying surface representation to the bounding region of this face.
        /// </summary>
        bool Simplify(Geometry.ISurface surface);
        /// <summary>
        /// Gets or sets the information pertaining to the filleting direction and continuity of the face.
        /// </summary>
        IFilletInfo FilletInfo { get; set; }
        /// <summary>
        /// Removes an inner loop from this face and its surface.
        /// </summary>
        bool RemoveInternalLoop(ILoop loop, ITracker tracker);
        /// <summary>
        /// Removes a collection of inner loops from this face and its surface. If errorLoops is non-null and not empty upon return, 
        /// the loops in the collection failed to be removed and therefore were not removed from the face.
        /// </summary>
        bool RemoveInternalLoops(ICollection<ILoop> loops, ITracker tracker, ICollection<ILoop> errorLoops);

        /// <summary>
        /// Converts this face underlying surface to a spline form (e.g. convert line to BSpline).
        /// </summary>
        ISolidBody ConvertToSpline();
        /// <summary>
        /// Converts this face underlying surface to a spline form (e.g. convert line to BSpline).
        /// </summary>
        bool ConvertToSplineInPlace(ITracker tracker);
        /// <summary>
        /// Inserts a knot into the face underlying surface definition.
        /// </summary>
        void AddKnot(ParamUV param, UorV uorV, int multiplicity, ITracker tracker);
        /// <summary>
        /// Trims the underlying surface of the face to the bounds of this face.
        /// </summary>
        bool TrimSurfaceToFace();
        /// <summary>
        /// Splits the face along a parameter in the specified direction. The point must be within the front face
        /// in 3D space as the split velocity is u or v (1,0,0) or (0,1,0). The new face will be on the side of increasing v.
        /// <para />Note: A NURBS surface is split along the isoparametric holding 'u' fixed, or if u_dir is false, it holds 'v' fixed.
        /// </summary>
        bool Split(Geometry.Point3D point, bool u_dir, ITracker tracker);
        /// <summary>
        /// Splits the face along a parameter in the specified direction. The point must be within the front face
        /// in 3D space as the split velocity is u or v (1,0,0) or (0,1,0). The new face will be on the side of increasing v.
        /// <para />Note: A NURBS surface is split along the isoparametric holding 'u' fixed, or if u_dir is false, it holds 'v' fixed.
        /// <para />Note: A face may sometimes be split in the two directions near a singularity.  When ignoreSlivers is true, the computed split is executed only if
        /// the surface is modified in at least one direction going across singularities.
        /// </summary>
        bool Split(Point3D point, bool u_dir, ITracker tracker, bool ignoreSlivers);

        /// <summary>
        /// Get the iso parameter curve of this face.
        /// <para/>
        /// Returns UVGridRes.OK if a closed or periodic curve is returned, UVGridRes.Boundary if an open curve at a boundary is returned, 
        /// UVGridRes.Err if an error occurs, and UVGridRes.Singular if the curve is singular.
        /// </summary>
        OblaLio.Geometry.SurfaceHelper.uvGridRes GetUVgridCurve(UorV transversalGridDir, out IList<double> curvatures, out ITrimmedCurve gridCurve);

        /// <summary>
        /// Extracts the iso-parameter curves at param in direction dir; a trimmed face can give
        /// more than one piece.
        /// </summary>
        System.Boolean ExtractIsoParamCurve(UorV dir, double param, out IList<ITrimmedCurve> isoCurves);        

        /// <summary>
        /// Computes whether this face has elements within the tol distance of the underlying surface boundaries, and,
        /// repairs the face geometry to overcome these so to avoid trim errors that would result in untrimmed LGTs.
        /// </summary>
        /// <param name="tol">The tolerance used to compute whether or not a repair is necesssary, and to what magnitude
        /// the repair is to be made.</param>
        /// <param name="tracker">An optional tracker object that can receive notifications of changes to the body.</param>
        /// <returns>GeometryRepairStatus object that contains a flag indicating whether the face was repaired, a set of
        /// output points that map the input point provided to Repair to the output values, and a set of pairs of points
        /// that map singular points to their singular counterparts.</returns>
        GeometryRepairStatus Repair(double tol, ITracker tracker);

        /// <summary>
        /// Returns the NURBS data of the surface, clamped at its ends when needClamped is true.
        /// </summary>
        NurbsSurfaceData GetNurbsData(bool needClamped);
        /// <summary>
        /// Gets the start, mid and end points of the given cylinder edge, and isClosed says whether
        /// the edge forms a full circle.
        /// </summary>
        bool TryGetThreePointsOnCylinderEdge(IEdge cylinderEdge, out Point3D startPoint, out Point3D midPoint, out Point3D endPoint, out bool isClosed);
        /// <summary>
        /// True when the face is thinner than tolerance.
        /// </summary>
        bool IsSliverFace(double tolerance);

        /// <summary>
        /// Finds the two faces that support a fillet at a singular vertex near midPoint.
        /// </summary>
        bool GetSingularVertexFilletSupports(Point3D midPoint, out IFace left, out IFace right);
        /// <summary>
        /// Picks, from the fillet neighbours, the face used to support a transition.
        /// </summary>
        IFace GetSupportFaceForTransition(ICollection<IFace> filletNeighbors);
        /// <summary>
        /// Classifies pt as inside, outside or on the boundary of the face.
        /// </summary>
        Containment GetContainment(Point3D pt);
        /// <summary>
        /// Whether or not transformation of this face numerically overlaps with the otherFace
        /// </summary>
        bool HasOverlap(Matrix transform, IFace otherFace);
    }
}
