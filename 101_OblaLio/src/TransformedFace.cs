/*
 * Presents an existing face, the master, placed in space by a matrix, without copying the face's
 * topology. Queries that take world points, directions, curves or surfaces map them into the
 * master's space with the inverse matrix, ask the master, and map any points, curves or
 * evaluations that come back with the forward matrix. Classification flags, attributes, colour,
 * fillet data and parameter-space values are passed through from the master unchanged. Geometry
 * comparisons against other placed geometry work with the relative matrix between the two
 * placements, and Priority decides which surface gets re-placed.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Geometry.Internal;
    using OblaLio.Modeler;
    using Point3D = OblaLio.Geometry.Point3D;

    /// <summary>
    /// Master and Transform come from the TransformedTopology base. Every member here reads them
    /// and none reassigns them, so a wrapper keeps the same master and placement for its whole
    /// life. Members whose body is Error.NotImplementedException(this) throw on every call.
    /// </summary>
    public class TransformedFace : TransformedTopology<IFace>, IFace, ITrimmedSurface, IHasSurface, IHasAttributes
    {
        /// <summary>
        /// Both arguments go straight to the base constructor, and nothing is checked or copied
        /// here.
        /// </summary>
        public TransformedFace(IFace master, Matrix trans)
            : base(master, trans)
        {
        }

        public bool TryOptimizeEdgesVerticesPrecision(ICollection<IEdgeGeometry> edgeGeometries,
                      ICollection<IVertexGeometry> vertexGeometries, ITracker tracker)
        => throw Error.NotImplementedException(this);

        /// <summary>
        /// The key is the master's own, so a placed face and its master give equal keys, and so do
        /// two placements of the same master.
        /// </summary>
        public Key<IFace> Key => Master.Key;

        /// <summary>
        /// Like the flags that follow, this comes from the master and is not recomputed for the
        /// placed surface.
        /// </summary>
        public SurfaceType SurfaceType => ((IHasSurface)Master).SurfaceType;

        public bool IsAnalytic => ((IHasSurface)Master).IsAnalytic;

        public UV<bool> IsRuled => ((IHasSurface)Master).IsRuled;

        public UorV IsDevelopable => ((IHasSurface)Master).IsDevelopable;

        public bool IsNurbs => Master.IsNurbs;

        public bool IsRuledSurface => Master.IsRuledSurface;

        public bool IsRotational => Master.IsRotational;

        public bool IsOffset => Master.IsOffset;

        public bool IsReversed => Master.IsReversed;

        public void CheckVentFace()
        {
            Master.CheckVentFace();
        }

        public bool IsVentFace()
        {
            return Master.IsVentFace();
        }

        public bool NativeFillet
        {
            get { return Master.NativeFillet; }
            set { }
        }

        public IBodyWithFaces Body => throw Error.NotImplementedException(this);

        /// <summary>
        /// Only a MasterData result with a non-null curve has that curve mapped by Transform. Every
        /// other result returns the curve as the master gave it, and curvatures is never altered.
        /// </summary>
        public SurfaceHelper.uvGridRes GetUVgridCurve(UorV transversalGridDir, out IList<double> curvatures, out ITrimmedCurve gridTCurve)
        {
            SurfaceHelper.uvGridRes ret = Master.GetUVgridCurve(transversalGridDir, out curvatures, out gridTCurve);
            if (ret != SurfaceHelper.uvGridRes.MasterData || gridTCurve == null)
                return ret;
            gridTCurve = TrimmedCurve.Create(gridTCurve, Transform);
            return ret;
        }

        /// <summary>
        /// Each curve is replaced in place in the list the master returned, so that list must be
        /// writable. When the list is null, only the master's flag is returned.
        /// </summary>
        public bool ExtractIsoParamCurve(UorV dir, double param, out IList<ITrimmedCurve> isoCurves)
        {
            bool ret = Master.ExtractIsoParamCurve(dir, param, out isoCurves);
            if (isoCurves != null)
                for (int i = 0; i < isoCurves.Count; i++)
                    isoCurves[i] = TrimmedCurve.Create(isoCurves[i], Transform);
            return ret;
        }

        /// <summary>
        /// Each read builds a new transformed surface copy and a new FaceGeometry holding the
        /// master's reversal flag, so repeated reads give distinct objects.
        /// </summary>
        public IFaceGeometry Geometry
        {
            get
            {
                ISurface surface = ((IHasSurface)Master).SurfaceCreateTransformedCopy(Transform);
                return new FaceGeometry(this, surface, Master.IsReversed);
            }
        }

        public double Area => Master.Area;

        public void JournalArea(string journalName) => Master.JournalArea(journalName);

        public ICollection<ILoop> Loops => Master.Loops;

        public ICollection<IEdge> Edges => throw Error.NotImplementedException(this);

        /// <summary>
        /// Writes go to the master, so a colour set through one placement shows on the master and
        /// on every other wrapper of it.
        /// </summary>
        public int RGB
        {
            get
            {
                return Master.RGB;
            }
            set
            {
                Master.RGB = value;
            }
        }

        /// <summary>
        /// As with RGB, the value is stored on the master and shared by all of its placements.
        /// </summary>
        public double Transparency
        {
            get
            {
                return Master.Transparency;
            }
            set
            {
                Master.Transparency = value;
            }
        }

        public ICollection<IEdge> GetLaminarEdges() => throw Error.NotImplementedException(this);

        public IShell GetFrontShell() => throw Error.NotImplementedException(this);

        public IShell GetBackShell() => throw Error.NotImplementedException(this);

        public bool HasOverlap(Matrix tarnsform, IFace otherFace)
        {
            return Master.HasOverlap(Transform, otherFace);
        }

        // IFace

        public ICollection<IFace> AdjacentFaces => throw Error.NotImplementedException(this);

        public ICollection<IEdge> GetCommonEdges(IFace anotherFace) => throw Error.NotImplementedException(this);

        /// <summary>
        /// A TransformedFace argument is unwrapped one level to its master before the test, so the
        /// two placements' matrices play no part in the answer.
        /// </summary>
        public bool IsAdjacent(IFace face)
        {
            if (face is TransformedFace)
                return Master.IsAdjacent(((TransformedFace)face).Master);
            else
                return Master.IsAdjacent(face);
        }

        /// <summary>
        /// Same unwrapping as IsAdjacent, so only the masters decide the result.
        /// </summary>
        public bool IsDisjoint(IFace face)
        {
            if (face is TransformedFace)
                return Master.IsDisjoint(((TransformedFace)face).Master);
            return Master.IsDisjoint(face);
        }

        public bool OneAdjacentFace() => throw Error.NotImplementedException(this);

        public ILoop GetAdjacentLoop(IEdge edge) => throw Error.NotImplementedException(this);

        public IFace GetAdjacentFace(IEdge edge) => throw Error.NotImplementedException(this);

        /// <summary>
        /// The master's centre of mass is computed in its own space and then moved by Transform.
        /// </summary>
        public Point3D GetCenterOfMass()
        {
            return Transform * Master.GetCenterOfMass();
        }

        /// <summary>
        /// The loop body runs once. Each pair keeps its moment value while its axis direction is
        /// mapped by Transform. The new pair is put back at the same index with RemoveAt followed
        /// by Insert, so the order of the axes is kept. The master's list must therefore be
        /// mutable, and an empty list returns just the mapped centre.
        /// </summary>
        public Point3D GetCenterOfMass(out IList<Pair<double, Direction>> principalMomentsAndAxes)
        {
            for (; ; )
            {
                Point3D ret = Master.GetCenterOfMass(out principalMomentsAndAxes);
                int count = principalMomentsAndAxes.Count;
                for (int i = 0; i < count; ++i)
                {
                    Direction dir = Transform * principalMomentsAndAxes[i].Second;
                    Pair<double, Direction> momentAxis = new Pair<double, Direction>(principalMomentsAndAxes[i].First, dir);
                    principalMomentsAndAxes.RemoveAt(i);
                    principalMomentsAndAxes.Insert(i, momentAxis);
                }
                return Transform * ret;
            }
        }

        public double GetEdgesVerticesPrecision()
        {
            return Transform * Master.GetEdgesVerticesPrecision();
        }

        public int CheckFaults(out string faultsMessage) => throw Error.NotImplementedException(this);

        /// <summary>
        /// The surface argument is handed to the master as given, without the inverse mapping.
        /// </summary>
        public bool Simplify(ISurface surface)
        {
            return Master.Simplify(surface);
        }

        public bool ImprintCurve(ITrimmedCurve curve, ITracker tracker) => throw Error.NotImplementedException(this);

        public bool ImprintConnectedCurves(ICollection<ITrimmedCurve> curves, double precision, ITracker tracker) => throw Error.NotImplementedException(this);

        public ICollection<ITrimmedCurve> ProjectCurveToSurface(ITrimmedCurve curve, ITracker tracker) => throw Error.NotImplementedException(this);

        /// <summary>
        /// The view direction is taken into master space first. For example, if Transform turns
        /// master X into world Y, a world view along Y reaches the master as X. Each returned
        /// silhouette curve is then mapped back out.
        /// </summary>
        public ICollection<ITrimmedCurve> GetSilhouetteEdges(Direction viewDirection)
        {
            ICollection<ITrimmedCurve> curves = Master.GetSilhouetteEdges(Transform.Inverse * viewDirection);
            return CollectionHelper.ConvertAll(curves, curve => TrimmedCurve.Create(curve, Transform));
        }

        /// <summary>
        /// The world curve is expressed in master space with the inverse matrix so that it can be
        /// tested against the untransformed face.
        /// </summary>
        public bool ContainsCurve(ITrimmedCurve trimmedCurve, bool partialOk)
        {
            return Master.ContainsCurve(TrimmedCurve.Create(trimmedCurve, Transform.Inverse), partialOk);
        }

        public IFilletInfo FilletInfo
        {
            get { return Master.FilletInfo; }
            set { Master.FilletInfo = value; }
        }

        public bool RemoveInternalLoop(ILoop loop, ITracker tracker) => throw Error.NotImplementedException(this);

        public bool RemoveInternalLoops(ICollection<ILoop> loops, ITracker tracker, ICollection<ILoop> errorLoops) => throw Error.NotImplementedException(this);

        public ISolidBody ConvertToSpline() => throw Error.NotImplementedException(this);

        /// <summary>
        /// The conversion changes the master itself, so every placement sharing that master sees
        /// the new spline geometry.
        /// </summary>
        public bool ConvertToSplineInPlace(ITracker tracker)
        {
            return Master.ConvertToSplineInPlace(tracker);
        }

        /// <summary>
        /// Knot parameters live in UV space, so they are passed on without any matrix.
        /// </summary>
        public void AddKnot(ParamUV param, UorV uorV, int multiplicity, ITracker tracker)
        {
            Master.AddKnot(param, uorV, multiplicity, tracker);
        }

        /// <summary>
        /// Repair acts on the master, with the tolerance passed unscaled.
        /// </summary>
        public GeometryRepairStatus Repair(double tol, ITracker tracker)
        {
            return Master.Repair(tol, tracker);
        }

        /// <summary>
        /// Throws NotImplementedException on every call.
        /// </summary>
        public NurbsSurfaceData GetNurbsData(bool needClamped)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The loop body runs once. The three points are mapped by Transform only when the master
        /// succeeds. On failure the out values stay exactly as the master set them. The isClosed
        /// flag and the edge argument are never altered.
        /// </summary>
        public bool TryGetThreePointsOnCylinderEdge(IEdge cylinderEdge, out Point3D startPoint, out Point3D midPoint, out Point3D endPoint, out bool isClosed)
        {
            for (; ; )
            {
                if (Master.TryGetThreePointsOnCylinderEdge(cylinderEdge, out startPoint, out midPoint, out endPoint, out isClosed))
                {
                    startPoint = Transform * startPoint;
                    midPoint = Transform * midPoint;
                    endPoint = Transform * endPoint;
                    return true;
                }
                return false;
            }
        }

        public bool IsSliverFace(double tolerance)
        {
            return Master.IsSliverFace(tolerance);
        }

        /// <summary>
        /// The world point is mapped into master space. The faces handed back through left and
        /// right are whatever the master gives, not wrapped in this placement.
        /// </summary>
        public bool GetSingularVertexFilletSupports(Point3D midPoint, out IFace left, out IFace right)
        {
            return Master.GetSingularVertexFilletSupports(Transform.Inverse * midPoint, out left, out right);
        }

        /// <summary>
        /// The neighbour faces are passed through as given.
        /// </summary>
        public IFace GetSupportFaceForTransition(ICollection<IFace> filletNeighbors)
        {
            return Master.GetSupportFaceForTransition(filletNeighbors);
        }

        /// <summary>
        /// Containment is decided in master space, so the world point is first mapped by the
        /// inverse matrix.
        /// </summary>
        public Containment GetContainment(Point3D pt)
        {
            return Master.GetContainment(Transform.Inverse * pt);
        }

        /// <summary>
        /// The loop body runs once. Every point of the master's grid is mapped in place, whatever
        /// length the master's array has.
        /// </summary>
        public Point3D[] CreatePointGrid(int numU, int numV)
        {
            for (; ; )
            {
                Point3D[] ret = Master.CreatePointGrid(numU, numV);
                for (int i = 0; i < ret.Length; i++)
                    ret[i] = Transform * ret[i];
                return ret;
            }
        }

        // IHasAttributes
        public void SetAttribute(AttributeType type, string value)
        {
            ((IHasAttributes)Master).SetAttribute(type, value);
        }

        /// <summary>
        /// Attributes are stored on the master, so all placements read and write one shared set.
        /// </summary>
        public string GetAttribute(AttributeType type)
        {
            return ((IHasAttributes)Master).GetAttribute(type);
        }

        public bool HasAttribute(string attribName)
        {
            return ((IHasAttributes)Master).HasAttribute(attribName);
        }

        public string GetStringAttribute(string attribName, string defaultAttrib = null)
        {
            return ((IHasAttributes)Master).GetStringAttribute(attribName, defaultAttrib);
        }

        public bool SetStringAttribute(string attribName, string value)
        {
            return ((IHasAttributes)Master).SetStringAttribute(attribName, value);
        }

        /// <summary>
        /// The new modifier hides an inherited member with this signature, and the call is sent to
        /// the master's attributes.
        /// </summary>
        public new void RemoveAttributes(Traversal traversal)
        {
            ((IHasAttributes)Master).RemoveAttributes(traversal);
        }

        /// <summary>
        /// With equal matrices the masters are compared directly. Otherwise the master with the
        /// lower Priority is re-placed into the other master's frame. With equal priorities, the
        /// other master is the one re-placed. For example, if this placement translates by (10,0,0)
        /// and the other by (4,0,0), the relative map other.Transform.Inverse * Transform moves a
        /// point by 10 and back by 4, which is a net shift of (6,0,0).
        /// </summary>
        private GeometryComparison CompareGeometry(TransformedFace other)
        {
            for (; ; )
            {
                if (Transform == other.Transform)
                    return ((IHasGeometry)Master).CompareGeometry((IHasGeometry)other.Master);
                if (((IHasSurface)Master).Priority < ((IHasSurface)other.Master).Priority)
                {
                    ISurface surf = ((IHasSurface)Master).SurfaceCreateTransformedCopy(other.Transform.Inverse * Transform);
                    return ((IHasGeometry)surf).CompareGeometry((IHasGeometry)other.Master);
                }
                else
                {
                    ISurface surf = ((IHasSurface)other.Master).SurfaceCreateTransformedCopy(Transform.Inverse * other.Transform);
                    return ((IHasGeometry)Master).CompareGeometry((IHasGeometry)surf);
                }
            }
        }

        /// <summary>
        /// This follows the same steps as the TransformedFace overload, applied to a placed surface
        /// and its master.
        /// </summary>
        private GeometryComparison CompareGeometry(TransformedSurface other)
        {
            for (; ; )
            {
                if (Transform == other.Transform)
                    return ((IHasGeometry)Master).CompareGeometry((IHasGeometry)other.Master);
                if (((IHasSurface)Master).Priority < ((IHasSurface)other.Master).Priority)
                {
                    ISurface surf = ((IHasSurface)Master).SurfaceCreateTransformedCopy(other.Transform.Inverse * Transform);
                    return ((IHasGeometry)surf).CompareGeometry((IHasGeometry)other.Master);
                }
                else
                {
                    ISurface surf = ((IHasSurface)other.Master).SurfaceCreateTransformedCopy(Transform.Inverse * other.Transform);
                    return ((IHasGeometry)Master).CompareGeometry((IHasGeometry)surf);
                }
            }
        }

        /// <summary>
        /// The loop body runs once. The checks run in order: reference identity, null, then the two
        /// placed types, which are compared through relative matrices. After that, a SurfaceType
        /// mismatch returns Different before any surface copy is built.
        /// </summary>
        private GeometryComparison DoCompareGeometry(IHasSurface otherGeom)
        {
            for (; ; )
            {
                if ((object)this == (object)otherGeom)
                    return GeometryComparison.Identical;
                if (otherGeom == null)
                    return GeometryComparison.Different;
                if (otherGeom is TransformedFace)
                    return CompareGeometry((TransformedFace)otherGeom);
                if (otherGeom is TransformedSurface)
                    return CompareGeometry((TransformedSurface)otherGeom);
                if (SurfaceType != otherGeom.SurfaceType)
                    return GeometryComparison.Different;

                // Whichever side has the higher Priority receives the call, and the master is
                // copied with this placement to match.
                if (((IHasSurface)Master).Priority < otherGeom.Priority)
                {
                    // When the master's Priority is lower, its placed copy makes the call and
                    // otherGeom is the argument.
                    ISurface surf = ((IHasSurface)Master).SurfaceCreateTransformedCopy(Transform);
                    return ((IHasGeometry)surf).CompareGeometry((IHasGeometry)otherGeom);
                }
                else
                {
                    // Otherwise, including equal priorities, otherGeom makes the call and the
                    // placed copy is the argument.
                    ISurface surf = ((IHasSurface)Master).SurfaceCreateTransformedCopy(Transform);
                    return ((IHasGeometry)otherGeom).CompareGeometry((IHasGeometry)surf);
                }
            }
        }

        /// <summary>
        /// The as cast turns any geometry that is not IHasSurface, including null, into null, which
        /// DoCompareGeometry reports as Different.
        /// </summary>
        public GeometryComparison CompareGeometry(IHasGeometry otherGeom)
        {
            return DoCompareGeometry(otherGeom as IHasSurface);
        }

        // ISurface

        public ISurfaceEvaluation ProjectPoint(Point3D point)
        {
            // The point is projected in master space, and the master's evaluation is wrapped
            // together with Transform.
            return new TransformedSurfaceEvaluation(((IHasSurface)Master).ProjectPoint(Transform.Inverse * point), Transform);
        }

        public ISurfaceEvaluation ProjectPointToSurface(Point3D point)
        {
            return new TransformedSurfaceEvaluation(((IHasSurface)Master).ProjectPointToSurface(Transform.Inverse * point), Transform);
        }

        /// <summary>
        /// The given matrix is composed after this placement, so trans acts on the already placed
        /// surface.
        /// </summary>
        public ISurface SurfaceCreateTransformedCopy(Matrix trans)
        {
            return ((IHasSurface)Master).SurfaceCreateTransformedCopy(trans * Transform);
        }

        /// <summary>
        /// Each access builds a new transformed copy of the master surface.
        /// </summary>
        public ISurface Surface => ((IHasSurface)Master).SurfaceCreateTransformedCopy(Transform);

        /// <summary>
        /// Goes through GetGeometry, so the result is null when the master's geometry is not a
        /// TSurface.
        /// </summary>
        public TSurface GetSurface<TSurface>()
            where TSurface : class, ISurface
        {
            return GetGeometry<TSurface>();
        }

        /// <summary>
        /// UV bounds belong to parameter space and are passed through without the matrix.
        /// </summary>
        public BoxUV BoxUV => ((ITrimmedSurface)Master).BoxUV;

        public bool TightenPCurves(double tol)
        {
            return ((ITrimmedSurface)Master).TightenPCurves(tol);
        }

        public int Priority => ((IHasSurface)Master).Priority;

        public IParameterization ParameterizationU => ((IHasSurface)Master).ParameterizationU;

        public IParameterization ParameterizationV => ((IHasSurface)Master).ParameterizationV;

        public UV<IParameterization> Parameterization => ((IHasSurface)Master).Parameterization;

        public UV<Bounds<bool>> IsSingular => ((IHasSurface)Master).IsSingular;

        public ICollection<double> DiscontinuitiesU => ((IHasSurface)Master).DiscontinuitiesU;

        public ICollection<double> DiscontinuitiesV => ((IHasSurface)Master).DiscontinuitiesV;

        /// <summary>
        /// A missing path stays null. Otherwise the path is mapped into world space.
        /// </summary>
        public ITrimmedCurve SweepPath
        {
            get
            {
                ITrimmedCurve curve = ((ITrimmedSurface)Master).SweepPath;
                if (curve == null)
                    return null;
                return TrimmedCurve.Create(curve, Transform);
            }
        }

        /// <summary>
        /// Same null handling as SweepPath.
        /// </summary>
        public ITrimmedCurve SweepProfile
        {
            get
            {
                ITrimmedCurve curve = ((ITrimmedSurface)Master).SweepProfile;
                if (curve == null)
                    return null;
                return TrimmedCurve.Create(curve, Transform);
            }
        }

        /// <summary>
        /// The iso-curve at v is taken from the master and mapped by Transform. A null curve is
        /// returned as null.
        /// </summary>
        public ITrimmedCurve GetUParamCurve(double v)
        {
            ITrimmedCurve curve = ((IHasSurface)Master).GetUParamCurve(v);
            if (curve == null)
                return null;
            return TrimmedCurve.Create(curve, Transform);
        }

        public ITrimmedCurve GetVParamCurve(double u)
        {
            ITrimmedCurve curve = ((IHasSurface)Master).GetVParamCurve(u);
            if (curve == null)
                return null;
            return TrimmedCurve.Create(curve, Transform);
        }

        /// <summary>
        /// Knot vectors are returned exactly as the master holds them.
        /// </summary>
        public void GetUVKnots(out IList<double> uKnots, out IList<double> vKnots)
        {
            ((ITrimmedSurface)Master).GetUVKnots(out uKnots, out vKnots);
        }

        public bool ContainsParam(ParamUV param)
        {
            return ((ITrimmedSurface)Master).ContainsParam(param);
        }

        /// <summary>
        /// The curve is mapped into master space. Each hit is rebuilt with its surface and curve
        /// evaluations wrapped by Transform, and its intersection type is kept.
        /// </summary>
        ICollection<ISurfaceCurveIntPoint> ITrimmedSurface.IntersectCurve(ITrimmedCurve curve)
        {
            return CollectionHelper.ConvertAll(
                ((ITrimmedSurface)Master).IntersectCurve(TrimmedCurve.Create(curve, Transform.Inverse)),
                intersection => (ISurfaceCurveIntPoint)new SurfaceCurveIntPoint(new TransformedSurfaceEvaluation(intersection.First, Transform),
                            new TransformedCurveEvaluation(intersection.Second, Transform), intersection.Type));
        }


        /// <summary>
        /// The loop body runs once. All curves are mapped into master space before the single
        /// master call, so the master's results match the order of the input list.
        /// </summary>
        ICollection<ISurfaceCurveIntPoint> ITrimmedSurface.IntersectCurves(IList<ITrimmedCurve> curves)
        {
            for (; ; )
            {
                List<ITrimmedCurve> curvesInner = new List<ITrimmedCurve>();
                foreach (ITrimmedCurve curve in curves)
                {
                    curvesInner.Add(TrimmedCurve.Create(curve, Transform.Inverse));
                }
                return CollectionHelper.ConvertAll(
                    ((ITrimmedSurface)Master).IntersectCurves(curvesInner),
                    intersection => (ISurfaceCurveIntPoint)new SurfaceCurveIntPoint(new TransformedSurfaceEvaluation(intersection.First, Transform),
                            new TransformedCurveEvaluation(intersection.Second, Transform), intersection.Type));
            }
        }


        /// <summary>
        /// The loop body runs once. The other surface is copied into master space for the master's
        /// intersection, and a null result passes straight through. The new result is built on the
        /// placed Surface and the given surface. Each point is mapped to world space, projected
        /// onto both surfaces, and only its Point is added. Each curve is mapped by Transform and
        /// added with its interval and type.
        /// </summary>
        public ISurfaceSurfaceIntersection IntersectSurface(ISurface surface)
        {
            for (; ; )
            {
                ISurfaceSurfaceIntersection masterIntersection = ((ITrimmedSurface)Master).IntersectSurface(surface.CreateTransformedCopy(Transform.Inverse));
                if (masterIntersection == null)
                    return null;

                ISurfaceSurfaceIntersection intersection = new SurfaceSurfaceIntersection(Surface, surface);
                foreach (ISurfaceSurfaceIntPoint pt in masterIntersection.IntersectionPoints)
                {
                    Point3D worldPt = Transform * pt.Point;
                    ISurfaceSurfaceIntPoint newPt = new SurfaceSurfaceIntPoint(ProjectPointToSurface(worldPt),
                            surface.ProjectPoint(worldPt));

                    ((SurfaceSurfaceIntersection)intersection).AddPoint(newPt.Point);
                }
                foreach (SurfaceIntersectionCurve curve in masterIntersection.IntersectionCurves)
                {
                    IIntersectionCurve newCurve = new SurfaceIntersectionCurve(TrimmedCurve.Create(curve.Curve, Transform), curve.Type);
                    ((SurfaceSurfaceIntersection)intersection).AddCurve(newCurve.Curve.Curve, newCurve.Curve.Interval, curve.Type);
                }

                return intersection;
            }
        }

        /// <summary>
        /// The proportions are parameter-space values passed unchanged, and the resulting
        /// evaluation is wrapped with Transform.
        /// </summary>
        public ISurfaceEvaluation EvalProportion(double proportionU, double proportionV)
        {
            return new TransformedSurfaceEvaluation(((ITrimmedSurface)Master).EvalProportion(proportionU, proportionV), Transform);
        }

        /// <summary>
        /// Evaluation uses the master's UV, and the result is wrapped with Transform.
        /// </summary>
        public ISurfaceEvaluation Evaluate(ParamUV param)
        {
            return new TransformedSurfaceEvaluation(((IHasSurface)Master).Evaluate(param), Transform);
        }

        /// <summary>
        /// The math evaluation is wrapped in the same way, by TransformedSurfaceMathEvaluation.
        /// </summary>
        public ISurfaceMathEvaluation EvaluateMath(ParamUV param)
        {
            return new TransformedSurfaceMathEvaluation(((IHasSurface)Master).EvaluateMath(param), Transform);
        }

        public bool TrimSurfaceToFace() => Master.TrimSurfaceToFace();

        /// <summary>
        /// The split point is mapped into master space, and the split changes the master shared by
        /// every placement.
        /// </summary>
        public bool Split(Point3D point, bool u_dir, ITracker tracker)
        {
            return Master.Split(Transform.Inverse * point, u_dir, tracker);
        }

        /// <summary>
        /// Same mapping as the shorter overload, with ignoreSlivers forwarded.
        /// </summary>
        public bool Split(Point3D point, bool u_dir, ITracker tracker, bool ignoreSlivers)
        {
            return Master.Split(Transform.Inverse * point, u_dir, tracker, ignoreSlivers);
        }

        // IHasGeometry

        IGeometry IHasGeometry.Geometry => this.Surface;

        /// <summary>
        /// The loop body runs once. A null from the master returns null. Otherwise a copy
        /// transformed by Transform is cast to TGeometry.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>()
            where TGeometry : class, IGeometry 
        {
            for (; ; )
            {
                TGeometry geom = ((IHasGeometry)Master).GetGeometry<TGeometry>();
                if (geom != null)
                    return (TGeometry)geom.CreateTransformedCopy(Transform);
                return null;
            }
        }

        /// <summary>
        /// The geometry type is taken from the master, without the matrix.
        /// </summary>
        public bool IsGeometry<TGeometry>()
            where TGeometry : class, IGeometry 
        {
            return ((IHasGeometry)Master).IsGeometry<TGeometry>();
        }
    }
}
