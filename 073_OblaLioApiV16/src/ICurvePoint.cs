namespace OblaLio.Api.V16
{
    /// <summary>
    /// A point of a sketch or wire curve (an end point or a point between segments), as the V16
    /// scripting's commands take and return it.
    /// </summary>
    public interface ICurvePoint : IDocObject
    {
    }
}
