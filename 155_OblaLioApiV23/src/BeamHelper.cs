using OblaLio.Geometry;

namespace OblaLio.Api.V23 {
  internal static class BeamHelper {
    /// <summary>
    /// This returns null when TryGetPath fails.
    /// </summary>
    public static ITrimmedCurve GetCorrectedPath(this OblaLio.IBeam beam) {
      ITrimmedCurve curve;
      if (!beam.TryGetPath(out curve))
        return null;

      if (beam.IsPathReversed)
        curve = TrimmedCurve.ReverseTrimmedCurve(curve);

      return curve;
    }
  }
}
