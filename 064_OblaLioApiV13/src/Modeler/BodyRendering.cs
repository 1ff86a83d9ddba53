using System;
using System.Collections.Generic;
using OblaLio.Collections;
using Interval = OblaLio.Api.V13.Geometry.Interval;
using Point = OblaLio.Api.V13.Geometry.Point;
using ITrimmedCurve = OblaLio.Api.V13.Geometry.ITrimmedCurve;

namespace OblaLio.Api.V13.Modeler
{
    /// <summary>
    /// A hidden line rendering of one body (Body.GetHiddenLineImage): for each edge and face, the
    /// pieces of it that were drawn, each flagged visible or hidden.
    /// </summary>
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
            var edges = new Dictionary<Edge, ICollection<EdgeRendering>>(edgeTable.Count);
            foreach (var kvp in edgeTable)
                edges[Edge.Wrap(kvp.Key)] = kvp.Value.ToArray();
            this.edgeTable = edges;

            var faces = new Dictionary<Face, ICollection<FaceRendering>>(faceTable.Count);
            foreach (var kvp in faceTable)
                faces[Face.Wrap(kvp.Key)] = kvp.Value.ToArray();
            this.faceTable = faces;
        }

        public IDictionary<Edge, ICollection<EdgeRendering>> EdgeRenderings { get { return this.edgeTable; } }

        public IDictionary<Face, ICollection<FaceRendering>> FaceRenderings { get { return this.faceTable; } }
    }

    /// <summary>
    /// The piece of an edge (its interval) that is visible or hidden.
    /// </summary>
    [Serializable]
    public struct EdgeRendering
    {
        public EdgeRendering(bool visible, Interval interval)
            : this()
        {
            IsVisible = visible;
            Interval = interval;
        }

        public bool IsVisible { get; private set; }

        public Interval Interval { get; private set; }
    }

    /// <summary>
    /// A piece drawn on a face (its curve segment and polyline), in the master body's coordinates,
    /// visible or hidden.
    /// </summary>
    [Serializable]
    public struct FaceRendering
    {
        /// <summary>
        /// The array is kept as passed, not copied.
        /// </summary>
        public FaceRendering(bool visible, ITrimmedCurve segment, Point[] polyline)
            : this()
        {
            IsVisible = visible;
            Segment = segment;
            Polyline = polyline;
        }

        public bool IsVisible { get; private set; }

        public ITrimmedCurve Segment { get; private set; }

        public Point[] Polyline { get; private set; }
    }
}
