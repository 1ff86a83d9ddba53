namespace OblaLio.Api.V20.Geometry
{
    /// <summary>
    /// The wrapper of a program trimmed curve (as V19's is written): two segments are equal when
    /// their curves are.
    /// </summary>
    public class CurveSegment : Base, ITrimmedCurve
    {
        internal CurveSegment(OblaLio.Geometry.ITrimmedCurve subject)
            : base(subject)
        {
        }
    }
}
