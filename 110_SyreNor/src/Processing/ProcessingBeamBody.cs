/*
 * Turns the beams of one part into a single wire body and remembers which beam each edge came
 * from. One beam gives its wire body directly; several give separate wire pieces that are fused
 * into the first, with a Tracker mapping fused edges back to beams. Each beam's end points are
 * recorded before the body is moved by the part's transform to master, or by identity when there
 * is no parent or that transform mirrors. GetVertexLabels then labels the vertices of a list of
 * built bodies, per body, as beam ends or as points between beams.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SyreNor.Properties;
using SyreNor.TransferObjects;
using SyreNor.Utilities;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Modeler;
using OblaLio.Collections;

using Matrix = OblaLio.Api.V18.Geometry.Matrix;
using GeneralUtilities = SyreNor.Utilities.GeneralUtilities;
using Body = OblaLio.Api.V18.Modeler.Body;
using Point = OblaLio.Api.V18.Geometry.Point;

#pragma warning disable CS8632

namespace SyreNor.Processing;

internal class ProcessingBeamBody
{
    private readonly List<IBeam> _beamOccs;
    private readonly IPart _parent;

    /// <summary>
    /// Start and end point of each beam's wire edge, taken before the body transform, so readers
    /// must apply that transform again to compare them with vertex positions.
    /// </summary>
    private readonly Dictionary<IBeam, Tuple<Point, Point> > _beamToEnds;
    /// <summary>
    /// Edges mapped to the beam they came from; after a fuse some keys are edges recorded in the
    /// old-to-new map rather than edges of the fused body.
    /// </summary>
    private readonly Dictionary<Edge, IBeam> _edgeToBeamOcc;
    private readonly Body _body;
    private readonly Dictionary<IBeam, Matrix> _beamTransforms;
    /// <summary>
    /// Beam whose transform moves the whole body: the single beam, or the first non-zero-length
    /// beam when several are fused.
    /// </summary>
    private readonly IBeam _transformSourceBeam;

    public ProcessingBeamBody(AssemblyProcessor processor, IPart parentPart, ICollection<IBeam> beamBodies)
    {
        _parent = parentPart;
        _beamOccs = new List<IBeam>(beamBodies.ToList());

        // Must follow the assignment of _beamOccs, since AppliedTransform iterates it.
        _beamTransforms = new Dictionary<IBeam, Matrix>(AppliedTransform);

        _edgeToBeamOcc = new Dictionary<Edge, IBeam>();
        _beamToEnds = new Dictionary<IBeam, Tuple<Point, Point> >();
        int n = _beamOccs.Count;

        // A count of zero falls to the default case, whose loop adds nothing and leaves Body null.
        switch (n)
        {
            case 1:
                {
                    // simple case: just a single beam
                    var beam = _beamOccs.GetSingleMember();
                    _transformSourceBeam = beam;

                    // A beam shorter than 1e-13 in absolute length counts as zero-length: a
                    // warning is posted and construction stops with Body null and no edge mapped.
                    if (Math.Abs(beam.Shape.Length) < 1e-13)
                    {
                        processor.TransferManager.PlugIn.PostWarningMessage(Resources.BeamWithNoLengthWarning);
                        return;
                    }

                    _body = Body.CreateWireBody(beam.Shape);
                    var edge = _body.Edges.GetSingleMember();
                    _edgeToBeamOcc.Add(edge, _beamOccs.GetSingleMember());
                    // Ends come from the edge before the transform below, in the coordinates of
                    // beam.Shape.
                    _beamToEnds.Add(beam, new Tuple<Point, Point> (edge.StartPoint, edge.EndPoint));
                    _body.Transform(_beamTransforms[beam]);
                    break;
                }
            default:
                // complicated case: more than one beam
                _body = null!;

                // Holds every surviving piece except the first, which becomes the body the others
                // are fused into.
                var pieceBodies = new List<Body>(n - 1);

                var oldEdgeToIBeamsList = new Dictionary<Edge, IBeam>();
                var oldEdgeToNewEdgeList = new Dictionary<Edge, Edge>();
                foreach (var beam in _beamOccs)
                {
                    if (Math.Abs(beam.Shape.Length) < 1e-13)
                    {
                        processor.TransferManager.PlugIn.PostWarningMessage(Resources.BeamWithNoLengthWarning);
                        // Zero-length beams are skipped with a warning and get no ends, edge or
                        // label.
                        continue;
                    }

                    var pieceBody = Body.CreateWireBody(beam.Shape);
                    var oldEdge = pieceBody.Edges.GetSingleMember();

                    oldEdgeToIBeamsList.Add(oldEdge, beam);
                    _beamToEnds.Add(beam, new Tuple<Point, Point> (oldEdge.StartPoint, oldEdge.EndPoint));

                    // The first surviving beam's piece becomes the fuse target and supplies the
                    // transform, so its edge is recorded as its own counterpart.
                    if (_body == null!)
                    {
                        _body = pieceBody;
                        _transformSourceBeam = beam;

                        oldEdgeToNewEdgeList.Add(oldEdge, _body.Edges.GetSingleMember());
                        continue;
                    }

                    // The copy's single edge is recorded as the counterpart of the piece's edge;
                    // the piece itself, not the copy, is what gets fused.
                    var copy = pieceBody.Copy(out _, out var edgeMapper);

                    oldEdgeToNewEdgeList.Add(oldEdge, copy.Edges.GetSingleMember());

                    pieceBodies.Add(pieceBody);
                }

                // No beam had length, so there is no body to fuse or label.
                if (_body == null)
                {
                    return;
                }

                var tracker = Tracker.Create();

                try
                {
                    // Any exception is swallowed, leaving Body as Fuse left it and the tracker
                    // possibly without entries; the edge loop below then falls back to direct
                    // lookups.
                    _body.Fuse(pieceBodies, false, tracker);
                }
                catch (Exception)
                {
                    // I know, this is a hack; however, Fuse doesn't like some types of intersections,
                    // so Tracker ends up being null or empty. I still want the geometry to be posted as is, though.
                }

                // Every beam shares one matrix, so the source beam's entry stands for all of them.
                _body.Transform(_beamTransforms[_transformSourceBeam]);

                foreach (var postFusedEdge in _body.Edges)
                {
                    if (tracker.TryGetContributors(postFusedEdge, out var contributors))
                    {
                        // With several contributors, each contributor's recorded counterpart edge
                        // is mapped to its beam instead of the fused edge, skipping counterparts
                        // already mapped so Add never meets a duplicate key.
                        if (contributors.Count > 1)
                        {
                            foreach (var contributor in contributors.Where(
                                         contributor => !_edgeToBeamOcc.ContainsKey(
                                             oldEdgeToNewEdgeList[contributor])))
                            {
                                _edgeToBeamOcc.Add(oldEdgeToNewEdgeList[contributor], oldEdgeToIBeamsList[contributor]);
                            }
                            continue;
                        }

                        // A single contributor maps the fused edge to that contributor's beam,
                        // once.
                        if (!_edgeToBeamOcc.ContainsKey(postFusedEdge))
                        {
                            _edgeToBeamOcc.Add(postFusedEdge,
                                oldEdgeToIBeamsList[contributors.First()]);
                        }
                        continue;
                    }

                    // contributors passed false, for a certain pattern of body shapes, so use it backup method
                    if (oldEdgeToIBeamsList.ContainsKey(postFusedEdge) && !_edgeToBeamOcc.ContainsKey(postFusedEdge))
                    {
                        _edgeToBeamOcc.Add(postFusedEdge, oldEdgeToIBeamsList[postFusedEdge]);
                    }
                }
            break;
        }
    }

    public IPart GetParent()
    {
        return _parent;
    }

    /// <summary>
    /// Keys the result by each body in the list, and each body's dictionary holds the labels of the
    /// vertices that body reported; a body index in a label is the body's position in beamBodies.
    /// When a tracker is given, an edge it reports survivors for is replaced by those survivors, so
    /// their vertices are labelled instead.
    /// </summary>
    static public IDictionary<ProcessingBeamBody, IDictionary<Vertex, TopologyLabel>> GetVertexLabels(
        IList<ProcessingBeamBody> beamBodies, Tracker? tracker)
    {
        // Category 1: a vertex is found at the end of a beam
        // add BeamEndLabel to all Vertex objects found to be the end of a beam
        var beamEndLabels =
            new Dictionary<ProcessingBeamBody, IDictionary<Vertex, TopologyLabel>>();

        // One vertex can gather entries from several beams and bodies, so both maps hold many
        // values per key.
        var verticesRelevantToSingleBeam = new MultiValueDictionary<Vertex, KeyValuePair<BeamEnd, ProcessingBeamBody>>();
        // Category 2: a vertex is found somewhere other than at a beam end
        // add BeamIntersectionLabel to all vertices found to be contained only between beams
        var verticesBetweenTwoBeams =
            new MultiValueDictionary<Vertex, KeyValuePair<IBeam, ProcessingBeamBody>>();

        for (var i = 0; i < beamBodies.Count; i++)
        {
            var beamBody = beamBodies[i];

            beamEndLabels.Add(beamBody, new Dictionary<Vertex, TopologyLabel>());

            foreach (KeyValuePair<Edge, IBeam> pair in beamBody.EdgeToBeamOcc)
            {
                var edge = pair.Key;
                var beam = pair.Value;

                var beamEnds = beamBody.BeamToEnds[beam];

                IEnumerable<Edge> edgesToIterate;
                if (tracker != null && tracker.TryGetSurvivors(edge, out var survivors))
                {
                    IEnumerable<Edge> nonNullSurvivors = survivors;
                    edgesToIterate = nonNullSurvivors;
                }
                else
                {
                    edgesToIterate = Walk.Over(edge);
                }

                foreach (var e in edgesToIterate)
                {
                    foreach (var vertex in Walk.Over(e.StartVertex, e.EndVertex))
                    {
                        // Transform is the inverse of the applied transform, so t is the applied
                        // transform itself and maps the recorded pre-transform ends into the frame
                        // of the vertex positions.
                        var t = beamBody.Transform.Inverse;
                        var v1 = vertex.Position;
                        var v2 = t * beamEnds.Item1;
                        var v3 = t * beamEnds.Item2;

                        // category 1
                        if (v1 == v2)
                        {
                            // End 0 is the edge start and end 1 its end; exact equality of
                            // positions decides, and anything else counts as lying between beams.
                            verticesRelevantToSingleBeam.Add(vertex,
                                new KeyValuePair<BeamEnd, ProcessingBeamBody>(
                                    new BeamEnd(beam, 0, i), beamBody));
                        }
                        else if (v1 == v3)
                        {
                            verticesRelevantToSingleBeam.Add(vertex,
                                new KeyValuePair<BeamEnd, ProcessingBeamBody>(
                                    new BeamEnd(beam, 1, i), beamBody));
                        }
                        // category 2
                        else
                        {
                            verticesBetweenTwoBeams.Add(vertex,
                                new KeyValuePair<IBeam, ProcessingBeamBody>(beam, beamBody));
                        }
                    }
                }
            }
        }

        // A vertex that is an end of any beam is dropped from the between-beams list, so each
        // vertex gets at most one label.
        foreach (var v in verticesRelevantToSingleBeam.Keys)
        {
            verticesBetweenTwoBeams.RemoveKey(v);
        }

        // fill out dictionaries...
        var vertexLabels = new Dictionary<Vertex, KeyValuePair<TopologyLabel, HashSet<ProcessingBeamBody>>>();

        // category 1
        foreach (var vertex in verticesRelevantToSingleBeam.Keys)
        {
            var beamsAtVertex = verticesRelevantToSingleBeam.GetValues(vertex);

            // need to sort beam ends by hard-coded order
            ICollection<BeamEnd> beamEndsAtVertex = new Collection<BeamEnd>();
            var relevantBodies = new HashSet<ProcessingBeamBody>();
            foreach (var beamAtVertex in beamsAtVertex)
            {
                // means that we don't need to check later to see if this beam body contributed to this vertex
                relevantBodies.Add(beamAtVertex.Value);
                beamEndsAtVertex.Add(beamAtVertex.Key);
            }

            var arrayBeamEndsAtVertex = beamEndsAtVertex.ToArray();
            // The smallest BeamEnd names the vertex. Example: end 1 of beam B from body 0 and end
            // 0 of beam A from body 1, with equal update states and moniker A before B, give a
            // label for beam A, end 0, body index 1.
            Array.Sort(arrayBeamEndsAtVertex);

            // Every body that reported this vertex as a beam end receives the label, not only the
            // body named in it.
            vertexLabels.Add(vertex, new KeyValuePair<TopologyLabel, HashSet<ProcessingBeamBody>>(new BeamEndLabel(arrayBeamEndsAtVertex[0].BodyIndex,
                arrayBeamEndsAtVertex[0].End, arrayBeamEndsAtVertex[0].Beam), relevantBodies));
        }

        // category 2
        foreach (var vertex in verticesBetweenTwoBeams.Keys)
        {
            var beamsAtVertex = verticesBetweenTwoBeams.GetValues(vertex);

            ICollection<IBeam> beams = new Collection<IBeam>();
            var relevantBodies = new HashSet<ProcessingBeamBody>();
            foreach (var beamAtVertex in beamsAtVertex)
            {
                relevantBodies.Add(beamAtVertex.Value);
                beams.Add(beamAtVertex.Key);
            }

            var arrayBeams = beams.ToArray();
            // Beams are ordered by moniker text, with the same reference counting as equal, so the
            // chosen pair does not depend on discovery order.
            Array.Sort(arrayBeams, (IBeam a, IBeam b) => ReferenceEquals(a, b) ? 0 : a.Moniker.ToString()!.CompareTo(b.Moniker.ToString()));

            IBeam? firstBeam = null;
            IBeam? secondBeam = null;
            // Picks the first beam and the next one that is a different reference. Example: found
            // as B, A, B, sorted to A, B, B, giving A and B.
            foreach (var b in arrayBeams)
            {
                if (firstBeam == null)
                {
                    firstBeam = b;
                }
                else if (b != firstBeam)
                {
                    secondBeam = b;
                    break;
                }
            }

            // A vertex reported by only one distinct beam gets no label at all, and its
            // intersection index is always 0 otherwise.
            if (firstBeam != null && secondBeam != null)
            {
                vertexLabels.Add(vertex, new KeyValuePair<TopologyLabel, HashSet<ProcessingBeamBody>>(new BeamIntersectionLabel(0, firstBeam, secondBeam), relevantBodies));
            }
        }

        // Labels go to every relevant body; bodies with no labelled vertex keep the empty
        // dictionary added above. Vertex keys cannot repeat because the two categories were made
        // disjoint.
        foreach (var vertexLabel in vertexLabels)
        {
            foreach (var body in vertexLabel.Value.Value)
            {
                beamEndLabels[body].Add(vertexLabel.Key, vertexLabel.Value.Key);
            }
        }

        return beamEndLabels;
    }

    /// <summary>
    /// Every beam gets the same matrix: the parent's transform to master, or identity when there is
    /// no parent or that transform mirrors.
    /// </summary>
    private Dictionary<IBeam, Matrix> AppliedTransform
    {
        get
        {
            var appliedTransform = new Dictionary<IBeam, Matrix>();
            foreach (var beam in _beamOccs)
            {
                var elmevik = _parent == null || GeneralUtilities.IsMirror(_parent.TransformToMaster) ? Matrix.Identity : _parent.TransformToMaster;
                appliedTransform.Add(beam, elmevik);
            }
            return appliedTransform;
        }
    }

    public Body Body => _body;

    public IDictionary<Edge, IBeam> EdgeToBeamOcc => _edgeToBeamOcc;

    public Dictionary<IBeam, Tuple<Point, Point>> BeamToEnds => _beamToEnds;

   /// <summary>
   /// Inverse of the shared applied transform; GetVertexLabels inverts it again to reach the
   /// applied transform.
   /// </summary>
   public Matrix Transform
    {
        get
        {
            return _beamTransforms[_transformSourceBeam].Inverse;
        }
    }

    public TransferShareTopologyGroupsInfo? ShareTopologyGroupsInfo { get; set; }

    private readonly struct BeamEnd : IComparable<BeamEnd>
    {
        public readonly IBeam Beam;
        public readonly int End;
        public readonly int BodyIndex;

        public BeamEnd(IBeam beam, int end, int bodyIndex)
        {
            Beam = beam;
            End = end;
            BodyIndex = bodyIndex;
        }

        public int CompareTo(BeamEnd other)
        {
            // Ends whose masters have equal UpdateState are ordered by beam moniker, then end, then
            // body index, so Array.Sort gives the same order whatever order they were found in.
            if (Beam.Master.UpdateState != other.Beam.Master.UpdateState)
            {
                // Update states are compared by their ToString text, not by underlying value.
                return Beam.Master.UpdateState.ToString()!.CompareTo(other.Beam.Master.UpdateState.ToString());
            }
            var byMoniker = ReferenceEquals(Beam, other.Beam) ? 0 : Beam.Moniker.ToString()!.CompareTo(other.Beam.Moniker.ToString());
            if (byMoniker != 0)
            {
                return byMoniker;
            }
            var byEnd = End.CompareTo(other.End);
            return byEnd != 0 ? byEnd : BodyIndex.CompareTo(other.BodyIndex);
        }
    }
}
