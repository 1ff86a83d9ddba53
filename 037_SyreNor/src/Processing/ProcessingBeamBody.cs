/*
 * Builds one combined wire body for a group of beams in a part, records which edge came from which
 * beam, and then labels vertices across several such bodies. The constructor turns each beam shape
 * that has length into a wire body and fuses the later ones into the first. It then moves the
 * result by the part's transform to master and fills the edge-to-beam and beam-to-end-point maps.
 * GetVertexLabels reads those maps and can follow edges through a later operation's tracker. It
 * gives each vertex either a beam-end label or a two-beam intersection label. The stored end
 * points stay in the unmoved frame, so the matching maps them through the same transform first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using SyreNor.Properties;
using SyreNor.Utilities;
using BeamIntersectionKey = System.Tuple<OblaLio.Api.V23.IBeam, OblaLio.Api.V23.IBeam>;
using OblaLio.Api.V23;
using OblaLio.Collections;
using SyreNor.TransferObjects;

namespace SyreNor.Processing
{
    /// <summary>
    /// Combined body object from BeamBody that represents fused bodies. The Body is only meant to represent
    /// the overall topology, not any actual Beam Occurences as they are fused together.
    /// </summary>
    class ProcessingBeamBody
    {
        public TransferShareTopologyGroupsInfo ShareTopologyGroupsInfo { get; set; }

        public ProcessingBeamBody(AssemblyProcessor processor, IPart parentPart, ICollection<IBeam> beamBodies)
        {
            // _beamOccs and _parent must be assigned before _beamTransforms, because the
            // AppliedTransform getter reads both of them.
            _parent = parentPart;
            _beamOccs = new List<IBeam>(beamBodies.ToList());
            // Every beam gets the same matrix here, so the transform looked up later for
            // _transformSourceBeam stands for the whole body.
            _beamTransforms = new Dictionary<IBeam, Matrix>(AppliedTransform);
            _edgeToBeamOcc = new Dictionary<Edge, IBeam>();
            _beamToEnds = new Dictionary<IBeam, Tuple<Point, Point>>();

            int count = _beamOccs.Count;
            if(count == 1)
            {
                var beamBody = _beamOccs.GetSingleMember();
                // It is set before the length check, so Transform still works when the single beam
                // is rejected and _body stays null.
                _transformSourceBeam = beamBody;

                // A beam whose absolute length is under 1e-13 only raises a warning; here that
                // leaves _body null and both maps empty.
                if (Math.Abs(beamBody.Shape.Length) < 1e-13)
                {
                    processor.TransferManager.PlugIn.PostWarningMessage(Resources.BeamWithNoLengthWarning);
                    return;
                }

                _body = Body.CreateWireBody(beamBody.Shape);
                var singleEdge = _body.Edges.GetSingleMember();
                _edgeToBeamOcc.Add(singleEdge, _beamOccs.GetSingleMember());

                // The end points are taken before the transform two lines below, so they stay in
                // the unmoved frame; GetVertexLabels maps them forward before comparing.
                _beamToEnds.Add(beamBody, new Tuple<Point, Point>(singleEdge.StartPoint, singleEdge.EndPoint));

                _body.Transform(_beamTransforms[beamBody]);
            }
            else
            {
                _body = null;
                // The first beam with length becomes the base body and every later one is fused
                // into it, which is why the capacity is count - 1. If every beam has zero length,
                // _body stays null and the constructor returns before fusing.
                var bodyToAdd = new List<Body>(count - 1);
                var singleEdgeToOcc = new Dictionary<Edge, IBeam>();
                var oldEdgeToNewEdgeList = new Dictionary<Edge, Edge>();

                foreach (var beamOcc in _beamOccs)
                {

                    if (Math.Abs(beamOcc.Shape.Length) < 1e-13)
                    {
                        processor.TransferManager.PlugIn.PostWarningMessage(Resources.BeamWithNoLengthWarning);
                        continue;
                    }

                    var beamBody = Body.CreateWireBody(beamOcc.Shape);
                    var singleEdge = beamBody.Edges.GetSingleMember();
                    // Fuse contributors are looked up in this map, so it is keyed by each beam's
                    // own wire edge.
                    singleEdgeToOcc.Add(singleEdge, beamOcc);
                    _beamToEnds.Add(beamOcc, new Tuple<Point, Point>(singleEdge.StartPoint, singleEdge.EndPoint));

                    if(_body == null)
                    {
                        // The first beam that has length becomes the base body and the transform
                        // source, and its edge maps to itself in oldEdgeToNewEdgeList.
                        _body = beamBody;
                        _transformSourceBeam = beamOcc;
                        oldEdgeToNewEdgeList.Add(singleEdge, _body.Edges.GetSingleMember());
                    }
                    else
                    {
                        // Each later beam maps its own edge to the single edge of the body
                        // returned by Copy, and its wire body is queued for fusing.
                        var newEdgeMap = beamBody.Copy(out var temp, out var newEdgeToOldEdge);
                        oldEdgeToNewEdgeList.Add(singleEdge, newEdgeMap.Edges.GetSingleMember());
                        bodyToAdd.Add(beamBody);
                    }
                }

                if (_body == null)
                    return;

                // The tracker lets the edge loop below find which input edges each edge of the
                // fused body came from.
                var fuseTracker = Tracker.Create();
                try
                {
                    // A failed fuse is swallowed, so the steps below run on whatever _body holds
                    // afterwards.
                    _body.Fuse(bodyToAdd, false, fuseTracker);
                }
                catch (Exception)
                {
                    // Could not fuse body
                }

                // It is applied after fusing, so all edges of the fused body move together by the
                // part's transform.
                _body.Transform(_beamTransforms[_transformSourceBeam]);

                var edgesToRemove = new List<Edge>();

                double max = 0;
                double min = 0;

                foreach (var edge in _body.Edges)
                {
                    var edgeLength = edge.Length;
                    // An edge more than a million times shorter than the longest edge seen so far
                    // is skipped and gets no beam. For example, with max 2.0 an edge of 1e-7 gives
                    // a ratio of 2e7. Edges met before the long one pass this test.
                    if (max / edgeLength > Math.Pow(10, 6))
                        continue;

                    // Edges under 1e-6 are still mapped but are collected for the removal pass
                    // after the loop.
                    if (edgeLength < Math.Pow(10, -6))
                    {
                        edgesToRemove.Add(edge);
                    }

                    if (edgeLength > max)
                    {
                        max = edgeLength;
                    }
                    else if (edgeLength < min)
                    {
                        min = edgeLength;
                    }

                    // When several input edges merged into this edge, each contributor's entry
                    // from oldEdgeToNewEdgeList is linked to its own beam and the fused edge
                    // itself is not added. With one contributor, the fused edge is linked to that
                    // contributor's beam. The ContainsKey checks keep Dictionary.Add from throwing
                    // when an edge is met a second time.
                    if (fuseTracker.TryGetContributors(edge, out var contributorEdges))
                    {
                        if (contributorEdges.Count > 1)
                        {
                            foreach (var contributor in contributorEdges.Where(contributor =>
                                !_edgeToBeamOcc.ContainsKey(oldEdgeToNewEdgeList[contributor])))
                            {
                                _edgeToBeamOcc.Add(oldEdgeToNewEdgeList[contributor], singleEdgeToOcc[contributor]);
                            }
                        }
                        else
                        {
                            if (!_edgeToBeamOcc.ContainsKey(edge))
                                _edgeToBeamOcc.Add(edge, singleEdgeToOcc[contributorEdges.First()]);
                        }

                    }
                    else if (singleEdgeToOcc.ContainsKey(edge) && !_edgeToBeamOcc.ContainsKey(edge))
                    {
                        // An edge the tracker knows nothing about is mapped only if it is still
                        // one of the beams' own wire edges.
                        _edgeToBeamOcc.Add(edge, singleEdgeToOcc[edge]);
                    }

                }
                // Only when the max/min ratio passes this test does the pass drop from the map
                // those short edges that are over a million times below the longest edge.
                if (max / min > Math.Pow(10, 6))
                {
                    foreach (var edge in edgesToRemove)
                    {
                        if (max / edge.Length > Math.Pow(10, 6))
                            _edgeToBeamOcc.Remove(edge);
                    }
                }
            }
        }

        public IPart GetParent()
        {
            return _parent;
        }

        /// <summary>
        /// Returns one vertex-to-label dictionary per input body; a body listed twice makes the
        /// first Dictionary.Add throw. A vertex that is a beam end in any body gets a beam-end
        /// label. Other vertices get an intersection label only when at least two distinct beams
        /// pass through them. Each label is shared by every body that reported its vertex.
        /// </summary>
        public static IDictionary<ProcessingBeamBody, IDictionary<Vertex, TopologyLabel>> GetVertexLabels(
            IList<ProcessingBeamBody> beamBodies, Tracker tracker = null)
        {
            var bodyToTopologyLabelDictionary = new Dictionary<ProcessingBeamBody, IDictionary<Vertex, TopologyLabel>>();
            var beamEndVert = new MultiValueDictionary<Vertex, KeyValuePair<BeamEnd, ProcessingBeamBody>>();
            var otherVert = new MultiValueDictionary<Vertex, KeyValuePair<IBeam, ProcessingBeamBody>>();

            for (var b1 = 0; b1 < beamBodies.Count; b1++)
            {
                var currentBeamBody = beamBodies[b1];
                bodyToTopologyLabelDictionary.Add(currentBeamBody, new Dictionary<Vertex, TopologyLabel>());
                foreach (var kvp in currentBeamBody.EdgeToBeamOcc)
                {
                    var edge = kvp.Key;
                    var beam = kvp.Value;
                    var ends = currentBeamBody.BeamToEnds[beam];
                    ICollection<Edge> survivors = null;
                    // If a tracker is given and it has survivors for this edge, the vertices are
                    // read from the edges that replaced it; otherwise they are read from the edge
                    // itself.
                    var survivingEdges =
                        tracker != null && tracker.TryGetSurvivors(edge, out survivors) ? survivors : Walk.Over(edge);
                    foreach (var survivingEdge in survivingEdges)
                    {
                        foreach (var vertex in Walk.Over(survivingEdge.StartVertex, survivingEdge.EndVertex))
                        {
                            if (vertex == null) continue;

                            // Transform is the inverse of the applied matrix, so its Inverse is
                            // that matrix again; it moves the stored, unmoved end points into the
                            // frame of the vertex positions. Matching uses exact point equality,
                            // with end 0 for the start and 1 for the end.
                            var inverseTransform = currentBeamBody.Transform.Inverse;
                            var pos = vertex.Position;
                            var e1 = inverseTransform * ends.Item1;
                            var e2 = inverseTransform * ends.Item2;
                            if (pos == e1)
                            {
                                beamEndVert.Add(vertex, new KeyValuePair<BeamEnd, ProcessingBeamBody>(
                                    new BeamEnd(beam, 0, b1),
                                    currentBeamBody));
                            }
                            else if (pos == e2)
                            {
                                beamEndVert.Add(vertex, new KeyValuePair<BeamEnd, ProcessingBeamBody>(
                                    new BeamEnd(beam, 1, b1),
                                    currentBeamBody));
                            }
                            else
                            {
                                otherVert.Add(vertex, new KeyValuePair<IBeam, ProcessingBeamBody>(beam, currentBeamBody));
                            }
                        }
                    }
                }
            }

            // A vertex that is a beam end anywhere is dropped from the intersection candidates.
            // This keeps the two key sets disjoint, so no vertex is labelled twice.
            foreach (var vert in beamEndVert.Keys)
            {
                otherVert.RemoveKey(vert);
            }

            var vertToLabelForBody =
                new Dictionary<Vertex, KeyValuePair<TopologyLabel, HashSet<ProcessingBeamBody>>>();

            foreach (var vert in beamEndVert.Keys)
            {
                var values = beamEndVert.GetValues(vert);
                ICollection<BeamEnd> beamEnds = new Collection<BeamEnd>();
                var labelBodies = new HashSet<ProcessingBeamBody>();
                foreach (var kvp in values)
                {
                    labelBodies.Add(kvp.Value);
                    beamEnds.Add(kvp.Key);
                }

                var beamEndsArray = beamEnds.ToArray();
                // BeamEnd ordering is fixed, so when several ends share a vertex the one chosen
                // does not depend on the order they were found in.
                Array.Sort(beamEndsArray);
                // The label takes the body index, end and beam of the first end in sorted order,
                // while every body that saw the vertex stays attached to it.
                vertToLabelForBody.Add(vert,
                    new KeyValuePair<TopologyLabel, HashSet<ProcessingBeamBody>>(
                        new BeamEndLabel(beamEndsArray[0].BodyIndex, beamEndsArray[0].End, beamEndsArray[0].Beam),
                        labelBodies));
            }

            foreach (var vert in otherVert.Keys)
            {
                var values = otherVert.GetValues(vert);
                ICollection<IBeam> beams = new Collection<IBeam>();
                var labelBodies = new HashSet<ProcessingBeamBody>();
                foreach (var kvp in values)
                {
                    labelBodies.Add(kvp.Value);
                    beams.Add(kvp.Key);
                }

                var beamsArray = beams.ToArray();

                // A single entry means only one beam touches the vertex, so it is not an
                // intersection.
                if (beamsArray.Length == 1)
                {
                    continue;
                }

                // Sorting by moniker text puts repeats of one beam side by side and makes the
                // chosen pair independent of the order of discovery.
                Array.Sort(beamsArray, delegate (IBeam a, IBeam b)
                {
                    if (a == b)
                        return 0;
                    return a.Moniker.ToString().CompareTo(b.Moniker.ToString());
                });

                IBeam lastBodyAdded = null;
                IBeam currentBodyAdded = null;
                // This finds the first two distinct beams in sorted order. For example, beams
                // sorting as A, A, B, C give the pair (A, B). If every entry is A, there is no
                // second beam and the check below skips the vertex.
                foreach (var beam in beamsArray)
                {
                    if (lastBodyAdded == null)
                    {
                        lastBodyAdded = beam;
                        continue;
                    }

                    if (beam == lastBodyAdded) 
                        continue;

                    currentBodyAdded = beam;
                    break;
                }

                if (lastBodyAdded is null || currentBodyAdded is null)
                    continue;

                // The intersection index here is always 0, and the two beams are passed in moniker
                // order.
                vertToLabelForBody.Add(vert,
                    new KeyValuePair<TopologyLabel, HashSet<ProcessingBeamBody>>(
                        new BeamIntersectionLabel(0, lastBodyAdded, currentBodyAdded),
                        labelBodies));
            }

            // Each label is added to every body in its set; since each vertex occurs once in
            // vertToLabelForBody, no body receives the same vertex twice.
            foreach (var entry in vertToLabelForBody)
            {
                var vert = entry.Key;
                var crossTypeTopologyLabel = entry.Value.Key;
                var relevantBodies = entry.Value.Value;
                foreach (var beamBody in relevantBodies)
                {
                    bodyToTopologyLabelDictionary[beamBody].Add(vert, crossTypeTopologyLabel);
                }
            }

            return bodyToTopologyLabelDictionary;
        }

        private readonly List<IBeam> _beamOccs;
        private readonly IPart _parent;
        private readonly Dictionary<IBeam, Tuple<Point, Point>> _beamToEnds;
        private readonly Dictionary<Edge, IBeam> _edgeToBeamOcc;
        private readonly Body _body;
        private readonly Dictionary<IBeam, Matrix> _beamTransforms;
        private readonly IBeam _transformSourceBeam;

        /// <summary>
        /// The identity is used when there is no parent or when GeneralUtilities.IsMirror reports
        /// its transform to master as a mirror; otherwise that transform is used. The value depends
        /// only on the parent, so every beam gets the same matrix.
        /// </summary>
        private Dictionary<IBeam, Matrix> AppliedTransform
        {
            get
            {
                var appliedTransformDictionary = new Dictionary<IBeam, Matrix>();
                foreach (var beam in _beamOccs)
                {
                    var parentTransform = (_parent == null || GeneralUtilities.IsMirror(_parent.TransformToMaster))
                        ? Matrix.Identity
                        : _parent.TransformToMaster;
                    appliedTransformDictionary.Add(beam, parentTransform);
                }

                return appliedTransformDictionary;
            }
        }
        public Body Body => _body;
        public IDictionary<Edge, IBeam> EdgeToBeamOcc => _edgeToBeamOcc;
        public Dictionary<IBeam, Tuple<Point, Point>> BeamToEnds => _beamToEnds;
        /// <summary>
        /// This is the inverse of the applied matrix, looked up through _transformSourceBeam. The
        /// single-beam path sets that beam before its length check, and the multi-beam path sets it
        /// on the first beam that has length.
        /// </summary>
        public Matrix Transform => _beamTransforms[_transformSourceBeam].Inverse;

        /// <summary>
        /// Records a beam end found at a vertex: End is 0 for the shape's start point and 1 for its
        /// end point. BodyIndex is the body's position in the list passed to GetVertexLabels.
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

            public int CompareTo(BeamEnd other)
            {
                // The state names are compared as text; ends whose masters have equal UpdateState
                // are ordered by beam moniker, then end, then body index, so Array.Sort gives the
                // same order whatever order they were found in.
                if (Beam.Master.UpdateState != other.Beam.Master.UpdateState)
                    return Beam.Master.UpdateState.ToString().CompareTo(other.Beam.Master.UpdateState.ToString());

                // ReferenceEquals skips building the moniker strings when both ends belong to the
                // same beam.
                int byMoniker = ReferenceEquals(Beam, other.Beam) ? 0 : Beam.Moniker.ToString().CompareTo(other.Beam.Moniker.ToString());
                if (byMoniker != 0)
                    return byMoniker;

                int byEnd = End.CompareTo(other.End);
                return byEnd != 0 ? byEnd : BodyIndex.CompareTo(other.BodyIndex);
            }
        }
    }
}
