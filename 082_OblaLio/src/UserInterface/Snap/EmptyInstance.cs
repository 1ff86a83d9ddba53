/*
 * Represents a snap with no target: it keeps only a point, under the SnapNone category, and
 * reports an empty name. Render draws a crosshair in the screen plane only when the flag is set.
 * Clone and the two conversions each build a new instance with the same flag, so the flag survives
 * every copy.
 */
#region Using directives

using OblaLio.Geometry;
using OblaLio.UserInterface;

#endregion

namespace OblaLio.UserInterface.Snap
{
    public class EmptyInstance : SnapInstance
    {
        private bool displayCrosshair;

        public EmptyInstance(Point3D snapPoint, bool displayCrosshair) : base(snapPoint, SnapCategory.SnapNone)
        {
            this.displayCrosshair = displayCrosshair;
        }

        public override void Render(IGraphics render, RenderMode renderMode)
        {
            // With the flag off, nothing at all is drawn for this snap.
            if (!displayCrosshair)
                return;

            // Snap Empty just uses the screen plane and linestrings using 8 pixels
            var len = render.PixelSize * 8;
            render.DrawCursorCross(SnapPoint, len, render.ScreenPlane);
        }

        public bool DisplayCrosshair
        {
            get
            {
                return displayCrosshair;
            }
            set
            {
                displayCrosshair = value;
            }
        }
        
        public override SnapInstance Clone()
        {
            return new EmptyInstance(SnapPoint, displayCrosshair);
        }

        public override SnapInstance ConvertToContext(IInteractionContext context)
        {
            // Only the point is mapped through the context transform; there is no plane or curve
            // to carry along.
            return new EmptyInstance(context.TransformToContext * SnapPoint, displayCrosshair);
        }

        public override SnapInstance ConvertToWindow(IInteractionContext context)
        {
            return new EmptyInstance(context.TransformToWindow * SnapPoint, displayCrosshair);
        }

        public override string Name
        {
            get { return string.Empty; }
        }
    }


}
