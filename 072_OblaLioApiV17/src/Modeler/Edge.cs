namespace OblaLio.Api.V17.Modeler
{
    using Api = global::OblaLio.Api;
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
        public Api.V17.Geometry.CurveEvaluation ProjectPoint(Api.V17.Geometry.Point point)
        {
            return Api.V17.Geometry.CurveEvaluation.Wrap(Unwrap("this", this).ProjectPointToCurve(Api.V17.Geometry.Point.Unwrap("point", point)));
        }

        /// <summary>
        /// Whether the point lies on the edge.
        /// </summary>
        public bool ContainsPoint(Api.V17.Geometry.Point point)
        {
            return Unwrap("this", this).ContainsPoint(Api.V17.Geometry.Point.Unwrap("point", point));
        }

        /// <summary>
        /// The unbounded curve this edge lies on.
        /// </summary>
        public Api.V17.Geometry.Curve Geometry
        {
            get { return RemoteObject.Result<Api.V17.Geometry.Curve>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Api.V17.Geometry.Curve.Wrap(Unwrap("this", this).Curve)); }
        }
    }
}
