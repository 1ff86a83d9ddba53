namespace OblaLio.Api.V20
{
    /// <summary>
    /// Public wrapper for a design body (as V19's is written), with the members the V20 callers
    /// use.
    /// </summary>
    public class DesignBody : DocObject, IDesignBody
    {
        internal DesignBody(INominalBody subject)
            : base(subject)
        {
        }

        /// <summary>Null in gives null out, as when a command made no body.</summary>
        internal static DesignBody Wrap(INominalBody subject)
        {
            return subject == null ? null : new DesignBody(subject);
        }

        internal static INominalBody Unwrap(string argName, DesignBody wrapper)
        {
            return (INominalBody)DocObject.Unwrap(argName, wrapper);
        }
    }
}
