using System;
using System.Collections.Generic;
using OblaLio.Collections;
using Geometry = OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Modeler
{
    [Serializable]
    public class BodyRendering
    {
        /// <summary>
        /// Keys are API wrappers and values are arrays copied from the input lists, so later
        /// changes to those lists do not show here.
        /// </summary>
        private readonly IDictionary<Edge, ICollection<EdgeRendering>> edgeTable;
        private readonly IDictionary<Face, ICollection<FaceRendering>> faceTable;

        internal BodyRendering(Dictionary<OblaLio.Modeler.IEdge, List<EdgeRendering>> edgeTable,
            Dictionary<OblaLio.Modeler.IFace, List<FaceRendering>> faceTable)
        {
            // An empty input shares one empty dictionary instead of allocating a new one.
            if (edgeTable.Count == 0)
                this.edgeTable = EmptyDictionary<Edge, ICollection<EdgeRendering>>.Default;
            else
            {
                var dictionary = new Dictionary<Edge, ICollection<EdgeRendering>>(edgeTable.Count);
                foreach (var kvp in edgeTable)
                    dictionary[Edge.Wrap(kvp.Key)] = kvp.Value.ToArray();
                this.edgeTable = dictionary;
            }

            var faceCount = faceTable.Count;
            if (faceCount == 0)
                this.faceTable = EmptyDictionary<Face, ICollection<FaceRendering>>.Default;
            else
            {
                var dictionary = new Dictionary<Face, ICollection<FaceRendering>>(faceCount);
                foreach (var kvp in faceTable)
                    dictionary[Face.Wrap(kvp.Key)] = kvp.Value.ToArray();
                this.faceTable = dictionary;
            }
        }

        public IDictionary<Edge, ICollection<EdgeRendering>> EdgeRenderings { get { return this.edgeTable; } }

        public IDictionary<Face, ICollection<FaceRendering>> FaceRenderings { get { return this.faceTable; } }
    }

    [Serializable]
    public struct EdgeRendering
    {
        /// <summary>
        /// The interval marks the part of the edge that is hidden or visible.
        /// </summary>
        public EdgeRendering(bool hidden, Geometry.Interval interval)
            : this()
        {
            IsHidden = hidden;
            Interval = interval;
        }

        public bool IsHidden { get; private set; }

        public Geometry.Interval Interval { get; private set; }
    }

    [Serializable]
    public struct FaceRendering
    {
        /// <summary>
        /// The array is kept as passed, not copied.
        /// </summary>
        public FaceRendering(bool hidden, Geometry.ITrimmedCurve segment, Geometry.Point[] polyline)
            : this()
        {
            IsHidden = hidden;
            Segment = segment;
            Polyline = polyline;
        }

        public bool IsHidden { get; private set; }

        public Geometry.ITrimmedCurve Segment { get; private set; }

        public Geometry.Point[] Polyline { get; private set; }
    }
}
