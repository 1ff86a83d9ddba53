/*
 * Translates within the plane of a defining circle. Plane positions are kept as UV parameters: a
 * start value, the current drag value and an unsnapped drag value. MouseDown intersects the cursor
 * ray with the plane and resets all three values to that point. MouseMoved updates the drag value
 * and raises drag events. EndDrag commits the transformation and resets the values to the current
 * location. The dragging transformation is the translation between the evaluated start and drag
 * points. The handle draws a quarter-disc patch only while Alt is held or the handle is selected,
 * and GetFirstHit only reports hits while Alt is held.
 */
using System;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using DesignPoint = OblaLio.Geometry.Point3D;
using Numeric = OblaLio.Numeric;
using OblaLioPoint = OblaLio.Geometry.Point3D;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handle which translates on a plane
    /// </summary>
    internal class TranslateHandleOnPlane : TransformBaseHandle, IMultipleClickInteractionHandler
    {
        /// <summary>
        /// Only the origin and frame of this circle are used for placement: the frame gives the
        /// plane, and the radius feeds the view-scaled display size.
        /// </summary>
        private ICircle circle;
        private ParamUV startValue;
        private ParamUV absoluteDragValue;
        /// <summary>
        /// Written on every accepted move but not read by the shown code.
        /// </summary>
        private ParamUV unSnappedDragValue;
        protected Rectangle textBoundingBox;

        protected TranslateHandleOnPlane(string handleName, IInteractionWindow window, ICircle circle, HandleAxis handleAxis)
            : base(handleName, window, circle.Origin, handleAxis)
        {
            this.circle = circle;
            this.Snapped = false;
            this.textBoundingBox = Rectangle.Empty;
            // Starts with the three parameters equal at the projected location, so the translation
            // is zero before any drag.
            this.ResetDragVariables(ProjectOnPlane(this.Location));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="window">The InteractionWindow</param>
        /// <param name="circle">Two of the axes are in the circle, the third is set by handleAxis</param>
        /// <param name="handleAxis">The axis of translation</param>
        public TranslateHandleOnPlane(IInteractionWindow window, ICircle circle, HandleAxis handleAxis)
            : this("TranslateHandle2D" + handleAxis.ToString(), window, circle, handleAxis)
        {
        }

        /// <summary>
        /// The measurement type of this handle (length)
        /// </summary>
        public override Numeric.ValueInfo<double> DimensionType
        {
            // Drag values are reported as lengths.
            get { return Numeric.LengthValueInfo.Instance; }
        }

        /// <summary>
        /// The defining circle - the origin is the centre of the handle; the frame defines the plane
        /// </summary>
        public ICircle Circle
        {
            get { return this.circle; }
        }

        /// <summary>
        /// The axis of rotation
        /// </summary>
        public ILine Axis
        {
            get { return this.circle.Axis; }
        }

        /// <summary>
        /// The start location
        /// </summary>
        public override DesignPoint StartLocation
        {
            // Evaluating the plane at the stored parameter gives a world point, so StartLocation
            // always lies on the plane.
            get { return this.circle.Plane.Evaluate(this.startValue).Point; }
        }

        /// <summary>
        /// The location at the moment of dragging
        /// </summary>
        public override DesignPoint DragLocation
        {
            get { return this.circle.Plane.Evaluate(this.absoluteDragValue).Point; }
            // An incoming point is projected onto the plane, so any off-plane component is
            // dropped.
            set { this.absoluteDragValue = ProjectOnPlane(value); }
        }

        /// <summary>
        /// The transformation of the drag
        /// </summary>
        public override Matrix DraggingTransformation
        {
            // For example, if the start evaluates to (1,2,0) and the drag to (4,6,0), the
            // translation is (3,4,0).
            get { return Matrix.CreateTranslation(this.DragLocation - this.StartLocation); }
        }

        /// <summary>
        /// Intersects the ray with the plane. When there is no intersection, for example with a
        /// parallel ray, it returns false with a default parameter.
        /// </summary>
        public bool TryGetParamOnPlane(ILine ray, out ParamUV param)
        {
            Point3D pt;
            if (circle.Plane.TryGetPointInPlane(ray, out pt))
            {
                param = circle.Plane.ProjectPoint(pt).Param;
                return true;
            }
            else
            {
                param = default(ParamUV);
                return false;
            }
        }

        protected ParamUV ProjectOnPlane(Point3D point)
        {
            return circle.Plane.ProjectPoint(point).Param;
        }

        /// <summary>
        /// The distance along the handle from the anchor
        /// </summary>
        /// <param name="point">The point to measure</param>
        /// <returns>The distance from the anchor (positive or negative)</returns>
        public override double ProjectOnTrack(DesignPoint point)
        {
            // Without a track there is no distance to measure, so 0 is returned.
            if (this.Track == null)
                return 0.0;
            return base.ProjectOnTrack(point);
        }

        /// <inheritdoc/>
        public override void MouseDown(ILine cursorRay)
        {
            ParamUV p;
            // A ray that misses the plane starts nothing: no preview, no reset and no drag-started
            // event.
            if (!TryGetParamOnPlane(cursorRay, out p))
                return;
            StartPreview();
            // The values are reset before the drag-started event, so listeners see zero
            // displacement at the start.
            this.ResetDragVariables(p);
            base.OnDragStarted(EventArgs.Empty);
        }


        /// <summary>
        /// Resets the Drag values, so that there will be no initial movement on the next drag
        /// </summary>
        /// <param name="newValue">The new value</param>
        protected void ResetDragVariables(ParamUV newValue)
        {
            this.startValue = newValue;
            this.absoluteDragValue = newValue;
            this.unSnappedDragValue = newValue;
        }

        /// <inheritdoc/>
        public override bool MouseMoved(ILine cursorRay)
        {
            // While the geometry is effectively locked, moves are ignored and report false.
            if (IsGeometryEffectivelyLocked)
            {
                return false;
            }
            // The view projection is captured only on the first move of a drag, for later undoing
            // of view changes.
            if (!isDragging)
                initialDragTransform = this.CurrentContext.ActiveGraphics.Projection;
            isDragging = true;
            // The ray is mapped back through the inverse of any view change made during the drag,
            // so the plane intersection stays in the original view frame.
            if (!TransformToUndoViewTransformationDuringDrag.IsIdentity)
                cursorRay = cursorRay.CreateTransformedCopy(TransformToUndoViewTransformationDuringDrag);
            ParamUV p;
            if (!TryGetParamOnPlane(cursorRay, out p))
                return false;
            // The pre-drag notification and hiding of results happen on every intersecting move,
            // even if the value then turns out unchanged.
            OnPreDragged(EventArgs.Empty);
            HideSrResults();
            ParamUV newValue = p;
            this.unSnappedDragValue = newValue;
            // An unchanged parameter ends the move with false unless ForceUpdate is set.
            if (!(p != this.absoluteDragValue) && !this.ForceUpdate)
                return false;
            this.absoluteDragValue = p;
            DragEventArgs e = new DragEventArgs();
            e.Value = DragValue;
            OnDragged(e);
            // Runs only after a real change has been reported through OnDragged.
            UpdateTrackingId();
            return true;
        }

        /// <inheritdoc/>
        public override void EndDrag(ILine cursorRay)
        {
            // Dragging is cleared before the hit test, so it ends even when the ray misses the
            // plane.
            isDragging = false;
            Matrix undoMatrix = TransformToUndoViewTransformationDuringDrag;
            if (!undoMatrix.IsIdentity)
                cursorRay = cursorRay.CreateTransformedCopy(undoMatrix);
            ParamUV param;
            // On a miss only the stored projection is cleared. The preview end, commit, reset and
            // re-enabling below run only when the ray meets the plane.
            if (!TryGetParamOnPlane(cursorRay, out param))
            {
                this.initialDragTransform = null;
            }
            else
            {
                EndPreview(cursorRay);
                isDragging = false;
                // The current transformation becomes the tool transformation before the completion
                // event fires.
                ToolTransformation = Transformation;
                OnMouseOperationCompleted(EventArgs.Empty);
                // The values are reset to the new location, so the next drag starts with no
                // offset.
                this.ResetDragVariables(ProjectOnPlane(this.Location));
                this.initialDragTransform = null;
                ReEnableSrResults();
            }
        }
        
        /// <inheritdoc/>
        public override bool AbortMouseOperation()
        {
            // The values are reset to the current location and the preview is turned off before
            // the base abort runs.
            this.ResetDragVariables(ProjectOnPlane(this.Location));
            this.IsPreview = false;
            return base.AbortMouseOperation();
        }

        /// <inheritdoc/>
        public override bool ShowInGraphics(IGraphics graphics)
        {
            // In fly-through mode the handle is hidden when a camera proxy is the single selection
            // or when its transformed location has no screen point.
            if (graphics.FlyThrough)
            {
                if (this.CurrentContext.SingleSelection is ICameraProxy)
                    return false;
                Point3D p = Transformation * this.Location;
                if (!graphics.TryGetScreenPoint(ref p))
                    return false;
            }
            return base.ShowInGraphics(graphics);
        }

        /// <summary>
        /// Renders the handle
        /// </summary>
        /// <param name="render">IGraphics object</param>
        /// <param name="pixelSize">Pixel size</param>
        /// <param name="highLight">If highlighted or not</param>
        /// <returns>True if rendered</returns>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (this.IsDragging && this.Snapped)
            {
                render.DrawSnapManager();
            }
            // Alt switches the handle into its plane-drag display, and GetFirstHit requires Alt to
            // hit.
            bool isAltPressed = ModifierKeyHelper.IsPressed(Keys.Alt);
            bool isHandleEnabled = this.IsHandleEnabled;
            bool isHandleSelected = this.IsHandleSelected;
            Matrix transformation = Transformation;
            pixelSize = render.GetPixelSize(transformation * this.Circle.Origin);
            ICircle circle = this.GetCircle(render, pixelSize);
            Direction vector = transformation * circle.DirZ;
            Direction vector2 = transformation * circle.DirX;
            // With Alt held, the base colour is computed as not enabled. The patch colour below
            // uses the real enabled state.
            System.Drawing.Color color = TransformToolHelper.GetColor(this.HandleAxis, this.IsDragging, highLight || isHandleSelected, isHandleEnabled && !isAltPressed, 
                this.IsEffectivelyLocked);
            if (isAltPressed || isHandleSelected)
            {
                ColorHls hls = (ColorHls)TransformToolHelper.GetColor(this.HandleAxis, this.IsDragging, highLight || isHandleSelected, isHandleEnabled,
                    this.IsEffectivelyLocked);
                hls.Saturation = 0.8f;
                Direction vector1 = transformation * circle.DirY;
                // The patch is a quarter disc at 60% of the view-scaled radius, slightly smaller
                // than the 65% disc used for hit testing.
                ICircle circle1 = new Circle(transformation * circle.Origin, vector2, vector1, circle.Radius * 0.6);
                // The patch is drawn once under one depth state and again under another, then the
                // original depth state is restored. Its alpha is half of 200 when highlighted and
                // half of 80 otherwise, giving 100 or 40.
                int originalDepthState = Gx.Device.SetDepthState(Device.DepthState0);
                int highLightAlpha = highLight ? 200 : 80;
                render.DrawRoundelPart(circle1, 0, Math.PI / 2.0, System.Drawing.Color.FromArgb(highLightAlpha / 2, (System.Drawing.Color)hls));
                Gx.Device.SetDepthState(Device.DepthState2);
                render.DrawRoundelPart(circle1, 0, Math.PI / 2.0, System.Drawing.Color.FromArgb(highLightAlpha / 2, (System.Drawing.Color)hls));
                Gx.Device.SetDepthState(originalDepthState);
                var point3Ds = ((ICurve)circle1).GetPolyline(new Interval(0, Math.PI / 2.0), PolylineAccuracy.None);
                if (highLight)
                    hls.Light = 0.8f;
                // The outline of the quarter arc is 3 px wide and lighter when highlighted,
                // otherwise 1 px, drawn once in each display style.
                int thickness = highLight ? 3 : 1;
                render.DrawLine(point3Ds, new LineAppearance(System.Drawing.Color.FromArgb(100, (System.Drawing.Color)hls), thickness, -1, 1f, DisplayStyle.Shaded));
                render.DrawLine(point3Ds, new LineAppearance(System.Drawing.Color.FromArgb(100, (System.Drawing.Color)hls), thickness, -1, 1f, DisplayStyle.Default));
            }
            bool alwaysShowText = this.IsDragging || highLight || isHandleSelected;
            // Every path reports false.
            return false;
        }
        
        /// <summary>
        /// Used by the render method
        /// </summary>
        /// <param name="view"></param>
        /// <param name="pixelSize"></param>
        /// <returns></returns>
        protected ICircle GetCircle(IGraphics view, double pixelSize)
        {
            // The display radius is 55% of the view-dependent maximum length for the circle's
            // radius, so the handle keeps a steady screen size.
            double maxLength = 0.55 * TransformToolHelper.GetMaxLength(view, pixelSize, this.Circle.Radius);
            return new OblaLio.Geometry.Circle(this.Circle.Origin, this.Circle.DirX, this.Circle.DirY, maxLength);
        }

        /// <summary>
        /// Quarter arc of the handle's circle
        /// </summary>
        /// <param name="render"></param>
        /// <param name="pixelSize"></param>
        /// <param name="scale"></param>
        /// <param name="hitRadius"></param>
        /// <returns></returns>
        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            // No hit radius is supplied. Picking uses the quarter arc of the view-scaled circle
            // moved by the current transformation.
            hitRadius = null;
            pixelSize = render.GetPixelSize(this.Circle.Origin);
            return TrimmedCurve.Create(GetCircle(render, pixelSize).CreateTransformedCopy(Transformation),
                new Interval(0, Math.PI / 2.0));
        }

        /// <summary>
        /// Called from draw method
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="transformToWindow"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        protected override Rectangle GetTextRectangle(IGraphics renderer, Matrix transformToWindow, string text)
        {
            // Recomputed on each call so it follows changes to Value or Units.
            {
                // The block runs on each call.
                textBoundingBox = SnapAnnotation.RenderAngle(renderer, true, this.Units,
                    this.Value, Circle.Origin);
            }
            return textBoundingBox;
        }

        /// <summary>
        /// Returns true if the handle should re-render during a drag
        /// </summary>
        protected override bool AllowEdit
        {
            // The trailing "|| false" has no effect on the result.
            get { return this.IsDragging || this.IsHighlighted || this.IsHandleSelected || false; }
        }
        
        /// <summary>
        /// Moves the handle by the given relative value
        /// </summary>
        /// <param name="value">Change in value of handle</param>
        public override void GoToValueInDrag(double value)
        {
            // The value is applied as a relative step, not an absolute target.
            GoToRelativeValue(value, null);
        }
        
        #region IMultipleClickInteractionHandler Implementation

        bool IMultipleClickInteractionHandler.DoubleClick(MouseEventArgs e)
        {
            // A double click is ignored if the previous click left a preselection or if the active
            // tool is not a TransformTool.
            if (!this.Window.PreviousClickPreselection.IsEmpty)
                return false;
            if (this.Window?.ActiveTool as TransformTool == null)
                return false;
            // The step is π/2, and Shift reverses its sign to −π/2.
            if (ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Shift))
            {
                GoToRelativeValue(-Math.PI / 2.0, null);
            }
            else
            {
                GoToRelativeValue(Math.PI / 2.0, null);
            }
            return true;
        }

        /// <summary>
        /// Triple clicks are never handled.
        /// </summary>
        bool IMultipleClickInteractionHandler.TripleClick(MouseEventArgs e)
        {
            return false;
        }
        #endregion

        /// <summary>
        /// Determines the first hit
        /// </summary>
        /// <param name="render"></param>
        /// <param name="cursorRay"></param>
        /// <returns></returns>
        public override SelectionHit GetFirstHit(IGraphics render, ICursorRay cursorRay)
        {
            // Hits are reported only while Alt is held and selection is not suppressed, so this
            // handle is normally unpickable.
            if (SuppressHandleSelection(render.IsPrimaryView) || !ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Alt))
                return SelectionHit.Empty;
            double pixelSize = render.GetPixelSize(this.Circle.Origin);
            ICircle circle = this.GetCircle(render, pixelSize);
            Matrix transformation = Transformation;
            Direction vector2 = transformation * circle.DirX;
            Direction vector = transformation * circle.DirY;
            OblaLio.Geometry.Point3D point3d;
            // The hit test uses a quarter disc at 65% of the view-scaled radius, slightly larger
            // than the 60% patch that is drawn.
            if (render.HitTestRoundelPart(new Circle(transformation * circle.Origin, vector2, vector,
                circle.Radius * 0.65), 0, Math.PI / 2.0, cursorRay, out point3d))
                return new SelectionHit(this, point3d, cursorRay.Ray);
            return SelectionHit.Empty;
        }
    }
}
