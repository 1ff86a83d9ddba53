namespace OblaLio.Api.V13.Geometry
{
    /// <summary>
    /// A trimmed curve whose geometry is of a known curve type (the shape IHasTrimmedCurve&lt;TCurve&gt;
    /// returns).
    /// </summary>
    public interface ITrimmedCurve<TCurve> : ITrimmedCurve, ICurveShape<TCurve> where TCurve : Curve
    {
    }
}
