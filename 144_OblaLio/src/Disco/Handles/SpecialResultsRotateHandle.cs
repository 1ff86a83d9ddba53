/*
 * Draws and hit-tests a rotation handle for a special-results handle group as a quarter arc of a
 * circle sized from the view. When the minimal widget mode is on, it draws a scaled move gizmo
 * instead and tests hits against a full circle. Render records the radius it used in the static
 * TrackRadius, which all instances share, and clears it when the group hides its handles.
 * Rendering and selection both stop whenever the group is collapsed or hover handles are off, and
 * the click members do nothing.
 */
using System;
using System.Linq;

using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Drawing;

namespace OblaLio.Disco.Handles
{
    /// <summary>
    /// Custom Rotation Handle
    /// </summary>
    internal class SpecialResultsRotateHandle : RotateHandle, ISpecialResultsHandle, IHasHandleGroup
    {
        private SpecialResultsHandleGroup handleGroup;
        public SpecialResultsRotateHandle(SpecialResultsHandleGroup handleGroup, IInteractionWindow window, ICircle circle, IPlane snapPlane, HandleAxis handleAxis) : base(window, circle, snapPlane, handleAxis)
        {
            this.handleGroup = handleGroup;
        }

        /// <summary>
        /// Handle group this handle belongs to
        /// </summary>
        public SpecialResultsHandleGroup HandleGroup => handleGroup;

        /// <summary>
        /// Property to decalre whether mouse is in handle
        /// </summary>
        public bool MouseInHandle { get; set; }

        /// <summary>
        /// Special Results Handles should not be preselected
        /// </summary>
        public bool AllowPreselection => false;

        /// <summary>
        /// Static, so it holds the radius from whichever instance rendered most recently; null
        /// means that the last such render drew nothing.
        /// </summary>
        internal static double? TrackRadius { get; private set; }

        /// <summary>
        /// Custom rendering code
        /// </summary>
        /// <param name="render"></param>
        /// <param name="pixelSize"></param>
        /// <param name="highLight"></param>
        /// <returns></returns>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (!HandleGroup.ExpandHandles || !HandleGroup.RenderHoverHandles)
            {
                TrackRadius = null;
                return false;
            }

            // The snap manager is drawn only during a drag that has snapped.
            if (IsDragging && Snapped)
                render.DrawSnapManager();

            var enabled = IsHandleEnabled;
            bool selected = IsHandleSelected;


            // Pixel size is measured again at the circle's untransformed origin, overriding the
            // argument, so the circle is sized from the current view.
            pixelSize = render.GetPixelSize(Circle.Origin);
            var circle = GetCircle(render, pixelSize);
            var transformation = Transformation;
            TrackRadius = circle.Radius;

            var dir = transformation * circle.DirZ;
            var dirX = transformation * circle.DirX;
            var origin = transformation * circle.Origin;


            // Minimal mode draws a move gizmo in X-axis mode at the helper's minimal scale instead
            // of the torus.
            if (GraphicsSceneContext.MinimalMoveWidgetForSr)
            {
                var scene = (GraphicsScene)render.OriginalScene;
                scene.DrawMoveGizmo(MinimalMoveGizmoMode.XAxis, highLight, selected, HandleHitTest.Hit, origin, dir, dirX, SpecialResultsHandleHelper.MiniamlWidgetScale, true);
            }
            else
            {
                var color = TransformToolHelper.GetColor(HandleAxis, IsDragging, highLight || selected, enabled, IsEffectivelyLocked);
                // A disabled handle replaces the axis color with the disable color.
                if (!IsEnabled)
                    color = TransformToolHelper.GetDisableColor();

                // Tube thickness is a fraction of the radius: 5.7 percent when the handle is
                // highlighted or selected and enabled, otherwise 4.5 percent. A radius of 40 gives
                // 2.28 or 1.8.
                double width = (highLight || selected) && enabled ? 0.057 : 0.045;
                width *= TrackRadius.Value;
                render.DrawTorus(origin, dirX, dir, TrackRadius.Value, width, 0, Math.PI / 2,
                    color, DepthBuffer.Hidden, true, true, true);

                // While the handle is dragged, highlighted or selected, the full circle is added
                // as a faint guide and an arrow marks the end of the quarter arc.
                if (IsDragging || highLight || selected)
                {
                    var interval = new Interval(0, Math.PI / 2);
                    var pts = circle.GetPolyline(interval, PolylineAccuracy.Low);
                    // Projecting the last polyline point back onto the circle gives the point and
                    // tangent at the arc's end, which place the arrow.
                    var eval = circle.ProjectPoint(pts.Last());
                    var endPoint = transformation * eval.Point;
                    transformation.TryGetRotation(out Direction _, out double _);
                    pts = circle.GetPolyline(new Interval(0, 2 * Math.PI), PolylineAccuracy.High);
                    for (int i = 0; i < pts.Length; i++)
                        pts[i] = transformation * pts[i];
                    // The guide uses the same hue twice: first a wide light band at alpha 60, then
                    // a narrower dark line at alpha 30 on top.
                    var lineColor = (ColorHls)color;
                    lineColor.Light = 0.85f;
                    render.DrawLine(pts, new LineAppearance(Color.FromArgb(60, lineColor), 4.0f, -1, 1f, DisplayStyle.Normal));
                    lineColor.Light = 0.15f;
                    render.DrawLine(pts, new LineAppearance(Color.FromArgb(30, lineColor), 2.0f, -1, 1f, DisplayStyle.Shaded));
                    // The arrow runs along the transformed tangent for ten times the tube width.
                    render.DrawArrow(endPoint, endPoint + width * 10 * (transformation * eval.Tangent), width, color, true, false);
                }
            }

