using OblaLio.Geometry;

namespace OblaLio.Api.V9
{
    internal static class BeamHelper
    {
        /// <summary>
        /// The beam's path as the beam runs: reversed when the beam is reversed on its path; null
        /// when the beam has no path.
        /// </summary>
        public static ITrimmedCurve GetCorrectedPath(this OblaLio.IBeam beam)
        {
            ITrimmedCurve curve;
            if (!beam.TryGetPath(out curve))
                return null;
            if (beam.IsPathReversed)
                curve = TrimmedCurve.ReverseTrimmedCurve(curve);
            return curve;
        }
    }
}
