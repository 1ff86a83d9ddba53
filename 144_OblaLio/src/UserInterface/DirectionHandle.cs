/*
 * Draws and hit-tests a direction handle in one of two forms, chosen by isInletDir: an arrow that
 * ends at the location along the track direction, or a flat plane patch that spans given corners
 * projected into the snap plane. The constructor caches the corners' bounding box and two
 * projected extents, a plain one and a slightly larger one. GetArrowData derives the arrow's end
 * points, radius and colour from the scene's zoom and pixel size. Render and GetFirstHit both call
 * it, so the drawn arrow and the hit-tested arrow have the same geometry.
 */
using System;
using System.Drawing;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Commands;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    internal class DirectionHandle : TranslateHandle
    {
        /// <summary>
        /// Alphas of the four colours: the highlighted inlet colour is more transparent than the
        /// plain one (100 against 160), while the up colour grows more opaque when highlighted (70
        /// against 7).
        /// </summary>
        private static int alpha1 = 160;
        private static int alpha2 = 100;
        private static int alpha3 = 7;
        private static int alpha4 = 70;
        private static Color inletDirHandleColor = Color.FromArgb(alpha1, Color.Green);
        private static Color inletDirHandleColorHighlighted = Color.FromArgb(alpha2, 50, 245, 50);
        private static Color upDirHandleColor = Color.FromArgb(alpha3, Color.Blue);
        private static Color upDirHandleColorHighlighted = Color.FromArgb(alpha4, Color.Blue);
        private Point3D center;
        private ILine linearTrack;
        private bool isInletDir;
        /// <summary>
        /// Stays null when no corners are given; Render and GetFirstHit then skip the plane patch
        /// entirely.
        /// </summary>
        private Point3D[] planeCorners = null;
        private IPlane plane = null;
        /// <summary>
        /// the axis aligned bounding box containing the corners of the rectangular section on which the up 
        /// direction will point
        /// </summary>
        private Box cornersBBox;
        /// <summary>
        /// Left at default without corners; the plain extent serves both for drawing and for
        /// hit-testing.
        /// </summary>
        private BoxUV extent = default(BoxUV);
        private BoxUV highlightExtent = default(BoxUV);

        /// <summary>
        /// The form without plane corners: an inlet arrow, or an up direction that draws nothing
        /// until corners exist.
        /// </summary>
        public DirectionHandle(IInteractionWindow window, IPlane snapPlane, Point3D location, ILine linearTrack, double length, HandleAxis handleAxis, bool isInletDir)
            : this(window, snapPlane, location, linearTrack, length, handleAxis, isInletDir, null)
        {
        }

        /// <summary>
        /// The plane patch of the up direction spans the corners projected into the snap plane;
        /// highlighted, it is drawn 5% larger.
        /// </summary>
        public DirectionHandle(IInteractionWindow window, IPlane snapPlane, Point3D location, ILine linearTrack, double length, HandleAxis handleAxis, bool isInletDir, Point3D[] planeCorners)
            : base(window, snapPlane, location, linearTrack, length, handleAxis)
        {
            center = location;
            this.linearTrack = linearTrack;
            this.isInletDir = isInletDir;
            plane = snapPlane;
            // An empty corner array is treated like null.
            if (planeCorners != null && planeCorners.Length > 0)
            {
                this.planeCorners = planeCorners;
                // Starts from Box.Empty and grows by each corner, so the box spans exactly the
                // given corners.
                cornersBBox = Box.Empty;
                foreach (var corner in planeCorners)
                    cornersBBox += corner;
                // Only this zero-margin extent is hit-tested, so the clickable area does not grow
                // when the patch is drawn highlighted.
                extent = BoxUV.GetExtentFromPointsProjectedOntoPlane(planeCorners, plane, 0);
                highlightExtent = BoxUV.GetExtentFromPointsProjectedOntoPlane(planeCorners, plane, 0.05);
            }
        }

        /// <summary>
        /// The lock of the handle (ILockableHandle): a locked handle is not hit.
        /// </summary>
        public bool IsLocked
        {
            // Forwards through the ILockableHandle interface; GetFirstHit reads this to ignore
            // locked handles.
            get { return ((ILockableHandle)this).IsLocked; }
            set { ((ILockableHandle)this).IsLocked = value; }
        }

        /// <summary>
        /// Cursor movement is ignored here and always reports false.
        /// </summary>
        public override bool MouseMoved(ILine cursorRay)
        {
            return false;
        }

        private Tuple<Point3D, Point3D, double, Color> GetArrowData(GraphicsScene scene, bool highLight)
        {
            double scale = 1;
            // Above this zoom the scale shrinks as maxZoom / zoom, e.g. orthographic zoom 10 gives
            // scale 0.5 and an arrow 40 pixel sizes long instead of 80.
            double maxZoom = scene.IsPerspectiveView ? 2 : 5;
            if (scene.Zoom > maxZoom)
            {
                scale = maxZoom / scene.Zoom;
            }
            // At scale 1 the radius is 8 pixel sizes and the length 80 pixel sizes.
            double radius = scale * scene.PixelSize * 4 * 2;
            double arrowLength = scale * scene.PixelSize * 40 * 2;
            Color color = isInletDir ?
                (highLight ? inletDirHandleColorHighlighted : inletDirHandleColor) :
                (highLight ? upDirHandleColorHighlighted : upDirHandleColor);
            Point3D start, end;
            // The inlet arrow ends at the centre and points into it; the up arrow starts at the
            // centre and points outward.
            if (isInletDir)
            {
                start = center - linearTrack.Direction * arrowLength;
                end = center;
            }
            else
            {
                start = center;
                end = center + linearTrack.Direction * arrowLength;
            }
            return Tuple.Create(start, end, radius, color);
        }
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            var scene = render.OriginalScene as GraphicsScene;
            var (start, end, radius, color) = GetArrowData(scene, highLight);

            // The up form never draws an arrow; its arrow data only supplies the colour for the
            // plane patch.
            if (isInletDir)
            {
                render.DrawSharpArrow(start, end, radius, color, true);
            }
            else
            {
                if (planeCorners != null)
                {
                    var currentExtent = highLight ? highlightExtent : extent;
                    render.DrawPlane(plane, currentExtent, color);
                }
            }
            return true;
        }
        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            if (this.IsLocked)
            {
                return SelectionHit.Empty;
            }
            var scene = renderer.OriginalScene as GraphicsScene;
            // Unhighlighted geometry is used, so the hit test matches the plain drawing.
            var (start, end, radius, color) = GetArrowData(scene, false);
            if (isInletDir)
            {
                if (scene.GetSharpArrowIntersection(start,end,radius,cursorRay.Ray, out double _))
                {
                    // The hit is reported at the arrow's start, not where the ray meets the arrow.
                    return new HandleSelectionHit(this, start, HandleHitTest.Move, cursorRay.Ray);
                }
            }
            else
            {
                if (planeCorners != null)
                {
                    if (plane.TryGetPointInPlane(cursorRay.Ray, out Point3D point))
                    {
                        // If no angle can be computed, the patch is not hit.
                        if (!Vector.TryGetAngleBetween(plane.Direction, cursorRay.Ray.Direction, out double angle)) 
                            return SelectionHit.Empty;
                        // Without Shift only rays facing against the plane direction (angle above
                        // 90°) hit; with Shift only rays running along it.
                        bool directionCorrect = ModifierKeyHelper.IsPressed(Keys.Shift) ? angle < Math.PI / 2 : angle > Math.PI / 2;
                        if (extent.Contains(plane.ProjectPoint(point).Param) && directionCorrect)
                        {
                            // The hit point is the centre of the corners' box, not the point where
                            // the ray meets the plane.
                            return new HandleSelectionHit(this, cornersBBox.Center, HandleHitTest.Move, cursorRay.Ray);
                        }
                    }
                }
            }
            return SelectionHit.Empty;
        }
        protected override bool UnlockOnControlKey
        {
            get { return false; }
        }
    }
}
