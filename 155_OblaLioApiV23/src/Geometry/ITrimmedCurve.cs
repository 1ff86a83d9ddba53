namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// A trimmed curve whose geometry is of type TCurve.
    /// </summary>
    public interface ITrimmedCurve<TCurve> : ITrimmedCurve, ICurveShape<TCurve> where TCurve : Curve
    {
    }
}
