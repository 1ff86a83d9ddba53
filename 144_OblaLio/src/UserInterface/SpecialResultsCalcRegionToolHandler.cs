/*
 * Creates a spherical calculation region in two steps. A mouse-down on a hit fixes the center, and
 * later moves set the radius; a release or click commits it to the tool when it exceeds eight
 * pixels. Between those steps the handler draws a live preview and reports selection targets as
 * invalid.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;
using DrawingColor = System.Drawing.Color;
using Keys = System.Windows.Forms.Keys;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class SpecialResultsCalcRegionToolHandler : AbstractClickInteractionHandler, ICustomRender
    {
        private readonly SpecialResultsCalcRegionTool tool;
        /// <summary>
        /// Set by a mouse-down on a hit and cleared when a commit attempt finds the radius too
        /// small; it stays set after a region is created.
        /// </summary>
        private bool isCenterSet;
        private IFrame frame;
        private double radius;

        public bool IsCenterSet => isCenterSet;

        public SpecialResultsCalcRegionToolHandler( IInteractionWindow interactionWindow, SpecialResultsCalcRegionTool tool )
          : base( interactionWindow )
        {
            this.tool = tool;
        }

        public override void MouseDown( ILine cursorRay )
        {
            SelectionHit hit = Window.CurrentHit;
            if ( !hit.IsEmpty )
            {
                // The frame uses the hit point with the world X and Y axes; the radius resets so
                // no preview shows until the mouse moves.
                frame = new Frame( hit.RefinedPoint, Direction.DirX, Direction.DirY );
                radius = 0;
                isCenterSet = true;
            }
        }

        public override bool MouseMoved( ILine cursorRay )
        {
            if ( isCenterSet )
            {
                GraphicsScene scene = Window.ActiveView as GraphicsScene;
                Point3D origin = frame.Origin;
                // The radius is measured in the plane through the center whose normal is the
                // view's Z axis from the inverse projection, so cursor motion maps to radius in a
                // screen-facing plane.
                Plane plane = new Plane( origin, scene.ProjectionInverse.DirZ );
                Point3D point;
                plane.TryGetPointInPlane( cursorRay, out point );
                radius = ( point - origin ).Magnitude;
                // The first move after the center is set marks the press as a continuous
                // selection.
                if ( mouseOperation == MouseOperation.None )
                    mouseOperation = MouseOperation.ContinuousSelection;
            }
            return false;
        }

        public override void EndDrag( ILine cursorRay )
        {
            if ( IsDragging )
            {
                mouseOperation = MouseOperation.None;
                // Needs more than eight pixels; for example, pixel size 0.2 needs a radius over
                // 1.6. A shorter drag discards the center, so the next mouse-down starts over.
                if ( radius > Window.ActiveView.PixelSize * 8 )
                    tool.CreateRegion( frame, radius );
                else
                    isCenterSet = false;
            }
        }

        public override void StartClick( ILine cursorRay )
        {
            mouseOperation = MouseOperation.ContinuousClick;
        }

        public override void Click( ILine cursorRay )
        {
            mouseOperation = MouseOperation.None;
            // Uses the same threshold as EndDrag, for the click path that StartClick begins.
            if ( radius > Window.ActiveView.PixelSize * 8 )
                tool.CreateRegion( frame, radius );
            else
                isCenterSet = false;
        }

        bool ICustomRender.Render( IGraphics graphics, double pixelSize, bool highLight )
        {
            if ( radius > 0 )
            {
                GraphicsScene scene = graphics.OriginalScene as GraphicsScene;
                if ( scene != null )
                    scene.DrawSpecialResultsCalcRegionPreview( frame, radius, true );
            }
            return true;
        }

        /// <summary>
        /// Reports every target as invalid once a center is placed, and every target as valid
        /// before that.
        /// </summary>
        public bool IsValid( IEvaluation target, bool preselection )
        {
            return !isCenterSet;
        }
    }
}
