/*
 * Draws a clickable handle at a fixed model point, either as a straight arrow along its direction
 * or, when built as a rotation handle, as a 252-degree torus arc around that direction with an
 * arrowhead at one end and a sphere at the other. Every size is given in pixels and multiplied by
 * the renderer's pixel size, so the handle keeps a constant screen size as the view zooms.
 * GetFirstHit rebuilds the same arrow or circle that Render draws, so what is hit matches what is
 * seen. Instances come from Create, which adds the handle to the window's root UI object. A
 * left-button release runs the click action, and every drag-related override does nothing.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class DirectionFlipHandle : UIObject
    {
        /// <summary>
        /// Radius of the rotation arc in pixels; Render and GetFirstHit multiply it by the pixel
        /// size to get model units.
        /// </summary>
        private double majorRadius = 40;
        /// <summary>
        /// Angular extent of the rotation arc: 252 degrees converted to radians, about 4.398,
        /// leaving a 108-degree gap in the ring.
        /// </summary>
        private double span = 252 * System.Math.PI / 180.0;
        private bool centeredAtOrigin;
        private readonly Point3D location;
        private readonly Action clickAction;
        private readonly bool isRotation;
        private const int arrowLength = 80;
        /// <summary>
        /// Arrow shaft radius in pixels; the locals named arrowRadius in GetFirstHit and Render
        /// hide this constant, so they reach it through the class name.
        /// </summary>
        private const int arrowRadius = 5;

        private Direction direction;
        /// <summary>
        /// The handle is added to the window's root UI object before it is returned, so callers get
        /// a handle that is already attached.
        /// </summary>
        public static DirectionFlipHandle Create(IInteractionWindow window, Point3D location, Direction direction, Action clickAction, bool centeredAtOrigin = true, bool isRotation = false)
        {
            var directionFlipHandle = new DirectionFlipHandle(window, location, direction, clickAction, centeredAtOrigin, isRotation);
            window.RootUIObject.Add(directionFlipHandle);
            return directionFlipHandle;
        }

        protected DirectionFlipHandle(IInteractionWindow window, Point3D location, Direction direction, Action clickAction, bool centeredAtOrigin, bool isRotation) :
            base(window.RootUIObject)
        {
            this.location = location;
            this.direction = direction;
            this.clickAction = clickAction;
            this.centeredAtOrigin = centeredAtOrigin;
            this.isRotation = isRotation;
        }

        public Direction Direction
        {
            get { return this.direction; }
            set { this.direction = value; }
        }

        #region Overrides of UIObject

        public override void MouseDown(ILine cursorRay)
        {
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            return false;
        }

        public override void EndDrag(ILine cursorRay)
        {
        }

        public override bool AbortMouseOperation()
        {
            return false;
        }

        /// <summary>
        /// Only the left button triggers the action, and a null action is ignored.
        /// </summary>
        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (eventArgs.Button != System.Windows.Forms.MouseButtons.Left)
                return;
            if (this.clickAction != null)
                this.clickAction();
        }

        /// <summary>
        /// Arrow mode reports the hit at the handle's location rather than at the ray's
        /// intersection point, while rotation mode reports the point found on the circle within the
        /// cursor's hit radius.
        /// </summary>
        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            if (this.IsDisposed)
                return SelectionHit.Empty;
            var pixelSize = renderer.PixelSize;
            // For example, a pixel size of 0.01 gives a model-space shaft radius of 5 × 0.01 =
            // 0.05.
            var arrowRadius = pixelSize * DirectionFlipHandle.arrowRadius;
            var position = this.GetStartPoint(this.location, pixelSize);
            if (!isRotation)
            {
                double distance; 
                if (renderer.GetArrowIntersection(position, this.GetEndPoint(this.location, pixelSize), arrowRadius, cursorRay.Ray, out distance))
                    return new SelectionHit(this, this.location, cursorRay.Ray);
            }
            else
            {
                ITrimmedCurve circle = OblaLio.Geometry.TrimmedCurve.Create(new OblaLio.Geometry.Circle(position, this.direction, pixelSize * this.majorRadius));
                Point3D pointOut;
                if (circle.Curve.TryIntersectLine(circle.Interval, cursorRay.Ray, cursorRay.HitRadius, out pointOut))
                {
                    return new SelectionHit(this, pointOut, cursorRay.Ray);
                }
                
            }

            return SelectionHit.Empty;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (this.IsDisposed)
                return false;
            // Highlighting swaps plain blue for a lighter blue, so hover feedback needs no
            // geometry change.
            var color = !highLight ? System.Drawing.Color.Blue : System.Drawing.Color.FromArgb(50, 100, 255);
            var pixelSize1 = render.PixelSize;
            var arrowRadius = pixelSize1 * DirectionFlipHandle.arrowRadius;
            var position = this.GetStartPoint(this.location, pixelSize1);
            if (!isRotation)
            {
                render.DrawArrow(position, this.GetEndPoint(this.location, pixelSize1), arrowRadius, color, false);
            }
            else
            {
                var l = pixelSize1 * majorRadius;
                render.DrawTorus(position, this.direction.ArbitraryPerpendicular, this.direction, l, arrowRadius, 0, span, color);
                var circle = new OblaLio.Geometry.Circle(position, this.direction, l);
                var interval=new Interval(0,span);
                // The arc is sampled at low accuracy only to get its end samples, which are
                // projected back onto the exact circle to obtain an on-curve point and a tangent.
                var endPoints= circle.GetPolyline(interval, PolylineAccuracy.Low);
                var lastCurveEval = circle.ProjectPoint(endPoints[endPoints.Length -1]);
                var firstCurveEval = circle.ProjectPoint(endPoints[0]);

                var point = lastCurveEval.Point;
                // Dividing by the radius l turns the vector from the centre to the arc end into a
                // unit radial direction.
                var offset = (1.0 / l) * (point - position);
                // The arrowhead starts at the arc end and points along the tangent, 5 shaft radii
                // long, tilted outward by 8 pixels along the radial direction, with a slightly
                // thinner radius than the ring.
                render.DrawArrow(point, point + (arrowRadius *5.0*lastCurveEval.Tangent +( pixelSize1*8 * offset)), arrowRadius*0.95, color, false);
                
                // The sphere marks the start of the arc, opposite the arrowhead.
                render.DrawSphere(firstCurveEval.Point, arrowRadius, color);
            }
            return true;
        }

        public override MouseOperation MouseOperation
        {
            get { return MouseOperation.None; }
        }

        protected override MouseOperation SupportedMouseOperations
        {
            get { return MouseOperation.None; }
        }

        #endregion

        protected virtual Point3D GetStartPoint(Point3D origin, double pixelSize)
        {
            // When centred, the 80-pixel arrow straddles the origin, for example pixel size 0.01
            // puts the start 0.4 units behind it along the direction.
            if (this.centeredAtOrigin)
                return origin - this.direction.UnitVector * pixelSize * 80d / 2d;
            return origin;
        }

        protected virtual Point3D GetEndPoint(Point3D origin, double pixelSize)
        {
            if (this.centeredAtOrigin)
                return origin + this.direction.UnitVector * pixelSize * 80d / 2d;
            // When not centred, the arrow starts at the origin and ends 80 pixels ahead, for
            // example 0.8 units at pixel size 0.01.
            return origin + this.direction.UnitVector * pixelSize * 80d;
        }
    }
}
