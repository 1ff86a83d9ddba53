namespace OblaLio.Api.V9.Geometry
{
    /// <summary>
    /// A bounded region of space (a body's shape).
    /// </summary>
    public interface ITrimmedSpace : ITrimmedGeometry, IShape, IBounded, ISpatial, ISpaceShape
    {
        double Volume { get; }

        double SurfaceArea { get; }

        /// <summary>
        /// Collision tests apply only between solids, unlike separation, which works on any trimmed
        /// geometry.
        /// </summary>
        Collision GetCollision(ITrimmedSpace other);
    }
}
