/*
 * Presents an existing edge, the master, as if a matrix had moved it, without copying its
 * topology. Positions, vectors, curves and evaluations read from the master pass through Transform
 * on the way out. Points passed in for projection or splitting first go through Transform.Inverse,
 * so the master only ever works in its own space. Key, flags, type, attributes and colour come
 * straight from the master, and writes to colour or attributes change the master itself. Comparing
 * geometry picks one of three routes: comparing the masters directly, comparing under a relative
 * matrix between two wrappers, or comparing the master under Transform against any other curve.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    using Collections;
    using Modeler;

    /// <summary>
    /// This class represents an edge that has been transformed from
    /// some original edge by a matrix.
    /// </summary>
    public class TransformedEdge : TransformedTopology<IEdge>, IEdge
    {
        #region Public members

        /// <summary>
        /// If you're going to create a transformed edge, use this function, since it returns
        /// the original edge if the matrix is the identity.
        /// </summary>
        public static IEdge GetTransformedEdge(IEdge edge, Matrix trans)
        {
            // With an identity matrix no wrapper is made and the caller gets the very same edge
            // object back.
            if (trans.IsIdentity)
                return edge;
            TransformedEdge teEdge = edge as TransformedEdge;
            // Wrapping a wrapper is flattened: the matrices are composed so the new edge sits
            // directly over the untransformed master. trans * teEdge.Transform applied to a point
            // p gives trans * (teEdge.Transform * p), so the older transform acts first.
            if (teEdge != null)
                return new TransformedEdge(teEdge.Master, trans * teEdge.Transform);
            return new TransformedEdge(edge, trans);
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        public TransformedEdge(IEdge master, Matrix trans)
            : base(master, trans)
        { }

        public ITrimmedCurve GetTransformedTrimmedCurveCopy()
        {
            // The copy is built from the master's curve and this edge's matrix.
            return TrimmedCurve.Create((ITrimmedCurve)Master, Transform);
        }

        public IVertex Split(Point3D pnt, ITracker tracker)
        {
            // The point is moved into the master's space before the master is split.
            IVertex newTopo = Master.Split(Transform.Inverse * pnt, tracker);
            // The new vertex is wrapped with the same matrix so it is reported back in this edge's
            // space; when the master yields no vertex, null is returned.
            return ReferenceEquals(newTopo, null) ? null : new TransformedVertex(newTopo, Transform);
        }
        #endregion

        #region IEdge Members
        public Key<IEdge> Key
        {
            // A wrapper shares its master's key, so keys alone do not tell the two apart.
            get { return Master.Key; }
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public IBodyWithEdges Body
        {
            get { throw Error.NotImplementedException(this); }
        }

        public IVertex Start
        {
            get
            {
                IVertex v = Master.Start;
                // A fresh wrapper is built on every read, so two reads give different objects for
                // the same master vertex; a null master vertex stays null.
                return ReferenceEquals(v, null) ? null : new TransformedVertex(v, Transform);
            }
        }

        public IVertex End
        {
            get
            {
                IVertex v = Master.End;
                return ReferenceEquals(v, null) ? null : new TransformedVertex(v, Transform);
            }
        }

        public EdgeType Type
        {
            get { return Master.Type; }
        }

        public VertexType VertexType
        {
            get { return Master.VertexType; }
        }

        public IEdgeGeometry Geometry
        {
            // Built anew on each read from a transformed copy of the master's curve and the
            // master's sense; tolerance and the fixed flag take the constructor defaults from this
            // edge.
            get { return new EdgeGeometry(this, Curve, Master.IsReversed); }
        }

        public int RGB
        {
            get { return Master.RGB; }
            // Writing the colour changes the master, and so every other wrapper of it too.
            set { Master.RGB = value; }
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public ICollection<IFace> Faces
        {
            get { throw Error.NotImplementedException(this); }
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public ICollection<ILoop> Loops
        {
            get { throw Error.NotImplementedException(this); }
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public ICollection<IFin> Fins
        {
            get { throw Error.NotImplementedException(this); }
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public IFin GetNextFin(IFin fin)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public ILoop GetLoop(IFace face)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>        
        public ICollection<IEdge> GetEdgesAtVertex(EdgeVertex vertex)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// [Not implemented].
        /// </summary> 
        public ICollection<IFace> GetFacesAtVertex(EdgeVertex vertex)
        {
            throw Error.NotImplementedException(this);
        }

        public EdgeConvexity Convexity
        {
            get { return Master.Convexity; }
        }

        public bool IsSeam
        {
            get { return Master.IsSeam; }
        }

        public bool IsSmooth
        {
            get { return Master.IsSmooth; }
        }

        public bool IsConcave
        {
            get { return Master.IsConcave; }
        }

        public bool IsDegenerate
        {
            get { return Master.IsDegenerate; }
        }

        public bool IsReversed
        {
            get { return Master.IsReversed; }
        }

        public bool HasCurve
        {
            get { return Master.HasCurve; }
        }

        public bool IsSmoothAtMidPoint(double tol)
        {
            return Master.IsSmoothAtMidPoint(tol);
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public bool ApproximateGeometry()
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public ITrimmedCurve GetModifiableTrimmedCurve()
        {
            throw Error.NotImplementedException(this);
        }

        public double PrecisionWithVertices()
        {
            // The master's precision with vertices goes through the same matrix-times-number
            // operator that Length uses.
            return Transform * EdgeHelper.PrecisionWithVertices(Master);
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public int CheckFaults(out string faultsMessage)
        {
            throw Error.NotImplementedException(this);
        }

        public bool HasCorrectibleErrorsOrWarnings(bool wantWarnings, IList<CheckMessage> messages)
        {
            // Checks run on the master; the transform plays no part in them.
            return Master.HasCorrectibleErrorsOrWarnings(wantWarnings, messages);
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public bool TryCreateRuledSurface(IFace definingFace,
            SurfaceHelper.TangencyCondition normalOrTangentToFace, double lengthToExtend, out ISurface ruledSurf)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public void AttachCurve(ITrimmedCurve trimmedCurve)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public void GlueEdge(IEdge edge)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public bool NonmanifoldSplit(ITracker tracker, out IEdge ed)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public bool OffsetFaceEdge(ITracker tracker, IFace offsetFace, double distance, out IEdge offsetEdge)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public void Reverse()
        {
            throw Error.NotImplementedException(this);
        }

        public double ComputePrecision()
        {
            return Master.ComputePrecision();
        }

        public double Precision
        {
            // Read from the master with no transform applied.
            get { return Master.Precision; }
            set { throw Error.NotImplementedException(this); }
        }

        public bool HasPrecision
        {
            get { return Master.HasPrecision; }
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public bool ComputeLocation(ICollection<IFace> possibleNearbyFaces, out IFace left, out IFace leftNext, out IFace leftPrev, out IFace right, out IFace rightNext, out IFace rightPrev, out bool isClosedEdge)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public bool TryOptimizePrecision(ITracker tracker)
        {
            throw Error.NotImplementedException(this);
        }

        public bool TryMergeEdge(ITracker tracker, bool mergeVertex)
        {
            // Merging and curve optimisation act on the master, so their effects show through
            // every wrapper of it.
            return Master.TryMergeEdge(tracker, mergeVertex);
        }

        public bool EdgeCurveMayNeedOptimization
        {
            get { return Master.EdgeCurveMayNeedOptimization; }
        }

        public bool TryOptimizeCurve(ITracker tracker)
        {
            return Master.TryOptimizeCurve(tracker);
        }

        /// <summary>
        /// [Not implemented].
        /// </summary>
        public BSplineData GetPCurve(IFace face)
        {
            throw Error.NotImplementedException(this);
        }


        public ICollection<IEdge> GetTangentEdges()
        {
            return Master.GetTangentEdges();
        }

        public Vector EvaluateCurvature(double parameter)
        {
            // The curvature is worked out at the master's parameter and the vector is then carried
            // into this edge's space.
            return Transform * Master.EvaluateCurvature(parameter);
        }


        /// <summary>
        /// [Not implemented].
        /// </summary>
        public Vector[] GetAverageNormals(FacetsVertices facetsVertices, EdgesIndices edgesIndices, int start, int count)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// Attribute calls require the master to implement IHasAttributes or the cast throws;
        /// values are stored on the master.
        /// </summary>
        public void SetAttribute(AttributeType type, string value)
        {
            ((IHasAttributes)Master).SetAttribute(type, value);
        }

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

        public void RemoveAttributes(Traversal traversal)
        {
            ((IHasAttributes)Master).RemoveAttributes(traversal);
        }
        #endregion

        #region IBounded Members

        public ICurve Curve
        {
            // A new transformed copy of the master's curve is made on every read, so repeated
            // reads do not return the same object.
            get { return Master.CurveCreateTransformedCopy(Transform); }
            set { throw Error.NotImplementedException(this); }
        }

        public TCurve GetCurve<TCurve>() where TCurve : class, ICurve
        {
            // Goes through GetGeometry, so a TCurve the master lacks yields null.
            return (GetGeometry<TCurve>());
        }


        /// <summary>
        /// Findes the projection from a point to the curve
        /// </summary>
        public ICurveEvaluation ProjectPoint(Point3D point)
        {
            // The point is taken into the master's space, projected there, and the evaluation is
            // wrapped so its results come back in this edge's space.
            return new TransformedCurveEvaluation(Master.ProjectPoint(Transform.Inverse * point), Transform);
        }

        public ICurveEvaluation ProjectPointToCurve(Point3D point)
        {
            // Same route as ProjectPoint, but through the master's ProjectPointToCurve.
            return new TransformedCurveEvaluation(Master.ProjectPointToCurve(Transform.Inverse * point), Transform);
        }

        public ICurve CurveCreateTransformedCopy(Matrix trans)
        {
            // Composed as trans * Transform so the copy moves by this edge's matrix first and then
            // by trans.
            return Master.CurveCreateTransformedCopy(trans * Transform);
        }

        public Interval Interval
        {
            // Parameters are shared with the master, which is why Evaluate and EvalProportion hand
            // the proportion to the master unchanged.
            get { return Master.Interval; }
        }

        public double Length
        {
            // The master's length is put through the matrix-times-number operator rather than
            // measured again.
            get { return Transform * Master.Length; }
        }

        Point3D[] ITrimmedCurve.GetPolyline(PolylineAccuracy accuracy)
        {
            Point3D[] points = Master.GetPolyline(accuracy);
            // Each point of the array the master returned is replaced in place by its transformed
            // position before the array is handed back.
            for (int i = 0; i < points.Length; i++)
                points[i] = Transform * points[i];
            return points;
        }

        Point3D IEdge.StartVertexPoint
        {
            // The vertex and end points are the master's points moved by Transform.
            get { return Transform * Master.StartVertexPoint; }
        }

        Point3D IEdge.EndVertexPoint
        {
            get { return Transform * Master.EndVertexPoint; }
        }

        Point3D ITrimmedCurve.StartPoint
        {
            get { return Transform * Master.StartPoint; }
        }
        Point3D ITrimmedCurve.EndPoint
        {
            get { return Transform * Master.EndPoint; }
        }


        public Point3D MidPoint
        {
            get { return Transform * Master.MidPoint; }
        }

        public IList<ITrimmedCurve> SubCurves
        {
            // Always empty, whatever the master holds.
            get { return EmptyList<ITrimmedCurve>.Default; }
        }

        public ICurveEvaluation Evaluate(double proportion)
        {
            // The master evaluates at the proportion and the wrapper moves its results into this
            // space.
            return new TransformedCurveEvaluation(Master.Evaluate(proportion), Transform);
        }

        public ICurveEvaluation EvalProportion(double proportion)
        {
            return new TransformedCurveEvaluation(Master.EvalProportion(proportion), Transform);
        }

        public IParameterization Parameterization
        {
            get
            {
                // With a scale of 1 the master's parameterization is reused; otherwise it comes
                // from a freshly transformed copy of the curve.
                return Accuracy.EqualDoubles(Transform.Scale, 1)
                    ? Master.Parameterization
                    : Curve.Parameterization;
            }
        }

        public bool TryFindMaximumCurvature(out double param)
        {
            return Master.TryFindMaximumCurvature(out param);
        }

        private GeometryComparison CompareGeometry(TransformedEdge other)
        {
            // With equal matrices the masters can be compared as they are, since moving both by
            // the same matrix keeps their match. Otherwise the relative matrix
            // other.Transform.Inverse * Transform (U⁻¹·T for this T and other U) carries this
            // master into the other master's space, and it reduces to identity when T equals U.
            return Transform == other.Transform
                ? Master.CompareGeometry(other.Master)
                : CurveHelper.CompareCurveGeometry(Master,
                    other.Transform.Inverse * Transform, other.Master);
        }

        private GeometryComparison CompareGeometry(TransformedCurve other)
        {
            // Same scheme as for two edges, using the transformed curve's Transformation and
            // Master.
            return Transform == other.Transformation
                ? Master.CompareGeometry(other.Master)
                : CurveHelper.CompareCurveGeometry(Master,
                    other.Transformation.Inverse * Transform, other.Master);
        }

        private GeometryComparison DoCompareGeometry(IHasCurve otherGeom)
        {
            // The same object compares Equal before any type checks are made.
            if (ReferenceEquals(this, otherGeom))
                return GeometryComparison.Equal;
            // Also reached when CompareGeometry's argument is not an IHasCurve, since the as cast
            // there yields null.
            if (otherGeom == null)
                return GeometryComparison.DifferentTypes;
            TransformedEdge tedgeOther = otherGeom as TransformedEdge;
            if (tedgeOther != null)
                return CompareGeometry(tedgeOther);
            TransformedCurve tcurveOther = otherGeom as TransformedCurve;
            // Any other curve is compared against the master placed by Transform.
            return ReferenceEquals(tcurveOther, null) ? CurveHelper.CompareCurveGeometry(Master, Transform, otherGeom) : CompareGeometry(tcurveOther);
        }
        #endregion

        #region IBoundedGeometry Members
        /// <summary>
        /// Gets geometry that defines the spatial characteristics of this IBoundedGeometry.
        /// </summary>
        IGeometry IHasGeometry.Geometry
        {
            // Gives the same transformed copy of the curve as Curve.
            get { return Curve; }
        }
        #endregion

        #region IHasGeometry members

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            // Try to get the geometry from the master
            TGeometry geometry = Master.GetGeometry<TGeometry>();
            // A null from the master means it has no geometry of that type, and null is returned.
            if (geometry != null)
            {
                // The cast assumes a transformed copy keeps the requested type.
                TGeometry newGeometry = (TGeometry)geometry.CreateTransformedCopy(Transform);
                return newGeometry;

            }

            // We didn't get what we needed
            return default(TGeometry);
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            // Answered by the master, on the same assumption that a transform keeps the geometry
            // type.
            return Master.IsGeometry<TGeometry>();
        }
        #endregion

        public GeometryComparison CompareGeometry(IHasGeometry otherGeom)
        {
            // Geometry that is not a curve becomes null here, which DoCompareGeometry reports as
            // DifferentTypes.
            return DoCompareGeometry(otherGeom as IHasCurve);
        }

    }
}
