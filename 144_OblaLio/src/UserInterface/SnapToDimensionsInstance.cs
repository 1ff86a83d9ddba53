/*
 * A snap candidate that holds a snap point and an optional track curve. Converting it to context
 * or window space builds a new instance, with the point and track mapped by the matching transform
 * and the optional flag and category carried over. It draws nothing, and its display name comes
 * from the resources.
 */
namespace OblaLio.UserInterface;

using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;
using OblaLio.Properties;

internal class SnapToDimensionsInstance : SnapInstance
{
    private readonly IHasCurve track;
    private readonly bool isOptional;

    public SnapToDimensionsInstance(Point3D snapPoint, IHasCurve track, bool isOptional, SnapCategory category)
        : base(snapPoint, category)
    {
        this.track = track;
        this.isOptional = isOptional;
    }

    /// <inheritdoc/>
    public override IHasCurve IntersectionTrack => track;

    /// <inheritdoc/>
    public override void Render(IGraphics render, RenderMode renderMode)
    {
    }

    /// <inheritdoc/>
    public override bool IsOptional => isOptional;

    /// <inheritdoc/>
    public override SnapInstance Clone()
    {
        // A null track gives a null track in the clone through the null-conditional access.
        // Otherwise the clone receives the track's Curve.
        return new SnapToDimensionsInstance(SnapPoint, track?.Curve, isOptional, Category);
    }

    /// <inheritdoc/>
    public override SnapInstance ConvertToContext(IInteractionContext context)
    {
        IHasCurve newTrack = null;

        if (track != null)
        {
            // The track is rebuilt as a trimmed curve under the context transform, keeping it in
            // the same space as the transformed snap point.
            newTrack = TrimmedCurve.Create(track, context.TransformToContext);
        }

        return new SnapToDimensionsInstance(context.TransformToContext * SnapPoint, newTrack, isOptional, Category);
    }

    /// <inheritdoc/>
    public override SnapInstance ConvertToWindow(IInteractionContext context)
    {
        IHasCurve newTrack = null;

        if (track != null)
        {
            // This mirrors the context conversion but uses the window transform, so the point and
            // the track end up in window space together.
            newTrack = TrimmedCurve.Create(track, context.TransformToWindow);
        }

        return new SnapToDimensionsInstance(context.TransformToWindow * SnapPoint, newTrack, isOptional, Category);
    }

    /// <inheritdoc/>
    public override string Name => Resources.SnapToDimensionValue;

}
