namespace OblaLio
{
    using OblaLio.Collections;
    using OblaLio.Geometry;

    /// <summary>
    /// The handle of one grid line of a car grid presentation, found by its location (the line's
    /// index and whether it is a horizontal line).
    /// </summary>
    public interface ICarGridPresentationLineHandle : IEvaluation
    {
        new ICarGridPresentation Parent { get; set; }

        Pair<int, bool> Location { get; }

        bool TryGetSegment(out LineSegment line);
    }
}
