namespace OblaLio.Api.V20
{
    /// <summary>
    /// Public wrapper for a design face (as V19's is written), with the members the V20 callers
    /// use.
    /// </summary>
    public class DesignFace : DocObject
    {
        internal DesignFace(INominalFace subject)
            : base(subject)
        {
        }

        internal static INominalFace Unwrap(string argName, DesignFace wrapper)
        {
            return (INominalFace)DocObject.Unwrap(argName, wrapper);
        }
    }
}
