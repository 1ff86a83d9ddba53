namespace OblaLio.Api.V21
{
    /// <summary>
    /// Base of every V21 document object (DrawingSheet builds on it through DocObject).
    /// </summary>
    public interface IDocObject
    {
    }
}
