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
        /// <summary>
        /// A handle at the start of the sweep's trajectory, dragged along it.
        /// </summary>
        public PullVariableSweepHandle(IInteractionWindow window, ITrimmedCurve trajectory)
            : base(window, trajectory.StartPoint)
        {
            this.SetTrack(trajectory, true);
        }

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
