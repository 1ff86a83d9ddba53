/*
 * Result of a face-pair search, reporting a hit count, a draft flag, an angle, and minimum,
 * maximum and average offsets. Combine merges another result and returns a bool.
 */
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IFacePairSearchResult {
        int HitCount { get; }
        bool IsDraft { get; }
        double Angle { get; }
        double MinimumOffset { get; }
        double MaximumOffset { get; }
        double AverageOffset { get; }
        bool Combine(IFacePairSearchResult other);
    }
}
