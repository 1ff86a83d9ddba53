/*
 * Places a clip view by mouse: a press on a model hit sets the centre, moving the mouse sets the
 * radius, and a click or the end of a drag either creates the clip or discards the centre. The
 * radius is the distance from the centre to where the cursor ray meets the plane through the
 * centre facing the viewer. While the radius is positive, the custom render draws a live preview
 * with the shape read from user settings. The tool stops accepting targets once a centre is set.
 */
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class ClipViewToolHandler : AbstractClickInteractionHandler, ICustomRender
    {
        readonly ClipViewTool tool;

        /// <summary>
        /// Set by a mouse press on a hit; cleared when the final radius is too small to use.
        /// </summary>
        bool isCenterSet;

        IFrame frame;

        ClipViewShape shape;

        double radius;

        public bool IsCenterSet
        {
            get
            {
                return this.isCenterSet;
            }
        }

        public ClipViewToolHandler(IInteractionWindow interactionWindow, ClipViewTool tool)
            : base(interactionWindow)
        {
            this.tool = tool;
            // The shape is read once here, so a settings change only applies to handlers created
            // afterwards.
            this.shape = UserSettings.Default.ClipViewShape;
        }

        public override void MouseDown(ILine cursorRay)
        {
            SelectionHit currentHit = ((IHostWindow)Window).CurrentHit;
            if (!currentHit.IsEmpty)
            {
                // The frame's origin is the refined hit point and its axes are the fixed world X
                // and Y directions; only the origin feeds the radius.
                this.frame = new Frame(currentHit.RefinedPoint, Direction.DirX, Direction.DirY);
                // Resetting the radius here keeps a previous preview from showing around the new
                // centre.
                this.radius = 0;
                this.isCenterSet = true;
            }
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            bool redrawNeeded = false;

            if (this.isCenterSet)
            {
                // if we focus on setting size of clip view we really want
                // this tool to stop responding to hover, since this blocks the
                // scene from updating to show the clip view preview continously
                // with respect to mouse movement.
                if (this.mouseOperation == MouseOperation.None)
                {
                    this.mouseOperation = MouseOperation.Hover;
                }

                GraphicsScene view = ((IHostWindow)Window).ActiveView;
                Point3D center = this.frame.Origin;
                Point3D temp;
                // The plane's normal is the view's Z direction, so the radius is measured in the
                // screen-parallel plane, like a circle drawn on screen.
                Plane cylindrical = new Plane(center, view.ProjectionInverse.DirZ);
                cylindrical.TryGetPointInPlane(cursorRay, out temp);

                // For example, centre (0,0,0) and a cursor point at (3,4,0) give radius 5.
                double new_radius = (temp - center).Magnitude;

                // Redraw is requested only when the radius changed since the last move.
                redrawNeeded = (radius != new_radius);
                this.radius = new_radius;
            }

            return redrawNeeded;
        }

        public override void EndDrag(ILine cursorRay)
        {
            if (IsDragging)
            {
                this.mouseOperation = MouseOperation.None;
                // The radius must exceed eight pixels in model units; with a pixel size of 0.5 the
                // radius must be over 4, otherwise the centre is dropped and the user starts
                // again.
                if (this.radius > ((IHostWindow)Window).ActiveView.PixelSize * 8)
                {
                    this.tool.CreateClip(this.shape, this.frame, this.radius);
                }
                else
                {
                    this.isCenterSet = false;
                }
            }
        }

        public override void StartClick(ILine cursorRay)
        {
            this.mouseOperation = MouseOperation.Click;
        }

        public override void Click(ILine cursorRay)
        {
            this.mouseOperation = MouseOperation.None;
            if (this.radius > ((IHostWindow)Window).ActiveView.PixelSize * 8) // need to grab some pixels to click on
            {
                this.tool.CreateClip(this.shape, this.frame, this.radius);
            }
            else
            {
                this.isCenterSet = false;
            }
        }

        bool ICustomRender.Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            // Nothing is drawn before the first mouse move after the centre is set, because the
            // radius is still zero then.
            if (this.radius> 0)
            {
                GraphicsScene scene = graphics.OriginalScene as GraphicsScene;
                if (scene != null)
                {
                    scene.DrawClipViewPreview(this.shape, this.frame, this.radius, true);
                }
            }

            return true;
        }

        public bool IsValid(IEvaluation target, bool preselection)
        {
            // Target selection is blocked while the radius is being chosen.
            return !this.isCenterSet;
        }
    }
}
