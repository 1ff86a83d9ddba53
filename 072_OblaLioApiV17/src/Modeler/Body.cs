namespace OblaLio.Api.V17.Modeler
{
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
    }
}
