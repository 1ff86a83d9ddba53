namespace OblaLio.Api.V20.Modeler
{
    /// <summary>
    /// The API wrapper of a modeler body (as V19's is written), with the members the V20 callers
    /// use: a body made by the unsupported sweep is handed back in it.
    /// </summary>
    public class Body : Base
    {
        internal Body(OblaLio.Modeler.ISolidBody subject)
            : base(subject)
        {
        }

        /// <summary>Null in gives null out, as when the modeler makes no body.</summary>
        internal static Body Wrap(OblaLio.Modeler.ISolidBody subject)
        {
            return subject == null ? null : new Body(subject);
        }
    }
}
