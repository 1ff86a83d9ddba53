/*
 * Represents one loft section, built either from a model face or from a chain of standalone
 * curves, and holds the blend points placed on it. The face constructor takes edges from the face,
 * or from its master when the face is transformed, and keeps that transform as SectionTransform.
 * The curve constructor copies the curves and the chain's end points. Both constructors raise
 * SectionPrecision to the loosest edge precision. Point queries undo SectionTransform before
 * testing points against the untransformed curves, and ArePointsInOrder uses those queries to
 * check that Points follow each fin edge's own order.
 */
#region Using directives

using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

using Point = System.Drawing.Point;
using Point3D = OblaLio.Geometry.Point3D;

using IEdge = OblaLio.Modeler.IEdge;

using OblaLio.Collections;

#endregion

namespace OblaLio.Commands
{
    /// <summary>
    /// Class used to create loft section object (block form in Body's geometry tree)
    /// Section may be created by face or by edges loop
    /// </summary>
    public class LoftSection : IUILoftSection, ILoftSection
    {
        /// <summary>
        /// Blend points of the section in the order the caller placed them; the order checks and
        /// the insert-index search compare positions in this list.
        /// </summary>
        private IList<BlendPoint> points;

        /// <summary>
        /// Chooses the sign of the in-plane direction in CreateTransformToFrame, so toggling it
        /// mirrors the second frame axis.
        /// </summary>
        private bool orient;

        /// <summary>
        /// Set only when the face's owning body is manifold and closed; otherwise it stays null and
        /// AdjacentBody returns null.
        /// </summary>
        private INominalBody adjacentNomBody;
        /// <summary>
        /// Update state captured whenever NominalFace is assigned.
        /// </summary>
        private IUpdateState faceUpdateState;

        /// <summary>
        /// Null for sections built from standalone curves; several members branch on this to pick
        /// between face and curve behaviour.
        /// </summary>
        private INominalFace nominalFace;

        /// <summary>
        /// Fins whose edges ArePointsInOrder and GetPointsByEdges inspect; the curve constructor
        /// never assigns it, so both readers treat null as zero fins.
        /// </summary>
        private IList<IFin> fins;
        /// <summary>
        /// For a face section this is a live converting view over the face edges, not a copy; for a
        /// curve section it is a plain list.
        /// </summary>
        private ICollection<ITrimmedCurve> curves;

        /// <summary>
        /// Result of CreateTransformToFrame; stays unset until that method succeeds.
        /// </summary>
        private Matrix transform;
        /// <summary>
        /// Maps the untransformed edge or curve geometry to where the section actually lies;
        /// queries apply its inverse to blend points before testing them against edges.
        /// </summary>
        private Matrix sectionTransform;

        //Standalone edges attached to section face
        private IList<Pair<ITrimmedCurve, object>> standaloneCurves;
        /// <summary>
        /// End points of the standalone curve chain, copied from the caller in the curve
        /// constructor.
        /// </summary>
        private Pair<Point3D, Point3D> vergesStandaloneCurves;

        //Standalone edges attached to section face (second curves chain if present)
        private IList<Pair<ITrimmedCurve, object>> standaloneCurvesInner;
        /// <summary>
        /// End points of the second chain; nothing in this class fills it apart from the property
        /// setter.
        /// </summary>
        private Pair<Point3D, Point3D> vergesStandaloneCurvesInner;

        /// <summary>
        /// Null for face sections and an empty list for curve sections until a caller assigns it.
        /// </summary>
        private IList<BlendPoint> pointsInner;

        /// <summary>
        /// Tolerance for matching points to curve ends; it starts at the global length accuracy and
        /// only grows, taking the largest edge precision seen.
        /// </summary>
        private double sectionPrecision = Accuracy.LengthAccuracy;

        /// <summary>
        /// Keys are master edges, never transformed wrappers, each starting at 0. It is null for
        /// curve sections built without selected edges.
        /// </summary>
        private readonly IDictionary<IEdge, int> edgesAndCoedges;

        /// <summary>
        /// Selected point on adjacent edge/curve
        /// </summary>
        private Pair<object, Point3D>? selectedPhysicalPoint;

        //Face, created for section transform
        private Pair<IFace, bool> sectionFace = new Pair<IFace, bool>(null, false);

