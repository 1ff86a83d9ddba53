namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A document object whose shape is given (as V19's): a curve.
    /// </summary>
    public interface IHasCurveShape : IDocObject
    {
        ICurveShape Shape { get; }
    }
}
