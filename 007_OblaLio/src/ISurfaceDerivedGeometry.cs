namespace OblaLio
{
    /// <summary>
    /// A derived geometry taken from a surface (a face's surface), as opposed to a curve or a point.
    /// </summary>
    public interface ISurfaceDerivedGeometry : IDerivedGeometry
    {
    }
}
