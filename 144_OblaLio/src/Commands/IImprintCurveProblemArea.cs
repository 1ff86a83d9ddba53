using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// An imprint problem area of one curve to imprint onto its targets.
    /// </summary>
    public interface IImprintCurveProblemArea : IImprintProblemArea
    {
        /// <summary>The curve to imprint.</summary>
        ITrimmedCurve TrimmedCurve { get; }
    }
}
