namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Collections;
    using OblaLio.Geometry;

    /// <summary>
    /// The handle of one side (or corner) of a car grid presentation's extents, found by its
    /// location on the grid's box; it gives that side's lines, points and labels on the
    /// presentation plane.
    /// </summary>
    public interface ICarGridPresentationExtentsHandle : IEvaluation
    {
        new ICarGridPresentation Parent { get; set; }

        LocationUV Location { get; }

        bool TryGetText(IPlane presentationPlane, out Pair<IRegularTextRun, Matrix>[] text);

        bool TryGetPoints(IPlane presentationPlane, out Point3D[] lines);

        bool TryGetLines(IPlane presentationPlane, out Point3D[] lines);
    }
}
