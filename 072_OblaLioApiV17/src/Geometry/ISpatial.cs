namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// An object that occupies space: whether it contains a point, and the point of it nearest a
    /// given one (as V19's).
    /// </summary>
    public interface ISpatial
    {
        bool ContainsPoint(Point point);

        Point ProjectPoint(Point point);
    }
}
