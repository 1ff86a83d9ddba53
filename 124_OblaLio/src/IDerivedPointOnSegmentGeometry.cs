namespace OblaLio
{
    /// <summary>
    /// A derived point that lies on a segment (an edge or a curve), so it also has the segment's
    /// tangent there.
    /// </summary>
    public interface IDerivedPointOnSegmentGeometry : IDerivedPointGeometry, IHasTangent, IDerivedTrimmedCurveGeometry, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IHasProjectedExtremes
    {
    }
}
