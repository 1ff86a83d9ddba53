using OblaLio.Geometry;

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// Describes a snap instance corresponding to a guide track
    /// where there is no information about where the track might actually
    /// intersect with another track.
    /// </summary>
    public class GuideTrackSnapInstance : SnapInstance
    {
        /// <summary>
        /// The track is held by reference and shared with clones.
        /// </summary>
        private readonly IHasCurve theTrack;

        /// <summary>
        /// Creates a guide track snap instance.
        /// </summary>
        /// <param name="theTrack">The guide track.</param>
        public GuideTrackSnapInstance(IHasCurve theTrack, SnapCategory category)
            : base(category)
        {
            this.theTrack = theTrack;
        }

        /// <summary>
        /// Renders a visual indication of this snap instance.
        /// </summary>
        /// <param name="render">Graphics object.</param>
        /// <param name="renderMode">Render mode.</param>
        public override void Render(IGraphics render, RenderMode renderMode)
        {
            //nothing to render
        }

        /// <inheritdoc />
        public override SnapInstance Clone()
        {
            // do not clone the track
            return new GuideTrackSnapInstance(this.theTrack, this.Category);
        }

        /// <inheritdoc />
        public override SnapInstance ConvertToContext(IInteractionContext context)
        {
            // Converting transforms a trimmed-curve copy of the track; the snap point is not
            // carried over, since the category-only base constructor is used.
            TrimmedCurve transformedTrack = TrimmedCurve.Create(this.theTrack, context.TransformToContext);
            return new GuideTrackSnapInstance(transformedTrack, this.Category);
        }

        /// <inheritdoc />
        public override SnapInstance ConvertToWindow(IInteractionContext context)
        {
            TrimmedCurve transformedTrack = TrimmedCurve.Create(this.theTrack, context.TransformToWindow);
            return new GuideTrackSnapInstance(transformedTrack, this.Category);
        }

        /// <inheritdoc />
        public override IHasCurve IntersectionTrack
        {
            get { return this.theTrack; }
        }

        /// <inheritdoc />
        public override string Name
        {
            // Guide tracks have no display name.
            get { return string.Empty; }
        }
    }
}
