using System.Drawing;

using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handle used for variable sweep command.
    /// </summary>
    internal class PullVariableSweepHandle : TrackTransformHandle
    {
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            base.Render(render, pixelSize, highLight);

            Color color = PullToolHelper.GetHandleColor(IsDragging, highLight);
            // The squiggle runs from the handle location along Direction for a length set by the
            // pixel size.
            double length = PullToolHelper.GetLineLength(render, pixelSize);
            Point3D start = Transformation * Location;
            Point3D end = start + length * Direction;
            PullToolHelper.DrawSquiggle(render, start, end, length, color, IsEffectivelyLocked);
            return true;
        }
    }
}
