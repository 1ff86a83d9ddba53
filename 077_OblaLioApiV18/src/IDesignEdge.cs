namespace OblaLio.Api.V18
{
    /// <summary>
    /// An edge of a design body, as the V18 scripting's chamfer stops and edge queries hold and
    /// return it.
    /// </summary>
    public interface IDesignEdge : IDocObject
    {
    }
}
