namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A bounded region of space, a solid or a closed mesh: its volume, surface area and how it
    /// meets another (as V19's).
    /// </summary>
    public interface ITrimmedSpace : ITrimmedGeometry, ISpaceShape
    {
        double Volume { get; }

        double SurfaceArea { get; }

        Collision GetCollision(ITrimmedSpace other);
    }
}
