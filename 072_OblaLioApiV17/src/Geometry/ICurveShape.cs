namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A shape whose geometry is a curve (as V19's).
    /// </summary>
    public interface ICurveShape : IShape
    {
        new Curve Geometry { get; }
    }
}
