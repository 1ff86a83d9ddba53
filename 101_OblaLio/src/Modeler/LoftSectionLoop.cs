/*
 * A loft section is either a closed loop taken from a face or an open chain of trimmed curves
 * grown end by end, and it carries blend points and a set of edges and faces marked non-tangent. A
 * chain starts from one curve, and AddContinuationCurve attaches further curves at whichever free
 * end they touch. Growth stops when the two ends meet or LimitContinuation freezes an end.
 * AddTangentFaces and AddNonTangentEdge fill NonTangents, and TangentEdges, NonTangentFaces and
 * TangentEdgeFacePairs are recomputed from it on every read. Clone gives the copy its own lists
 * and its own cloned blend points.
 */
#region Using directives

using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

#endregion

namespace OblaLio.Modeler
{
    public class LoftSectionLoop: ICloneable<LoftSectionLoop>, ICloneable//Master Section, always a single body
    {
        /// <summary>
        /// A section built from a face's loop: the loop's face, no added curves, closed.
        /// </summary>
        /// <param name="nominalBody">The body the section belongs to, if any.</param>
        /// <param name="loop">The loop of the section.</param>
        /// <param name="matrix">Position, axes and scale of the section; null for none (identity).</param>
        public LoftSectionLoop(IBounded nominalBody, ILoop loop, Matrix? matrix)
            : this(nominalBody, loop, loop.Face, matrix)
        {
            // A face section is closed at once, so AddContinuationCurve and LimitContinuation both
            // refuse it.
            closed = true;
        }

        /// <summary>
        /// A section grown from one curve: its ends are the ends of the chain, which further curves
        /// continue (<see cref="AddContinuationCurve"/>).
        /// </summary>
        /// <param name="nominalBody">The body the section belongs to, if any.</param>
        /// <param name="curve">The first curve of the chain; an edge's ends are its vertex points.</param>
        /// <param name="matrix">Position, axes and scale of the section; null for none (identity).</param>
        public LoftSectionLoop(IBounded nominalBody, ITrimmedCurve curve, Matrix? matrix)
            : this(nominalBody, null, null, matrix)
        {
            curves.Add(curve);
            // At the first index the master edge is the curve itself, which keeps curves and edges
            // in step.
            edges.Add(curve);
            IEdge edge = curve as IEdge;
            // An edge's ends are taken from its vertices, and these are the points later curves
            // must match with ==.
            startPoint = edge != null ? edge.StartVertexPoint : curve.StartPoint;
            endPoint = edge != null ? edge.EndVertexPoint : curve.EndPoint;
            // A curve whose two ends coincide closes the section straight away, so no curve can be
            // attached to it.
            closed = startPoint == endPoint;
        }

        private LoftSectionLoop(IBounded nominalBody, ILoop loop, IFace face, Matrix? matrix)
        {
            this.nominalBody = nominalBody;
            this.loop = loop;
            this.face = face;
            // A null matrix becomes the identity, so Matrix never has to deal with a missing
            // value.
            this.matrix = matrix ?? Matrix.Identity;
            blendPoints = new List<BlendPoint>();
            curves = new List<ITrimmedCurve>();
            edges = new List<ITrimmedCurve>();
            nonTangents = new Set<IBoundedGeometry>();
        }

        public double Magnitude
        {
            get { return magnitude; }
            set { magnitude = value; }
        }

