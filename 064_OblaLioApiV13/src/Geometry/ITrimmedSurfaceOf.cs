namespace OblaLio.Api.V13.Geometry
{
    /// <summary>
    /// A trimmed surface whose geometry is of a known surface type (the profiles' and a drawing
    /// sheet's ITrimmedSurface&lt;Plane&gt;).
    /// </summary>
    public interface ITrimmedSurface<TSurface> : ITrimmedSurface, ISurfaceShape<TSurface> where TSurface : Surface
    {
    }
}
