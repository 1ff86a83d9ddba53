/*
 * Builds one wire body from the curves of a CAD weld and labels its vertices. The constructor
 * gathers the weld's curve groups into one list, makes a wire body for each curve of nonzero
 * length, fuses them into the first such body, and moves the result by the parent's transform to
 * master. It records which curve each resulting edge came from and each curve's end points.
 * GetVertexLabels then reads those maps from several such objects, sorts each vertex into a curve
 * end or an interior meeting point, and gives every body the labels of the vertices it touches.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using SyreNor.TransferObjects;
using SyreNor.Utilities;
using OblaLio.Collections;

namespace SyreNor.Processing
{
    internal class ProcessingCadWeldBody
    {
        private readonly List<ITrimmedCurve> _beamOccs;
        private readonly IPart _parent;
        /// <summary>
        /// Each curve's start and end points, read before the body was transformed, so they are in
        /// the curve's own coordinates.
        /// </summary>
        private readonly Dictionary<ITrimmedCurve, Tuple<Point, Point>> _beamToEnds;
        /// <summary>
        /// Maps edges of the final body to the curve they came from. When a fused edge has several
        /// contributors, the keys are edges of per-curve copies instead.
        /// </summary>
        private readonly Dictionary<Edge, ITrimmedCurve> _edgeToWeldOcc;
        private readonly Body _body;
        private readonly Dictionary<ITrimmedCurve, Matrix> _beamTransforms;
        /// <summary>
        /// The curve whose wire body became _body; its matrix is the one applied to the whole body
        /// and the one Transform inverts.
        /// </summary>
        private readonly ITrimmedCurve _transformSourceBeam;
        private readonly IWeld _cadWeld;

        /// <summary>
        /// Records that a curve's start (End 0) or end (End 1) sits at a vertex, with the index of
        /// the owning object in the list given to GetVertexLabels.
        /// </summary>
        private struct CadBodyEnd:IComparable<CadBodyEnd>
        {
            public readonly ITrimmedCurve Beam;
            public readonly int End;
            public readonly int BodyIndex;
            public CadBodyEnd(ITrimmedCurve beam, int end, int bodyIndex)
            {
                Beam = beam;
                End = end;
                BodyIndex = bodyIndex;
            }

            public int CompareTo(CadBodyEnd other)
            {
                return 0;
            }
        }

        public ProcessingCadWeldBody(AssemblyProcessor processor, IPart parentPart, IWeld weldGeometry)
        {
            _parent = parentPart;
            _cadWeld = weldGeometry;

            _beamOccs = new List<ITrimmedCurve>();
            foreach (var beams in weldGeometry.Geometry)
            {
                _beamOccs.AddRange(beams);
            }

            // AppliedTransform reads _beamOccs and _parent, so it must run after both are set.
            _beamTransforms = new Dictionary<ITrimmedCurve, Matrix>(AppliedTransform);
            _edgeToWeldOcc = new Dictionary<Edge, ITrimmedCurve>();
            _beamToEnds = new Dictionary<ITrimmedCurve, Tuple<Point, Point>>();

            int beamCount = _beamOccs.Count;
            if (beamCount == 1)
            {
                var beam = _beamOccs.GetSingleMember();
                _transformSourceBeam = beam;
                // A curve shorter than 1e-13 gets a warning and no body, so Body stays null while
                // _transformSourceBeam is still set.
                if (Math.Abs(beam.Length) < 0.0000000000001)
                {
                    processor.TransferManager.PlugIn.PostWarningMessage(Properties.Resources.BeamWithNoLengthWarning);
                    return;
                }
                _body = Body.CreateWireBody(beam);
                
                Edge edge = _body.Edges.GetSingleMember();
                _edgeToWeldOcc.Add(edge, _beamOccs.GetSingleMember());
                _beamToEnds.Add(beam, new Tuple<Point, Point>(edge.StartPoint, edge.EndPoint));
                // The end points were read before this transform, so BeamToEnds stays in
                // untransformed coordinates.
                _body.Transform(_beamTransforms[beam]);
            }
            else
            {
                _body = null;
                var otherBodies = new List<Body>(beamCount - 1);
                var bodyEdges = new Dictionary<Edge, ITrimmedCurve>();

                var oldEdgeToNewEdgeList = new Dictionary<Edge, Edge>();

                foreach (var beam in _beamOccs)
                {
                    if (Math.Abs(beam.Length) < 0.0000000000001)
                    {
                        processor.TransferManager.PlugIn.PostWarningMessage(Properties.Resources.BeamWithNoLengthWarning);
                        continue;
                    }
                    var body = Body.CreateWireBody(beam);
                    Edge edge = body.Edges.GetSingleMember();

                    // The keys are pre-fuse edges, which the tracker later reports as
                    // contributors.
                    bodyEdges.Add(edge, beam);
                    _beamToEnds.Add(beam, new Tuple<Point, Point>(edge.StartPoint, edge.EndPoint));

                    if (_body == null)
                    {
                        _body = body;
                        _transformSourceBeam = beam;
                        oldEdgeToNewEdgeList.Add(edge, _body.Edges.GetSingleMember());
                    }
                    else
                    {
                        IDictionary<Face, Face> temp1;
                        IDictionary<Edge, Edge> temp2;
                        // The copy's single edge stands for this curve in _edgeToWeldOcc when a
                        // fused edge has several contributors; the uncopied body is the one passed
                        // to Fuse.
                        var copy = body.Copy(out temp1, out temp2);
                        oldEdgeToNewEdgeList.Add(edge, copy.Edges.GetSingleMember());
                        otherBodies.Add(body);
                    }
                }

                // Every curve had zero length, so there is no body to fuse; Body stays null as in
                // the single-curve case.
                if (_body == null)
                    return;

                Tracker tracker = Tracker.Create();

                try
                {
                    // Fuse merges the other wire bodies into _body, and the tracker records which
                    // original edges each resulting edge came from. If it throws, construction
                    // goes on with _body as it stands.
                    _body.Fuse(otherBodies, false, tracker);
                }
                catch (Exception)
                {
                    // ignored
                }

                // AppliedTransform gives every curve the same matrix, so the first curve's matrix
                // moves the whole fused body.
                _body.Transform(_beamTransforms[_transformSourceBeam]);

                var edgesToRemove = new List<Edge>();
                double max = 0;
                double min = 0;
                foreach (var edge in _body.Edges)
                {
                    double length = edge.Length;
                    // An edge more than a million times shorter than the longest edge seen so far
                    // is skipped and never mapped. For example, max 2.0 and length 1e-7 give 2e7.
                    // The outcome depends on the order of the edges.
                    if((max/length) > Math.Pow(10,6))
                        continue;
                    // Edges shorter than 1e-6 are collected for the check after the loop, but they
                    // are still mapped below.
                    if (length < Math.Pow(10, -6))
                        edgesToRemove.Add(edge);
                    if (length > max)
                        max = length;
                    else if (length < min)
                        min = length;
                    ICollection<Edge> contributors;
                    // Without tracker history, the edge is mapped only if it is itself one of the
                    // pre-fuse edges.
                    if (!tracker.TryGetContributors(edge, out contributors))
                    {
                        if (!bodyEdges.ContainsKey(edge))
                            continue;
                        if (!_edgeToWeldOcc.ContainsKey(edge))
                            _edgeToWeldOcc.Add(edge, bodyEdges[edge]);
                        continue;
                    }
                    // When one edge came from several original edges, the mapping is stored
                    // against each contributor's copied edge, so every curve keeps its entry.
                    if (contributors.Count > 1)
                    {
                        foreach (var contributor in
                            contributors.Where(contributor => !_edgeToWeldOcc.ContainsKey(oldEdgeToNewEdgeList[contributor])))
                        {
                            _edgeToWeldOcc.Add(oldEdgeToNewEdgeList[contributor], bodyEdges[contributor]);
                        }
                    }
                    else
                    {
                        // A single contributor maps the fused edge straight to that contributor's
                        // curve; an existing entry is kept.
                        if (!_edgeToWeldOcc.ContainsKey(edge))
                            _edgeToWeldOcc.Add(edge, bodyEdges[contributors.First()]);
                    }
                }

                // Each collected short edge that is under a millionth of the longest edge loses
                // its mapping. For example, max 1.0 and length 5e-7 give 2e6, so that edge is
                // removed.
                if (max / min > Math.Pow(10, 6))
                {
                    foreach (var edge in edgesToRemove)
                    {
                        if (max/edge.Length > Math.Pow(10, 6))
                            _edgeToWeldOcc.Remove(edge);
                    }
                }
            }
        }

        public IPart GetParent()
        {
            return _parent;
        }

        /// <summary>
        /// Gets vertices that correspond to cad weld body ends
        /// </summary>
        /// <param name="weldBodies">Cad weld bodies.</param>
        /// <param name="tracker"> Modeler tracker object.</param>
        /// <returns>Dictionary relating cad weld bodies to a dictionaries between CAD vertices and Topology Labels</returns>
        public static IDictionary<ProcessingCadWeldBody, IDictionary<Vertex, TopologyLabel>> GetVertexLabels(
            IList<ProcessingCadWeldBody> weldBodies, Tracker tracker = null)
        {
            // Every input object gets an entry, even if none of its vertices ends up labelled.
            var bodyToLabels = new Dictionary<ProcessingCadWeldBody, IDictionary<Vertex, TopologyLabel>>();

            // A vertex can gather several entries across all bodies, one for each curve end or
            // curve that reaches it.
            var bodyEndVertices = new MultiValueDictionary<Vertex, KeyValuePair<CadBodyEnd, ProcessingCadWeldBody>>();
            var bodyIntersectionPoints = new MultiValueDictionary<Vertex, KeyValuePair<ITrimmedCurve, ProcessingCadWeldBody>>();

            for (var bodyIndex = 0; bodyIndex < weldBodies.Count; bodyIndex++)
            {
                ProcessingCadWeldBody bod = weldBodies[bodyIndex];

                bodyToLabels.Add(bod, new Dictionary<Vertex, TopologyLabel>());
                foreach (KeyValuePair<Edge, ITrimmedCurve> pair in bod.EdgeToWeldOcc)
                {
                    Edge edge = pair.Key;
                    ITrimmedCurve beamOcc = pair.Value;
                    Tuple<Point, Point> beamEnds = bod.BeamToEnds[beamOcc];
                    ICollection<Edge> survivors;
                    // If a tracker holds survivors for this edge, the vertices of those later
                    // edges are examined instead of the edge's own.
                    IEnumerable<Edge> firstModificationWalk = tracker != null && tracker.TryGetSurvivors(edge, out survivors) ? survivors : Walk.Over(edge);
                    foreach (var modificationWalk in firstModificationWalk)
                    {
                        foreach (var vert in Walk.Over(modificationWalk.StartVertex, modificationWalk.EndVertex))
                        {
                            if (vert == null)
                                continue;
                            // Transform is the inverse of the applied matrix, so its inverse maps
                            // the stored untransformed end points into body coordinates, where
                            // they are compared with vertex positions.
                            Matrix transform = bod.Transform.Inverse;
                            Point pos = vert.Position;
                            Point intPt1 = transform * beamEnds.Item1;
                            Point intPt2 = transform * beamEnds.Item2;
                            if (pos == intPt1)
                            {
                                bodyEndVertices.Add(vert,
                                    new KeyValuePair<CadBodyEnd, ProcessingCadWeldBody>(
                                        new CadBodyEnd(beamOcc, 0, bodyIndex), bod));
                            }
                            else if (pos == intPt2)
                            {
                                bodyEndVertices.Add(vert,
                                    new KeyValuePair<CadBodyEnd, ProcessingCadWeldBody>(
                                        new CadBodyEnd(beamOcc, 1, bodyIndex), bod));
                            }
                            else
                            {
                                bodyIntersectionPoints.Add(vert,
                                    new KeyValuePair<ITrimmedCurve, ProcessingCadWeldBody>(beamOcc, bod));
                            }
                        }
                    }
                }
            }
            // A vertex that is an end of any curve is labelled only as an end, even if it also
            // lies inside another curve.
            foreach (Vertex vert in bodyEndVertices.Keys)
            {
                bodyIntersectionPoints.RemoveKey(vert);
            }

            var vertexToLabel = new Dictionary<Vertex, KeyValuePair<TopologyLabel, HashSet<ProcessingCadWeldBody>>>();
            foreach (Vertex vert in bodyEndVertices.Keys)
            {
                ICollection<KeyValuePair<CadBodyEnd, ProcessingCadWeldBody>> endAssociations =
                    bodyEndVertices.GetValues(vert);
                ICollection<CadBodyEnd> ends = new Collection<CadBodyEnd>();
                HashSet<ProcessingCadWeldBody> associatedBodies = new HashSet<ProcessingCadWeldBody>();
                foreach (var end in endAssociations)
                {
                    associatedBodies.Add(end.Value);
                    ends.Add(end.Key);
                }
                CadBodyEnd[] endsArr = ends.ToArray();
                // The label takes its body index, end and curve from the first element after the
                // sort.
                Array.Sort(endsArr);
                vertexToLabel.Add(vert, new KeyValuePair<TopologyLabel, HashSet<ProcessingCadWeldBody>>(new CadBodyEndLabel(endsArr[0].BodyIndex,
                    endsArr[0].End, endsArr[0].Beam), associatedBodies));
            }
            foreach (var intPnt in bodyIntersectionPoints.Keys)
            {
                ICollection<KeyValuePair<ITrimmedCurve, ProcessingCadWeldBody>> intPntAssociations =
                    bodyIntersectionPoints.GetValues(intPnt);
                ICollection<ITrimmedCurve> beams = new Collection<ITrimmedCurve>();
                HashSet<ProcessingCadWeldBody> associatedBodies = new HashSet<ProcessingCadWeldBody>();
                foreach (var beam in intPntAssociations)
                {
                    associatedBodies.Add(beam.Value);
                    beams.Add(beam.Key);
                }
                ITrimmedCurve[] beamArr = beams.ToArray();
                // An intersection label needs two distinct curves. A vertex seen from only one
                // curve, or only repeatedly from the same curve, gets no label.
                if (beamArr.Length != 1)
                {
                    ITrimmedCurve itrimmedCurve1 = null;
                    ITrimmedCurve itrimmedCurve2 = null;
                    foreach (ITrimmedCurve beam in beamArr)
                    {
                        if(itrimmedCurve1 == null)
                            itrimmedCurve1 = beam;
                        else if (beam != itrimmedCurve1)
                        {
                            itrimmedCurve2 = beam;
                            break;
                        }
                    }

                    if (itrimmedCurve1 != null && itrimmedCurve2 != null)
                    {
                        // The intersection index is always 0 here.
                        vertexToLabel.Add(intPnt, new KeyValuePair<TopologyLabel, HashSet<ProcessingCadWeldBody>>(new CadBodyIntersectionLabel(
                            0, itrimmedCurve1, itrimmedCurve2), associatedBodies));
                    }
                }
            }
            foreach (KeyValuePair<Vertex, KeyValuePair<TopologyLabel, HashSet<ProcessingCadWeldBody>>> pair in
                vertexToLabel)
            {
                Vertex vert = pair.Key;
                TopologyLabel label = pair.Value.Key;

                // Each body that reached the vertex gets the same label object. Vertex keys are
                // unique in vertexToLabel, so no body receives a vertex twice.
                foreach (var body in pair.Value.Value)
                {
                    bodyToLabels[body].Add(vert, label);
                }
            }

            return bodyToLabels;
        }

        /// <summary>
        /// Gives every curve the same matrix: the identity when there is no parent or
        /// GeneralUtilities.IsMirror reports its transform to master as a mirror, and otherwise
        /// that transform. A new dictionary is built on each read.
        /// </summary>
        private Dictionary<ITrimmedCurve, Matrix> AppliedTransform
        {
            get
            {
                var transform = new Dictionary<ITrimmedCurve, Matrix>();
                foreach (var occ in _beamOccs)
                {
                    Matrix m = (_parent == null || GeneralUtilities.IsMirror(_parent.TransformToMaster)) ? Matrix.Identity : _parent.TransformToMaster;
                    transform.Add(occ, m);
                }
                return transform;
            }
        }

        public Body Body
        {
            get { return _body; }
        }

        public IDictionary<Edge, ITrimmedCurve> EdgeToWeldOcc
        {
            get { return _edgeToWeldOcc; }
        }

        public Dictionary<ITrimmedCurve, Tuple<Point, Point>> BeamToEnds
        {
            get { return _beamToEnds; }
        }

        public Matrix Transform
        {
            // The inverse of the matrix applied to Body, which maps body coordinates back to the
            // curves' own.
            get { return _beamTransforms[_transformSourceBeam].Inverse; }
        }

        public IWeld CadWeld
        {
            get { return _cadWeld; }
        }

        public TransferShareTopologyGroupsInfo ShareTopologyGroupsInfo { get; set; }
    }
}