        /// <summary>
        /// Builds a face-based section. When the face is deleted it returns at once with success
        /// false, leaving every field unset, so callers must discard the instance in that case.
        /// </summary>
        public LoftSection(INominalFace nominalFace, out bool success)
        {
            if (nominalFace.IsDeleted)
            {
                success = false;
                return;
            }

            points = new List<BlendPoint>();
            fins = new List<IFin>();

            this.adjacentNomBody = null;
            this.NominalFace = nominalFace;
            this.faceUpdateState = nominalFace.UpdateState;

            this.standaloneCurves = null;
            this.standaloneCurvesInner = null;
            this.pointsInner = null;

            IFace face = nominalFace.ModelerFace;
            TransformedFace transformedFace = face as TransformedFace;
            ICollection<IEdge> faceEdges;

            // A transformed face exposes its master's edges, which stay in the master's
            // coordinates; the transform is kept so later queries can invert it.
            if (transformedFace == null)
            {
                faceEdges = face.Edges;
            }
            else
            {
                faceEdges = transformedFace.Master.Edges;
                this.sectionTransform = transformedFace.Transform;
            }

            // Wraps faceEdges as trimmed curves without copying them.
            curves = new CollectionConverter<IEdge, ITrimmedCurve>(faceEdges);

            edgesAndCoedges = new Dictionary<IEdge, int>();
            foreach (IEdge masterEdge in faceEdges)
            {
                edgesAndCoedges.Add(masterEdge, 0);

                // Example: if the default is smaller than both edge precisions 2e-6 and 5e-6, the
                // section precision ends at 5e-6, the looser one.
                double edPrecision = EdgeHelper.PrecisionWithVertices(masterEdge);
                if (edPrecision > this.SectionPrecision)
                {
                    sectionPrecision = edPrecision;
                }
            }

            // The body test uses the master occurrence's parent, so a transformed face still finds
            // its adjacent body.
            INominalBody faceBody = Occurrence.GetMaster(nominalFace).Parent;
            if (!faceBody.IsDeleted && faceBody.Form.Body.IsManifold && (faceBody.Form.Body.IsClosedBody))
            {
                this.AdjacentNomBody = faceBody;
            }

            success = true;
        }

        /// <summary>
        /// Builds a section from an ordered chain of standalone curves. Each pair's first item is
        /// the curve and its second item is the source object, which FindSectionFace expects to be
        /// a nominal edge. The transform, the selected edges and the chain's end points come from
        /// the caller.
        /// </summary>
        public LoftSection(IList<Pair<ITrimmedCurve, object>> standaloneCurvesPairs, Matrix standaloneCurvesTransform, Set<IEdge> selEdges, Pair<Point3D, Point3D> chainVerges)
        {
            this.points = new List<BlendPoint>();

            this.adjacentNomBody = null;
            this.nominalFace = null;
            this.faceUpdateState = null;

            this.standaloneCurves = standaloneCurvesPairs;
            this.standaloneCurvesInner = null;

            this.pointsInner = new List<BlendPoint>();

            this.curves = new List<ITrimmedCurve>();
            // A null pair list is allowed and leaves Curves empty, though StandaloneCurves then
            // stays null.
            for (int i = 0; standaloneCurvesPairs != null && i < standaloneCurvesPairs.Count; i++)
            {
                this.curves.Add(standaloneCurvesPairs[i].First);
            }

            //Edge's curves of body edges
            if (selEdges != null)
            {
                edgesAndCoedges = new Dictionary<IEdge, int>();
                foreach (IEdge selEdge in selEdges)
                {
                    // Transformed edges are keyed by their master so the keys match the
                    // master-based keys of the face constructor.
                    TransformedEdge transformedEdge = selEdge as TransformedEdge;
                    if (transformedEdge == null)
                    {
                        edgesAndCoedges.Add(selEdge, 0);
                    }
                    else
                    {
                        edgesAndCoedges.Add(transformedEdge.Master, 0);
                    }

                    // Precision is read from the selected edge itself, so for a transformed edge
                    // this is the wrapper, not the master used as the key.
                    double edPrecision = EdgeHelper.PrecisionWithVertices(selEdge);
                    if (edPrecision > this.SectionPrecision)
                    {
                        sectionPrecision = edPrecision;
                    }
                }
            }

            // With no curves the transform is dropped, and SectionTransform stays null, which the
            // point queries treat as identity.
            if (this.standaloneCurves != null && this.standaloneCurves.Count != 0)
            {
                this.sectionTransform = standaloneCurvesTransform;
            }

            // A new pair is built from the caller's end points rather than storing the argument
            // itself.
            this.VergesStandaloneCurves = new Pair<Point3D, Point3D>(chainVerges.First, chainVerges.Second);
        }

        /// <summary>
        /// Convenient access to the first point
        /// </summary>
        public Point3D Point
        {
            // An all-NaN point signals that no points exist yet, so callers must test for NaN
            // instead of null.
            get
            {
                if (this.points.Count > 0)
                {
                    return this.points[0].Point;
                }
                return new Point3D(double.NaN, double.NaN, double.NaN);
            }
        }

