namespace OblaLio.Api.V16.Modeler
{
    /// <summary>
    /// Wrapper of a face of a modeler body (as V17's), with the members the V16 scripting calls:
    /// the surface it lies on, its parameter box, and points projected onto it.
    /// </summary>
    public class Face
    {
        readonly OblaLio.Modeler.IFace subject;

        internal Face(OblaLio.Modeler.IFace subject)
        {
            this.subject = subject;
        }

        /// <summary>Null gives null.</summary>
        internal static Face Wrap(OblaLio.Modeler.IFace subject)
        {
            return subject == null ? null : new Face(subject);
        }

        /// <summary>Null gives null.</summary>
        internal static OblaLio.Modeler.IFace Unwrap(string argName, Face wrapper)
        {
            return wrapper == null ? null : wrapper.subject;
        }

        /// <summary>
        /// The evaluation of the face's surface at the point of it nearest to the given point.
        /// </summary>
        public V16.Geometry.SurfaceEvaluation ProjectPoint(V16.Geometry.Point point)
        {
            return V16.Geometry.SurfaceEvaluation.Wrap(((OblaLio.Geometry.IHasSurface)subject).ProjectPoint(V16.Geometry.Point.Unwrap("point", point)));
        }

        /// <summary>
        /// Whether the point lies on the face.
        /// </summary>
        public bool ContainsPoint(V16.Geometry.Point point)
        {
            return subject.ContainsPoint(V16.Geometry.Point.Unwrap("point", point));
        }

        /// <summary>
        /// The unbounded surface this face lies on.
        /// </summary>
        public Geometry.Surface Geometry
        {
            get { return V16.Geometry.Surface.Wrap(subject.Surface); }
        }

        /// <summary>
        /// The box of the face's parameters.
        /// </summary>
        public Geometry.BoxUV BoxUV
        {
            get { return V16.Geometry.BoxUV.Wrap(subject.BoxUV); }
        }
    }
}
