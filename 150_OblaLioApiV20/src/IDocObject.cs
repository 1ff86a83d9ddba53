namespace OblaLio.Api.V20
{
    /// <summary>
    /// Base of every V20 document object (Units builds on it through DocObject).
    /// </summary>
    public interface IDocObject
    {
    }
}
