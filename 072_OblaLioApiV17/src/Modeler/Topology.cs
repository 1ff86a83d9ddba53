namespace OblaLio.Api.V17.Modeler
{
    /// <summary>
    /// Wrapper of a piece of a modeler body's topology (as V19's): a body, face, edge or other
    /// piece; Wrap picks the wrapper class of the subject's kind, and two wrappers of the same
    /// piece are equal.
    /// </summary>
    public class Topology : Base
    {
        internal Topology(OblaLio.Modeler.ITopology subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static Topology Wrap(OblaLio.Modeler.ITopology subject)
        {
            if (subject == null)
                return null;
            if (subject is OblaLio.Modeler.IBody)
                return new Body((OblaLio.Modeler.IBody)subject);
            if (subject is OblaLio.Modeler.IFace)
                return new Face((OblaLio.Modeler.IFace)subject);
            if (subject is OblaLio.Modeler.IEdge)
                return new Edge((OblaLio.Modeler.IEdge)subject);
            return new Topology(subject);
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static OblaLio.Modeler.ITopology Unwrap(string argName, Topology wrapper)
        {
            return wrapper == null ? null : (OblaLio.Modeler.ITopology)wrapper.RawSubject;
        }
    }
}
