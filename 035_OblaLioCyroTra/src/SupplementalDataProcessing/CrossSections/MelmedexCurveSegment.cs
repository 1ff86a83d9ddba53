using OblaLio.Geometry;

namespace OblaLio.CyroTra.SupplementalDataProcessing.CrossSections {

    /// <summary>
    /// One segment of a section loop: the trimmed curve of an edge, and whether the loop runs
    /// against the curve's direction.
    /// </summary>
    internal class MelmedexCurveSegment {

        public MelmedexCurveSegment(ITrimmedCurve trimmedCurve, bool isReversed) {
            TrimmedCurve = trimmedCurve;
            IsReversed = isReversed;
        }

        public ITrimmedCurve TrimmedCurve {
            get; private set;
        }

        public bool IsReversed {
            get; private set;
        }
    }
}