        public IList<BlendPoint> Points
        {
            get { return this.points; }
            set { this.points = value; }
        }

        public IList<BlendPoint> PointsInner
        {
            get { return this.pointsInner; }
            set { this.pointsInner = value; }
        }

        public IList<IFin> Fins
        {
            get { return this.fins; }
            set { this.fins = value; }
        }

        public bool Orient
        {
            get { return this.orient; }
            set { this.orient = value; }
        }

        /// <summary>
        /// Convenient access to Nominal Face
        /// </summary>
        public INominalFace NominalFace
        {
            get { return nominalFace; }
            // The value must not be null, because its update state is read right away.
            set
            {
                nominalFace = value;
                faceUpdateState = nominalFace.UpdateState;
            }
        }

        public IFace Face
        {
            get
            {
                // Null for sections built from standalone curves.
                return NominalFace != null ? NominalFace.ModelerFace : null;
            }
        }

        public Pair<IFace, bool> SectionFace
        {
            get { return sectionFace; }
            set { sectionFace = value; }
        }

        /// <summary>
        /// Current update state of a face
        /// </summary>
        public IUpdateState FaceUpdateState
        {
            get { return this.faceUpdateState; }
            set { this.faceUpdateState = value; }
        }

        /// <summary>
        /// Convenient access to Edges of section face
        /// </summary>
        public ICollection<ITrimmedCurve> Curves
        {
            get { return this.curves; }
            set { this.curves = value; }
        }

        /// <summary>
        /// Transformation to face's frame (Points must fall in XOY face plane)
        /// </summary>
        public Matrix TransformToFrame
        {
            get { return transform; }
            set { transform = value; }
        }

        /// <summary>
        /// Manipulation for Section curves
        /// </summary>
        public Matrix SectionTransform
        {
            // Read-only; only the constructors set it.
            get { return sectionTransform; }
        }

        /// <summary>
        /// Count of given points for section object
        /// </summary>
        public int PointsCount
        {
            // Takes the larger of the face's edge count and the placed point count. Example: a
            // face with 4 edges and 3 points gives 4, which GetPointsByEdges rejects because it
            // differs from Points.Count.
            get
            {
                return Math.Max(nominalFace == null || nominalFace.IsDeleted ? 0 : nominalFace.Edges.Count, points.Count);
            }
        }

        /// <summary>
        /// Standalone curves in order
        /// </summary>
        public IList<Pair<ITrimmedCurve, object>> StandaloneCurves
        {
            get
            {
                return this.standaloneCurves;
            }
            set
            {
                this.standaloneCurves = value;
            }
        }

        /// <summary>
        /// Standalone curves verges
        /// </summary>
        public Pair<Point3D, Point3D> VergesStandaloneCurves
        {
            get
            {
                return this.vergesStandaloneCurves;
            }
            set
            {
                this.vergesStandaloneCurves = value;
            }
        }

        /// <summary>
        /// Standalone curves in order (second chain)
        /// </summary>
        public IList<Pair<ITrimmedCurve, object>> StandaloneCurvesInner
        {
            get
            {
                return this.standaloneCurvesInner;
            }
            set
            {
                this.standaloneCurvesInner = value;
            }
        }

        /// <summary>
        /// Second chain's standalone curves verges
        /// </summary>
        public Pair<Point3D, Point3D> VergesStandaloneCurvesInner
        {
            get
            {
                return this.vergesStandaloneCurvesInner;
            }
            set
            {
                this.vergesStandaloneCurvesInner = value;
            }
        }

        public INominalBody AdjacentNomBody
        {
            get { return this.adjacentNomBody; }
            set
            {
                this.adjacentNomBody = value;
            }
        }

        public IBody AdjacentBody
        {
            // Returns the body of the adjacent nominal body, or null when none was accepted.
            get { return this.adjacentNomBody == null ? null : this.adjacentNomBody.Form.Body; }
        }

        public IDictionary<IEdge, int> EdgesAndCoedges
        {
            // Exposes the dictionary itself, so entries changed by callers are seen here; may be
            // null for curve sections.
            get { return edgesAndCoedges; }
        }

