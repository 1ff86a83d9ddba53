/*
 * Provides a straight drag handle for pressing or releasing, whose track is a line through the
 * start point along the given normal. Each render first draws the base handle and then a double
 * arrow at the transformed location.
 */
using System.Drawing;
using System.Windows.Forms;

using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using OblaLio;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handle used for pressing/releasing faces/bodies.
    /// </summary>
    internal class PullPressureHandle : TrackTransformHandle
    {
        public PullPressureHandle(IInteractionWindow window, Point3D start, Direction normal)
            : base(window, start)
        {
            SetTrack(TrimmedCurve.Create(new Line(start, normal)), true);
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            base.Render(render, pixelSize, highLight);

            Color color = PullToolHelper.GetHandleColor(IsDragging, highLight);
            Point3D point = Transformation * Location;
            PullToolHelper.DrawDoubleArrow(render, Window, point, Direction, color, CursorHintFlags.None);
            return true;
        }
    }
}
