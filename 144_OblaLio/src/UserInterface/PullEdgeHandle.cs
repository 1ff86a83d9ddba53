using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;
using OblaLio.Numeric;
using Microsoft.Win32;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handle that moves an edge along a straight track, with optional snapping in a plane.
    /// </summary>
    internal class PullEdgeHandle : TrackTransformHandle
    {
        /// <summary>
        /// should snapping be performed?
        /// </summary>
        private readonly IPlane snapPlane;

        /// <summary>
        /// Did I snap?
        /// </summary>
        private bool snapped;

        protected PullEdgeHandle(string name, 
            IInteractionWindow window, Point3D location, IPlane snapPlane)
            : base(name, window, location)
        {
            this.snapPlane = snapPlane;
        }

        /// <summary>
        /// A handle that offsets the edge within its face: its track runs from the location along
        /// the frame's DirY (the offset direction the puller builds the frame with).
        /// </summary>
        public PullEdgeHandle(IInteractionWindow window, Point3D location, IPlane snapPlane, INominalEdge nomEdge, IFrame frame)
            : this("PullEdgeHandle", window, location, snapPlane)
        {
            SetTrack(TrimmedCurve.Create(new OblaLio.Geometry.Line(location, frame.DirY)), true);
        }

        protected void InitializeSnapping()
        {
            snapped = false;
        }

        protected override bool SuppressHandleSelection(bool primaryView)
        {
            return LegacyBehavior.IsLegacy(1.18);
        }

        protected override SnapInstance Snap(ILine cursorRay, ref double dragValue)
        {
            SnapInstance snapInfo = null;
            snapped = false;
            // No snap at zero drag, so the handle stays put until the user actually moves it.
            if (snapPlane != null && !CurrentContext.SnapManager.IsSnapLinearEnabled &&
                DragValue != 0)
            {
                // The original handle location would not have been snapped
                IPlane handlePlane = new Plane(
                    (Matrix.CreateTranslation(
                        Track.Evaluate(dragValue).Point - StartLocation) * Location),
                        snapPlane.DirZ);
                snapInfo = HandleHelper.ComputeLinearSnap(
                    this, UnSnappedDragValue, handlePlane, (ILine)Track.Curve, cursorRay, ref dragValue);
                if (snapInfo != null)
                    snapped = true;
            }

            return snapInfo;
        }

        public override bool DisableWhenOtherHandleIsDragging
        {
            get
            {
                return true;
            }
        }

        protected virtual void RenderHandle(IGraphics render, double pixelSize, bool highLight)
        {
            Color color = PullToolHelper.GetHandleColor(IsDragging, highLight);

            PullToolHelper.DrawDoubleArrow(render, Window, Transformation * Location, Direction, color, CursorHintFlags.CopyAll);
        }

        /// <summary>
        /// Render the handle.
        /// </summary>
        /// <param name="render">Keeper of drawing state, used for drawing</param>
        /// <param name="pixelSize">The size of a pixel</param>
        /// <param name="highLight">Whether the handle should be highlighted</param>
        /// <returns>whether the handle requires a redraw for some reason</returns>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            RenderHandle(render, pixelSize, highLight);

            if (!IsDragging)
                return false;
            if (snapped && snapPlane != null &&
                !CurrentContext.SnapManager.IsSnapLinearEnabled)
                render.DrawSnapManager();
            
            return false;
        }
    }
}
