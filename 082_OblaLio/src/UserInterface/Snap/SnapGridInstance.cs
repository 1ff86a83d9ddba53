/*
 * Describes a snap onto a grid point, storing the point, the grid's plane and whether to show a
 * crosshair. Render draws the crosshair only when the flag is set and the mouse is inside the
 * view. It uses the grid plane, or the screen plane when none was given. Clone and both
 * conversions carry the flag, the category and the plane, mapping the plane by the transform when
 * present.
 */
#region Using directives

using OblaLio.Geometry;
using OblaLio.UserInterface;

using OblaLio.Properties;

#endregion

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// SnapInstance for the grid.
    /// </summary>
    public class SnapGridInstance : SnapInstance
    {
        /// <summary>
        /// This may be null; Render and the conversions fall back to the screen plane or keep the
        /// null.
        /// </summary>
        private readonly IPlane gridPlane;
        private bool displayCrosshair;

        public SnapGridInstance(Point3D snapPoint, IPlane gridPlane, bool displayCrosshair, SnapCategory category)
            : base(snapPoint, category)
        {
            this.gridPlane = gridPlane;
            this.displayCrosshair = displayCrosshair;
        }


        public override void Render(IGraphics render, RenderMode renderMode)
        {
            // A crosshair is shown only while the cursor is inside the view, and then only if
            // requested.
            if (!displayCrosshair || !render.IsMouseIn)
                return;
            // Grid Instance uses the grid plane and linestrings using 8 pixels
            var len = render.PixelSize * 8;
            render.DrawCursorCross(SnapPoint, len, gridPlane ?? render.ScreenPlane);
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
            return new SnapGridInstance(SnapPoint, gridPlane, displayCrosshair, Category);
        }

        public override SnapInstance ConvertToContext(IInteractionContext context)
        {
            // A null plane stays null rather than being transformed, so the screen-plane fallback
            // in Render still applies after conversion.
            return new SnapGridInstance(context.TransformToContext * SnapPoint, gridPlane == null ? null : gridPlane.CreateTransformedCopy(context.TransformToContext), displayCrosshair, Category);
        }

        public override SnapInstance ConvertToWindow(IInteractionContext context)
        {
            return new SnapGridInstance(context.TransformToWindow * SnapPoint, gridPlane == null ? null : gridPlane.CreateTransformedCopy(context.TransformToWindow), displayCrosshair, Category);
        }

        public override string Name
        {
            get { return Resources.SnapGrid; }
        }
    }
}
