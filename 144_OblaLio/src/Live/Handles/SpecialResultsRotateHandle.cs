/*
 * Draws a quarter-torus rotation handle, or a compact move gizmo when the minimal widget mode for
 * special results is on, and hit-tests it to match. The circle is resized to the view by the
 * overridden GetCircle, which is shared by drawing, the hit-test line chain and the minimal-mode
 * pick circle. Rendering and picking both stop while the owning group is collapsed or hidden. The
 * click-interaction members do nothing, so clicks are not handled as separate actions.
 */
using System;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using OblaLio.VisualizationTool;
using HandleAxis = OblaLio.UserInterface.HandleAxis;

namespace OblaLio.Live.Handles
{
    internal class SpecialResultsRotateHandle: RotateHandle, ISpecialResultsHandle, IHasHandleGroup, IClickInteractionHandler
    {
        private readonly ISpecialResultsHandleGroup handleGroup;

        public SpecialResultsRotateHandle(ISpecialResultsHandleGroup handleGroup, IInteractionWindow window, ICircle circle, IPlane snapPlane, HandleAxis handleAxis)
            : base(window, circle, snapPlane, handleAxis)
        {
            this.handleGroup = handleGroup;
        }

        public ISpecialResultsHandleGroup HandleGroup
        {
            get { return handleGroup; }
        }

        /// <summary>
        /// Stored only. Unlike the auxiliary handle, no tooltip is attached to it.
        /// </summary>
        public bool MouseInHandle { get; set; }

        public bool AllowPreselection
        {
            get { return false; }
        }

        /// <summary>
        /// Every path returns false, including after drawing the gizmo or the torus.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (!HandleGroup.ExpandHandles || !HandleGroup.Visible)
            {
                return false;
            }
            
            // The snap guides are drawn only while a snapped drag is in progress.
            if (IsDragging && Snapped)
            {
                render.DrawSnapManager();
            }
            bool isHandleEnabled = IsHandleEnabled;
            bool isHandleSelected = IsHandleSelected;
            // The pixel size is measured at the untransformed circle origin before the circle is
            // resized to the view.
            pixelSize = render.GetPixelSize(this.Circle.Origin);
            OblaLio.Geometry.ICircle circle = this.GetCircle(render, pixelSize);
            OblaLio.Geometry.Matrix transformation = this.Transformation;
            double radius = circle.Radius;
            Direction vector = transformation * circle.DirZ;
            Direction vector2 = transformation * circle.DirX;
            Point3D origin = transformation * circle.Origin;
            // In minimal mode the gizmo replaces all the drawing below, and GetFirstHit switches
            // to a circle hit test to match.
            if (GraphicsSceneContext.MinimalMoveWidgetForSr)
            {
                ((GraphicsScene)render.OriginalScene).DrawMoveGizmo(MinimalMoveGizmoMode.Pressed, highLight, isHandleSelected, HandleHitTest.Line, origin, vector, vector2, SpecialResultsHandleHelper.MiniamlWidgetScale, true);
                return false;
            }
            System.Drawing.Color color = TransformToolHelper.GetColor(this.HandleAxis, IsDragging, highLight || isHandleSelected, isHandleEnabled, this.IsEffectivelyLocked);
            if (!this.IsEnabled)
            {
                color = TransformToolHelper.GetDisableColor();
            }
            // The tube radius is 5.7% of the circle radius when highlighted or selected and
            // enabled, otherwise 4.5%, so a radius of 100 gives 5.7 or 4.5.
            double size = ((highLight || isHandleSelected) && isHandleEnabled) ? (0.057 * radius) : (0.045 * radius);
            // Only the quarter sweep from 0 to π/2 is drawn as a torus.
            render.DrawTorus(origin, vector2, vector, radius, size, 0.0, Math.PI / 2.0, color, DepthBuffer.XRay, true, true, true);
            // During a drag or when highlighted or selected, a full-circle halo and a direction
            // arrow are added.
            if (IsDragging || highLight || isHandleSelected)
            {
                Interval interval = new Interval(0.0, Math.PI / 2.0);
                Point3D[] array = circle.GetPolyline(interval, PolylineAccuracy.None);
                // The last polyline point of the quarter arc is projected back onto the circle to
                // get the exact end point and tangent for the arrow.
                ICurveEvaluation curveEvaluation = ((IHasCurve)circle).ProjectPoint(array[array.Length - 1]);
                Point3D point3D = transformation * curveEvaluation.Point;
                transformation.TryGetRotation(out Direction axis, out double _);
                // The full circle is polylined in local space and moved point by point with the
                // handle transformation.
                array = circle.GetPolyline(new Interval(0.0, Math.PI * 2.0), PolylineAccuracy.Chordal);
                for (int i = 0; i < array.Length; i++)
                {
                    array[i] = transformation * array[i];
                }
                ColorHls colorHls = color;
                // The halo is drawn twice: a light, wider, 60-alpha shaded line and then a dark,
                // thinner, 30-alpha default line.
                colorHls.Light = 0.85f;
                render.DrawLine(array, new LineAppearance(System.Drawing.Color.FromArgb(60, (System.Drawing.Color)colorHls), 4f, -1, 1f, DisplayStyle.Shaded));
                colorHls.Light = 0.15f;
                render.DrawLine(array, new LineAppearance(System.Drawing.Color.FromArgb(30, (System.Drawing.Color)colorHls), 2f, -1, 1f, DisplayStyle.Default));
                // The arrow starts at the arc end and points along the tangent with a length of
                // ten tube radii, for example 45 when the tube radius is 4.5.
                render.DrawArrow(point3D, point3D + size * 10.0 * (transformation * curveEvaluation.Tangent), size, color, true, false);
            }
            return false;
        }