        /// <summary>
        /// Selected point on adjacent edge/curve.
        /// To initialize use next value:
        /// Pair(null, Point3D.Origin)
        /// </summary>
        public Pair<object, Point3D>? SelectedPhysicalPoint
        {
            get
            {
                return this.selectedPhysicalPoint;
            }
            // Stores the selected object with its current point. A null value is ignored and keeps
            // the old selection.
            set
            {
                if (!value.HasValue)
                    return;

                IEdgePoint edgePoint;
                ICurvePoint curvePoint;
                ISketchCurve sketchCurve;

                if ((edgePoint = value.Value.First as IEdgePoint) != null)
                {
                    this.selectedPhysicalPoint = new Pair<object, Point3D>(edgePoint, edgePoint.Point);
                }
                else if ((curvePoint = value.Value.First as ICurvePoint) != null)
                {
                    this.selectedPhysicalPoint = new Pair<object, Point3D>(curvePoint, curvePoint.Point);
                }
                else if ((sketchCurve = value.Value.First as ISketchCurve) != null)
                {
                    // A sketch curve is accepted only when its geometry is a point curve, and its
                    // start point is used. Any other sketch curve leaves the old selection
                    // unchanged.
                    if (sketchCurve.GetGeometry<IPointCurve>() != null)
                    {
                        curvePoint = sketchCurve.GetCurvePoint(sketchCurve.StartPoint);
                        this.selectedPhysicalPoint = new Pair<object, Point3D>(curvePoint, curvePoint.Point);
                    }
                }
                else
                {
                    // Any other object type clears the selection.
                    this.selectedPhysicalPoint = null;
                }
            }
        }

        /// <summary>
        /// Same selection rules as the SelectedPhysicalPoint setter, but a null object clears the
        /// selection instead of being ignored. Returns whether a selection exists afterwards; for a
        /// sketch curve without point geometry that reflects the earlier selection.
        /// </summary>
        public bool SetSelectedPhysicalPoint(object selObj)
        {
            ICurvePoint curvePoint = null;
            IEdgePoint edgePoint;
            ISketchCurve sketchCurve;

            if ((edgePoint = selObj as IEdgePoint) != null)
            {
                this.selectedPhysicalPoint = new Pair<object, Point3D>(edgePoint, edgePoint.Point);
            }
            else if ((curvePoint = selObj as ICurvePoint) != null)
            {
                this.selectedPhysicalPoint = new Pair<object, Point3D>(curvePoint, curvePoint.Point);
            }
            else if ((sketchCurve = selObj as ISketchCurve) != null)
            {
                if (sketchCurve.GetGeometry<IPointCurve>() != null)
                {
                    curvePoint = sketchCurve.GetCurvePoint(sketchCurve.StartPoint);
                    this.selectedPhysicalPoint = new Pair<object, Point3D>(curvePoint, curvePoint.Point);
                }
            }
            else
            {
                this.selectedPhysicalPoint = null;
            }

            return this.selectedPhysicalPoint != null;
        }

        /// <summary>
        /// Compute section transform matrix
        /// </summary>
        public bool CreateTransformToFrame()
        {
            // Face sections use their own face, while curve sections look for a face bounded by
            // exactly their edges; without a face no frame can be built.
            IFace sectionModFace = null;
            if (this.NominalFace != null)
            {
                sectionModFace = this.NominalFace.ModelerFace;
            }
            else
            {
                sectionModFace = FindSectionFace().First;
            }

            if (sectionModFace == null)
            {
                return false;
            }

            Point3D faceCenterOfMass = sectionModFace.GetCenterOfMass();
            if (!faceCenterOfMass.IsSet)
                return false;

            OblaLio.Geometry.ILine faceNormalLine = FaceGeometry.NormalLine(sectionModFace, faceCenterOfMass);
            if (faceNormalLine == null)
                return false;

            // The x direction runs from the normal line's origin to the first blend point more
            // than 8 length accuracies away; points nearer than that would give a degenerate
            // direction.
            Vector xDirection = Vector.Zero;

            //Select second point to create proper direction
            //Distance between face normal line and point shouldn't be too little
            for (int i = 0; i < this.points.Count; i++)
            {
                if (!faceNormalLine.Origin.IsInVicinity(points[i].Point, 8 * Accuracy.LengthAccuracy))
                {
                    xDirection = new Vector(faceNormalLine.Origin, points[i].Point);
                    break;
                }
            }

            // No point far enough away, including an empty Points list, leaves the zero vector and
            // fails.
            if(xDirection.Equals(Vector.Zero))
                return false;

            Direction directionFin;
            double magnitude;

            //Normalize first direction
            xDirection.Decompose(out directionFin, out magnitude);

            // Crossing the normal with the chosen direction gives a direction perpendicular to
            // both. Since cross(n, -d) equals -cross(n, d), Orient false negates that second axis.
            Direction directionFinalZ = Direction.Cross(faceNormalLine.Direction, this.Orient ? directionFin : -directionFin);
            OblaLio.Geometry.IFrame tmpFrame = new Frame(faceNormalLine.Origin, directionFin, directionFinalZ);

            // The inverse of the library's frame transform is what is stored in TransformToFrame.
            this.TransformToFrame = Matrix.CreateTransformToFrame(tmpFrame).Inverse;

            return true;
        }

