namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A shape whose geometry is space (as V19's).
    /// </summary>
    public interface ISpaceShape : IShape
    {
        new Space Geometry { get; }
    }
}
