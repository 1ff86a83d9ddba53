namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A bounded piece of geometry: the closest separation between it and another (as V19's).
    /// </summary>
    public interface ITrimmedGeometry : IShape, IBounded, ISpatial
    {
        Separation GetClosestSeparation(ITrimmedGeometry other);
    }
}
