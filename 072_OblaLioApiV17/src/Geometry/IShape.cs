namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A shape: the geometry it lies on, and whether it runs against that geometry (as V19's).
    /// </summary>
    public interface IShape
    {
        Geometry Geometry { get; }

        TFilter GetGeometry<TFilter>() where TFilter : Geometry;

        bool IsReversed { get; }
    }
}
