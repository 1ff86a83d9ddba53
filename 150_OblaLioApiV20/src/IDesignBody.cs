namespace OblaLio.Api.V20
{
    /// <summary>
    /// A design body, master or occurrence (as V19's is written), with what the V20 callers use.
    /// </summary>
    public interface IDesignBody : IDocObject
    {
    }
}