            // Returns false even when it has drawn something.
            return false;
        }

        /// <summary>
        /// Code to suppress handle selection for primary view
        /// </summary>
        /// <param name="primaryView"></param>
        /// <returns></returns>
        protected override bool SuppressHandleSelection(bool primaryView) => !HandleGroup.ExpandHandles || !HandleGroup.RenderHoverHandles;

        /// <summary>
        /// Custom method to calculate hit point
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="cursorRay"></param>
        /// <returns></returns>
        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            if (SuppressHandleSelection(renderer.IsPrimaryView))
                return SelectionHit.Empty;

            if (GraphicsSceneContext.MinimalMoveWidgetForSr)
            {
                var pixelSize = renderer.GetPixelSize(this.Circle.Origin);
                // In minimal mode the hit target is a full circle, not the quarter arc, with a
                // radius of 100 × 2.1 × MiniamlWidgetScale pixels, about 69 pixels at 0.33,
                // transformed like the handle.
                var trimmedCurve = TrimmedCurve.Create(new Circle(Circle.Origin, Circle.DirX, Circle.DirY, pixelSize * 100d * 2.1 * SpecialResultsHandleHelper.MiniamlWidgetScale)
                    .CreateTransformedCopy(this.Transformation));
                if (trimmedCurve.Curve.TryIntersectLine(trimmedCurve.Interval, cursorRay.Ray, cursorRay.HitRadius, out Point3D hit))
                    return new SelectionHit(this, hit, cursorRay.Ray);

                return SelectionHit.Empty;
            }

            return base.GetFirstHit(renderer, cursorRay);
        }

        /// <summary>
        /// Method to customize the circle for rotate handle
        /// </summary>
        /// <param name="render"></param>
        /// <param name="pixelSize"></param>
        /// <param name="scale"></param>
        /// <param name="hitRadius"></param>
        /// <returns></returns>
        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            // hitRadius is left null, and the hit curve is the same quarter arc from 0 to π/2 that
            // Render draws.
            hitRadius = null;
            pixelSize = render.GetPixelSize(this.Circle.Origin);
            return TrimmedCurve.Create(GetCircle(render, pixelSize).CreateTransformedCopy(Transformation), new Interval(0.0, Math.PI / 2));
        }

        protected override ICircle GetCircle(IGraphics view, double pixelSize)
        {
            // The radius is 0.55 × OverallScale of the view-derived maximum length, which is 0.44
            // at 0.8; a maximum of 50 gives 22. The origin and axes are kept from Circle.
            double scale = TransformToolHelper.GetMaxLength(view, pixelSize, Circle.Radius) * 0.55 * SpecialResultsHandleHelper.OverallScale;
            return new Circle(Circle.Origin, Circle.DirX, Circle.DirY, scale);
        }

        /// <summary>
        /// StartClick and Click are empty and IsClicked is always false, so clicking has no effect
        /// on this handle.
        /// </summary>
        public void StartClick(ILine cursorRay)
        {
            return;
        }

        public void Click(ILine cursorRay)
        {
            return;
        }

        public bool IsClicked => false;
    }
}
