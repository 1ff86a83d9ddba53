/*
 * Represents a snap at a single datum point: it draws an endpoint dot sprite at that point, and
 * converting between window and context coordinates produces a new instance with the transformed
 * point and the same category.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface.Snap
{
    public class SnapDatumPointInstance : SnapInstance
    {
        public SnapDatumPointInstance(Point3D snapPoint, SnapCategory category)
          : base(snapPoint, category)
        { }

        /// <inheritdoc/>
        public override void Render(IGraphics render, RenderMode renderMode)
        {
            // The sprite is drawn at SnapPoint whatever the renderMode.
            SnapAnnotation.RenderSprite(render, "OblaLio.Resources.SnapDotEndpoint.bmp", this.SnapPoint);
        }

        /// <inheritdoc/>
        public override SnapInstance Clone() => new SnapDatumPointInstance(this.SnapPoint, this.Category);

        /// <inheritdoc/>
        public override SnapInstance ConvertToContext(IInteractionContext context)
        {
            // A new instance is returned and this one is left unchanged, so the original
            // coordinates stay usable.
            return new SnapDatumPointInstance(context.TransformToContext * this.SnapPoint, this.Category);
        }

        /// <inheritdoc/>
        public override SnapInstance ConvertToWindow(IInteractionContext context)
        {
            return new SnapDatumPointInstance(context.TransformToWindow * this.SnapPoint, this.Category);
        }

        /// <inheritdoc/>
        public override string Name
        {
            // The display name is read from the project's string resources.
            get { return OblaLio.Properties.Resources.SnapToDatumPoint; }
        }

        /// <inheritdoc/>
        public override DCMSnapConstraint DcmConstraint
        {
            get { return DCMSnapConstraint.Curve; }
        }
    }
}
