namespace OblaLio.Api.V20
{
    /// <summary>
    /// Unwraps parts through their interface (as V19's is written), with the members the V20
    /// callers use.
    /// </summary>
    internal static class PartGeneral
    {
        internal static OblaLio.IPart Unwrap(string argName, IPart wrapper)
        {
            return (OblaLio.IPart)DocObject.Unwrap(argName, (DocObject)wrapper);
        }
    }
}
