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
    }
}
