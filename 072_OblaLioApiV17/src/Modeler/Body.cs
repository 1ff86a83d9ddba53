namespace OblaLio.Api.V17.Modeler
{
    using Api = global::OblaLio.Api;
    /// <summary>
    /// Wrapper of a modeler body (as V19's); two wrappers of the same body are equal.
    /// </summary>
    public class Body : Topology
    {
        internal Body(OblaLio.Modeler.IBody subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static Body Wrap(OblaLio.Modeler.IBody subject)
        {
            return (Body)Topology.Wrap(subject);
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static OblaLio.Modeler.IBody Unwrap(string argName, Body wrapper)
        {
            return (OblaLio.Modeler.IBody)Topology.Unwrap(argName, wrapper);
        }

        /// <summary>
        /// The point of the body nearest to the given point.
        /// </summary>
        public Api.V17.Geometry.Point ProjectPoint(Api.V17.Geometry.Point point)
        {
            return RemoteObject.Result<Api.V17.Geometry.Point>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Api.V17.Geometry.Point.Wrap(((OblaLio.Geometry.ISpatial)Unwrap("this", this)).ProjectPoint(Api.V17.Geometry.Point.Unwrap("point", point))));
        }
    }
}