        public LoftSectionLoop Clone()
        {
            // MemberwiseClone shares loop, face, body and matrix. The lists are then replaced, so
            // adding to or removing from the copy leaves the source unchanged, although the curve
            // objects themselves are shared.
            LoftSectionLoop newSection = (LoftSectionLoop) this.MemberwiseClone();
            // points need to be cloned
            // blendpoints
            newSection.blendPoints = new List<BlendPoint>(Points.Count);
            foreach (BlendPoint oldPoint in this.Points)
            {
                newSection.Points.Add(oldPoint.Clone());
            }
            // curves
            newSection.curves = new List<ITrimmedCurve>(curves);
            // edges
            newSection.edges = new List<ITrimmedCurve>(edges);
            newSection.nonTangents = new Set<IBoundedGeometry>(NonTangents);
            return newSection;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// True only when the chain has exactly one curve and that curve's geometry is a point
        /// curve.
        /// </summary>
        public bool IsSinglePoint()
        {
            if(curves.Count == 1 && ((ITrimmedCurve)curves.GetFirstMember()).IsGeometry<IPointCurve>())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tries the ends in this order: the chain's end against the curve's start, its end against
        /// the curve's end, its start against the curve's end, and its start against the curve's
        /// start. The far end of the matching curve becomes the new chain end. For example, a chain
        /// A to B given a curve C to B takes the second case, so the chain now ends at C. The
        /// result is true only if the curve was attached.
        /// </summary>
        public bool AddContinuationCurve(ITrimmedCurve tCrv, ITrimmedCurve masterEdge = null)
        {
            // cannot add a curve if the section is either an edge loop or has been terminated
            if(masterEdge == null)
            {
                masterEdge = tCrv;
            }
            // Face sections and closed chains take no more curves. masterEdge has already
            // defaulted to the curve itself at this point.
            if(this.closed || loop != null)
            {
                return false;
            }
            Point3D start;
            Point3D end;
            if(tCrv is IEdge)
            {
                start = ((IEdge)tCrv).StartVertexPoint;
                end = ((IEdge)tCrv).EndVertexPoint;
            }
            else
            {
                start = tCrv.StartPoint;
                end = tCrv.EndPoint;
            }
            // Counting the curves beforehand shows, at the return, whether any case attached the
            // curve.
            int count = this.curves.Count;
            if(!this.endLimited && this.endPoint == start)
            {
                this.curves.Add(tCrv);
                this.edges.Add(masterEdge);
                this.endPoint = end;
            }
            else if(!this.endLimited && this.endPoint == end)
            {
                this.curves.Add(tCrv);
                this.edges.Add(masterEdge);
                this.endPoint = start;
            }
            else if(!this.startLimited && this.startPoint == end)
            {
                this.curves.Insert(0, tCrv);
                this.edges.Insert(0, masterEdge);
                this.startPoint = start;
            }
            else if(!this.startLimited && this.startPoint == start)
            {
                this.curves.Insert(0, tCrv);
                this.edges.Insert(0, masterEdge);
                this.startPoint = end;
            }
            // Closure is checked after every call. Once the ends meet, both ends are frozen, so
            // any later attach or limit is refused.
            this.closed = startPoint == endPoint;
            if(this.closed)
            {
                this.startLimited = endLimited = true;
            }
            return curves.Count == count + 1;
        }

        /// <summary>
        /// Freezes whichever end lies at the point, checking the start first, so later curves can
        /// no longer attach there. Returns false for face sections, closed chains, or a point
        /// matching neither end.
        /// </summary>
        public bool LimitContinuation(Point3D point)
        {
            // cannot terminate a section if it has already been terminated or if it is an Edge Loop
            if(this.Face != null || Closed)
                return false;
            if(startPoint == point)
            {
                startLimited = true;
                return true;
            }
            if(endPoint == point)
            {
                endLimited = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every point is tried, because |= does not stop early. The result is true if at least one
        /// end was frozen, and false for an empty collection.
        /// </summary>
        public bool LimitContinuation(ICollection<Point3D> points)
        {
            bool result = false;
            foreach(Point3D p in points)
            {
                result |= LimitContinuation(p);
            }
            return result;
        }

        /// <summary>
        /// For each master edge not already marked, the faces that were not selected become
        /// non-tangent. On a one-face edge that face is marked if it was not selected. On a
        /// two-face edge, selecting one face marks the other, and selecting neither marks both.
        /// Edges with any other face count are skipped. Then, for a face section whose own face was
        /// not selected, that face is marked. If addForceTangentFaces is set, the neighbours across
        /// sharp unmarked loop edges are removed again.
        /// </summary>
        public void AddTangentFaces(ICollection<IFace> selectedTangentFaces, bool addForceTangentFaces)
        {
            foreach(IEdge edge in this.MasterProfiles.Filter<IEdge>())
            {
                if(!NonTangents.Contains(edge))
                {
                    int count = edge.Faces.Count;
                    if(count == 1)
                    {
                        if(!selectedTangentFaces.Contains(edge.Faces.GetFirstMember()))
                        {
                            NonTangents.AddRange(edge.Faces);
                        }
                    }
                    else if(count == 2)
                    {
                        if(selectedTangentFaces.Contains(edge.Faces.GetFirstMember()))
                        {
                            NonTangents.Add(edge.Faces.GetLastMember());
                        }
                        else if(selectedTangentFaces.Contains(edge.Faces.GetLastMember()))
                        {
                            NonTangents.Add(edge.Faces.GetFirstMember());
                        }
                        else
                        {
                            NonTangents.AddRange(edge.Faces);
                        }
                    }
                }
            }
            if(this.Face != null && !selectedTangentFaces.Contains(this.Face))
            {
                NonTangents.Add(Face);
                if(!addForceTangentFaces)
                    return;
                // Face is set only together with a loop, so loop is not null here.
                foreach(IEdge edge in loop.Edges)
                {
                    if(edge.Faces.Count == 2 && !edge.IsSmooth && !NonTangents.Contains(edge))
                    {
                        IFace face = EdgeHelper.GetNeighborFace(edge, Face);
                        NonTangents.Remove(face);
                    }
                }
            }
        }

        /// <summary>
        /// Only edges of this section's face loop are accepted. Chain sections always return false.
        /// </summary>
        public bool AddNonTangentEdge(IEdge edge)
        {
            // adds the edge to this sectionloop's non tangent list
            if(loop != null && loop.Edges.Contains(edge))
            {
                this.NonTangents.Add(edge);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing if Param is already set. Otherwise it projects the point onto each curve
        /// and keeps the nearest one's index and parameter, with -1 marking that nothing has been
        /// measured yet. Ties keep the earlier curve because the test is strict, so distances 0.3,
        /// 0.1, 0.1 pick index 1. An empty list leaves Param null.
        /// </summary>
        public static void FillMissingBreakPointData(IList<ITrimmedCurve> sectionCurves, ref BlendPoint breakPoint)
        {
            // because of sketch plane infer points you may not know what curve and param breakpoint
            // is supposed to be at. This method tries to find the right spot. 
            if(breakPoint.Param != null)
                return;
            double minDist = -1;
            for (int i = 0; i < sectionCurves.Count;i++)
            {
                var proj = sectionCurves[i].ProjectPoint(breakPoint.Point);
                if(minDist < 0 || (proj.Point - breakPoint.Point).Magnitude < minDist)
                {
                    minDist = (proj.Point - breakPoint.Point).Magnitude;
                    breakPoint.CurveIndex = i;
                    breakPoint.Param = proj.Param;
                }
            }
        }

        public bool Closed
        {
            get { return closed; }
        }

        public Matrix Matrix
        {
            get { return matrix; }
        }

        public IList<BlendPoint> Points
        {
            get { return blendPoints; }
        }

        public IList<Point3D> Splits
        {
            get
            {
                // Builds a new list of the blend point positions on each read.
                return new List<Point3D>(Walk.Convert(blendPoints, (BlendPoint blendPoint) => blendPoint.Point));
            }
        }

        public Set<IBoundedGeometry> NonTangents
        {
            get { return nonTangents; }
        }

        public IFace Face => face;

        public ILoop Loop => loop;

        public IBounded NominalBody => nominalBody;

        /// <summary>
        /// Face when there is a face and no chain curves. Otherwise any entry in edges that is not
        /// an IEdge gives TrimmedCurves, whatever its position, and all-edge entries give
        /// EdgesOnly. An empty list stays Unknown.
        /// </summary>
        public SecType SectionType
        {
            get
            {
                SecType secType = SecType.Unknown;
                if (this.face != null && curves.Count == 0)
                {
                    secType = SecType.Face;
                }
                else
                {
                    foreach (var c in this.edges)
                    {
                        if (c is IEdge edg && secType == SecType.Unknown)
                        {
                            secType = SecType.EdgesOnly;
                        }
                        else if(!(c is IEdge))
                        {
                            secType = SecType.TrimmedCurves;
                        }
                    }
                }
                return secType;
            }
        }

        public bool Independent
        {
            get
            {
                // Computes the full TangentEdges list on each read.
                return TangentEdges.Count == 0;
            }
        }

        /// <summary>
        /// Face sections return every loop edge when nothing is marked or the face is a subdivision
        /// face. Otherwise an unmarked edge is added once for each of its faces that is not marked,
        /// so an edge with two unmarked faces appears twice. EdgesOnly chains apply the same rule
        /// to their edges. Other section types return an empty list.
        /// </summary>
        public IList<IEdge> TangentEdges
        {
            get 
            {
                IList<IEdge> result = new List<IEdge>();
                if(SectionType == SecType.Face)
                {
                    if(NonTangents.Count == 0 || this.loop.Face is ISubDivFace)
                        return new List<IEdge>(loop.Edges);
                    foreach(var fin in loop.Fins)
                    {
                        if(!NonTangents.Contains(fin.Edge))
                        {
                            foreach(var face in fin.Edge.Faces)
                            {
                                if(!NonTangents.Contains(face))
                                {
                                    result.Add(fin.Edge);
                                }
                            }
                        }
                    }
                    return result;
                }
                else if(SectionType == SecType.EdgesOnly)
                {
                    foreach(var crv in edges)
                    {
                        if(crv is IEdge edge)
                        {
                            if(!NonTangents.Contains(edge) && edge.Faces.Count != 0)
                            {
                                foreach(var face in edge.Faces)
                                {
                                    if(!NonTangents.Contains(face))
                                    {
                                        result.Add(edge);
                                    }
                                }
                            }
                        }
                    }
                    return result;
                }
                else
                {
                    return result;
                }
            }
        }

        /// <summary>
        /// Collects every face in NonTangents, plus all faces of each profile edge that is not
        /// tangent, as a set so that each face appears once.
        /// </summary>
        public ICollection<IFace> NonTangentFaces
        {
            get 
            {
                IList<IEdge> tangentEdges = TangentEdges;
                Set<IFace> result = new Set<IFace>();
                if (Face != null && nonTangents.Contains(Face))
                    result.Add(Face);
                result.AddRange(nonTangents.Filter<IFace>());
                foreach(IEdge profile in Profile.Filter<IEdge>())
                {
                    if(!tangentEdges.Contains(profile))
                    {
                        result.AddRange(profile.Faces);
                    }
                }
                return result;
            }
        }



        // Primary Profile - The profile curves of the master section.
        public IList<ITrimmedCurve> Profile
        {
            // Chains return a copy of curves, and face sections return the loop edges.
            get
            {
                if (loop == null)
                    return new List<ITrimmedCurve>(curves);
                else
                    return new List<ITrimmedCurve>(loop.Edges.Filter<ITrimmedCurve>());
            }
        }

        // Master Profiles - profiles in the master's coordinate space
        public IList<ITrimmedCurve> MasterProfiles
        {
            // Chains return the master edges that sit alongside curves, and face sections return
            // the loop edges, the same as Profile.
            get
            {
                if (loop == null)
                    return new List<ITrimmedCurve>(edges);
                else
                    return new List<ITrimmedCurve>(loop.Edges.Filter<ITrimmedCurve>());
            }
        }

        /// <summary>
        /// Pairs each tangent edge with each of its faces that is outside NonTangentFaces.
        /// visitedEdges drops the repeats that TangentEdges can contain, so each edge is paired
        /// only once.
        /// </summary>
        public List<Pair<IEdge, IFace>> TangentEdgeFacePairs
        {
            get
            {
                List<Pair<IEdge, IFace>> pairs = new List<Pair<IEdge, IFace>>();
                ICollection<IFace> nonTanFaces = NonTangentFaces;
                Set<IEdge> visitedEdges = new Set<IEdge>();
                foreach (IEdge edge in this.TangentEdges)
                {
                    if (visitedEdges.Contains(edge))
                        continue;
                    visitedEdges.Add(edge);
                    foreach (IFace face in edge.Faces)
                    {
                        if (!nonTanFaces.Contains(face))
                            pairs.Add(new Pair<IEdge, IFace>(edge, face));
                    }
                }
                return pairs;
            }
        }

        /// <summary>
        /// Shared with callers through Points, which returns this list itself rather than a copy.
        /// </summary>
        private List<BlendPoint> blendPoints;

        /// <summary>
        /// curves and edges stay parallel: AddContinuationCurve inserts into both at the same
        /// index, and edges holds the master edge each curve stands for.
        /// </summary>
        private List<ITrimmedCurve> curves;
        private List<ITrimmedCurve> edges;
        public List<IEdge> OverConstrained;

        private readonly ILoop loop;

        private readonly IFace face;

        /// <summary>
        /// Holds both edges and faces. An edge in the set keeps its faces from counting it as
        /// tangent.
        /// </summary>
        private Set<IBoundedGeometry> nonTangents;

        private bool closed;

        private readonly IBounded nominalBody;

        // This stores both position, axes and scale
        private Matrix matrix;

        // This is the user specified weighting factor
        private double magnitude;

        // This stores the start and end points of the section
        private Point3D startPoint;
        /// <summary>
        /// Only chains use startPoint and endPoint. AddContinuationCurve moves them as curves
        /// attach, and the section counts as closed when they are equal.
        /// </summary>
        private Point3D endPoint;

        /// <summary>
        /// Set by LimitContinuation or when the chain closes. A frozen end accepts no more curves.
        /// </summary>
        private bool startLimited;
        private bool endLimited;
    }
}