        public Point3D CenterOfMass
        {
            get
            {
                // Face sections use the face's own centre of mass; this branch ignores the
                // standalone curves.
                if (this.NominalFace != null)
                {
                    return this.NominalFace.ModelerFace.GetCenterOfMass();
                }
                else
                {
                    // Curve sections take a length-weighted mean of the curve centres. Example:
                    // two curves of length 2 centred at (0,0,0) and (4,0,0) give (2,0,0).
                    // StandaloneCurves must be non-null here.
                    Vector combinedCOM = Vector.Zero;
                    double length = 0;
                    for (int i = 0; i < this.StandaloneCurves.Count; i++)
                    {
                        ITrimmedCurve curve = this.StandaloneCurves[i].First;
                        Point3D curveCOM = OblaLio.Geometry.TrimmedCurve.CenterOfMass(curve);
                        Vector com = new Vector(OblaLio.Geometry.Point3D.Origin, curveCOM);

                        double curveLength = curve.Length;
                        // Point curves have no length, so each gets weight 1 so that it still
                        // counts.
                        if (((IHasCurve)curve).Curve is PointGeometryCurve)
                        {
                            curveLength = 1;
                        }
                        combinedCOM = combinedCOM + (curveLength * com);
                        length += curveLength;
                    }
                    combinedCOM = combinedCOM / length;
                    return new Point3D(combinedCOM.X, combinedCOM.Y, combinedCOM.Z);
                }
            }
        }

        public double SectionPrecision
        {
            get { return this.sectionPrecision; }
        }

