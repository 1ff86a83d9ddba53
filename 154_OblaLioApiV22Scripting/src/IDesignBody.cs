namespace OblaLio.Api.V22
{
    /// <summary>
    /// A design body or an occurrence of one, as V23's IDesignBody.
    /// </summary>
    public interface IDesignBody : IDocObject
    {
    }
}
