/*
 * Holds one loft section: a body owned by the instance, an ordered list of profile fins taken from
 * that body, and links to the neighbouring sections through Previous and Next. CreateFromUISection
 * builds a section from a LoftSectionLoop, either as a wire sketch or as a copy of the faces next
 * to the profile edges, and then records the starting vertex positions. Later steps make sections
 * match before lofting. CalculateSplitPoints proposes points from the vertex counts of
 * neighbouring sections, and Split inserts them into the loop. Orientation is handled by
 * OrientByPrevious, ReverseProfiles, ShiftProfiles, ResetStart and the guide-based
 * CompareOrientation. FinSense is recomputed from connectivity on every read, and most other
 * members derive vertices and start points from it.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Owns SectionBody and OrientSheetFace and disposes both. Clone copies both bodies, so the
    /// original and the clone can each be disposed on their own. Previous and Next are plain
    /// references that neither Clone nor Dispose follows.
    /// </summary>
    public class SectionData : Disposable, ICloneable<SectionData>, ICloneable
    {
        /// <summary>
        /// Either the wire body made by CreateSketch or the copy made by CopyFaces. ProfileLoop
        /// fins are taken from this body's edges, so replacing or disposing it leaves the fins
        /// pointing at a different or released body.
        /// </summary>
        public ISolidBody SectionBody = null;
        /// <summary>
        /// Ordered fins of the profile; index order defines Start, End, Vertices and FinSense. It
        /// stays the shared empty list until CreateFromUISection or Clone assigns a real list, and
        /// Split, ShiftProfiles and ReverseProfiles then rewrite it.
        /// </summary>
        public IList<IFin> ProfileLoop = EmptyList<IFin>.Default;
        public bool AcisOrient = false;
        /// <summary>
        /// Assigned only in CreateFromUISection and only when DefaultModeler.IsParasolid is set;
        /// when null, IsPlanar is false and the planar split strategy for single-edge loops is
        /// never chosen.
        /// </summary>
        private OblaLio.Geometry.IPlane m_plane = null;
        /// <summary>
        /// Position of the section when its profile is a single point curve; it stays UnDefined
        /// unless isSinglePoint is set by CreateFromUISection.
        /// </summary>
        public OblaLio.Geometry.Point3D SinglePoint = OblaLio.Geometry.Point3D.UnDefined;
        public bool isSinglePoint = false;
        /// <summary>
        /// Memoized result of OrientLoop. It can reference UISection.Loop, a loop of a face in the
        /// model, or the loop of OrientSheetFace, so it is only as valid as the body it came from.
        /// </summary>
        private ILoop cachedOrientLoop = null;
        /// <summary>
        /// Maps each vertex recorded at creation to the position it had then. Split can delete the
        /// original vertex, and the stored position lets HardVertices and Clone find the
        /// replacement vertex by distance.
        /// </summary>
        private IDictionary<IVertex, Point3D> hardVertices = new Dictionary<IVertex, Point3D>();
        /// <summary>
        /// Sheet body built by OrientLoop only when no existing loop can be used; it is disposed
        /// together with SectionBody.
        /// </summary>
        ISolidBody OrientSheetFace = null;

        /// <summary>
        /// Copied from LoftSectionLoop.Closed. When set, End returns Start, GetSegments wraps
        /// around, a two-fin loop takes its sense from SingleReverse, and CalculateSplitPoints uses
        /// the loop strategies.
        /// </summary>
        public bool IsClosed { get; set; } = false;

        public bool IsPlanar
        {
            get { return m_plane != null; }
        }

        public IPlane Plane
        {
            get { return m_plane; }
        }

        /// <summary>
        /// Source loop this section was built from; the tangent data, Loop, Profile and SectionType
        /// are read from it later, so it must stay alive as long as this section.
        /// </summary>
        public LoftSectionLoop UISection { get; set; } = null;

        /// <summary>
        /// Index into MappingCurve.IntersectionPointsWithProfiles used by CalculateOrientation and
        /// TryGetIntersection; each check rejects a curve with too few points for this index.
        /// </summary>
        public int SectionIndex { get; set; } = 0;

        /// <summary>
        /// Neighbour links used by the split searches. SplitsOnMultiEdgeLoop walks them outward and
        /// stops when it arrives back at this section, so ring-shaped links do not loop forever.
        /// </summary>
        public SectionData Previous { get; set; } = null;
        public SectionData Next { get; set; } = null;

        /// <summary>
        /// Direction flag for profiles whose direction cannot be inferred from connectivity: a
        /// single fin, or two fins in a closed loop. FinSense reports this value for every fin in
        /// those cases, and ReverseProfiles toggles it.
        /// </summary>
        public bool SingleReverse { get; set; } = false;
        /// <summary>
        /// When set, ReverseProfiles, OrientByPrevious and CalculateOrientation leave the direction
        /// untouched; OrientByPrevious still reports success.
        /// </summary>
        public bool OrientationFixed { get; set; } = false;

        #region [3022501 - Support Filling Holes with Arcs]
        /// <summary>
        /// When set, ShiftProfiles and ResetStart leave the first fin where it is.
        /// </summary>
        public bool StartFixed { get; set; } = false;
        #endregion // [3022501 - Support Filling Holes with Arcs]

        /// <summary>
        /// Both owned bodies are disposed inside try so that base.Dispose still runs if one of them
        /// throws; the references are nulled so a second Dispose call does not dispose them again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (SectionBody != null)
                    SectionBody.Dispose();
                SectionBody = null;
                if (OrientSheetFace != null)
                    OrientSheetFace.Dispose();
                OrientSheetFace = null;
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// True when the body is a bare wire, with no faces and exactly one edge per profile fin.
        /// SectionBody must be set before this is read.
        /// </summary>
        public bool Independent
        {
            get
            {
                return SectionBody.Faces.Count == 0 &&
                       SectionBody.Edges.Count == ProfileLoop.Count;
            }
        }

        /// <summary>
        /// Returns distinct vertices in loop order: Start first, then the start and end vertex of
        /// each fin, skipping any already listed. A closed triangle a-b, b-c, c-a starting at a
        /// gives a, b, c, and an open chain of three fins gives four vertices. GetSegments,
        /// ResetStart and NewSplitsOnMultiEdgeLoop_202 treat index i of this list as the start of
        /// fin i.
        /// </summary>
        public IList<IVertex> Vertices
        {
            get
            {
                IList<IVertex> verts = new List<IVertex>();
                IVertex start = Start;
                if (start != null)
                    verts.Add(start);
                foreach (IFin fin in ProfileLoop)
                {
                    IVertex sv = FinHelper.StartVertex(fin);
                    if (sv != null && !verts.Contains(sv))
                        verts.Add(sv);

                    IVertex ev = FinHelper.EndVertex(fin);
                    if (ev != null && !verts.Contains(ev))
                        verts.Add(ev);
                }
                return verts;
            }
        }

        /// <summary>
        /// The first fin's end vertex when FinSense marks it as reversed, otherwise its start
        /// vertex. An empty loop gives null, and a disconnected loop, where FinSense is null, falls
        /// back to the start vertex.
        /// </summary>
        public IVertex Start
        {
            get
            {
                if (ProfileLoop.Count == 0)
                    return null;

                IList<bool> sense = FinSense;

                if (sense != null && sense[0])
                    return FinHelper.EndVertex(ProfileLoop[0]);
                else
                    return FinHelper.StartVertex(ProfileLoop[0]);
            }
        }

        /// <summary>
        /// A closed loop ends where it starts. Otherwise the last fin's start vertex is used when
        /// that fin is traversed in reverse, and its end vertex when it is not.
        /// </summary>
        public IVertex End
        {
            get
            {
                if (IsClosed)
                    return Start;

                IList<bool> sense = FinSense;
                if (sense != null && sense.GetLastMember())
                    return FinHelper.StartVertex(ProfileLoop.GetLastMember());
                else
                    return FinHelper.EndVertex(ProfileLoop.GetLastMember());
            }
        }

        /// <summary>
        /// Returns each recorded vertex that still exists. A recorded vertex that a split deleted
        /// is replaced by the first current vertex within LengthAccuracy of its recorded position,
        /// and one with no such neighbour is dropped, so the result can be shorter than the
        /// recorded map.
        /// </summary>
        public IList<IVertex> HardVertices
        {
            get
            {
                IList<IVertex> verts = Vertices;
                IList<IVertex> hardVerts = new List<IVertex>();
                foreach (IVertex hardVert in hardVertices.Keys)
                {
                    if (!hardVert.IsDeleted)
                    {
                        hardVerts.Add(hardVert);
                        continue;
                    }
                    foreach (IVertex vert in verts)
                    {
                        if (Accuracy.LengthAccuracy > Point3D.GetDistanceOfTwoPoints(vert.Position, hardVertices[hardVert]))
                        {
                            hardVerts.Add(vert);
                            break;
                        }
                    }
                }
                return hardVerts;
            }
        }

        /// <summary>
        /// Per-fin flags where true means the fin is traversed from its end vertex to its start
        /// vertex. The result is empty for no fins, and it is null when consecutive fins do not
        /// share a vertex.
        /// </summary>
        public IList<bool> FinSense
        {
            get
            {
                int count = ProfileLoop.Count;
                if (count == 0)
                    return EmptyList<bool>.Default;

                List<bool> sense = new List<bool>(count);
                if (1 == count)
                {
                    // A lone fin has no neighbour to infer direction from, so the stored
                    // SingleReverse flag decides.
                    sense.Add(SingleReverse);
                    return sense;
                }

                // Two fins of a closed loop share both of their vertices, so connectivity cannot
                // choose a direction and both take SingleReverse.
                if (2 == count && IsClosed)
                {
                    sense.Add(SingleReverse);
                    sense.Add(SingleReverse);
                    return sense;
                }

                // Assume the first fin runs forward. If the second fin's edge does not touch the
                // first fin's end vertex, the first fin must be reversed, and the chain continues
                // from its start vertex instead.
                sense.Add(false);
                IVertex prevVert = FinHelper.EndVertex(ProfileLoop[0]);
                if (ProfileLoop.Count > 1 &&
                    ProfileLoop[1].Edge.Start != prevVert &&
                    ProfileLoop[1].Edge.End != prevVert)
                {
                    sense[0] = true;
                    prevVert = FinHelper.StartVertex(ProfileLoop[0]);
                }

                // Each later fin must begin at the running vertex, which makes it forward, or end
                // there, which makes it reversed. For fins AB, CB, CD: AB is forward and leaves B;
                // CB ends at B, so it is reversed and leaves C; CD starts at C and is forward,
                // giving false, true, false.
                for (int i = 1; i < ProfileLoop.Count; ++i)
                {
                    IFin fin = ProfileLoop[i];
                    IVertex startVert = FinHelper.StartVertex(fin);
                    IVertex endVert = FinHelper.EndVertex(fin);
                    if (startVert == prevVert)
                    {
                        prevVert = endVert;
                        sense.Add(false);
                    }
                    else if (endVert == prevVert)
                    {
                        prevVert = startVert;
                        sense.Add(true);
                    }
                    else
                    {
                        // A fin that does not touch the running vertex ends the walk with null.
                        // Start and End tolerate this, but callers that index the result directly
                        // need a connected loop.
                        return null;
                    }
                }

                return sense;
            }
        }

        /// <summary>
        /// Pairs profile edges with an adjacent face for tangency, at most one pair per fin. With
        /// DefaultModeler.IsAcis the fin's own face is used when it has one. Otherwise the fin's
        /// edge midpoint selects the first UISection tangent edge that contains it, and the first
        /// face of that edge that is not in NonTangentFaces is used.
        /// </summary>
        public List<Pair<IEdge, IFace>> TangentEdgeFacePairs
        {
            get
            {
                List<Pair<IEdge, IFace>> pairs = new List<Pair<IEdge, IFace>>();
                if (DefaultModeler.IsAcis)
                {
                    foreach (IFin fin in ProfileLoop)
                    {
                        if (fin.Face != null)
                            pairs.Add(new Pair<IEdge, IFace>(fin.Edge, fin.Face));
                    }
                }
                else
                {
                    IList<IEdge> tanEdges = UISection.TangentEdges;
                    ICollection<IFace> nonTans = UISection.NonTangentFaces;
                    foreach (IFin fin in ProfileLoop)
                    {
                        Point3D mid = fin.Edge.MidPoint;
                        foreach (IEdge tanEdge in tanEdges)
                        {
                            if (tanEdge.ContainsPoint(mid))
                            {
                                foreach (IFace face in tanEdge.Faces)
                                {
                                    if (!nonTans.Contains(face))
                                    {
                                        pairs.Add(new Pair<IEdge, IFace>(fin.Edge, face));
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
                return pairs;
            }
        }

        /// <summary>
        /// Collects the two tangents at a vertex as the loop passes through it. The fin arriving at
        /// the vertex sets left to its outward tangent there, and the fin departing sets right to
        /// the negated outward tangent. FinSense decides which end arrives and which departs, and a
        /// later fin that touches the same vertex overwrites the earlier value. Returns whether
        /// right was set, so callers must test left separately. FinSense must be non-null.
        /// </summary>
        public bool TangentAtVertex(IVertex vertex, out Direction left, out Direction right)
        {
            left = Direction.Zero;
            right = Direction.Zero;
            int i = 0;
            IList<bool> sense = FinSense;
            foreach (IFin fin in ProfileLoop)
            {
                bool reversed = sense[i];
                Direction exitEnterTan = EdgeHelper.TangentOut(fin.Edge, vertex);
                if (fin.Start == vertex)
                {
                    if (reversed)
                        left = exitEnterTan;
                    else
                        right = -exitEnterTan;
                }
                else if (fin.End == vertex)
                {
                    if (reversed)
                        right = -exitEnterTan;
                    else
                        left = exitEnterTan;
                }
                ++i;
            }
            return right.IsZero == false;
        }

        /// <summary>
        /// Returns the fins from the start vertex's index up to, but not including, the end
        /// vertex's index. A closed loop wraps modulo the vertex count: with four vertices, start 3
        /// and end 1 give fins 3 and 0. Equal vertices, an unknown vertex, or an open loop with
        /// start after end give an empty list.
        /// </summary>
        public IList<IFin> GetSegments(IVertex start, IVertex end)
        {
            IList<IFin> segments = new List<IFin>();
            if (start == end)
                return segments;

            IList<IVertex> verts = Vertices;
            int startIndex = verts.IndexOf(start);
            int endindex = verts.IndexOf(end);
            if (startIndex < 0 || endindex < 0 || (!IsClosed && startIndex > endindex))
                return segments;

            for (int cnt = startIndex; cnt != endindex; cnt = (++cnt) % verts.Count)
                segments.Add(ProfileLoop[cnt]);

            return segments;
        }

        /// <summary>
        /// Tries to initialize a LoftSection from the UISection.
        /// Takes edges and transforms to the UISection.IndependentTransform.
        /// </summary>
        public static SectionData CreateFromUISection(LoftSectionLoop loftSection, int sectionIndex, ModelerLoftOptions options)
        {
            // The body and fins come from one of two builders; a failed build returns null before
            // any SectionData exists, so no half-initialized section escapes.
            ISolidBody sectionBody = null;
            IList<IFin> sortedFins = null;
            bool isSinglePoint = false;
            Point3D singlePoint = Point3D.UnDefined;
            // Skinning, an independent loop or DefaultModeler.IsParasolid all use the plain wire
            // built from MasterProfiles.
            if (options.Skinning || loftSection.Independent || DefaultModeler.IsParasolid)
            {
                // The sketch has no faces, so just use it directly
                // NOTE: this used to handle the dependent case with the below function, but that
                // silently changes the guides, which can happen after the sketch is initialized. Since
                // the UI elements are NOT recreated anymore, we need to hold on to the base sketch.
                if (!CreateIndependentSection(loftSection.MasterProfiles, out sortedFins, out sectionBody))
                {
                    // When no fins could be made but the profile is one point curve, the section
                    // becomes a single-point section with an empty fin list; any wire body that
                    // was created is kept as SectionBody.
                    if (loftSection.Profile.Count == 1 && loftSection.Profile.GetFirstMember().Curve.IsGeometry<IPointCurve>())
                    {
                        isSinglePoint = true;
                        singlePoint = loftSection.Profile.GetFirstMember().StartPoint;
                    }
                    else
                    {
                        // CreateIndependentSection can return false after creating a wire body, so
                        // it is disposed here before giving up.
                        if (sectionBody != null)
                            sectionBody.Dispose();
                        return null;
                    }
                }
            }
            else
            {
                // Dependent sections are built on copies of the faces next to the profile edges;
                // the Set removes duplicate edges before the copy is made.
                if (!CreateDependentProfile(new OblaLio.Collections.Set<IEdge>(Walk.Filter<IEdge>(loftSection.MasterProfiles)),
                               loftSection.NonTangentFaces,
                               out sortedFins,
                               out sectionBody))
                {
                    return null;
                }
            }

            SectionData sect = new SectionData();
            sect.UISection = loftSection;
            // The body is moved to the section's placement after the fins were collected, so the
            // fins refer to edges of the transformed body; the identity matrix skips the call.
            if (loftSection.Matrix != Matrix.Identity && sectionBody != null)
                sectionBody.Transform(loftSection.Matrix);
            sect.SectionBody = sectionBody;
            sect.ProfileLoop = sortedFins;
            sect.SectionIndex = sectionIndex;
            sect.Previous = null;
            sect.Next = null;
            // Orientation flags start cleared and neighbour links empty; the caller links sections
            // and fixes orientation later.
            sect.IsClosed = loftSection.Closed;
            sect.SingleReverse = false;
            sect.OrientationFixed = false;
            #region [3022501 - Support Filling Holes with Arcs]
            sect.StartFixed = false;
            #endregion // [3022501 - Support Filling Holes with Arcs]
            sect.isSinglePoint = isSinglePoint;
            if (isSinglePoint) sect.SinglePoint = singlePoint;

            #region //[3022106-Create an option to loft sections with closest parameterization while retaining current profile segments]
            // only save the hard point positions if we are not a point and not
            // a circle
            if (sect.IsClosed && sortedFins.Count == 1 && sortedFins[0].Edge.Curve.Parameterization.IsPeriodic)
            {
                // nothing to do here
            }
            else
            {
                // save the initial hard points
                foreach (IVertex initialVertex in sect.Vertices)
                {
                    // Each starting vertex's position is recorded so that HardVertices can find
                    // the vertex again after Split replaces it. A closed profile of one periodic
                    // edge records nothing, and a single-point section has no vertices to record.
                    sect.hardVertices[initialVertex] = initialVertex.Position;
                }
            }
            #endregion

            // store the uisection's curves without any transform that's just been done.
            // this means the default parameterization will exactly match the curves in
            // the profile section, which is needed for hard vertex assignment
            IList<ITrimmedCurve> buildingCurves = new List<ITrimmedCurve>();
            // The profile edges are gathered as curves only to fit a plane. Without
            // DefaultModeler.IsParasolid m_plane stays null, so IsPlanar is false and single-edge
            // loops always use parameter-based splits.
            foreach (IFin datafin in sect.ProfileLoop)
                buildingCurves.Add(datafin.Edge);

            if (DefaultModeler.IsParasolid)
            {
                IPlane p = GeometryHelper.GetPlane(buildingCurves);
                sect.m_plane = p;
            }

            return sect;
        }

        /// <summary>
        /// Builds the profile on copied faces. Faces next to the edges are collected and copied
        /// with a tracker, the copies of the non-tangent faces are uncovered, and one fin per
        /// surviving copied edge is then chained into order. On failure the outputs are null or
        /// empty, and any copy made is disposed.
        /// </summary>
        private static bool CreateDependentProfile(ICollection<IEdge> edges, ICollection<IFace> nonTangent, out IList<IFin> section, out ISolidBody copyBody)
        {
            copyBody = null;
            section = EmptyList<IFin>.Default;

            // Compute the faces
            OblaLio.Collections.Set<IFace> faces = new OblaLio.Collections.Set<IFace>();
            foreach (IEdge edge in edges)
                faces.AddRange(edge.Faces);

            // With no adjacent faces, or as many adjacent faces as non-tangent faces, there is
            // nothing to copy and a wire sketch is built instead. Only the counts are compared
            // here.
            if (faces.Count == 0 || faces.Count == nonTangent.Count)
                return CreateIndependentSection(edges.ConvertAll<IEdge, ITrimmedCurve>(edge => edge), out section, out copyBody);

            // The copy is made from the body of the first collected face; the tracker records how
            // each original face and edge maps to its copy.
            ISolidBody body = faces.GetFirstMember().Body as ISolidBody;
            CopyTracker tracker = new CopyTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges);
            copyBody = body.CopyFaces(faces, tracker);
            if (copyBody == null)
                return false;

            List<IEdge> newEdges = new List<IEdge>();
            foreach (IEdge edge in edges)
                newEdges.Add(tracker.GetNewEdge(edge));

            OblaLio.Collections.Set<IFace> newNonTangent = new OblaLio.Collections.Set<IFace>();
            foreach (IFace face in nonTangent)
            {
                IFace newFace = tracker.GetNewFace(face);
                if (newFace != null)
                    newNonTangent.Add(newFace);
            }
            // If uncovering fails the copy is unusable, so it is disposed and the out parameter is
            // cleared before returning false.
            if (!copyBody.UncoverFaces(newNonTangent))
            {
                copyBody.Dispose();
                copyBody = null;
                return false;
            }

            // For each concave profile edge, the remaining copied faces beside it are counted,
            // ignoring deleted and uncovered ones. When exactly one remains, a loft modeler
            // reverses its sense, and the modeler is disposed straight away.
            foreach (IEdge concaveEdge in edges)
            {
                if (!concaveEdge.IsConcave)
                    continue;

                OblaLio.Collections.Set<IFace> otherFaces = new OblaLio.Collections.Set<IFace>();
                foreach (IFace face in concaveEdge.Faces)
                {
                    IFace newFace = tracker.GetNewFace(face);
                    if (newFace.IsDeleted || newNonTangent.Contains(newFace))
                        continue;

                    otherFaces.Add(newFace);
                }

                if (otherFaces.Count == 1)
                {
                    using (IInteractiveLoftModeler modeler = DefaultModeler.Modeler.CreateLoftModeler())
                    {
                        bool reversed;
                        modeler.ReverseSense(otherFaces.GetFirstMember(), out reversed);
                    }
                }
            }

            // One fin is taken per mapped edge; edges that are null, deleted or without fins are
            // skipped.
            section = new List<IFin>();
            foreach (IEdge edge in newEdges)
            {
                if (edge == null || edge.IsDeleted || edge.Fins.Count == 0)
                    continue;
                section.Add(edge.Fins.GetFirstMember());
            }
            // Iterate over the fins to connect them
            List<IFin> remainingFins = new List<IFin>(section);
            List<IFin> connectedFins = new List<IFin>();
            IVertex startVertex = null;
            IVertex endVertex = null;
            while (remainingFins.Count != 0)
            {
                bool added = false;
                foreach (IFin fin in ListHelper.Copy(remainingFins))
                {
                    IVertex lhs = FinHelper.StartVertex(fin);
                    IVertex rhs = FinHelper.EndVertex(fin);
                    if (connectedFins.Count == 0)
                    {
                        // handle the first fin
                        connectedFins.Add(fin);
                        startVertex = lhs;
                        endVertex = rhs;
                    }
                    else if (startVertex == rhs)
                    {
                        connectedFins.Insert(0, fin);
                        startVertex = lhs;
                    }
                    else if (startVertex == lhs)
                    {
                        connectedFins.Insert(0, fin);
                        startVertex = rhs;
                    }
                    else if (endVertex == lhs)
                    {
                        connectedFins.Add(fin);
                        endVertex = rhs;
                    }
                    else if (endVertex == rhs)
                    {
                        connectedFins.Add(fin);
                        endVertex = lhs;
                    }
                    else
                    {
                        continue;
                    }
                    remainingFins.Remove(fin);
                    added = true;
                }
                if (!added)
                    break;
            }
            // The chained order replaces the list only when every fin was attached; otherwise the
            // unordered fins are returned, and the method still reports success.
            if (connectedFins.Count == section.Count)
                section = connectedFins;
            return true;
        }

        /// <summary>
        /// Builds a wire body from the curves and returns its fins rotated to start at the first
        /// curve. The body is returned even when no fins were found, so the caller must dispose it
        /// in that case.
        /// </summary>
        private static bool CreateIndependentSection(ICollection<ITrimmedCurve> curves, out IList<IFin> section, out ISolidBody wireBody)
        {
            wireBody = DefaultModeler.Modeler.CreateModel().CreateSketch(curves);
            section = EmptyList<IFin>.Default;
            if (wireBody == null)
                return false;
            // A single edge with no vertices is split at its own start point so that the wire has
            // a vertex for the fins to start from.
            if ((wireBody.Edges.Count == 1) && (wireBody.Vertices.Count == 0))
            {
                IEdge e = wireBody.Edges.GetFirstMember();
                e.Split(e.StartPoint, null);
            }

            // Get the fins
            section = GetFins(wireBody);
            SortSection(curves, ref section); //[BR-127219 / 2040502]

            return (section != null && section.Count != 0);
        }

        /// <summary>
        /// Starts from the first loft fin of the first edge and walks Previous back to the start of
        /// the chain. The walk stops on null, on a self-link, or on a return to the probe fin. It
        /// then follows Next, collecting fins until it reaches null, a self-link or the first
        /// collected fin. An empty wire, or an edge with no loft fins, gives an empty list.
        /// </summary>
        public static IList<IFin> GetFins(ISolidBody wire)
        {
            IList<IFin> fins = new List<IFin>();
            IList<IEdge> edges = new List<IEdge>(wire.Edges);
            if (edges.Count > 0)
            {
                foreach (IFin probe in LoftFinHelper.FinsForLoft(edges[0]))
                {
                    IFin startFin = probe;
                    while (startFin.Previous != null && startFin.Previous != probe && startFin.Previous != startFin)
                        startFin = startFin.Previous;

                    // Landing on a fin whose predecessor is the probe means the backward walk went
                    // all the way around a closed loop, so the probe is used as the start instead.
                    if (startFin != probe && startFin.Previous == probe)  // still first fin does not have a probe predecessor
                        startFin = probe; // assumes it's closed

                    fins.Add(startFin);
                    while (startFin.Next != null && startFin.Next != fins[0] && (startFin.Next != startFin))
                    {
                        startFin = startFin.Next;
                        fins.Add(startFin);
                    }
                    break;
                }
            }
            return fins;
        }

        /// <summary>
        /// Only a closed curve list is handled: the first curve's start must exactly equal the last
        /// curve's end. The fins are then rotated so that the first fin starts exactly at the first
        /// curve's start point. Every comparison is exact equality, with no tolerance.
        /// </summary>
        public static void SortSection(ICollection<ITrimmedCurve> curves, ref IList<IFin> section)
        {
            //[BR-127219 / 2040502]
            Point3D pnt = new Point3D(0, 0, 0);
            Point3D startOfCurves = pnt;
            Point3D startOfSection = pnt;

            // Get start of first curve and end of last curve.
            if (curves.Count > 0)
            {
                startOfCurves = curves.GetFirstMember().StartPoint;
                Point3D curveEnd = curves.GetLastMember().EndPoint;
                
                if (!startOfCurves.Equals(curveEnd))
                {
                    return;
                }
            }

            // Get first position in section.
            if (section.Count > 0)    
            {
                startOfSection = section[0].Start.Position;
            }

            // The origin is used as the not-set value, so a profile whose first curve or first fin
            // starts exactly at the origin is left unrotated.
            if (startOfCurves == pnt || startOfSection == pnt)
            {
                return;
            }

            // compare start of curves with start of section.
            if (!startOfCurves.Equals(startOfSection))
            {                 
                // if start positions are not equal
                // find index of curve that matches start of curve sections
                int sectionStartIx = 0;

                // The search starts at index 1 because index 0 already failed the test above; if
                // no fin starts at the curve start, the order is left unchanged.
                for (int i = 1; i < section.Count; i++)
                {
                    if (section[i].Start.Position == startOfCurves)
                    {
                        sectionStartIx = i;
                        break;
                    }
                }

                if (sectionStartIx > 0)
                {
                    // make a new list of fins starting from index found and
                    // looping through to the start point of section.
                    // this effectively shifts the profile loop so it's orientation
                    // matches the start of the curves profile.                     
                    IList<IFin> newList = new List<IFin>();                    
                    // Rotation by sectionStartIx: with four fins and a match at 2, the new order
                    // is 2, 3, 0, 1.
                    for (int i = sectionStartIx; i < (section.Count + sectionStartIx); i++)
                    {
                        if (i >= section.Count)
                        {
                            // go to start of profile
                            newList.Add(section[i-section.Count]);
                        }
                        else
                        {
                            newList.Add(section[i]);
                        }                        
                    }

                    section = newList;
                }
            }

            return;
        }
        /// <summary>
        /// Decides direction on a throwaway clone. The clone is split to the neighbour's vertex
        /// count and compared with the neighbour, and the resulting reversal is applied to this
        /// section, not to the clone. The clone is disposed on every path, even when the comparison
        /// fails.
        /// </summary>
        public bool OrientByPrevious(SectionData neighbor)
        {
            if (OrientationFixed)
                return true;

            bool reverse;
            SectionData dot = Clone();
            try
            {
                IList<Point3D> splitPoints = OldSplitsOnMultiEdgeLoop(dot, neighbor);
                dot.Split(splitPoints);
                // Unequal vertex counts after splitting mean no one-to-one comparison is possible,
                // so the section is left as it was.
                if (dot.Vertices.Count != neighbor.Vertices.Count)
                    return false;

                if (!InteractiveLoft.SortClosedSectionByPrevious(ref dot, neighbor, null, out reverse))
                    return false;

                if (reverse)
                    ReverseProfiles();
            }
            finally
            {
                dot.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Tries to split the current section so it has points matching the points.
        /// </summary>
        /// <param name="points">The set of all points in any section to insert into this section.</param>
        /// <returns>True if all of the current profile's points now exist within points.</returns>
        public bool Split(IList<Point3D> points)
        {
            // Nothing to insert counts as success.
            if ((points == null) || (points.Count == 0))
                return true;

            // A closed profile made of a single periodic edge has one seam vertex; a split point
            // at that seam already exists, and if none of the points land there the seam vertex is
            // merged away below.
            Point3D? periodicStart = null;
            IVertex periodicStartVert = null;

            if (ProfileLoop.Count == 1)
            {
                IEdge edge = ProfileLoop[0].Edge;
                if ((edge.Start != null) && (edge.Start == edge.End) && edge.Curve.Parameterization.IsPeriodic)
                {
                    periodicStart = edge.StartVertexPoint;
                    periodicStartVert = edge.Start;
                }
            }
            int countToDelete = 0;
            int countToSplit = 0;
            foreach (Point3D point in points)
            {
                if (periodicStart.HasValue && point.IsInVicinity(periodicStart.Value, Accuracy.LengthAccuracy))
                {
                    // The seam point is counted as already present only once.
                    periodicStart = null; // clear it so we don't do this again
                    ++countToDelete;
                    continue;
                }

                // FinSense is recomputed for each point because earlier splits replaced fins and
                // changed the loop.
                IList<bool> sense = FinSense;
                int idx = -1;
                foreach (IFin fin in CollectionHelper.Copy<IFin>(ProfileLoop))
                {
                    ++idx;
                    // A point within LengthAccuracy of an end vertex of the fin's edge is already
                    // a vertex, so it is counted and no split is made; fins are tried in loop
                    // order, and the first match or successful split ends the search for that
                    // point.
                    if ((fin.Edge.Start != null && point.IsInVicinity(fin.Edge.Start.Position, Accuracy.LengthAccuracy)) ||
                        (fin.Edge.End != null && point.IsInVicinity(fin.Edge.End.Position, Accuracy.LengthAccuracy)))
                    {
                        ++countToDelete;
                        break;
                    }
                    // v is the vertex where this fin begins in loop direction; it decides which of
                    // the two new edges goes first so that the loop keeps its direction.
                    IVertex v = (sense != null && sense[idx]) ? FinHelper.EndVertex(fin) : FinHelper.StartVertex(fin);

                    // A null result means the point is not on this edge, and the next fin is
                    // tried.
                    IVertex newVert = fin.Edge.Split(point, null);
                    if (newVert != null)
                    {
                        ProfileLoop.Remove(fin);
                        IList<IEdge> newEdges = new List<IEdge>(newVert.Edges);
                        if (newEdges[0].Start != v && newEdges[0].End != v)
                            newEdges = ListHelper.ReverseList(newEdges);
                        // The second edge is inserted first, then the first edge at the same
                        // index, so the final order is newEdges[0], newEdges[1] where the original
                        // fin was; if the new vertex has other than two edges, only one
                        // replacement fin is inserted.
                        if (newEdges.Count == 2)
                            ProfileLoop.Insert(idx, LoftFinHelper.FinsForLoft(newEdges[1]).GetFirstMember());

                        ProfileLoop.Insert(idx, LoftFinHelper.FinsForLoft(newEdges[0]).GetFirstMember()); 

                        ++countToSplit;
                        break;
                    }
                } // end foreach
            }

            // If splits happened and no point hit the seam, the original seam vertex is merged
            // away so that only the requested points remain as vertices. When that vertex is
            // already gone, any body vertex within LengthAccuracy of the seam position is merged
            // instead.
            if ((countToSplit > 0) && (periodicStart.HasValue))
            {
                if (!periodicStartVert.IsDeleted)
                {
                    SectionBody.DeleteMergeableVertices(CollectionHelper.Create(periodicStartVert), null);
                }
                else
                {
                    // [2039527] [SDC#6863]
                    // in this case it's a flat seam cylinder and we need to find the merge
                    // vertex manually
                    foreach (IVertex vert in SectionBody.Vertices)
                    {
                        if (Point3D.GetDistanceOfTwoPoints(periodicStart.Value, vert.Position) < Accuracy.LengthAccuracy)
                        {
                            SectionBody.DeleteMergeableVertices(CollectionHelper.Create(vert), null);
                            break;
                        }
                    }
                }
                // sweep all of the fins that are deleted now and remove them
                foreach (IFin clean in CollectionHelper.Copy<IFin>(ProfileLoop))
                {
                    if (clean.IsDeleted)
                    {
                        ProfileLoop.Remove(clean);
                    }
                }
            }

            // if we split this thing, or if we didn't have enough to split the section correctly, keep it
            return ((countToSplit > 0) || ((countToDelete + countToSplit) == points.Count));
        }

        /// <summary>
        /// Calculates a set of points that will be used to split the curves so that
        /// there is a point per position in the other profile.
        /// </summary>
        /// <param name="nMax">The maximum vertex count of any profile.</param>
        #region [3022501 - Support Filling Holes with Arcs]
        internal IList<Point3D> CalculateSplitPoints(int nMax, bool force)
        #endregion // [3022501 - Support Filling Holes with Arcs]
        {
            // Sections that already have nMax or more vertices need no points. A closed single
            // edge is divided around its length, and a closed multi-edge loop is matched against a
            // neighbour, falling back to length-based spacing when no neighbour has enough
            // vertices. An open profile is split by length.
            if (Vertices.Count >= nMax)
                return EmptyList<Point3D>.Default;

            if (IsClosed)
            {
                if (ProfileLoop.Count == 1)
                    return SplitsOnSingleEdgeLoop(nMax, force);
                else
                {
                    IList<Point3D> results = SplitsOnMultiEdgeLoop(nMax);
                    if (results == null)
                        results = SimpleSplitsOnMultiEdgeLoop(nMax);
                    return results;
                }
            }
            return SplitsOnOpenEdges(nMax);
        }

        #region [3022501 - Support Filling Holes with Arcs]
        /// <summary>
        /// Chooses how to place nMax points on a single closed edge. Unless force is set, a section
        /// whose plane is parallel to the existing neighbour planes projects a neighbour's vertices
        /// onto the edge instead of dividing it evenly. Both neighbours are checked when both have
        /// planes, otherwise whichever one has a plane. Without a plane on this section, the even
        /// division is used.
        /// </summary>
        private IList<Point3D> SplitsOnSingleEdgeLoop(int nMax, bool force)
        #endregion // [3022501 - Support Filling Holes with Arcs]
        {
            //[BR-183282]
            bool split = true;
            if (!force)
            {
                OblaLio.Geometry.IPlane plane = Plane;
                OblaLio.Geometry.IPlane nextPlane = Next?.Plane;
                OblaLio.Geometry.IPlane previousPlane = Previous?.Plane;

                if (plane != null && previousPlane != null && nextPlane != null)
                {
                    if (plane.Direction.IsParallelTo(previousPlane.Direction) &&
                        plane.Direction.IsParallelTo(nextPlane.Direction))
                    {
                        split = false;
                    }
                }
                else if (plane != null && Next != null && nextPlane != null)
                {
                    if (plane.Direction.IsParallelTo(nextPlane.Direction))
                    {
                        split = false;
                    }
                }
                else if (plane != null && Previous != null && previousPlane != null)
                {
                    if (plane.Direction.IsParallelTo(previousPlane.Direction))
                    {
                        split = false;
                    }
                }
            }
            
            IList<Point3D> splitPoints = new List<Point3D>();
            if (split)
                splitPoints = findSplitPointsOnSingleEdgeLoop(nMax, force);
            else
                splitPoints = findSplitPointsOnSingleEdgeLoopOnPlanarSections(nMax);
           return splitPoints;
        }

        #region [3022501 - Support Filling Holes with Arcs]
        /// <summary>
        /// Divides the single edge into nMax equal parameter steps, choosing the start that best
        /// fits the first neighbour with exactly nMax vertices. Each neighbour vertex is tried as
        /// the start, and each try is scored by the summed distance to the neighbour vertices taken
        /// cyclically from that vertex. With nMax 4 and a start proportion of 0.6, the points sit
        /// at 0.6, 0.85, 0.1 and 0.35.
        /// </summary>
        private IList<Point3D> findSplitPointsOnSingleEdgeLoop(int nMax, bool force)
        #endregion // [3022501 - Support Filling Holes with Arcs]
        // There's only one edge in the Profile, so split into nMax parts
        {
            IEdge edge = ProfileLoop[0].Edge;
            IList<Point3D> results = new List<Point3D>();
            //[BR-168452]
            Point3D? edgeStartPoint = null;
            if (force)
                edgeStartPoint = edge.EvalProportion(0).Point;
            double startProportion = 0;
            // The neighbours are the ones passed to Walk.Over, Previous then Next; null neighbours
            // are skipped, and the first neighbour with exactly nMax vertices decides the result.
            foreach (SectionData neighbor in Walk.Over(Previous, Next))
            {
                if (neighbor == null)
                    continue;
                IList<IVertex> neighborVerts = neighbor.Vertices;
                if (neighborVerts.Count == nMax)
                {
                    double minDistance = double.MaxValue;
                    for (int i = 0; i < nMax; ++i)
                    {
                        IVertex neighborVert = neighborVerts[i];
                        startProportion = (edge.ProjectPointToCurve(neighborVert.Position).Param - edge.Interval.Start) / edge.Interval.Span;
                        IList<Point3D> newSplits = new List<Point3D>();
                        double totalDist = 0;
                        for (int j = 0; j < nMax; ++j)
                        {
                            double proportion = startProportion + ((double)j / (double)nMax);
                            if (proportion > 1)
                                proportion -= 1;
                            Point3D newSplit = edge.EvalProportion(proportion).Point;
                            newSplits.Add(newSplit);
                            int nbrIndex = (j + i) % nMax;
                            IVertex nbrVert = neighborVerts[nbrIndex];
                            totalDist += Point3D.GetDistanceOfTwoPoints(newSplit, nbrVert.Position);
                        }
                        if (totalDist < minDistance)
                        {
                            minDistance = totalDist;
                            results = newSplits;
                        }

                    }
                    return results;
                }
            }
            //[BR-168452]
            if (!edgeStartPoint.HasValue)
                return null;
            startProportion = (edge.ProjectPointToCurve(edgeStartPoint.Value).Param - edge.Interval.Start) / edge.Interval.Span;
            for (int i = 0; i < nMax; ++i)
            {
                double proportion = startProportion + ((double)i / (double)nMax);
                if (proportion > 1)
                    proportion -= 1;
                results.Add(edge.EvalProportion(proportion).Point);
            }
            return results;
        }

        /// <summary>
        /// For planar neighbours, each neighbour vertex is shifted by the offset between the two
        /// bounding-box centres, both projected onto their planes, and then projected onto this
        /// edge. The neighbour with exactly nMax vertices whose projections lie closest in total
        /// wins. With no such neighbour the result is an empty list. This section's Plane must be
        /// set.
        /// </summary>
        private IList<Point3D> findSplitPointsOnSingleEdgeLoopOnPlanarSections(int nMax)
        {
            IEdge edge = ProfileLoop[0].Edge;
            IList<Point3D> results = new List<Point3D>();
            Box bbox = edge.GetBoundingBox(Matrix.Identity);
            Point3D bboxCenter = Plane.ProjectPoint(bbox.Center).Point;
            double closest = double.MaxValue;
            foreach (SectionData neighbor in Walk.Over(Previous, Next))
            {
                if (neighbor == null || neighbor.Plane == null)
                    continue;
                Box neighborbox = neighbor.SectionBody.GetBoundingBox(Matrix.Identity);
                Point3D neighborboxCenter = neighbor.Plane.ProjectPoint(neighborbox.Center).Point;
                Vector offset = bboxCenter - neighborboxCenter;
                IList<IVertex> neighborVerts = neighbor.Vertices;
                if (neighborVerts.Count == nMax)
                {
                    IList<Point3D> newSplits = new List<Point3D>();
                    double totalDist = 0;
                    foreach (IVertex neighborVert in neighborVerts)
                    {
                        Point3D neighborVertPosition = neighborVert.Position + offset;
                        Point3D edgeProjectPoint = edge.ProjectPointToCurve(neighborVertPosition).Point;
                        totalDist += Point3D.GetDistanceOfTwoPoints(edgeProjectPoint, neighborVertPosition);
                        newSplits.Add(edgeProjectPoint);
                    }
                    if (totalDist < closest)
                    {
                        closest = totalDist;
                        results = newSplits;
                    }
                }

            }
            return results;
        }

        /// <summary>
        /// Looks for the nearest section with at least nMax vertices, checking forward and backward
        /// in turn. With a chain A-B-C-D and this section B, the order is C, A, then D. Null means
        /// none was found, and the caller then uses length-based spacing.
        /// </summary>
        private IList<Point3D> SplitsOnMultiEdgeLoop(int nMax)
        {
            // Multiple edges in the profile, so put the points on each one proportionately
            // to the others
            int workingCnt = nMax - Vertices.Count;
            if (workingCnt <= 0)
                return EmptyList<Point3D>.Default;

            // Order the search for the same vx count for the same/parallel plane
            // Walk over the sections, but alternate (maintaining "closest" order
            // from the current section)
            bool alternate = false;
            SectionData next = Next;
            SectionData prev = Previous;
            SectionData alternateSectionData = null;
            // The walk goes on while either direction still has a section and has not both come
            // back to this section.
            while ((next != null || prev != null) && ((next != this) || (prev != this)))
            {
                alternate = !alternate;
                if (alternate && (next != null) && (next != this))
                {
                    if (next.Vertices.Count >= nMax)
                    {
                        alternateSectionData = next;
                        break;
                    }
                    next = next.Next;
                }
                else
                {
                    // When the backward side is used up, the loop continues so the forward side
                    // gets its next turn; it ends once both sides are used up.
                    if ((prev == null) || (prev == this))
                    {
                        if ((next != null) && (next != this))
                            continue;
                        break;
                    }

                    if (prev.Vertices.Count >= nMax)
                    {
                        alternateSectionData = prev;
                        break;
                    }
                    prev = prev.Previous;
                }
            }

            if (alternateSectionData == null)
            {
                return null;
            }            
            IList<Point3D> results = null;

            // From before the US10110261 changes... This is implemented so that
            // even if the section is not aligned, the 'neighbor alignment'
            // is kept.  This is now implemented even in the loop implementation
            // in OldSplitsOnMultiEdgeLoop and FindSplitsOnMultiEdgeLoop.
            if (alternateSectionData == Next || alternateSectionData == Previous)
            {
                if (ProfileLoop.Count > 1) // Do not switch the new one for a single edge -- see FB 2135068
                {
                    //Use FindSplitsOnMultiEdgeLoop only if the neighbor is on alternateSectionData
                    results = FindSplitsOnMultiEdgeLoop(this, alternateSectionData);
                }
            }


            if (results == null)
                results = OldSplitsOnMultiEdgeLoop(this, alternateSectionData);
            return results;
        }

        /// <summary>
        /// Adds neighbour vertex count minus own vertex count points by matching vertices. This
        /// section is first oriented against the neighbour, which can reverse ProfileLoop as a side
        /// effect. Each own vertex is then matched to a neighbour vertex, and each own edge is
        /// assigned the neighbour fins between its two matched end vertices. PlaceSplits then
        /// divides own edges that cover more than one neighbour edge.
        /// </summary>
        private static IList<Point3D> NewSplitsOnMultiEdgeLoop_202(SectionData sectionToBreak, SectionData neighbor)
        {
            // *** 2.0.2 / 3.0 implementation ***

            // Multiple edges in the profile, so put the points on each one proportionately
            // to the others
            int workingCnt = neighbor.Vertices.Count - sectionToBreak.Vertices.Count;
            if (workingCnt <= 0)
                return EmptyList<Point3D>.Default;

            // Improved the method by finding 1-to-1 vertex match information.
            // This allows us to match them to determine where we need to split. [BR-89829 / FB 2141016]
            if (!sectionToBreak.OrientByPrevious(neighbor))
                return null;

            IList<IVertex> sectionVertList = new List<IVertex>(sectionToBreak.Vertices);
            IList<IVertex> neighborVertList = new List<IVertex>(neighbor.Vertices);

            // Both loops must be closed chains with one vertex per fin, because vertex i is taken
            // as the start of fin i below.
            if (sectionVertList.Count != sectionToBreak.ProfileLoop.Count)
                return null;

            if (neighborVertList.Count != neighbor.ProfileLoop.Count)
                return null;

            IDictionary<IVertex, IVertex> match = sectionToBreak.TryGetBestVertexMatch(neighbor);
            if (match == null)
                return null;

            // Now create the edge match list data.
            IMultiValueDictionary<IEdge, IEdge> matchingEdges = new MultiValueDictionary<IEdge, IEdge>();
            for (int i = 0; i < sectionVertList.Count; ++i)
            {
                IEdge edgeA = sectionToBreak.ProfileLoop[i].Edge;
                IVertex vertA = sectionVertList[i];
                IVertex vertB = sectionVertList[(i + 1) % sectionVertList.Count];

                // For example, if vertex i maps to neighbour index 4 and vertex i+1 maps to index
                // 0 in a six-vertex neighbour, the walk adds neighbour fins 4 and 5 to this edge,
                // so PlaceSplits puts one point at its midpoint.
                vertA = match[vertA];
                vertB = match[vertB];

                // Both ends of an edge matching the same neighbour vertex would collapse the edge,
                // so matching is abandoned.
                if (vertA == vertB)
                    return null;

                int ixA = neighborVertList.IndexOf(vertB);
                int ixB = neighborVertList.IndexOf(vertA);

                while (ixB != ixA)
                {
                    ixB = ixB % neighborVertList.Count;
                    matchingEdges.Add(edgeA, neighbor.ProfileLoop[ixB].Edge);
                    ixB = (++ixB) % neighborVertList.Count;
                }
            }

            return PlaceSplits(workingCnt, matchingEdges);
        }

        /// <summary>
        /// With DefaultModeler.IsParasolid set and legacy behaviour off, the frame-based
        /// minimum-twist method is tried first; an empty or null result falls back to vertex
        /// matching.
        /// </summary>
        private static IList<Point3D> FindSplitsOnMultiEdgeLoop(SectionData sectionToBreak, SectionData neighbor)
        {
            //Post S279327 - Task 5: [3273879] [SDC#9957]
            IList<Point3D> results = null;
            bool useMinTwist = true;
            if (LegacyBehavior.IsLegacy(1.339))
                useMinTwist = false;
            if (useMinTwist && DefaultModeler.IsParasolid)
                results = FindSplitsOnMultiEdgeLoopWithMinTwist(sectionToBreak, neighbor);

            if (results != null && results.Count > 0)
                return results;

            results = NewSplitsOnMultiEdgeLoop_202(sectionToBreak, neighbor);
            return results;
        }

        /// <summary>
        /// Matches every vertex of this section to the neighbour vertex with the lowest TwistAngle,
        /// and returns null when it cannot do so one-to-one. Matching fails if any vertex lacks a
        /// left or right tangent, if the best candidate is already taken, or if more than one
        /// candidate comes within 0.00873 of the best. Before each search, the taken set is widened
        /// to every neighbour vertex on the segments between the first and last taken members, so
        /// matches cannot cross back over claimed stretches.
        /// </summary>
        private IDictionary<IVertex, IVertex> TryGetBestVertexMatch(SectionData neighbor)
        {
            if (Vertices.Count > neighbor.Vertices.Count)
                return null;
            IDictionary<IVertex, IVertex> match = new Dictionary<IVertex, IVertex>();

            // Check all vertices.
            foreach (IVertex vert in Vertices)
            {
                Direction thisLeft;
                Direction thisRight;
                if (!TangentAtVertex(vert, out thisLeft, out thisRight) || thisLeft.IsZero)
                    return null;

                OblaLio.Collections.Set<IVertex> usedVerts = new OblaLio.Collections.Set<IVertex>(match.Values);
                if (usedVerts.Count > 1)
                {
                    foreach (IFin fin in neighbor.GetSegments(usedVerts.GetFirstMember(), usedVerts.GetLastMember()))
                    {
                        usedVerts.Add(fin.Start);
                        usedVerts.Add(fin.End);
                    }
                }

                int numEq = 0;
                // Starting value that the first candidate is expected to beat, so closest is set
                // on the first pass.
                double twistAngle = 100000;
                IVertex closest = null;
                foreach (IVertex neighborVert in neighbor.Vertices)
                {
                    Direction thatLeft;
                    Direction thatRight;
                    if (!neighbor.TangentAtVertex(neighborVert, out thatLeft, out thatRight) || thatLeft.IsZero)
                        return null;

                    double val = TwistAngle(vert.Position, thisLeft, thisRight, neighborVert.Position, thatLeft, thatRight);
                    if (val < twistAngle)
                    {
                        // numEq counts candidates that come within 0.00873 of the best so far; a
                        // clearly better candidate resets the count to zero.
                        if (Math.Abs(val - twistAngle) < 0.00873)
                            numEq++;
                        else
                            numEq = 0;
                        twistAngle = val;
                        closest = neighborVert;
                    }
                    else if (Math.Abs(val - twistAngle) < 0.00873)
                    {
                        numEq++;
                    }
                }
                if (closest == null || usedVerts.Contains(closest) || numEq > 1)
                    return null;
                match[vert] = closest;
            }
            return match;
        }

        /// <summary>
        /// Measures how much the tangent pair turns between two vertices around the line joining
        /// them. Each tangent is crossed with the joining direction, and the angles between the
        /// matching results for left and right are summed. Coincident points have no joining line,
        /// so π is returned if either tangent pair points apart, measured by a negative dot
        /// product, and 0 otherwise.
        /// </summary>
        private static double TwistAngle(Point3D pnt1, Direction left1, Direction right1, Point3D pnt2, Direction left2, Direction right2)
        {
            Direction direction = (pnt1 - pnt2).Direction;
            double angle = 0.0;
            if (!direction.IsZero)
            {
                angle += AngleHelper.GetAngle(Vector.Cross(direction, left1).Direction, Vector.Cross(direction, left2).Direction);
                angle += AngleHelper.GetAngle(Vector.Cross(direction, right1).Direction, Vector.Cross(direction, right2).Direction);
            }
            else if ((Vector.Dot(left1, left2) < 0.0) || (Vector.Dot(right1, right2) < 0.0))
            {
                angle += Math.PI;
            }
            return angle;
        }

        /// <summary>
        /// Positions count as equal when closer than LengthAccuracy.
        /// </summary>
        private static bool SamePosition(Point3D p1, Point3D p2)
        {
            return (Math.Abs((p1 - p2).Magnitude) < Accuracy.LengthAccuracy);
        }
        /// <summary>
        /// Builds a frame at the junction of two fins at iRefPoint. vec is iFin's outward tangent
        /// at the touching end, and nextVec is iNextFin's outward tangent there, negated; if
        /// iNextFin touches neither end, its end is used. Parallel tangents give X along vec with Y
        /// as iNormalReference cross vec. Otherwise X lies in the plane perpendicular to
        /// iNormalReference, taken from the sum vec plus nextVec. Any exception, or a zero axis,
        /// gives false.
        /// </summary>
        private static bool TryGetFrameBetween(IFin iFin, IFin iNextFin, Point3D iRefPoint, Direction iNormalReference, out Frame oFrame)
        {
            oFrame = null;

            try
            {
                Point3D point;
                Direction vec, nextVec, dirY, dirX, normal;

                // Get vertex data
                bool reverse = false;
                if (SamePosition(FinHelper.StartVertexPoint(iFin), iRefPoint))
                    reverse = true;
                else if (SamePosition(FinHelper.EndVertexPoint(iFin), iRefPoint))
                    reverse = false;
                else
                    return false;
                if (reverse)
                {
                    point = FinHelper.StartVertexPoint(iFin);
                    vec = FinHelper.StartTangentOut(iFin);
                }
                else
                {
                    point = FinHelper.EndVertexPoint(iFin);
                    vec = FinHelper.EndTangentOut(iFin);
                }

                reverse = false;
                if (SamePosition(FinHelper.StartVertexPoint(iNextFin), iRefPoint))
                    reverse = true;
                else if (SamePosition(FinHelper.EndVertexPoint(iNextFin), iRefPoint))
                    reverse = false;

                if (reverse)
                {
                    nextVec = FinHelper.StartTangentOut(iNextFin);
                    nextVec = -nextVec;
                }
                else
                {
                    nextVec = FinHelper.EndTangentOut(iNextFin);
                    nextVec = -nextVec;
                }

                normal = Direction.Cross(nextVec, vec);
                if (normal.IsZero)
                {
                    dirY = Direction.Cross(iNormalReference, vec);
                    if (vec.IsZero || dirY.IsZero)
                        return false;

                    oFrame = new Frame(point, vec, dirY);
                    return true;
                }

                normal = (vec + nextVec).Direction;
                dirY = Direction.Cross(iNormalReference, normal);
                dirX = Direction.Cross(dirY, iNormalReference);
                if (normal.IsZero || dirY.IsZero)
                    return false;

                oFrame = new Frame(point, dirX, dirY);
                return true;
            }
            catch (Exception)
            {

            }

            return false;
        }

        /// <summary>
        /// Finds the junction as iFin's start meeting iNextFin's end, or iFin's end meeting
        /// iNextFin's start, and builds the frame there; start-to-start and end-to-end contacts
        /// return false.
        /// </summary>
        private static bool TryGetFrameBetween(IFin iFin, IFin iNextFin, Direction iNormalReference, out Frame oFrame)
        {
            IEdge edge1 = iFin.Edge, edge2 = iNextFin.Edge;
            oFrame = null;

            if (SamePosition(edge1.StartPoint, edge2.EndPoint))
                return TryGetFrameBetween(iFin, iNextFin, edge1.StartVertexPoint, iNormalReference, out oFrame);
            else if (SamePosition(edge1.EndPoint, edge2.StartPoint))
                return TryGetFrameBetween(iFin, iNextFin, edge1.EndVertexPoint, iNormalReference, out oFrame);
            return false;
        }

        //Post S279327 - Task 5: [3273879] [SDC#9957] [2053332] - cube consistently twists; results from old twist finding code
        private static void FindAligned(SectionData iSectionToBreak, SectionData iNeighborSection, out bool? oAreAligned, out Direction oNormal)
        {
            oAreAligned = null;
            oNormal = Direction.Zero;

            Direction? sectionToBreakDir = iSectionToBreak.FindNativeOrientDirection();
            Direction? neighborDir = iNeighborSection.FindNativeOrientDirection();

            if (sectionToBreakDir == null || neighborDir == null)
                return;

            double Cx = 0.0, Cy = 0.0, Cz = 0.0;
            int cnt = 0;
            foreach (IFin fin in iSectionToBreak.ProfileLoop)
            {
                Cx += fin.Start.Position.X;
                Cy += fin.Start.Position.Y;
                Cz += fin.Start.Position.Z;
                cnt += 1;
            }

            Cx = Cx / cnt;
            Cy = Cy / cnt;
            Cz = Cz / cnt;

            Point3D centerSectionToBreak = new Point3D(Cx, Cy, Cz);

            Cx = 0.0;
            Cy = 0.0;
            Cz = 0.0;
            cnt = 0;
            foreach (IFin fin in iNeighborSection.ProfileLoop)
            {
                Cx += fin.Start.Position.X;
                Cy += fin.Start.Position.Y;
                Cz += fin.Start.Position.Z;
                cnt += 1;
            }

            Cx = Cx / cnt;
            Cy = Cy / cnt;
            Cz = Cz / cnt;

            Point3D centerNeighborSection = new Point3D(Cx, Cy, Cz);

            oNormal = (centerSectionToBreak - centerNeighborSection).Direction;

            double dot1 = Vector.Dot(sectionToBreakDir.Value, oNormal);
            double dot2 = Vector.Dot(neighborDir.Value, oNormal);

            if ((dot1 * dot2) > 0)
                oAreAligned = true;
            else
                oAreAligned = false;
        }

        //Post S279327 - Task 5: [3273879] [SDC#9957] [2053332] - cube consistently twists; attempt find twist using frame orientation
        private static IList<Point3D> FindSplitsOnMultiEdgeLoopWithMinTwist(SectionData iSectionToBreak, SectionData iNeighborSection)
        {
            int workingCnt = iNeighborSection.Vertices.Count - iSectionToBreak.Vertices.Count;
            if (workingCnt <= 0)
                return EmptyList<Point3D>.Default;

            Direction normal;
            bool? areAligned = null;
            FindAligned(iSectionToBreak, iNeighborSection, out areAligned, out normal);

            if (!areAligned.HasValue)
                return EmptyList<Point3D>.Default;

            IMultiValueDictionary<IEdge, IEdge> matchingEdges = new MultiValueDictionary<IEdge, IEdge>();
            List<Pair<IEdge, Int32>> tmp = new List<Pair<IEdge, int>>();
            List<IFin> matchedFins = new List<IFin>();

            for (int cnt = 0; cnt < iSectionToBreak.ProfileLoop.Count; ++cnt)
            {
                IFin fin = iSectionToBreak.ProfileLoop[cnt];
                // The previous fin wraps around, so fin 0 pairs with the last fin and the junction
                // at fin's start is used.
                IFin prevFin = (cnt == 0) ? iSectionToBreak.ProfileLoop[iSectionToBreak.ProfileLoop.Count - 1] : iSectionToBreak.ProfileLoop[cnt - 1];

                int minIx = -1;
                double distMin = Double.MaxValue;
                // just get match info for traversing from there.
                for (int fIx = 0; fIx < iNeighborSection.ProfileLoop.Count; ++fIx)
                {
                    IFin f = iNeighborSection.ProfileLoop[fIx];
                    // Each neighbour fin can be the nearest match for only one of this section's
                    // fins.
                    if (matchedFins.Contains(f))
                        continue;
                    Point3D p1;
                    Point3D p2;
                    double distance;
                    if (!DefaultModeler.Modeler.TryGetClosestSpan(fin.Edge, f.Edge, out p2, out p1, out distance))
                        continue;
                    if (distance < distMin)
                    {
                        distMin = distance;
                        minIx = fIx;
                    }
                }
                IFin prim = iNeighborSection.ProfileLoop[minIx];
                matchedFins.Add(prim);

                IFin nextFin = null;
                IFin nextFin2 = null;
                IFin nextFin3 = null;

                int prevNbrIx = -1;
                int nextNbrIx = -1;
                // Indices of the neighbour fins on each side of the matched fin, with wrap-around
                // at both ends.
                prevNbrIx = (minIx == 0) ? iNeighborSection.ProfileLoop.Count - 1 : minIx - 1;
                nextNbrIx = (minIx == (iNeighborSection.ProfileLoop.Count - 1)) ? 0 : minIx + 1;

                IFin prevNbrFin = iNeighborSection.ProfileLoop[prevNbrIx];
                IFin nextNbrFin = iNeighborSection.ProfileLoop[nextNbrIx];

                int nextNbrIx2 = 0;
                // When aligned, the junction before prim is shared with the preceding neighbour
                // fin, and nextFin3 sits one further back. When not aligned, the roles of the two
                // sides are swapped so the same comparison runs the other way around the loop.
                if (areAligned.Value)
                {
                    nextNbrIx2 = (prevNbrIx == 0) ? iNeighborSection.ProfileLoop.Count - 1 : prevNbrIx - 1;
                    nextFin2 = prevNbrFin;
                    nextFin = nextNbrFin;
                }
                else
                {
                    var curNbrIx = prevNbrIx; prevNbrIx = nextNbrIx; nextNbrIx = curNbrIx;
                    nextNbrIx2 = (nextNbrIx == iNeighborSection.ProfileLoop.Count - 1) ? 0 : nextNbrIx + 1;
                    nextFin2 = nextNbrFin;
                    nextFin = prevNbrFin;
                }

                nextFin3 = iNeighborSection.ProfileLoop[nextNbrIx2];

                Frame frame1;
                Frame frame2;
                Frame frame3;

                // With two or fewer fins, both edges share both endpoints, so the junction is
                // pinned to fin's start point instead of leaving it to the edge-based overload.
                if (iSectionToBreak.ProfileLoop.Count <= 2)
                {
                    if (!TryGetFrameBetween(prevFin, fin, fin.Start.Position, normal, out frame1))
                        return EmptyList<Point3D>.Default;
                }
                else
                {
                    if (!TryGetFrameBetween(prevFin, fin, normal, out frame1))
                        return EmptyList<Point3D>.Default;
                }

                // Three candidate junctions are compared: before prim (frame2), after prim
                // (frame3) and one further back (frame4). They stand for matching at minIx,
                // nextNbrIx or prevNbrIx respectively.
                if (iNeighborSection.ProfileLoop.Count > 2)
                {
                    if (!TryGetFrameBetween(nextFin2, prim, normal, out frame2))
                        return EmptyList<Point3D>.Default;

                    if (!TryGetFrameBetween(prim, nextFin, normal, out frame3))
                        return EmptyList<Point3D>.Default;

                    Frame frame4;
                    if (!TryGetFrameBetween(nextFin3, nextFin2, normal, out frame4))
                        return EmptyList<Point3D>.Default;

                    // The SortedDictionary's first entry is the smallest angle; equal angles
                    // overwrite an earlier key, so the later candidate wins a tie.
                    SortedDictionary<double, int> angles = new SortedDictionary<double, int>();
                    double angle1 = 0;
                    double angle2 = 0;
                    double angle3 = 0;
                    // Negative angles are moved into the range 0 to 2π so that angles are compared
                    // in one direction of turn.
                    Vector.TryGetAngleBetween(frame1.DirX, frame2.DirX, out angle1);
                    if (angle1 < 0) angle1 += 2 * Math.PI;

                    Vector.TryGetAngleBetween(frame1.DirX, frame3.DirX, out angle2);
                    if (angle2 < 0) angle2 += 2 * Math.PI;

                    Vector.TryGetAngleBetween(frame1.DirX, frame4.DirX, out angle3);
                    if (angle3 < 0) angle3 += 2 * Math.PI;

                    angles[angle1] = 1;
                    angles[angle2] = 2;
                    angles[angle3] = 3;
                    int result = 0;
                    foreach (KeyValuePair<double, int> kvp in angles)
                    {
                        result = kvp.Value;
                        break;
                    }

                    if (result == 1)
                    {
                        tmp.Add(new Pair<IEdge, int>(fin.Edge, minIx));
                    }
                    else if (result == 2)
                    {
                        tmp.Add(new Pair<IEdge, int>(fin.Edge, nextNbrIx));
                    }
                    else if (result == 3)
                    {
                        tmp.Add(new Pair<IEdge, int>(fin.Edge, prevNbrIx));
                    }
                }
                else
                {
                    // A neighbour with two or fewer fins has only two junctions, both pinned to
                    // explicit start points, so only minIx or nextNbrIx can be chosen.
                    if (!TryGetFrameBetween(nextFin2, prim, prim.Start.Position, normal, out frame2))
                        return EmptyList<Point3D>.Default;

                    if (!TryGetFrameBetween(prim, nextFin, nextFin.Start.Position, normal, out frame3))
                        return EmptyList<Point3D>.Default;

                    SortedDictionary<double, int> angles = new SortedDictionary<double, int>();
                    double angle1 = 0;
                    double angle2 = 0;
                    Vector.TryGetAngleBetween(frame1.DirX, frame2.DirX, out angle1);
                    if (angle1 < 0) angle1 += 2 * Math.PI;

                    Vector.TryGetAngleBetween(frame1.DirX, frame3.DirX, out angle2);
                    if (angle2 < 0) angle2 += 2 * Math.PI;

                    angles[angle1] = 1;
                    angles[angle2] = 2;
                    int result = 0;
                    foreach (KeyValuePair<double, int> kvp in angles)
                    {
                        result = kvp.Value;
                        break;
                    }

                    if (result == 1)
                    {
                        tmp.Add(new Pair<IEdge, int>(fin.Edge, minIx));
                    }
                    else if (result == 2)
                    {
                        tmp.Add(new Pair<IEdge, int>(fin.Edge, nextNbrIx));
                    }
                }
            }


            // Each edge receives neighbour fins from its own index up to, but not including, the
            // next edge's index, with wrap-around. For an aligned six-fin neighbour with indices 0
            // and 3, the first edge gets 0, 0, 1, 2 and the second gets 3, 3, 4, 5. Adjacent
            // indices give just the starting fin, and equal indices give the whole loop.
            for (int i = 0; i < tmp.Count; i++)
            {
                IEdge e = tmp[i].First;
                int prev = tmp[i].Second;
                int next = (i == tmp.Count - 1) ? 0 : i + 1;
                int si = tmp[next].Second;
                List<int> mym = new List<int>();
                mym.Add(prev);
                if (areAligned.Value)
                {
                    if (si > prev)
                    {
                        if (Math.Abs(si - prev) > 1)
                        {
                            for (int j = prev; j < si; j++)
                            {
                                mym.Add(j);
                            }
                        }
                    }
                    else
                    {
                        for (int j = prev; j < iNeighborSection.ProfileLoop.Count; j++)
                        {
                            mym.Add(j);
                        }
                        for (int j = 0; j < si; j++)
                        {
                            mym.Add(j);
                        }
                    }
                }
                else
                {
                    if (si < prev)
                    {
                        if (Math.Abs(si - prev) > 1)
                        {
                            for (int j = prev; j > si; j--)
                            {
                                mym.Add(j);
                            }
                        }
                    }
                    else
                    {
                        for (int j = prev; j >= 0; j--)
                        {
                            mym.Add(j);
                        }
                        for (int j = iNeighborSection.ProfileLoop.Count - 1; j > si; j--)
                        {
                            mym.Add(j);
                        }
                    }
                }
                foreach (int k in mym)
                {
                    IFin f = iNeighborSection.ProfileLoop[k];
                    matchingEdges.Add(e, f.Edge);
                }
            }
            IList<Point3D> results = PlaceSplitsFromMatches(workingCnt, matchingEdges);
            return results;
        }

        /// <summary>
        /// For each edge matched to at least two neighbour edges, the ends of those neighbour edges
        /// are projected onto the edge with closest span. Projections that fall on the edge's own
        /// end vertices are skipped, and the rest are added until nPointsToAdd points exist. The
        /// vertices are gathered in a Set, so a neighbour edge listed twice adds nothing extra.
        /// </summary>
        private static IList<Point3D> PlaceSplitsFromMatches(int nPointsToAdd, IMultiValueDictionary<IEdge, IEdge> matchingEdges)
        {
            IList<Point3D> results = new List<Point3D>();
            foreach (KeyValuePair<IEdge, ICollection<IEdge>> pair in matchingEdges)
            {
                IEdge edge = pair.Key;
                if (pair.Value.Count < 2)
                    continue;

                OblaLio.Collections.Set<IVertex> verts = new OblaLio.Collections.Set<IVertex>();
                foreach (IEdge neighborEdge in pair.Value)
                {
                    verts.Add(neighborEdge.Start);
                    verts.Add(neighborEdge.End);
                }

                #region [BR-96280]
                foreach (IVertex v in verts)
                {
                    double p;
                    Point3D p1, p2;
                    if (!DefaultModeler.Modeler.TryGetClosestSpan(edge, v, out p2, out p1, out p) || SamePosition(p2, edge.StartVertexPoint) || SamePosition(p2, edge.EndVertexPoint))
                        continue;

                    results.Add(p2);
                    nPointsToAdd -= 1;
                    if (nPointsToAdd <= 0)
                        break;
                }
                #endregion
                if (nPointsToAdd <= 0)
                    break;
            }

            return results;
        }

        /// <summary>
        /// Tries the minimum-twist method first under the same conditions as
        /// FindSplitsOnMultiEdgeLoop. Otherwise each neighbour edge is assigned to the edge of this
        /// section it lies closest to, and PlaceSplits divides each own edge by the number of
        /// neighbour edges assigned to it.
        /// </summary>
        private static IList<Point3D> OldSplitsOnMultiEdgeLoop(SectionData sectionToBreak, SectionData neighbor)
        {
            // *** OLD 2.0.0/2.0.1 implementation ***
            bool useMinTwist = true;
            if (LegacyBehavior.IsLegacy(1.339))
                useMinTwist = false;
            if (useMinTwist && DefaultModeler.IsParasolid)
            {
                IList<Point3D> trySplits = FindSplitsOnMultiEdgeLoopWithMinTwist(sectionToBreak, neighbor);
                if (trySplits != null && trySplits.Count > 0)
                    return trySplits;
            }

            // Multiple edges in the profile, so put the points on each one proportionately
            // to the others
            int workingCnt = neighbor.Vertices.Count - sectionToBreak.Vertices.Count;
            if (workingCnt <= 0)
                return EmptyList<Point3D>.Default;

            // For each of the neighbor's edges, find the nearest edge of this section
            // and create a matchingEdges map
            IMultiValueDictionary<IEdge, IEdge> matchingEdges = new MultiValueDictionary<IEdge, IEdge>();
            foreach (IFin neighborFin in neighbor.ProfileLoop)
            {
                IEdge neighborEdge = neighborFin.Edge;
                IEdge bestFit = null;
                double minimumDistance = Double.MaxValue;
                Point3D neighborMidpoint = neighborEdge.MidPoint;

                foreach (IFin thisFin in sectionToBreak.ProfileLoop)
                {
                    IEdge thisEdge = thisFin.Edge;
                    Point3D thisMidpoint = thisEdge.MidPoint;

                    // Distance between midpoints is the fallback when no closest span is
                    // available.
                    double dist = (neighborMidpoint - thisMidpoint).Magnitude;
                    double dist2;
                    Point3D dist3 = neighborMidpoint;
                    // get the closest span [2130919]
                    if (DefaultModeler.Modeler.TryGetClosestSpan(thisEdge, neighborEdge, out thisMidpoint, out dist3, out dist2))
                    {
                        neighborMidpoint = dist3;
                        // also adjust the edge tangents to see which end it connects at if it's at the ends (2130139)
                        Direction thisTangent = Direction.Zero;
                        Direction nextTangent = Direction.Zero;
                        // The adjustment step is 2 percent of the shorter of the two edges, so it
                        // stays inside both of them.
                        double smaller = Math.Min(thisEdge.Length, neighborEdge.Length);
                        double smallTolerance = (0.02) * smaller;


                        #region [Additional condition for BR-108888, BR-114201]
                        // When a closest point falls exactly on an edge end vertex, several edges
                        // meeting there would score the same distance. A tangent is chosen at that
                        // end, the other edge's curve tangent is flipped to agree with it, and the
                        // distance is re-measured after stepping in.
                        bool midpointAtVertex = false;
                        if (thisMidpoint.Equals(thisEdge.StartVertexPoint))
                        {
                            thisTangent = TrimmedCurve.StartTangentOut(thisEdge);
                            nextTangent = neighborEdge.ProjectPoint(neighborMidpoint).Tangent;
                            if (Vector.Dot(thisTangent, nextTangent) < 0)
                            {
                                nextTangent = -nextTangent;
                            }
                            midpointAtVertex = true;
                        }

                        if (thisMidpoint.Equals(thisEdge.EndVertexPoint))
                        {
                            thisTangent = TrimmedCurve.EndTangentOut(thisEdge);
                            nextTangent = neighborEdge.ProjectPoint(neighborMidpoint).Tangent;
                            if (Vector.Dot(thisTangent, nextTangent) < 0)
                            {
                                nextTangent = -nextTangent;
                            }
                            midpointAtVertex = true;
                        }

                        if (neighborMidpoint.Equals(neighborEdge.StartVertexPoint))
                        {
                            nextTangent = TrimmedCurve.StartTangentOut(neighborEdge);
                            thisTangent = thisEdge.ProjectPoint(thisMidpoint).Tangent;
                            if (Vector.Dot(thisTangent, nextTangent) < 0)
                            {
                                thisTangent = -thisTangent;
                            }
                            midpointAtVertex = true;
                        }

                        if (neighborMidpoint.Equals(neighborEdge.EndVertexPoint))
                        {
                            nextTangent = TrimmedCurve.EndTangentOut(neighborEdge);
                            thisTangent = thisEdge.ProjectPoint(thisMidpoint).Tangent;
                            if (Vector.Dot(thisTangent, nextTangent) < 0)
                            {
                                thisTangent = -thisTangent;
                            }
                            midpointAtVertex = true;
                        }


                        if (midpointAtVertex)
                        {
                            // Each point is moved by smallTolerance against its chosen tangent and
                            // projected back onto its own edge, and the distance between the moved
                            // points is used.
                            thisMidpoint = thisEdge.ProjectPoint(thisMidpoint - (smallTolerance * thisTangent)).Point;
                            neighborMidpoint = neighborEdge.ProjectPoint(neighborMidpoint - (smallTolerance * nextTangent)).Point;
                            dist = (neighborMidpoint - thisMidpoint).Magnitude;
                        }
                        else
                        {
                            // Without a vertex contact, the closest-span distance itself is the
                            // score.
                            dist = dist2;
                        }

                        #endregion [Additional condition for BR-108888, BR-114201]
                    }

                    if (dist < minimumDistance)
                    {
                        minimumDistance = dist;
                        bestFit = thisEdge;
                    }
                }
                // [3173113]
                if (bestFit != null)
                    matchingEdges.Add(bestFit, neighborEdge);
            }

            return PlaceSplits(workingCnt, matchingEdges);
        }



        /// <summary>
        /// An edge matched to k neighbour edges gets k-1 points at equal proportions; with three
        /// matches, the points go at 1/3 and 2/3. Points stop once pointsToAddQ is used up, so the
        /// iteration order of the map decides which edges are left unsplit when the budget is
        /// short.
        /// </summary>
        private static IList<Point3D> PlaceSplits(int pointsToAddQ, IMultiValueDictionary<IEdge, IEdge> matchingEdges)
        {
            IList<Point3D> results = new List<Point3D>();
            // Iterate over the matches and add splits to the edge
            foreach (KeyValuePair<IEdge, ICollection<IEdge>> pair in matchingEdges)
            {
                int edgesToMatch = pair.Value.Count - 1; // count - 1 = number of splits to add
                if (edgesToMatch < 1)
                    continue;

                // Hold a handle to the edge to split
                IEdge edgeToSplit = pair.Key;

                for (int i = 0; (i < edgesToMatch) && (pointsToAddQ > 0); ++i, --pointsToAddQ)
                {
                    Point3D newPoint = edgeToSplit.EvalProportion((i + 1.0) / (edgesToMatch + 1.0)).Point;
                    results.Add(newPoint);
                }
                if (pointsToAddQ <= 0)
                    break;
            }
            return results;
        }

        /// <summary>
        /// Fallback that spreads nMax minus vertex count points by length. The average segment is
        /// total length over nMax, and each fin gets the whole number of averages its length holds,
        /// capped by what remains, evenly spaced along it. Lengths 6, 2, 2 with nMax 5 and three
        /// vertices need two points; the average is 2, so the first fin gets both, at 1/3 and 2/3.
        /// </summary>
        private IList<Point3D> SimpleSplitsOnMultiEdgeLoop(int nMax)
        {
            IList<Point3D> results = new List<Point3D>();
            // Multiple edges in the profile, so put the points on each one proportionately
            // to the others
            int workingCnt = nMax - Vertices.Count;
            if (workingCnt < 1)
                return EmptyList<Point3D>.Default;

            IDictionary<IFin, double> edgeLengths = new Dictionary<IFin, double>();
            double totalLength = 0;
            foreach (IFin fin in this.ProfileLoop)
            {
                double length = fin.Edge.Length;
                edgeLengths[fin] = length;
                totalLength += length;
            }
            double segmentAverage = totalLength / nMax;

            foreach (KeyValuePair<IFin, double> edgeAndLength in edgeLengths)
            {
                int pointsToAdd = Math.Min((int)(edgeAndLength.Value / segmentAverage), workingCnt);
                for (int i = 0; i < pointsToAdd; ++i)
                {
                    Point3D newPoint = edgeAndLength.Key.Edge.EvalProportion((i + 1.0) / (pointsToAdd + 1.0)).Point;

                    results.Add(newPoint);
                }

                workingCnt -= pointsToAdd;

                if (workingCnt == 0)
                    break;
            }
            return results;
        }

        /// <summary>
        /// Open profiles: fins are sorted longest first, treating lengths within LengthAccuracy as
        /// equal. Each fin gets at least one point, and more until its pieces are no longer than
        /// the next fin; the last fin takes whatever remains. Lengths 10, 3, 2 needing four points
        /// give three points on the 10 fin, at quarter steps, and one on the 3 fin.
        /// </summary>
        private IList<Point3D> SplitsOnOpenEdges(int nMax)
        {
            // Multiple edges in the profile, so put the points on each one proportionately
            // to the others
            int workingCnt = nMax - Vertices.Count;
            if (workingCnt < 1)
                return EmptyList<Point3D>.Default;

            List<IFin> sortFins = new List<IFin>(ProfileLoop);
            sortFins.Sort(delegate (IFin fin1, IFin fin2)
            {
                double length1 = fin1.Edge.Length;
                double length2 = fin2.Edge.Length;
                return (length1 > length2 + Accuracy.LengthAccuracy) ? -1 : (length2 > length1 + Accuracy.LengthAccuracy) ? 1 : 0;
            });

            IList<Point3D> results = new List<Point3D>();
            for (int i = 0; (workingCnt > 0) && (i < sortFins.Count); ++i)
            {
                IEdge edge = sortFins[i].Edge;
                int pointsToAdd;
                if (i == sortFins.Count - 1)
                {
                    pointsToAdd = workingCnt;
                }
                else
                {
                    pointsToAdd = 1;
                    double length = edge.Length;
                    double nextLength = sortFins[i + 1].Edge.Length;

                    while (length / (pointsToAdd + 1) > nextLength && pointsToAdd < workingCnt)
                        ++pointsToAdd;
                }

                for (int j = 1; j <= pointsToAdd; ++j)
                {
                    double proportion = (double)j / (double)(pointsToAdd + 1);
                    Point3D newPoint = edge.EvalProportion(proportion).Point;
                    results.Add(newPoint);
                }
                workingCnt -= pointsToAdd;
            }
            return results;
        }

        /// <summary>
        /// A single fin, or two fins in a closed loop, cannot be reversed by reordering alone, so
        /// SingleReverse is toggled; the two-fin case also reverses the order. Longer loops only
        /// reverse the list, and FinSense then finds the new directions from connectivity. A new
        /// list replaces ProfileLoop.
        /// </summary>
        public void ReverseProfiles()
        {
            if (OrientationFixed)
                return;

            int count = ProfileLoop.Count;
            if (1 == count)
            {
                SingleReverse = !SingleReverse;
                return;
            }

            if (2 == count && IsClosed)
            {
                SingleReverse = !SingleReverse;
                ProfileLoop = new List<IFin>(ListHelper.ReverseList(ProfileLoop));
                return;
            }
            ProfileLoop = new List<IFin>(ListHelper.ReverseList(ProfileLoop));
        }

        /// <summary>
        /// Rotates the existing list in place so that index startIndex comes first; with four fins
        /// and startIndex 1, the order becomes 1, 2, 3, 0.
        /// </summary>
        public void ShiftProfiles(int startIndex)
        {
            if (StartFixed)
                return;
            IList<IFin> copied = ListHelper.Copy(ProfileLoop);
            ProfileLoop.Clear();
            for (int i = 0; i < copied.Count; ++i)
                ProfileLoop.Add(copied[(startIndex + i) % copied.Count]);
        }

        /// <summary>
        /// The body is copied with an edge tracker, and each fin is rebuilt as the first loft fin
        /// of its copied edge, in the same order. A sheet built by OrientLoop is copied with the
        /// same tracker, and its loop is cached again on the copy. Without a sheet, the cached loop
        /// reference is shared as it is.
        /// </summary>
        public SectionData Clone()
        {
            SectionData sect = new SectionData();
            CopyTracker tracker = new CopyTracker(TrackerOptions.TrackEdges);
            sect.SectionBody = SectionBody.Copy(tracker);
            if (OrientSheetFace == null)
            {
                sect.OrientSheetFace = null;
                sect.cachedOrientLoop = cachedOrientLoop;
            }
            else
            {
                sect.OrientSheetFace = OrientSheetFace.Copy(tracker);
                sect.cachedOrientLoop = sect.OrientSheetFace.Faces.GetFirstMember().Loops.GetFirstMember();
            }
            sect.AcisOrient = AcisOrient;
            sect.SectionIndex = SectionIndex;
            sect.UISection = UISection;
            sect.IsClosed = IsClosed;
            sect.SingleReverse = SingleReverse;
            sect.OrientationFixed = OrientationFixed;
            #region [3022501 - Support Filling Holes with Arcs]
            sect.StartFixed = StartFixed;
            #endregion // [3022501 - Support Filling Holes with Arcs]
            sect.ProfileLoop = new List<IFin>();
            foreach (IFin fin in ProfileLoop)
            {
                IFin clone = LoftFinHelper.FinsForLoft(tracker.GetNewEdge(fin.Edge)).GetFirstMember();
                sect.ProfileLoop.Add(clone);
            }

            // copy the hardvertices
            foreach (KeyValuePair<IVertex, Point3D> position in hardVertices)
            {
                Point3D start = position.Value;
                foreach (IVertex copiedVertex in sect.Vertices)
                {
                    if (sect.hardVertices.ContainsKey(copiedVertex))
                        continue;
                    if (Accuracy.LengthAccuracy > Point3D.GetDistanceOfTwoPoints(copiedVertex.Position, start))
                    {
                        sect.hardVertices[copiedVertex] = copiedVertex.Position;
                        break;
                    }
                }
            }

            // Neighbour links are cleared; the caller decides where the clone sits in the chain.
            sect.Previous = null;
            sect.Next = null;

            return sect;
        }

        /// <summary>
        /// Non-generic ICloneable entry point that returns the same deep copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// For every vertex, finds the first mapping curve whose TryCheckXPoint succeeds with
        /// innerValue set, and keeps the direction from that call. A curve that succeeds without
        /// innerValue has its direction cleared before the next curve is tried. Every vertex
        /// receives an entry, and one without an inner match normally carries a null curve.
        /// </summary>
        public IDictionary<IVertex, Pair<MappingCurve, Direction>> TryGetLateralInfo(IList<MappingCurve> givenMapping)
        {
            IDictionary<IVertex, Pair<MappingCurve, Direction>> retVal = new Dictionary<IVertex, Pair<MappingCurve, Direction>>();

            Set<IVertex> skippeds = new Set<IVertex>();
            IList<IVertex> verts = Vertices;
            foreach (IVertex vert in verts)
            {
                MappingCurve mapCrv = null;
                Direction crvDir = Direction.Zero;
                if (givenMapping != null)
                {
                    foreach (MappingCurve map in givenMapping)
                    {
                        bool innerValue = false, outerValue = false;
                        if (!map.TryCheckXPoint(vert.Position, out innerValue, out outerValue, out crvDir))
                            continue;

                        if (innerValue)
                        {
                            mapCrv = map;
                            break;
                        }
                        crvDir = Direction.Zero;
                    }
                }
                retVal[vert] = new Pair<MappingCurve, Direction>(mapCrv, crvDir);
                if (crvDir.IsZero)
                    skippeds.Add(vert);
            }

            return retVal;
        }

        /// <summary>
        /// Compares the guide tangent at this section's intersection point with the native
        /// orientation direction; reverseOrient is set when they point apart. It fails when
        /// orientation is fixed, the curve or its ReversedGuide flag is missing, there is no point
        /// for SectionIndex, or no native direction can be found.
        /// </summary>
        public bool CalculateOrientation(MappingCurve mapCurve, out bool reverseOrient)
        {
            reverseOrient = false;
            if (OrientationFixed || mapCurve == null || mapCurve.ReversedGuide == null)
                return false;

            IList<Point3D> pnts = mapCurve.IntersectionPointsWithProfiles;

            if (pnts == null || pnts.Count <= SectionIndex)
                return false;

            Point3D pnt = pnts[SectionIndex];
            Direction dir = mapCurve.Guide.ProjectPoint(pnt).Tangent;
            if ((mapCurve.ReversedGuide == true))
            {
                dir = -dir;
            }

            Direction? orientDir = FindNativeOrientDirection();
            if (orientDir != null)
            {
                if (Vector.Dot(orientDir.Value, dir) < 0)
                    reverseOrient = true;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Decides whether next must be reversed to match previous. With enough guides (two for
        /// open sections, three for closed), distinct points on each section are tested with
        /// IsInOrder, and the orders are compared with exclusive or; one in order and one reversed
        /// means reverse. Otherwise each section's orientation against a guide tangent is compared
        /// the same way. Sections that differ in being closed, or have no usable guide, return
        /// false.
        /// </summary>
        public static bool CompareOrientation(SectionData previous, SectionData next, IList<MappingCurve> mapCurves, out bool reverseOrient)
        {
            reverseOrient = false;
            if (mapCurves == null || previous.IsClosed != next.IsClosed)
                return false;

            int preIndex = previous.SectionIndex;
            int nextIndex = next.SectionIndex;
            // Only guides with a curve and an intersection point for both section indices are
            // used.
            mapCurves = ListHelper.Filter(mapCurves, map => map.Guide != null && map.IntersectionPointsWithProfiles.Count > Math.Max(preIndex, nextIndex));

            if (mapCurves.Count == 0)
                return false;   // no guideline, returns false

            IList<Point3D> prePoints = new List<Point3D>();
            IList<Point3D> nextPoints = new List<Point3D>();
            int minPointCount = (previous.IsClosed ? 3 : 2);
            if (mapCurves.Count >= minPointCount)
            {
                foreach (MappingCurve map in mapCurves)
                {
                    Point3D pre = map.IntersectionPointsWithProfiles[preIndex];
                    Point3D nextPoint = map.IntersectionPointsWithProfiles[nextIndex];

                    if (prePoints.Count == 0)
                    {
                        prePoints.Add(pre);
                        nextPoints.Add(nextPoint);
                    }
                    else if (Point3D.GetDistanceOfTwoPoints(pre, prePoints.GetLastMember()) > 5e-05 &&
                             Point3D.GetDistanceOfTwoPoints(nextPoint, nextPoints.GetLastMember()) > 5e-05)
                    {
                        prePoints.Add(pre);
                        nextPoints.Add(nextPoint);
                    }

                    if (prePoints.Count == minPointCount)
                        break;
                }

                if (prePoints.Count == minPointCount)
                {
                    bool preInOrder = false;
                    bool nextInOrder = false;
                    if (previous.IsInOrder(prePoints, out preInOrder) && next.IsInOrder(nextPoints, out nextInOrder))
                    {
                        reverseOrient = (preInOrder ^ nextInOrder); // if order is same then no need to reverse, vice versa.
                        return true;
                    }
                }
            }
            // otherwise, check the alignment
            Dictionary<SectionData, bool> dic = new Dictionary<SectionData, bool>();
            foreach (MappingCurve map in mapCurves)
            {
                // The first guide that yields an orientation for a section decides it; both
                // sections must be decided for the fallback to answer.
                foreach (SectionData section in Walk.Over(previous, next))
                {
                    bool isReverse = false;
                    if (!dic.ContainsKey(section) && section.CalculateOrientation(map, out isReverse))
                        dic[section] = isReverse;
                }
            }

            if (dic.Count == 2)
            {
                reverseOrient = (dic[previous] ^ dic[next]);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check if the input points order match the section. 'reversed' means order match the section's reversed.
        /// </summary>
        /// <param name="points"></param>
        /// <param name="reversed"></param>
        public bool IsInOrder(IList<Point3D> points, out bool reversed)
        {
            // Checks whether the points advance along the loop's arc-length parameter. Each step
            // between consecutive points adds one if the parameter does not decrease and subtracts
            // one otherwise, and a closed loop also counts the wrap-around step. An open run of n
            // points needs n-1 rises or n-1 falls. A closed loop must wrap once, so it needs n-2
            // or 2-n: parameters 1, 4, 7 give +1, +1, -1, a total of 1, which means in order.
            // Anything else returns false.
            reversed = false;
            if (points.Count < 2 || (IsClosed && points.Count < 3))
                return false;

            IList<double> values = new List<double>();
            foreach (Point3D point in points)
            {
                values.Add(EvaluateParam(point));
            }

            int counter = 0;
            for (int i = 0; i < values.Count; ++i)
            {
                int j = (i + 1) % values.Count;
                if (j == 0 && !IsClosed)
                    break;

                if (values[j] - values[i] >= 0)
                    counter += 1;
                else
                    counter -= 1;
            }

            if (IsClosed)
            {
                if (counter == values.Count - 2)
                {
                    reversed = false;
                }
                else if (counter == 2 - values.Count)
                {
                    reversed = true;
                }
                else
                    return false;
            }
            else
            {
                if (counter == values.Count - 1)
                {
                    reversed = false;
                }
                else if (counter == 1 - values.Count)
                {
                    reversed = true;
                }
                else
                    return false;

            }

            return true;
        }

        /// <summary>
        /// Maps a point to a distance along the loop. The fin whose edge projects closest wins, and
        /// a later fin must be closer by LengthAccuracy, so earlier fins win ties. The result is
        /// the total length of the earlier fins plus the clamped proportion along the winning edge,
        /// flipped when the loop runs against the edge. With lengths 2 and 3, a point 40 percent
        /// along the second fin gives 2 + 1.2 = 3.2. FinSense must be non-null.
        /// </summary>
        public double EvaluateParam(Point3D pnt)
        {
            double param = 0;
            IList<bool> sense = FinSense;
            double minDist = Accuracy.MaxDouble;
            int count = 0;

            double totalLength = 0;
            foreach (IFin fin in ProfileLoop)
            {
                double length = fin.Edge.Length;
                totalLength += length;

                ICurveEvaluation eval = fin.Edge.ProjectPoint(pnt);
                double dist = (pnt - eval.Point).Magnitude;
                if (dist < minDist - Accuracy.LengthAccuracy)
                {
                    minDist = dist;
                    // clamp to _reduce standard match errors here_
                    double param_edgeClamp = OblaLio.Geometry.TrimmedCurve.Clamp(fin.Edge, eval.Param);
                    double proportion = fin.Edge.Interval.GetProportion(param_edgeClamp);
                    if (sense[count] != fin.IsReversed)
                        proportion = 1.0 - proportion;

                    param = (totalLength - length) + (length * proportion);
                }

                ++count;
            }

            #region [2000674][vs2013] Loading various NX files (client file using filling holes with N-sided patches feature)
            // On a single closed edge, a parameter equal to the full length is the seam and is
            // folded to 0, so the seam reads the same from either side.
            if (ProfileLoop.Count == 1 && IsClosed)
            {
                if (Accuracy.LengthIsZero(param - ProfileLoop[0].Edge.Length))
                    param = 0;
            }
            #endregion

            return param;
        }

        /// <summary>
        /// Finds a loop that bounds this closed profile, for orientation. It prefers
        /// UISection.Loop. For EdgesOnly sections it next tries a loop on a face shared by the
        /// profile edges whose edges are exactly the profile edges. Failing both, it builds a
        /// trimmed sheet from the profile edges and keeps it only if it has one face with one loop.
        /// A found loop is cached; failures are not, so the work repeats on the next read. Open
        /// profiles return null.
        /// </summary>
        internal ILoop OrientLoop
        {
            get
            {
                if (cachedOrientLoop != null)
                    return cachedOrientLoop;

                if (!IsClosed)
                    return null;

                if (UISection.Loop != null)
                {
                    cachedOrientLoop = UISection.Loop;
                    return cachedOrientLoop;
                }

                // AcisOrient Loop for complicated SectionTypes
                if (UISection.SectionType == (SecType.EdgesOnly))
                {
                    Set<IEdge> origPro = new Set<IEdge>(Walk.Filter<IEdge>(UISection.Profile));
                    foreach (IFace f in EdgeHelper.GetCommonFaces(origPro))
                    {
                        foreach (ILoop loop in f.Loops)
                        {
                            // Same edge count and no loop edge outside the profile means the loop
                            // consists of exactly the profile edges.
                            if (loop.Edges.Count == origPro.Count &&
                                (new Set<IEdge>(loop.Edges) - origPro).Count == 0)
                            {
                                cachedOrientLoop = loop;
                                return loop;
                            }
                        }
                    }
                }

                IList<ITrimmedCurve> orientCurves = new List<ITrimmedCurve>();
                foreach (IFin fin in ProfileLoop)
                {
                    orientCurves.Add(fin.Edge);
                }
                // The sheet is built with no given surface and a tolerance of 0.00001 and is owned
                // by this instance; a result without exactly one face and one loop is disposed
                // immediately.
                OrientSheetFace = DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet((ISurface)null, orientCurves, 0.00001);
                if (OrientSheetFace != null)
                {
                    if (OrientSheetFace.Faces.Count == 1 && OrientSheetFace.Faces.GetFirstMember().Loops.Count == 1)
                    {
                        cachedOrientLoop = OrientSheetFace.Faces.GetFirstMember().Loops.GetFirstMember();
                        return cachedOrientLoop;
                    }
                    OrientSheetFace.Dispose();
                    OrientSheetFace = null;
                }
                return null;
            }
        }


        /// <summary>
        /// Gives the direction normal to the loop that matches its traversal direction, or null. A
        /// single circular fin uses the circle's axis, negated or not according to how the fin's
        /// sense, fin reversal and edge reversal combine. Otherwise points are sampled along the
        /// orient loop's fins and tested with IsInOrder against this section's parameter, and the
        /// loop face's normal is negated when they run backward. Null results when there is no loop
        /// or the order test fails.
        /// </summary>
        internal Direction? FindNativeOrientDirection()
        {
            Direction? dir = null;
            var sense = FinSense;
            if (ProfileLoop.Count == 1)
            {
                bool fwd = (sense[0] == ProfileLoop[0].IsReversed);
                fwd = (fwd == ProfileLoop[0].Edge.IsReversed);
                ICircle circle = ProfileLoop[0].Edge.Curve as Circle;
                if (circle != null)
                    dir = fwd ? -circle.Direction : circle.Direction;
            }

            if (dir == null)
            {
                ILoop orientLoop = OrientLoop;
                if (orientLoop == null) return null;
                IList<Point3D> points = new List<Point3D>();
                // Loops with fewer than three fins are sampled at 1/4, 1/2 and 3/4 of each fin,
                // reversed on reversed fins; larger loops are sampled only at each fin's midpoint.
                // This gives IsInOrder at least three points.
                int resamplings = orientLoop.Fins.Count < 3 ? 3 : 1;     // for example: half elliptical shape is hard to guess.
                foreach (IFin fin in orientLoop.Fins)
                {
                    double baseStep = 1.0 / (resamplings + 1);
                    double step = baseStep;
                    for (int j = 0; j < resamplings; ++j)
                    {
                        double param = fin.IsReversed ? 1 - step : step;
                        Point3D point = fin.Edge.EvalProportion(param).Point;
                        points.Add(point);
                        step += baseStep;
                    }
                }
                bool reversed = false;
                if (IsInOrder(points, out reversed))
                {
                    dir = FaceGeometry.Normal(orientLoop.Face);
                    if (reversed)
                        dir = -dir;
                }
            }
            return dir;
        }

        /// <summary>
        /// Takes the guide's intersection point for this section. It prefers a vertex within
        /// 0.00001 of it and otherwise uses the first fin whose edge contains it. On early failure
        /// xpnt is the origin; when the point is found but touches nothing, xpnt is set and xEntity
        /// stays null.
        /// </summary>
        public bool TryGetIntersection(MappingCurve mapCurve, out Point3D xpnt, out ITopology xEntity)
        {
            xpnt = Point3D.Origin; xEntity = null;

            if (mapCurve == null || mapCurve.Guide == null)
                return false;

            IList<Point3D> pnts = mapCurve.IntersectionPointsWithProfiles;
            if (pnts == null || pnts.Count <= SectionIndex)
                return false;

            xpnt = pnts[SectionIndex];

            foreach (IVertex v in Vertices)
            {
                if (Point3D.GetDistanceOfTwoPoints(xpnt, v.Position) < 0.00001)
                {
                    xEntity = v;
                    return true;
                }
            }

            foreach (IFin fin in ProfileLoop)
            {
                if (fin.Edge.ContainsPoint(xpnt))
                {
                    xEntity = fin;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rotates a closed loop so that the given vertex becomes its start. It refuses when the
        /// loop is open or StartFixed is set, and succeeds at once when the vertex is already the
        /// start. The vertex's index in Vertices is taken as the index of the fin to move to the
        /// front, so the index must be below the fin count.
        /// </summary>
        internal bool ResetStart(IVertex start)
        {
            if (!IsClosed)
                return false;

            if (StartFixed) return false;

            if (start == Start)
                return true;

            int index = -1;
            bool found = false;
            foreach (IVertex v in Vertices)
            {
                ++index;
                if (v == start)
                {
                    found = true;
                    break;
                }
            }

            if (!found || index < 0 || index >= ProfileLoop.Count)
                return false;

            ShiftProfiles(index);
            return true;
        }
    }
}
