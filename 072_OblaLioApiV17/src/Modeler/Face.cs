namespace OblaLio.Api.V17.Modeler
{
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
        public Geometry.SurfaceEvaluation ProjectPoint(Geometry.Point point)
        {
            return Geometry.SurfaceEvaluation.Wrap(((OblaLio.Geometry.IHasSurface)Unwrap("this", this)).ProjectPoint(Geometry.Point.Unwrap("point", point)));
        }

        /// <summary>
        /// Whether the point lies on the face.
        /// </summary>
        public bool ContainsPoint(Geometry.Point point)
        {
            return Unwrap("this", this).ContainsPoint(Geometry.Point.Unwrap("point", point));
        }
    }
}
