namespace OblaLio.Api.V14
{
    /// <summary>
    /// Base of every V14 document object: what selection handlers and selection results hold,
    /// pass and return (ICurvePoint builds on it).
    /// </summary>
    public interface IDocObject
    {
    }
}
