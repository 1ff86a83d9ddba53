namespace OblaLio.Api.V17.Modeler
{
    /// <summary>
    /// Wrapper of an edge of a modeler body (as V19's); two wrappers of the same edge are equal.
    /// </summary>
    public class Edge : Topology
    {
        internal Edge(OblaLio.Modeler.IEdge subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static Edge Wrap(OblaLio.Modeler.IEdge subject)
        {
            return (Edge)Topology.Wrap(subject);
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static OblaLio.Modeler.IEdge Unwrap(string argName, Edge wrapper)
        {
            return (OblaLio.Modeler.IEdge)Topology.Unwrap(argName, wrapper);
        }

        /// <summary>
        /// The evaluation of the edge's curve at the point of it nearest to the given point.
        /// </summary>
        public Geometry.CurveEvaluation ProjectPoint(Geometry.Point point)
        {
            return Geometry.CurveEvaluation.Wrap(Unwrap("this", this).ProjectPointToCurve(Geometry.Point.Unwrap("point", point)));
        }

        /// <summary>
        /// Whether the point lies on the edge.
        /// </summary>
        public bool ContainsPoint(Geometry.Point point)
        {
            return Unwrap("this", this).ContainsPoint(Geometry.Point.Unwrap("point", point));
        }
    }
}
