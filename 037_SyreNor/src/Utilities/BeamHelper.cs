/*
 * Groups beams for export in two ways and finds the beam built from a design curve.
 * WalkSimilarBeams groups beams whose master beams share section, anchor, material and type.
 * WalkConnectedBeams hands off to BeamEdge, which makes one edge per beam and vertices at curve
 * endpoints. It then merges vertices at equal points and walks the shared vertices breadth-first
 * to yield each connected group once. GetBeam builds a map from design curve to master beam for
 * the curve's part, then maps the found beam back into the occurrence context of the curve passed
 * in.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Geometry;
using Point = OblaLio.Api.V23.Geometry.Point;
using Vector = OblaLio.Api.V23.Geometry.Vector;
using ITrimmedCurve = OblaLio.Api.V23.Geometry.ITrimmedCurve;
using ParamForm = OblaLio.Api.V23.Geometry.ParamForm;
using OblaLio.Api.V23.Extensibility;
using System.Windows.Forms;
using OblaLio.Api.V23.Modeler;
using System.Linq;
using OblaLio.Collections;
using SyreNor.Processing.Timestamps;

namespace SyreNor.Utilities
{
    /// <summary>
    /// Convenient methods for beams for SyreNor.
    /// </summary>
    static class BeamHelper
    {
        /// <summary>
        /// Checks whether the master beam is visible.
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public static bool IsVisible(IBeam beam)
        {
            // If this beam is controlled by a design curve, and that curve is
            // visible, mirror its visibility too.
            IDocObject shapeSource;
            // Visibility follows the driving design curve only when the shape source has exactly
            // one member and it is a design curve; otherwise the beam's own visibility is used.
            if (beam.Master.ShapeSource.TryGetSingleMember(out shapeSource))
            {
                DesignCurve designCurve = shapeSource as DesignCurve;
                if (designCurve != null)
                    return designCurve.GetOccurrence(beam).IsVisible();
            }
            return beam.IsVisible();
        }
        /// <summary>
        /// Gets the beam resulting from a design curve.
        /// </summary>
        /// <param name="desCurve"></param>
        /// <returns></returns>
        public static IBeam GetBeam(IDesignCurve desCurve)
        {
            // The cast assumes the master of the given curve is a concrete DesignCurve; any other
            // implementation throws InvalidCastException here.
            DesignCurve master = (DesignCurve)desCurve.Master;

            // Get beam table for part.
            Part part = master.GetAncestor<Part>();
            // The dictionary is created inside the method, so the lookup below always misses and
            // the table is built anew from the part on every call.
            Dictionary<Part, System.Collections.Generic.IDictionary<DesignCurve, Beam>> partToBeamTable = new Dictionary<Part, System.Collections.Generic.IDictionary<DesignCurve, Beam>>();
            System.Collections.Generic.IDictionary<DesignCurve, Beam> beamTable;
            if (!partToBeamTable.TryGetValue(part, out beamTable))
                partToBeamTable[part] = beamTable = CreateBeamTable(part);

            // Get beam from table.
            Beam beam;
            // A design curve that drives no beam in its part yields null rather than throwing.
            if (!beamTable.TryGetValue(master, out beam))
                return null;
            // The table holds master beams, so the result is taken as an occurrence relative to
            // desCurve to keep it in the same component context.
            return beam.GetOccurrence(desCurve);
        }
        private static System.Collections.Generic.IDictionary<DesignCurve, Beam> CreateBeamTable(Part part)
        {
            ICollection<Beam> beams = part.Beams;
            int count = beams.Count;
            // A part without beams gets the shared empty dictionary instead of a new allocation.
            if (count == 0)
                return OblaLio.Collections.EmptyDictionary<DesignCurve, Beam>.Default;
            Dictionary<DesignCurve, Beam> beamTable = new Dictionary<DesignCurve, Beam>(count);
            foreach (Beam beam in beams)
            {
                IDocObject source;
                // Only beams whose shape source is a single design curve are entered; if two beams
                // named the same curve, Add would throw ArgumentException.
                if (beam.ShapeSource.TryGetSingleMember(out source))
                {
                    DesignCurve designCurve = source as DesignCurve;
                    if (designCurve != null)
                        beamTable.Add(designCurve, beam);
                }
            }
            return beamTable;
        }

        /*
         * WalkSimilarBeams()
         * Finds any number of StandardBeambody the same section to compress sections
         * Only done for non rigid beams
         */
        public static IEnumerable<ICollection<IBeam>> WalkSimilarBeams(this ICollection<IBeam> beams)
        {
            // The method is an iterator, so none of this runs until the caller enumerates the
            // result.
            if (beams.Count == 0)
                yield break;
            // Working on a copied array lets grouped entries be set to null without changing the
            // caller's collection.
            IBeam[] array = beams.ToArray();
            int count = array.Length;
            for (int i = 0; i < count; ++i)
            {
                IBeam beam = array[i];
                if (beam == null)
                    continue;
                // Clearing each taken slot means every non-null beam ends up in exactly one
                // yielded group, and null input entries are skipped.
                array[i] = null;
                List<IBeam> similarBeamsList = new List<IBeam>() { beam };
                Beam masterBeam = beam.Master;
                DocObject sectionSource = masterBeam.SectionSource;
                SectionAnchor sectionAnchor = masterBeam.SectionAnchor;
                PointUV anchorLocation = masterBeam.AnchorLocation;
                DocumentMaterial material = masterBeam.Material;
                BeamType type = masterBeam.Type;
                for (int j = i + 1; j < count; ++j)
                {
                    IBeam testBeam = array[j];
                    if (testBeam == null)
                        continue;

                    // A rigid seed beam stops the inner scan at once, so it is always yielded
                    // alone.
                    if (masterBeam.IsRigid)
                        break;

                    Beam testMasterBeam = testBeam.Master;

                    if (sectionSource != testMasterBeam.SectionSource)
                        continue;
                    if (sectionAnchor != testMasterBeam.SectionAnchor)
                        continue;
                    // The anchor location matters only for coordinate anchors; for other anchor
                    // kinds two beams match even if their stored locations differ.
                    if (sectionAnchor == SectionAnchor.Coordinate && !PointUVHelper.Equal(anchorLocation, testMasterBeam.AnchorLocation))
                        continue;
                    if (material != testMasterBeam.Material)
                        continue;

                    // A rigid candidate is never joined to a group but stays in the array, so it
                    // later seeds its own single-beam group.
                    if (testMasterBeam.IsRigid)
                        continue;

                    if (type != testMasterBeam.Type)
                        continue;

                    // Compatible - move to sublist.
                    similarBeamsList.Add(testBeam);
                    // Marking the match as taken keeps later seeds from claiming it again; for
                    // beams A, B, C where only A and C match, the groups come out as {A, C} and
                    // then {B}.
                    array[j] = null;
                }
                yield return similarBeamsList;
            }
        }


        /// <summary>
        /// Walks structural collections only. Unlike WalkSimilarBeams, this does not look for common sections or materials.
        /// </summary>
        public static IEnumerable<ICollection<IBeam>> WalkConnectedBeams(this ICollection<IBeam> beams)
        {
            return BeamEdge.WalkConnectedBeams(beams);
        }

    }

    /// <summary>
    /// Helper class for beam edge connection
    /// </summary>
    class BeamVertex : IComparable<BeamVertex>
    {
        /// <summary>
        /// Vertices are ordered by their distance from this fixed reference point, so coincident
        /// points get equal sort keys.
        /// </summary>
        private static readonly Point origin = Point.Create(0.279326, 1.957723, 0.634593);
        private readonly Point point;
        private readonly double dist;
        private readonly List<BeamEdge> edges = new List<BeamEdge>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="edge"></param>
        /// <param name="point"></param>
        public BeamVertex(BeamEdge edge, Point point)
        {
            edges.Add(edge);
            this.point = point;
            dist = (point - origin).Magnitude;
        }

        /// <summary>
        /// Beam detination
        /// </summary>
        public Point Point
        {
            get { return point; }
        }


        /// <summary>
        /// Collects all of the beam collections
        /// </summary>
        public ICollection<BeamEdge> Edges
        {
            get { return edges; }
        }

        /// <summary>
        /// Consumes the other beam vertex
        /// </summary>
        /// <param name="other"></param>
        public void Consume(BeamVertex other)
        {
            // Every edge of the absorbed vertex is pointed at this vertex; a closed edge whose
            // start and end are both the absorbed vertex gets both ends rewired.
            foreach (BeamEdge edge in other.edges)
            {
                if (edge.StartVertex == other)
                    edge.StartVertex = this;
                if (edge.EndVertex == other)
                    edge.EndVertex = this;
            }
            // The absorbed vertex's edge list is appended to this one; the helper's name indicates
            // it expects no edge to be present twice.
            OblaLio.Collections.CollectionHelper.AddAssertUnique(edges, other.edges);
        }

        /// <inheritdoc/>
        public int CompareTo(BeamVertex other)
        {
            // Ordering uses distance only, so distinct points at the same distance compare as
            // equal.
            return Comparer<double>.Default.Compare(dist, other.dist);
        }


    }

    /// <summary>
    /// Beam edge helper class for determining beam connectve representations.
    /// </summary>
    class BeamEdge
    {
        private readonly IBeam beam;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="beam"></param>
        public BeamEdge(IBeam beam)
        {
            this.beam = beam;
        }

        /// <summary>
        /// Beam detination
        /// </summary>
        public IBeam Beam
        {
            get { return beam; }
        }

        /// <summary>
        /// Beam vertex starting location
        /// </summary>
        public BeamVertex StartVertex { get; set; }
        /// <summary>
        /// Beam end vertexing location
        /// </summary>
        public BeamVertex EndVertex { get; set; }

        /// <summary>
        /// Walks the beam collection {beams}
        /// </summary>
        /// <param name="beams"></param>
        /// <returns></returns>
        public static IEnumerable<ICollection<IBeam>> WalkConnectedBeams(ICollection<IBeam> beams)
        {
            int count = beams.Count;
            if (beams.Count == 0)
            {
                yield break;
            }
            // The vertex list is sized for two endpoints per beam, the most a beam can add.
            List<BeamEdge> edges = new List<BeamEdge>(count);
            List<BeamVertex> vertices = new List<BeamVertex>(2 * count);
            foreach (IBeam beam in beams)
            {
                BeamEdge beamEdge = new BeamEdge(beam);
                // Each beam is cast to IHasTrimmedCurve; a beam without that interface throws
                // InvalidCastException here.
                ITrimmedCurve trimmedCurve = ((IHasTrimmedCurve)beam).Shape;
                Point p1 = trimmedCurve.StartPoint;
                Point p2 = trimmedCurve.EndPoint;
                if (p1 == p2)
                {
                    // A closed periodic curve, such as a full circle, is yielded at once as its
                    // own group and gets no edge or vertex, so it can never connect to other
                    // beams.
                    if (((ICurveShape)trimmedCurve).Geometry.Parameterization.Form == ParamForm.Periodic)
                    {
                        yield return OblaLio.Collections.CollectionHelper.Collection(beamEdge.Beam);
                        continue;
                    }
                    // A closed non-periodic curve gets one vertex used as both its start and its
                    // end.
                    BeamVertex beamVertex = new BeamVertex(beamEdge, p1);
                    beamEdge.StartVertex = beamVertex;
                    beamEdge.EndVertex = beamVertex;
                    vertices.Add(beamVertex);
                }
                else
                {
                    BeamVertex beamVertex1 = new BeamVertex(beamEdge, p1);
                    beamEdge.StartVertex = beamVertex1;
                    vertices.Add(beamVertex1);
                    BeamVertex beamVertex2 = new BeamVertex(beamEdge, p2);
                    beamEdge.EndVertex = beamVertex2;
                    vertices.Add(beamVertex2);
                }
                edges.Add(beamEdge);
            }
            vertices.Sort();
            for (int i = 1; i < vertices.Count; ++i)
            {
                // Each vertex absorbs its predecessor when their points are equal. For three
                // coincident vertices A, B, C, B takes A's edges and C then takes B's, so C ends
                // up holding all of them.
                if (vertices[i - 1].Point == vertices[i].Point)
                    vertices[i].Consume(vertices[i - 1]);
            }
            // Beams already emitted as part of an earlier group are recorded here so that no group
            // is yielded twice.
            OblaLio.Collections.Set<IBeam> done = new OblaLio.Collections.Set<IBeam>(edges.Count);
            foreach (BeamEdge edge in edges)
            {
                if (done.Contains(edge.Beam))
                    continue;
                // A group is produced only when enumeration reaches an edge whose beam is not yet
                // in the set.
                ICollection<IBeam> connectedBeams = edge.GetConnectedBeams();
                done.AddRange(connectedBeams);
                yield return connectedBeams;
            }
        }

        /// <summary>
        /// The walk is breadth-first over edges that share a start or end vertex, and the set of
        /// beams visited doubles as the result.
        /// </summary>
        private ICollection<IBeam> GetConnectedBeams()
        {
            if (StartVertex == null)
            {
                // An edge without a start vertex is returned as a group holding just its own beam.
                return OblaLio.Collections.CollectionHelper.Collection(beam);
            }
            else
            {
                OblaLio.Collections.Set<IBeam> beamSet = new OblaLio.Collections.Set<IBeam> { beam };
                Queue<BeamEdge> queue = new Queue<BeamEdge>();
                queue.Enqueue(this);
                while (queue.Count > 0)
                {
                    BeamEdge edge = queue.Dequeue();
                    // Both endpoint vertices are scanned, and the current edge shows up in its own
                    // lists, but the set check keeps it from being queued again.
                    foreach (BeamEdge edge2 in OblaLio.Collections.Walk.Over<BeamEdge>(edge.StartVertex.Edges, edge.EndVertex.Edges))
                    {
                        if (!beamSet.Contains(edge2.Beam))
                        {
                            beamSet.Add(edge2.Beam);
                            queue.Enqueue(edge2);
                        }
                    }
                }
                return beamSet;
            }
        }
    }
}
