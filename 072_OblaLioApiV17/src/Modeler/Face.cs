namespace OblaLio.Api.V17.Modeler
{
    using Api = global::OblaLio.Api;
    /// <summary>
    /// Wrapper of a face of a modeler body (as V19's); two wrappers of the same face are equal.
    /// </summary>
    public class Face : Topology
    {
        internal Face(OblaLio.Modeler.IFace subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static Face Wrap(OblaLio.Modeler.IFace subject)
        {
            return (Face)Topology.Wrap(subject);
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static OblaLio.Modeler.IFace Unwrap(string argName, Face wrapper)
        {
            return (OblaLio.Modeler.IFace)Topology.Unwrap(argName, wrapper);
        }

        /// <summary>
        /// The evaluation of the face's surface at the point of it nearest to the given point.
        /// </summary>
        public Api.V17.Geometry.SurfaceEvaluation ProjectPoint(Api.V17.Geometry.Point point)
        {
            return Api.V17.Geometry.SurfaceEvaluation.Wrap(((OblaLio.Geometry.IHasSurface)Unwrap("this", this)).ProjectPoint(Api.V17.Geometry.Point.Unwrap("point", point)));
        }

        /// <summary>
        /// Whether the point lies on the face.
        /// </summary>
        public bool ContainsPoint(Api.V17.Geometry.Point point)
        {
            return Unwrap("this", this).ContainsPoint(Api.V17.Geometry.Point.Unwrap("point", point));
        }

        /// <summary>
        /// The unbounded surface this face lies on.
        /// </summary>
        public Api.V17.Geometry.Surface Geometry
        {
            get { return RemoteObject.Result<Api.V17.Geometry.Surface>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Api.V17.Geometry.Surface.Wrap(Unwrap("this", this).Surface)); }
        }
    }
}
