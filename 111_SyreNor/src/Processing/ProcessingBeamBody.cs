/*
 * Turns one or more beams of a part into a single wire body placed by the part's transform to
 * master, and keeps two lookups next to it: which wire edge belongs to which beam, and where each
 * beam's start and end points lie. The constructor builds one wire body per beam of nonzero
 * length, fuses the rest into the first under a tracker, moves the result, then uses the tracker's
 * contributor records to map fused edges back to beams. The static GetVertexLabels reads those
 * lookups across a list of such bodies and gives matching vertices a beam-end or beam-intersection
 * label.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.Collections;
using Matrix = OblaLio.Api.V19.Geometry.Matrix;
using Point = OblaLio.Api.V19.Geometry.Point;
using Tuple = System.Tuple;
using SyreNor.Properties;
using SyreNor.Utilities;


namespace SyreNor.Processing
{
    /// <summary>
    /// Save a wire body plus rigid body transform to apply to the beam because we can't create inclined wire bodies due to limitations of the OblaLio API.
    /// But we can move the wire bodies.
    /// </summary>
    internal class ProcessingBeamBody
    {
        /// <summary>
        /// Beams in the order the input collection yields them; in the multi-beam path the first
        /// one of nonzero length becomes the base body.
        /// </summary>
        private readonly List<IBeam> _beamOccs;
        private readonly IPart _parent;
        /// <summary>
        /// Start and end points per beam, read from the wire edge before any transform, so they are
        /// in the untransformed wire's coordinates.
        /// </summary>
        private readonly Dictionary<IBeam, Tuple<Point, Point>> _beamToEnds;
        private readonly Dictionary<Edge, IBeam> _edgeToBeamOcc;
        private readonly Body _body;
        /// <summary>
        /// Every entry holds the same matrix; see AppliedTransform.
        /// </summary>
        private readonly Dictionary<IBeam, Matrix> _beamTransforms;
        /// <summary>
        /// Beam whose matrix is applied to the whole body and read back by the Transform property.
        /// </summary>
        private readonly IBeam _transformSourceBeam;

      

        public ProcessingBeamBody(AssemblyProcessor processor,IPart parentPart, ICollection<IBeam> beamBodies)
        {
            _parent = parentPart;
            _beamOccs = new List<IBeam>(CollectionHelper.ToList(beamBodies));
            // AppliedTransform reads _beamOccs and _parent, so it has to run after both are
            // assigned.
            _beamTransforms = new Dictionary<IBeam, Matrix>(AppliedTransform);
            _edgeToBeamOcc = new Dictionary<Edge, IBeam>();
            _beamToEnds = new Dictionary<IBeam, Tuple<Point, Point>>();
            var numBeams = _beamOccs.Count;
            if (numBeams == 1)
            {
                var beamOcc = _beamOccs.GetSingleMember();
                // Set before the length check, so the Transform property still has a key even when
                // this beam is skipped.
                _transformSourceBeam = beamOcc;
                // Sometimes Cadam write bodies with no length. This ends up crashing SC and so must be filtered out here
                if (Math.Abs(beamOcc.Shape.Length) < 1E-13)
                {
                    processor.TransferManager.PlugIn.PostWarningMessage(Resources.BeamWithNoLengthWarning);
                    // Returning here leaves _body null and both lookups empty.
                    return;
                }
                _body = Body.CreateWireBody(beamOcc.Shape);
                var edge = _body.Edges.GetSingleMember();
                _edgeToBeamOcc.Add(edge, _beamOccs.GetSingleMember());
                // The ends are read before the transform on the next line, so they stay
                // untransformed; GetVertexLabels moves them forward again before comparing.
                _beamToEnds.Add(beamOcc, new Tuple<Point, Point>(edge.StartPoint, edge.EndPoint));
                _body.Transform(_beamTransforms[beamOcc]);
            }
            else
            {
                _body = null;
                var bodiesToFuse = new List<Body>(numBeams -1);
                var edgeToBeam = new Dictionary<Edge, IBeam>();
                // Maps each beam's original wire edge to the edge recorded as its counterpart: for
                // the base body the same edge, for every other beam the edge of a copy.
                var oldEdgeToNewEdgeList = new Dictionary<Edge, Edge>();
                
                foreach (var beamOcc in _beamOccs)
                {
                    // Sometimes Cadam write bodies with no length. This ends up crashing SC and so must be filtered out here
                    if (Math.Abs(beamOcc.Shape.Length) < 1E-13)
                    {
                        processor.TransferManager.PlugIn.PostWarningMessage(Resources.BeamWithNoLengthWarning);
                        continue;
                    }
                    var body = Body.CreateWireBody(beamOcc.Shape);
                    var edge = body.Edges.GetSingleMember();
                    edgeToBeam.Add(edge, beamOcc);
                    _beamToEnds.Add(beamOcc, new Tuple<Point, Point>(edge.StartPoint, edge.EndPoint));
                    // The first beam that passes the length check becomes the base body that all
                    // later ones are fused into.
                    if (_body == null)
                    {
                        _body = body;
                        _transformSourceBeam = beamOcc;
                        oldEdgeToNewEdgeList.Add(edge, _body.Edges.GetSingleMember());
                    }
                    else
                    {
                        IDictionary<Edge, Edge> oldToNewEdge;
                        IDictionary<Face, Face> oldToNewFace;
                        // The copy's edge becomes the lookup target for this beam, while the
                        // original body is the one queued for fusing.
                        var newBody = body.Copy(out oldToNewFace, out oldToNewEdge);
                        oldEdgeToNewEdgeList.Add(edge, newBody.Edges.GetSingleMember());
                        bodiesToFuse.Add(body);
                    }
                }
                // Every beam had zero length, so there is no body to fuse or transform.
                if (_body == null)
                    return;
                // The tracker records which original edges contribute to each edge of the fused
                // result; the edge loop below depends on it.
                var tracker = Tracker.Create();
                try
                {
                    _body.Fuse(bodiesToFuse, false, tracker);
                }
                catch (Exception)
                {
                    // bodies could not be fused, i.e.
                    // they are completely disjoint (or do not share a common face)
                }

                // All entries of _beamTransforms hold the same matrix, so moving the fused body by
                // the base beam's matrix places every beam the same way.
                _body.Transform(_beamTransforms[_transformSourceBeam]);
                foreach (var edge in _body.Edges)
                {
                    ICollection<Edge> contributors = null;
                    // When the tracker has contributors for this edge, beams are found through
                    // them; otherwise the edge is looked up directly as an original edge.
                    if (tracker.TryGetContributors(edge, ref contributors))
                    {
                        // With several contributors, each contributing beam is keyed by its
                        // recorded counterpart edge rather than by the fused edge; the lazy Where
                        // is checked while adding, so a repeated key is skipped and Add does not
                        // throw.
                        if (contributors.Count > 1)
                        {
                            foreach (var contributor in
                                contributors.Where(
                                    (contributor) => !_edgeToBeamOcc.ContainsKey(oldEdgeToNewEdgeList[contributor])))
                                _edgeToBeamOcc.Add(oldEdgeToNewEdgeList[contributor], edgeToBeam[contributor]);
                        }
                        else
                        {
                           
                            // A single contributor means the fused edge came from one beam, so the
                            // fused edge itself is keyed to that beam.
                            if (!_edgeToBeamOcc.ContainsKey(edge))
                                _edgeToBeamOcc.Add(edge, edgeToBeam[contributors.First()]);
                        }
                    }
                    else
                    {
                        // Without a tracker record, only an edge that is itself one of the
                        // original wire edges, such as the base body's own edge, can be matched.
                        if (edgeToBeam.ContainsKey(edge))
                        {
                            if (!_edgeToBeamOcc.ContainsKey(edge))
                                _edgeToBeamOcc.Add(edge, edgeToBeam[edge]);
                        }
                    }
                }
                
            }
        }
        public IPart GetParent()
        {
            return _parent;
        }
        /// <summary>
        /// Get vertex topology labels.
        /// This is a custom function because topology labels
        /// defined on wires/beams cannot be defined in terms of the edge or face
        /// </summary>
        public static IDictionary<ProcessingBeamBody, IDictionary<Vertex, TopologyLabel>> GetVertexLabels(IList<ProcessingBeamBody> beamBodies, Tracker tracker)
        {
            // Each body in the list gets an entry here, even when none of its vertices ends up
            // labelled.
            var result = new Dictionary<ProcessingBeamBody, IDictionary<Vertex, TopologyLabel>>();
            // A vertex can collect several values, one per beam and body that touch it; the two
            // dictionaries keep beam-end hits apart from interior hits.
            var beamEndVertices = new MultiValueDictionary<Vertex, KeyValuePair<BeamEnd, ProcessingBeamBody>>();
            var otherVertices =
                new MultiValueDictionary<Vertex, KeyValuePair<IBeam, ProcessingBeamBody>>();
            // bodyIndex is the body's position in the list and is stored in end labels, so list
            // order affects the labels produced.
            for (var bodyIndex = 0; bodyIndex < beamBodies.Count; bodyIndex++)
            {
                var beamBody = beamBodies[bodyIndex];
                result.Add(beamBody,new Dictionary<Vertex, TopologyLabel>());
                foreach (var edgeBeam in beamBody.EdgeToBeamOcc)
                {
                    var edge = edgeBeam.Key;
                    var beamOcc = edgeBeam.Value;
                    var ends = beamBody.BeamToEnds[beamOcc];
                    // With a tracker, an edge that has been replaced is followed to its surviving
                    // edges; otherwise the edge itself is used.
                    var edges = tracker != null && tracker.TryGetSurvivors(edge, out var edges1)
                        ? (IEnumerable<Edge>)edges1
                        : Walk.Over(edge);
                    foreach (var edge2 in edges)
                    {
                        var vertices = Walk.Over(edge2.StartVertex, edge2.EndVertex);
                        foreach (var vertex in vertices)
                        {
                            // Transform is the inverse of the applied matrix, so its inverse is
                            // that matrix again; multiplying the stored ends by it moves them into
                            // the frame of the transformed body's vertices. With an identity
                            // parent the ends are compared unchanged.
                            var inverse = beamBody.Transform.Inverse;
                            var pos = vertex.Position;
                            var startPos = inverse*ends.Item1;
                            var endPos = inverse*ends.Item2;
                            // Positions are compared with ==, and a vertex matching neither end of
                            // its beam is treated as lying inside that beam, as where another beam
                            // crosses it.
                            if (pos == startPos)
                            {
                                beamEndVertices.Add(vertex, new KeyValuePair<BeamEnd, ProcessingBeamBody>(
                                  new BeamEnd(beamOcc, 0, bodyIndex), beamBody));
                            }
                            else if (pos == endPos)
                            {
                                beamEndVertices.Add(vertex, new KeyValuePair<BeamEnd, ProcessingBeamBody>(
                                   new BeamEnd(beamOcc, 1, bodyIndex), beamBody));
                            }
                            else
                            {
                                otherVertices.Add(vertex, new KeyValuePair<IBeam, ProcessingBeamBody>(beamOcc, beamBody));
                            }
                        }
                    }
                }
            }


            // A vertex that is the end of any beam gets only an end label, even if it also lies
            // inside another beam: where beam A ends on the middle of beam B, the vertex is
            // labelled as A's end.
            foreach (var key in beamEndVertices.Keys)
            {
                otherVertices.RemoveKey(key);
            }

            var map = new Dictionary<Vertex, KeyValuePair<TopologyLabel, HashSet<ProcessingBeamBody>>>();

            foreach (var label in beamEndVertices.Keys)
            {
                // All beam ends meeting at one vertex share one label, built from the first
                // BeamEnd after sorting, and every body touching that vertex receives it.
                var values = beamEndVertices.GetValues(label);
                ICollection<BeamEnd> beamEnds = new Collection<BeamEnd>();
                var labelBodies = new HashSet<ProcessingBeamBody>();
                foreach (var beamOccBeamBody in values)
                {
                    labelBodies.Add(beamOccBeamBody.Value);
                    beamEnds.Add(beamOccBeamBody.Key);
                }
                var array = CollectionHelper.ToArray(beamEnds);
                // sort so that we always generate the same label
                Array.Sort(array);
                //Note: there is an assumption that there is only one '0' entry here. This seems to be reasonable.
                map.Add(label,
                    new KeyValuePair<TopologyLabel, HashSet<ProcessingBeamBody>>(
                        new BeamEndLabel(array[0].BodyIndex,array[0].End,array[0].Beam), labelBodies));
            }

            foreach (var key in otherVertices.Keys)
            {
                var values = otherVertices.GetValues(key);
                ICollection<IBeam> beams = new Collection<IBeam>();
                var labelBodies = new HashSet<ProcessingBeamBody>();
                foreach (var beamOccBeamBody in values)
                {
                    labelBodies.Add(beamOccBeamBody.Value);
                    beams.Add(beamOccBeamBody.Key);
                }
                var array = CollectionHelper.ToArray(beams);
                // A vertex with a single beam entry gets no intersection label.
                if (array.Length > 1)
                {
                    // sort so that we always generate the same label
                    Array.Sort(array, (a, b) => ReferenceEquals(a, b) ? 0 : a.Moniker.ToString().CompareTo(b.Moniker.ToString()));
                    // There could be multiple colinear beams, so you have to check that vertices are between distinct pairs of beams
                    IBeam beam1 = null;
                    IBeam beam2 = null;
                    // The same beam can appear several times when colinear edges of one beam meet
                    // here; scanning the sorted array for the first beam other than beam1 picks
                    // two distinct beams, and if none differs the vertex stays unlabelled.
                    foreach (var beam in array)
                    {
                        if (beam1 == null)
                            beam1 = beam;
                        else if (!ReferenceEquals(beam, beam1))
                        {
                            beam2 = beam;
                            break;
                        }
                    }
                    if (beam1 != null && beam2 != null)
                        map.Add(key,
                            new KeyValuePair<TopologyLabel, HashSet<ProcessingBeamBody>>(
                                new BeamIntersectionLabel(0,
                                    beam1, beam2), labelBodies));
                }
            }

            // Copies each vertex's label into the result of every body that touched it.
            foreach (var pair in map)
            {
                var vertex = pair.Key;
                var label = pair.Value.Key;
                foreach (var processingBeamBody in pair.Value.Value)
                {
                    result[processingBeamBody].Add(vertex, label);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one matrix per beam, all equal: the parent's transform to master, or identity
        /// when there is no parent or GeneralUtilities.IsMirror reports that transform as a mirror.
        /// </summary>
        private Dictionary<IBeam, Matrix> AppliedTransform
        {
            get
            {
                var position = new Dictionary<IBeam, Matrix>();
                foreach (var beamOcc in _beamOccs)
                {
                    var parentMatrix = _parent != null
                        ? _parent.TransformToMaster
                        : Matrix.Identity;
                    var transformToMaster = _parent == null || GeneralUtilities.IsMirror(parentMatrix)
                        ? Matrix.Identity
                        : parentMatrix;
                    position.Add(beamOcc, transformToMaster);
                }

                return position;
            }
        }

        public Body Body
        {
            get { return _body; }
        }

        public IDictionary<Edge, IBeam> EdgeToBeamOcc
        {
            get { return _edgeToBeamOcc; }
        }

        public Dictionary<IBeam, Tuple<Point, Point>> BeamToEnds
        {
            get { return _beamToEnds; }
        }

        /// <summary>
        /// Undoes the matrix applied to the body in the constructor; the lookup needs
        /// _transformSourceBeam to be set.
        /// </summary>
        public Matrix Transform
        {
            get { return _beamTransforms[_transformSourceBeam].Inverse; }
        }
        public TransferObjects.TransferShareTopologyGroupsInfo ShareTopologyGroupsInfo { get; set; }

        /// <summary>
        /// One end of one beam in one body; End is 0 for the start point and 1 for the end point.
        /// </summary>
        private struct BeamEnd : IComparable<BeamEnd>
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
            // We sort to guarantee the same (currently arbitrary) label gets assigned each time 
            public int CompareTo(BeamEnd other)
            {
                // There shouldn't be two ends from the same beam
                // The logic here won't work if updateStates happen to be equal    
                if (Beam.Master.UpdateState == other.Beam.Master.UpdateState)
                    return 0;
                // Ordering uses the string form of the beam master's UpdateState, so which end
                // supplies a shared label depends on that text, not on End or BodyIndex.
                return Beam.Master.UpdateState.ToString().CompareTo(other.Beam.Master.UpdateState.ToString());
            }
        }
    }
}