        protected override bool SuppressHandleSelection(bool primaryView)
        {
            return !HandleGroup.ExpandHandles || !HandleGroup.Visible;
        }
        
        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // The same group guard as Render, checked first so hidden handles never report a hit.
            if (SuppressHandleSelection(renderer.IsPrimaryView))
            {
                return SelectionHit.Empty;
            }
            
            if (GraphicsSceneContext.MinimalMoveWidgetForSr)
            {
                double pixelSize = renderer.GetPixelSize(Circle.Origin);
                // The pick circle lies in the handle plane with radius pixelSize × 100 × 2.1 × the
                // widget scale. For a pixel size of 0.01 and a scale of 1, the radius is 2.1.
                OblaLio.Geometry.ITrimmedCurve sphereCurve = TrimmedCurve.Create(new Circle(
                    Circle.Origin,
                    Circle.DirX,
                    Circle.DirY,
                    pixelSize * 100 * 2.1 * SpecialResultsHandleHelper.MiniamlWidgetScale)
                    .CreateTransformedCopy(Transformation));
                // Hit test line against circle instead of against going to infinity
                if (sphereCurve.Curve.TryIntersectLine(sphereCurve.Interval, cursorRay.Ray, cursorRay.HitRadius, out Point3D intersectionPoint))
                {
                    return new SelectionHit(this, intersectionPoint, cursorRay.Ray);
                }
                return SelectionHit.Empty;
            }
            
            return base.GetFirstHit(renderer, cursorRay);
        }

        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            hitRadius = null;
            pixelSize = render.GetPixelSize(Circle.Origin);
            // Hit testing in the normal mode uses the same scaled quarter arc that Render draws as
            // a torus.
            return TrimmedCurve.Create(GetCircle(render, pixelSize).CreateTransformedCopy(Transformation), new Interval(0, Math.PI / 2));
        }
        
        protected override ICircle GetCircle(IGraphics view, double pixelSize)
        {
            // The radius is 55% of the view-dependent maximum length, further scaled by the shared
            // overall factor used by the special-results handles.
            double maxLength = 0.55 * TransformToolHelper.GetMaxLength(view, pixelSize, this.Circle.Radius) * SpecialResultsHandleHelper.OverallScale;
            return new Circle(this.Circle.Origin, this.Circle.DirX, this.Circle.DirY, maxLength);
        }
        
        #region IClickInteractionHandler Implementation
        
        /// <summary>
        /// Occurs when the user clicks the mouse
        /// </summary>
        /// <param name="cursorRay">The ray hit</param>
        public void StartClick(ILine cursorRay)
        {
        }

        /// <summary>
        /// Occurs on the mouse up
        /// </summary>
        /// <param name="cursorRay">The ray hit</param>
        public void Click(ILine cursorRay)
        {
        }

        /// <summary>
        /// True if this component is currently clicked
        /// </summary>
        public bool IsClicked
        {
            get
            {
                return false;
            }
        }
        #endregion
    }
}