        /// <summary>
        /// Point order after transform check. If true lofting is OK else block must be canceled.
        /// </summary>
        public bool ArePointsInOrder()
        {
            // A single standalone chain needs no order check; only sections with a second chain,
            // or face sections, go on.
            if (this.StandaloneCurves != null && this.StandaloneCurves.Count != 0)
            {
                if (this.StandaloneCurvesInner == null || this.StandaloneCurvesInner.Count == 0)
                {
                    return true;
                }
            }

            // Up to two points can never be out of order.
            if (this.Points == null || this.Points.Count <= 2)
            {
                return true;
            }

            int finsCount = this.Fins == null ? 0 : this.Fins.Count;
            IList<IEdge> foundEdges = new List<IEdge>();
            for (int i = 0; i < finsCount; i++)
            {
                // Edges of deleted fins are skipped.
                if (this.Fins[i].IsDeleted)
                    continue;

                foundEdges.Add(this.Fins[i].Edge);
            }

            IList<IList<IEdge>> chains;
            IList<Pair<Point3D, Point3D>> vert;
            // Edges that cannot be grouped into connected chains fail the check; when they can,
            // only the first chain is examined.
            if (!EdgeHelper.TryAssortByChains(foundEdges, out chains, out vert))
            {
                return false;
            }
            IList<IEdge> chain = chains[0];
            IMultiValueDictionary<IEdge, BlendPoint> pointsOnEdges;

            if (!this.GetPointsByEdges(chain, out pointsOnEdges))
            {
                return false;
            }

            for (int i = 0; i < chain.Count; i++)
            {
                IEdge curEdge = chain[i];
                if (!this.ArePointsOnEdgeInOrder(curEdge, pointsOnEdges))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sorts this edge's points by curve parameter, then checks that every pair of points that
        /// are neighbours along the edge are also neighbours, with wrap-around, in the order those
        /// points have in Points.
        /// </summary>
        private bool ArePointsOnEdgeInOrder(IEdge edge,
            IMultiValueDictionary<IEdge, BlendPoint> pointsOnEdges)
        {
            // The values found for this edge include points that merely lie near its ends; the
            // ContainsPoint test below may still drop them.
            ICollection<BlendPoint> bps = pointsOnEdges.GetValues(edge);

            IList<BlendPoint> sortedPointsOnEdge = new List<BlendPoint>();
            double param;
            Matrix invSectionTransf = Matrix.Identity;

            if (this.SectionTransform != null &&
                !this.SectionTransform.Equals(Matrix.Identity))
            {
                invSectionTransf = this.SectionTransform.Inverse;
            }

            // Points are moved back into the edge's untransformed space before testing and
            // projecting them.
            foreach (BlendPoint bp in bps)
            {
                Point3D transfPoint = bp.Point;
                //transform point
                transfPoint = invSectionTransf * transfPoint;


                if ((!edge.ContainsPoint(transfPoint)) && 
                    (!edge.StartVertexPoint.Equals(transfPoint)) &&
                    (!edge.EndVertexPoint.Equals(transfPoint)))
                {
                    continue;
                }

                // The projected parameter is written back onto the blend point, so this check
                // changes the points it inspects.
                param = edge.ProjectPointToCurve(transfPoint).Param;
                bp.Param = param;
                //insert
                int insertIndex = 0;
                // Insertion sort by parameter. Example: with sorted params 0.2, 0.5, 0.8 and param
                // 0.6, i=1 finds 0.6 <= 0.8 and inserts at 2. Param 0.1 never passes the test and
                // stays at 0, while 0.9 ends at Count.
                for (int i = 0; i < sortedPointsOnEdge.Count; i++)
                {
                    if (!(param < sortedPointsOnEdge[i].Param))
                    {
                        insertIndex = sortedPointsOnEdge.Count;
                        if ((i + 1 < sortedPointsOnEdge.Count) &&
                            (param <= sortedPointsOnEdge[i + 1].Param))
                        {
                            insertIndex = i + 1;
                            break;
                        }
                    }
                }
                sortedPointsOnEdge.Insert(insertIndex, bp);
            }

            for (int i = 0; i < sortedPointsOnEdge.Count; i++)
            {
                List<int> indexes = new List<int>();
                List<int> prevIndexesOfThis = new List<int>();
                List<int> nxtAndPrevOfNext = new List<int>();
                // The last point pairs with the first, so the edge is treated as cyclic.
                int nextIndex = i < sortedPointsOnEdge.Count - 1 ? i + 1 : 0;

                //It is possible to have two or more intersection points with the same value
                if (i > 0 && (sortedPointsOnEdge[i].Point.Equals(sortedPointsOnEdge[i - 1].Point)))
                {
                    continue;
                }

                // baseIndex numbers only the points of this edge, in their Points order. indexes
                // collects the numbers of the current point and prevIndexesOfThis those of the
                // next point along the edge.
                int baseIndex = -1;
                for (int j = 0; j < this.Points.Count; j++)
                {
                    BlendPoint bp = this.Points[j];
                    if (bps.Contains(bp))
                    {
                        baseIndex++;
                        if (bp.Point.Equals(sortedPointsOnEdge[i].Point))
                        {
                            indexes.Add(baseIndex);
                        }
                        if (bp.Point.Equals(sortedPointsOnEdge[nextIndex].Point))
                        {
                            prevIndexesOfThis.Add(baseIndex);
                        }
                    }
                }

                // The neighbours of each position wrap at the sorted count.
                foreach (int index in indexes)
                {
                    nxtAndPrevOfNext.Add(index < sortedPointsOnEdge.Count - 1 ? index + 1 : 0);
                    nxtAndPrevOfNext.Add(index > 0 ? index - 1 : sortedPointsOnEdge.Count - 1);
                }
                bool isOK = false;
                // A point not found in Points leaves no neighbours and is accepted.
                if (nxtAndPrevOfNext.Count == 0)
                {
                    isOK = true;
                }

                // The next point along the edge must sit next to the current one in Points order.
                // Example: with Points order A, C, B, D and edge order A, B, C, D, A is at 0 with
                // neighbours 1 and 3, but B is at 2, so the check fails.
                for (int j = 0; !isOK && j < prevIndexesOfThis.Count; j++)
                {
                    int indexToCompare = prevIndexesOfThis[j];
                    if (nxtAndPrevOfNext.Contains(indexToCompare))
                    {
                        isOK = true;
                        break;
                    }
                }

                if (!isOK)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Groups the points by the edges of all fins, including deleted ones.
        /// </summary>
        public bool GetPointsByEdges(
            out IMultiValueDictionary<IEdge, BlendPoint> pointsOnEdges)
        {
            return GetPointsByEdges(null, out pointsOnEdges);
        }

        private bool GetPointsByEdges(IList<IEdge> sectionEdges,
            out IMultiValueDictionary<IEdge, BlendPoint> pointsOnEdges)
        {
            // Fails when the face has more edges than there are points, since then some edges lack
            // their points.
            if (this.PointsCount != this.Points.Count)
            {
                pointsOnEdges = null;
                return false;
            }

            if (sectionEdges == null)
            {
                int finsCount = this.Fins == null ? 0 : this.Fins.Count;
                sectionEdges = new List<IEdge>();
                for (int i = 0; i < finsCount; i++)
                {
                    sectionEdges.Add(this.Fins[i].Edge);
                }
            }

            int sectionEdgesCount = sectionEdges.Count;
            // An empty result with false means no edges were available.
            if (sectionEdgesCount == 0)
            {
                pointsOnEdges = new MultiValueDictionary<IEdge, BlendPoint>();
                return false;
            }

            pointsOnEdges = new MultiValueDictionary<IEdge, BlendPoint>();
            Matrix transf = Matrix.Identity;

            if (this.SectionTransform != null &&
                !this.SectionTransform.Equals(Matrix.Identity))
            {
                transf = this.SectionTransform.Inverse;
            }

            for (int j = 0; j < sectionEdgesCount; j++)
            {
                IEdge edge = sectionEdges[j];
                pointsOnEdges.AddRange(edge,
                    GetPointsOnSectionCurve(edge, transf));
            }

            // Succeeds when at least one edge was recorded as a key.
            return pointsOnEdges.KeyCount > 0;
        }

        public IList<BlendPoint> GetPointsOnSectionCurve(ITrimmedCurve secTc)
        {
            // The shared empty list is returned here, so callers must not add to it.
            if (this.PointsCount == 0)
            {
                return EmptyList<BlendPoint>.Default;
            }
            Matrix transf = Matrix.Identity;

            // A null or identity transform means the points already lie in the curve's space.
            if (this.SectionTransform != null &&
                !this.SectionTransform.Equals(Matrix.Identity))
            {
                transf = this.SectionTransform.Inverse;
            }
            return GetPointsOnSectionCurve(secTc, transf);
        }

        //point param on curve -> BlendPoint
        private IList<BlendPoint> GetPointsOnSectionCurve(ITrimmedCurve secTc, Matrix faceTransfInv)
        {
            // A point is kept when it lies on the curve or within SectionPrecision of either end,
            // so points that drifted slightly off still match at the ends.
            IList<BlendPoint> pointsOnEdge = new List<BlendPoint>();
            // Iterates over every entry of Points.
            for (int i = 0; i < this.Points.Count; i++)
            {
                BlendPoint bp = this.Points[i];
                //Points could have discrepancy between self and surface/test curve
                if ((!secTc.ContainsPoint(faceTransfInv * bp.Point)) &&
                    (!secTc.StartPoint.IsInVicinity(faceTransfInv * bp.Point, this.SectionPrecision)) &&
                    (!secTc.EndPoint.IsInVicinity(faceTransfInv * bp.Point, this.SectionPrecision)))
                {
                    continue;
                }
                pointsOnEdge.Add(bp);
            }
            return pointsOnEdge;
        }

        //this.points.count may be changed
        public int ChooseIndexToInsert(Point3D vertexPoint, IEdge edge1, IEdge edge2)
        {
            // Without points the only place to insert is 0.
            int indexToInsert = this.Points.Count;
            if (indexToInsert == 0)
            {
                return indexToInsert;
            }

            Dictionary<int, BlendPoint> edge1Pts = new Dictionary<int, BlendPoint>();
            Dictionary<int, BlendPoint> edge2Pts = new Dictionary<int, BlendPoint>();

            Matrix invSectionTransf = Matrix.Identity;

            if (this.SectionTransform != null &&
                !this.SectionTransform.Equals(Matrix.Identity))
            {
                invSectionTransf = this.SectionTransform.Inverse;
            }

            // Point indexes are recorded per edge; a point at a shared vertex can appear for both
            // edges.
            for (int i = 0; i < this.Points.Count; i++)
            {
                BlendPoint bp = this.Points[i];

                Point3D transfPoint = bp.Point;
                //transform point
                transfPoint = invSectionTransf * transfPoint;

                if (edge1.ContainsPoint(transfPoint))
                {
                    edge1Pts.Add(i, bp);
                }

                if (edge2.ContainsPoint(transfPoint))
                {
                    edge2Pts.Add(i, bp);
                }
            }

            // The vertex is projected as given, while blend points are inverse-transformed first.
            ICurveEvaluation vertexOnEdge1 = edge1.ProjectPointToCurve(vertexPoint);
            ICurveEvaluation vertexOnEdge2 = edge2.ProjectPointToCurve(vertexPoint);

            double vertexOnEdge1Param = vertexOnEdge1.Param;
            double vertexOnEdge2Param = vertexOnEdge2.Param;

            int edge1PointIndex = int.MaxValue;
            int edge2PointIndex = int.MaxValue;

            double delta = double.MaxValue;

            // For each edge, keeps the point whose parameter is nearest the vertex's parameter;
            // int.MaxValue remains when the edge has no points.
            foreach (int index in edge1Pts.Keys)
            {
                Point3D point = edge1Pts[index].Point;

                double nowParam = edge1.ProjectPointToCurve(invSectionTransf * point).Param;

                double newDelta = Math.Abs(vertexOnEdge1Param - nowParam);

                if (newDelta < delta)
                {
                    edge1PointIndex = index;
                    delta = newDelta;
                }
            }

            delta = double.MaxValue;

            foreach (int index in edge2Pts.Keys)
            {
                Point3D point = edge2Pts[index].Point;

                double nowParam = edge2.ProjectPointToCurve(invSectionTransf * point).Param;

                double newDelta = Math.Abs(vertexOnEdge2Param - nowParam);

                if (newDelta < delta)
                {
                    edge2PointIndex = index;
                    delta = newDelta;
                }
            }

            int min = Math.Min(edge1PointIndex, edge2PointIndex);
            int max = Math.Max(edge1PointIndex, edge2PointIndex);
            // Nearest points at the first and last index mean the vertex lies across the wrap, so
            // the new point goes at the end. Otherwise it goes just after the lower index; for
            // example, indexes 2 and 3 give 3, and 0 and 4 with 5 points give 5.
            if (min == 0 && max == this.Points.Count - 1)
            {
                indexToInsert = max + 1;
            }
            else
            {
                indexToInsert = min + 1;
            }

            //Extra points case
            if (indexToInsert.Equals(int.MinValue) || indexToInsert.Equals(int.MaxValue))
            {
                indexToInsert = 0;
            }

            return indexToInsert;
        }

        /// <summary>
        /// Try find face for nominal edges section
        /// </summary>
        public Pair<IFace, bool> FindSectionFace()
        {
            //Take it only if all edges included
            IFace face = null;

            // A face found earlier is returned straight from the cache.
            Pair<IFace, bool> foundFace = this.SectionFace;
            if (foundFace.First != null)
            {
                return this.sectionFace;
            }

            MultiValueDictionary<INominalFace, INominalEdge> facesAndItsEdges = new MultiValueDictionary<INominalFace, INominalEdge>();
            Set<INominalEdge> edgesOfSection = new Set<INominalEdge>();

            // Every standalone curve must come from a nominal edge. A single curve without one
            // clears the cache and returns a pair with a null face.
            for (int i = 0; i < this.StandaloneCurves.Count; i++)
            {
                Pair<ITrimmedCurve, object> curveObjectPair = this.StandaloneCurves[i];
                INominalEdge curNomEdge = curveObjectPair.Second as INominalEdge;
                if (curNomEdge == null)
                {
                    Pair<IFace, bool> sf = this.SectionFace;
                    if (sf.First != null)
                    {
                        // Pair is a value type, since it is used as a nullable, so the copy is
                        // changed and then written back.
                        sf.First = null;
                        sf.Second = false;
                        this.SectionFace = sf;
                    }
                    return this.SectionFace;
                }
                edgesOfSection.Add(curNomEdge);
                foreach (INominalFace nomFace in curNomEdge.Faces)
                {
                    facesAndItsEdges.Add(nomFace, curNomEdge);
                }
            }

            // A candidate face must contain every section edge, and every edge of the face must
            // match some standalone curve; the first face passing both tests wins.
            foreach (INominalFace checkingNomFace in facesAndItsEdges.Keys)
            {
                // Despite its name, this flag stays true only while every section edge belongs to
                // the candidate face.
                bool issomeEdgeNotInclude = true;
                bool isSomeEdgeNotEqual = false;

                ICollection<INominalEdge> edgesValues = facesAndItsEdges.GetValues(checkingNomFace);
                //if all edges of section belong to face
                foreach (INominalEdge edge in edgesOfSection)
                {
                    if (!edgesValues.Contains(edge))
                    {
                        issomeEdgeNotInclude = false;
                        break;
                    }
                }

                if (issomeEdgeNotInclude)
                {
                    face = checkingNomFace.ModelerFace;
                    //if all face's edges are contained in points' curves
                    foreach (IEdge resFaceEdge in face.Edges)
                    {
                        bool foundThisEdge = false;
                        for (int i = 0; !foundThisEdge && i < this.StandaloneCurves.Count; i++)
                        {
                            Pair<ITrimmedCurve, object> tcNomEdgePair = this.StandaloneCurves[i];
                            if (tcNomEdgePair.First.Equals(resFaceEdge))
                            {
                                foundThisEdge = true;
                            }
                        }
                        if (!foundThisEdge)
                        {
                            isSomeEdgeNotEqual = true;
                            break;
                        }
                    }
                    if (!isSomeEdgeNotEqual)
                    {
                        break;
                    }

                    // A face that has edges outside the section is dropped before the next
                    // candidate is tried.
                    face = null;
                }
            }

            foundFace = this.SectionFace;
            // Only the face is stored; the second item of the cached pair is never set to true
            // here.
            if (foundFace.First == null &&
                face != null)
            {
                Pair<IFace, bool> sf = this.SectionFace;
                sf.First = face;
                this.SectionFace = sf;
            }

            return this.SectionFace;
        }
    }
}
