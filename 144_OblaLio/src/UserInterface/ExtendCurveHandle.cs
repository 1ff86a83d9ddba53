/*
 * Drag handle that extends a curve by sliding along a track curve. By default it follows the
 * natural extension track, and holding Ctrl when the mouse goes down switches to the linear track
 * if one was supplied. Typed distances are treated as arc lengths and converted to curve
 * parameters through TryGetLengthParam, and the drag value is the parameter change from the start.
 * The handle draws a double arrow along the track tangent, flipped when reverseRender is set.
 */
namespace OblaLio.UserInterface
{
    using System.Drawing;
    using System.Windows.Forms;

    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.UICommands;

    internal class ExtendCurveHandle : TrackTransformHandle
    {
        private ITrimmedCurve naturalTracker;
        private ITrimmedCurve linearTracker;
        private bool reverseRender;
        /// <summary>
        /// Read at each MouseDown, so the chosen track holds for the whole drag.
        /// </summary>
        private bool ctrlPressed;
        private ILine curveForRuller;

        public bool IsReverse
        {
            get
            {
                return this.reverseRender;
            }
        }

        public ExtendCurveHandle(
            IInteractionWindow window,
            ITrimmedCurve naturalTracker,
            ITrimmedCurve linearTracker,
            Point3D point,
            bool reverseRender)
            : base(window, point)
        {
            // The handle starts on the natural track.
            this.SetTrack(naturalTracker, true);
            this.naturalTracker = naturalTracker;
            this.linearTracker = linearTracker;
            this.reverseRender = reverseRender;
        }

        public bool LinearExtending
        {
            get
            {
                return this.ctrlPressed && this.linearTracker != null;
            }
        }

        public override void MouseDown(ILine cursorRay)
        {
            this.ctrlPressed = ModifierKeyHelper.IsPressed(Keys.Control);
            // If Ctrl is held but there is no linear track, track is null and the current track
            // stays in use.
            var track = this.ctrlPressed ? this.linearTracker : this.naturalTracker;
            if (track != null && this.Track != track)
            {
                this.SetTrack(track, false);
            }

            base.MouseDown(cursorRay);
        }

        public override Direction Direction
        {
            get
            {
                // Tangent at the point of the track nearest the drag location, so on a curved
                // track it turns as the handle moves.
                return this.Track.ProjectPoint(this.DragLocation).Tangent;
            }
        }

        protected override bool SuppressHandleSelection(bool primaryView)
        {
            return primaryView;
        }

        public override double DragValue
        {
            get
            {
                // This is a parameter difference, not a length; it is positive when the handle is
                // dragged toward higher parameters.
                return this.AbsoluteDragValue - this.StartValue;
            }
        }

        public override void SetLocationFromValue(double value)
        {
            if (LegacyBehavior.IsLegacy(1.121))
            {
                base.SetLocationFromValue(value);
                return;
            }

            // value is read as an arc length measured from the current location; if no parameter
            // lies that far along the curve, the location is left unchanged.
            var param = this.Track.Curve.ProjectPoint(this.Location).Param;
            double arcLengthParam;
            if (!this.Track.Curve.TryGetLengthParam(param, value, out arcLengthParam))
            {
                return;
            }

            this.AbsoluteDragValue = this.Track.Evaluate(arcLengthParam).Param;
        }

        public override void ConvertGoToRelativeValue(ref double value)
        {
            var curve = this.Track.Curve;
            var projLocationParam = curve.ProjectPoint(this.Location).Param;
            double arcLengthParam;
            if (curve.TryGetLengthParam(projLocationParam, value, out arcLengthParam))
            {
                // Turns a length into a parameter offset: with the location at parameter 2 and the
                // length ending at parameter 5.5, value becomes 3.5. If the conversion fails,
                // value stays as given.
                value = arcLengthParam - projLocationParam;
            }
        }

        public override Point3D GetTargetPointForRuller()
        {
            // Lines use the base behaviour; for any other curve the ruler point is found by length
            // rather than by parameter.
            if (this.Track.Curve is ILine)
            {
                return base.GetTargetPointForRuller();
            }

            // The interval always runs from the lower parameter to the higher one, and the sign of
            // DragValue is applied to the measured length afterwards.
            var interval = this.DragValue >= 0.0
                               ? this.Track.Curve.Parameterization.CreateInterval(this.StartValue, this.AbsoluteDragValue)
                               : this.Track.Curve.Parameterization.CreateInterval(this.AbsoluteDragValue, this.StartValue);
            var curveLength = this.Track.Curve.GetLength(interval);

            return this.GetCurveForRuler().Evaluate(this.DragValue >= 0.0 ? curveLength : -curveLength).Point;
        }

        public override void GoToValueInDrag(double value)
        {
            if (!this.IsCurrentlyDraggingForward)
            {
                // The two sign flips cancel: a backward drag on a reverse-rendered handle keeps
                // the typed value, so 3 stays 3.
                value = -value;
            }

            if (this.reverseRender)
            {
                value = -value;
            }

            this.GoToRelativeValue(value);

            // The cursor is moved to the new drag location so the mouse follows the typed value.
            this.CurrentContext.ActiveGraphics.WarpCursor(this.DragLocation);
        }

        public override Matrix DraggingTransformation
        {
            get
            {
                // Carries geometry along the track from the start location to the current drag
                // location.
                return CompositeCurve.GetTransformAlongCurve(this.Track, this.StartLocation, this.DragLocation);
            }
        }

        public override ICurve GetCurveForRuler()
        {
            // The ruler line is built once from the location and tangent at that moment, then
            // cached.
            if (this.curveForRuller != null)
            {
                return this.curveForRuller.CreateTransformedCopy(this.ToolTransformation);
            }

            this.curveForRuller = new Line(this.Location, this.Direction);
            return this.curveForRuller;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            var color = PullToolHelper.GetHandleColor(true, highLight);
            var pullTool = ((IHostWindow)this.Window).ActiveTool as PullTool;
            // The arrow is hidden only while the pull tool's selected handle is a different
            // TransformHandle; Render returns true either way.
            if (pullTool == null
                || pullTool.SelectedHandle == null
                || !(pullTool.SelectedHandle is TransformHandle)
                || pullTool.SelectedHandle == this)
            {
                PullToolHelper.DrawDoubleArrow(render, this.Window, this.Transformation * this.Location, this.reverseRender ? -this.Direction : this.Direction, color);
            }

            return true;
        }

        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            var point = this.Transformation * this.Location;
            var direction = this.Direction;
            // No custom hit radius is supplied for the arrow line.
            hitRadius = null;
            return PullToolHelper.GetArrowLine(render, false, point, direction);
        }

        public static double GetLineLength(
            double length,
            IGraphics view,
            double pixelSize,
            double scale)
        {
            return scale * TransformToolHelper.GetMaxLength(view, pixelSize, length);
        }

        protected override bool AllowEdit
        {
            get
            {
                // Editing is allowed while the handle is being dragged, highlighted or selected.
                return this.IsDragging || this.IsHighlighted || this.IsHandleSelected;
            }
        }
    }
}
