namespace OblaLio
{
    /// <summary>
    /// Represents the base of a constraint solver provider proxy.
    /// </summary>
    public interface IDCMProviderProxyBase
    {
        /// <summary>Gets the document</summary>
        IDocument Document { get; }

        /// <summary>Gets the moniker of the datum</summary>
        IMoniker<IDatum> Datum { get; }
    }
}
