/*
 * Holds the rendering pieces computed for each edge and face of a body. The constructor converts
 * the internal edge and face keys to API wrappers and copies each list into an array, so the two
 * exposed tables are snapshots of the input. EdgeRendering and FaceRendering are immutable value
 * types. Each carries a hidden flag plus either an edge interval or a face segment and polyline.
 */
using OblaLio.Api.V17.Geometry;
using System;
using OblaLio.Modeler;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V17.Modeler
{
    [Serializable]
    public class BodyRendering
    {
        private readonly IDictionary<Edge, ICollection<EdgeRendering>> edgeTable;
        private readonly IDictionary<Face, ICollection<FaceRendering>> faceTable;

        internal BodyRendering(Dictionary<IEdge, List<EdgeRendering>> edgeTable,
            Dictionary<IFace, List<FaceRendering>> faceTable)
        {
            int count;
            // An empty input shares EmptyDictionary.Default instead of allocating a new table.
            if (edgeTable.Count == 0)
                this.edgeTable = EmptyDictionary<Edge, ICollection<EdgeRendering>>.Default;
            else
            {
                var table = new Dictionary<Edge, ICollection<EdgeRendering>>(edgeTable.Count);
                foreach (KeyValuePair<IEdge, List<EdgeRendering>> pair in edgeTable)
                    table[Edge.Wrap(pair.Key)] = pair.Value.ToArray();
                this.edgeTable = table;
            }
            count = faceTable.Count;
            if (count == 0)
                this.faceTable = EmptyDictionary<Face, ICollection<FaceRendering>>.Default;
            else
            {
                var table = new Dictionary<Face, ICollection<FaceRendering>>(count);
                // Faces are converted the same way as edges, keyed by Face.Wrap.
                foreach (KeyValuePair<IFace, List<FaceRendering>> pair in faceTable)
                    table[Face.Wrap(pair.Key)] = pair.Value.ToArray();
                this.faceTable = table;
            }
        }

        public IDictionary<Edge, ICollection<EdgeRendering>> EdgeRenderings
        {
            get { return edgeTable; }
        }

        public IDictionary<Face, ICollection<FaceRendering>> FaceRenderings
        {
            get { return faceTable; }
        }
    }

    [Serializable]
    public struct EdgeRendering
    {
        public EdgeRendering(bool hidden, Interval interval)
            : this()
        {
            IsHidden = hidden;
            Interval = interval;
        }

        public bool IsHidden { get; private set; }
        public Interval Interval { get; private set; }
    }

    [Serializable]
    public struct FaceRendering
    {
        public FaceRendering(bool hidden, ITrimmedCurve segment, Point[] polyline)
            : this()
        {
            IsHidden = hidden;
            Segment = segment;
            Polyline = polyline;
        }

        public bool IsHidden { get; private set; }
        public ITrimmedCurve Segment { get; private set; }
        public Point[] Polyline { get; private set; }
    }
}
