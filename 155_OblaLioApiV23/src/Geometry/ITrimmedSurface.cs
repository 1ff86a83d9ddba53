namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// A trimmed surface whose geometry is of type TSurface.
    /// </summary>
    public interface ITrimmedSurface<TSurface> : ITrimmedSurface, ISurfaceShape<TSurface> where TSurface : Surface
    {
    }
}
