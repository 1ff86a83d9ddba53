namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// An object placed at a point (as V19's).
    /// </summary>
    public interface IHasPosition
    {
        Point Position { get; }
    }
}
