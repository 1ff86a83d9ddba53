/*
 * Provides a drag handle on one end of a slot axis. The end moves along the axis line, or around
 * its circle for an arc slot, through a PullHandleTrack that turns rays into track parameters,
 * clamps offsets and draws dimensions. prevOffset holds the last accepted offset: MouseDown resets
 * it, MouseMoved stores the clamped DragValue and SetLocationFromValue records the value set.
 * Value reports the offset alone in relative mode, or else the distance between the moving end and
 * the other end, and GoToValueInDrag inverts that for typed lengths.
 */
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    class PullSlotAxisHandle : TrackTransformHandle
    {
        internal PullSlotAxisHandle(
            IInteractionWindow window,
            PullHandleTrack handleTrack, IDatumAxis axis, int axisEnd, bool perpendicular, bool relative, bool selectable, bool circularSlot)
            : base(window, true)
        {
            this.handleTrack = handleTrack;
            this.axis = axis;
            this.axisEnd = axisEnd;
            this.perpendicular = perpendicular;
            this.relative = relative;
            this.selectable = selectable;
            this.circularSlot = circularSlot;

            prevOffset = 0;
        }

        /// <summary>
        /// The handle on one end (<paramref name="axisEnd"/> 0 or 1) of the slot whose axis is
        /// <paramref name="slotAxis"/>: its track is that axis, measured along a line or, for an arc
        /// slot, around its circle; the dimension gives the slot's length.
        /// </summary>
        internal PullSlotAxisHandle(IInteractionWindow window, IDatumAxis axis, ITrimmedCurve slotAxis, int axisEnd, bool perpendicular, bool selectable)
            : this(window, CreateHandleTrack(slotAxis), axis, axisEnd, perpendicular, false, selectable, slotAxis.GetGeometry<ICircle>() != null)
        {
            // The handle starts at the parameter of the chosen end, and the slot axis itself
            // becomes the track.
            Location = slotAxis.Evaluate(slotAxis.Interval[axisEnd]).Point;
            SetTrack(slotAxis, false);
        }

        private static PullHandleTrack CreateHandleTrack(ITrimmedCurve slotAxis)
        {
            // Circles get an angular track; every other curve is treated as a line.
            ICircle circle = slotAxis.GetGeometry<ICircle>();
            if (circle != null)
                return new CircularPullHandleTrack(circle);
            return new LinearPullHandleTrack(slotAxis.GetGeometry<ILine>());
        }

        private PullHandleTrack handleTrack;
        private IDatumAxis axis;
        /// <summary>
        /// An index into Track.Interval: 0 moves the start, and 1 moves the end.
        /// </summary>
        private int axisEnd;
        private bool perpendicular, relative;
        /// <summary>
        /// The clamped offset from the last update, which ClampOffset uses as its reference.
        /// </summary>
        private double prevOffset;
        private readonly bool selectable;
        private readonly bool circularSlot;

        public bool Perpendicular => perpendicular;

        /// <summary>
        /// The parameter of the end being moved; OtherParam is the fixed end.
        /// </summary>
        private double AxisParam => Track.Interval[axisEnd];

        private double OtherParam => Track.Interval[1 - axisEnd];

        public bool IsSelected => SelectedHandle == this;


        public override bool Render(IGraphics render, double pixelSize, bool highlight)
        {
            // The arrow follows the track tangent at the current location, so it curves with an
            // arc slot.
            ICurveEvaluation curveEval = Track.ProjectPointToCurve(GraphicLocation);
            Direction dir = curveEval.Tangent;

            Color color = PullToolHelper.GetHandleColor(this.IsSelected, highlight);
            double length = PullToolHelper.GetLineLength(render, pixelSize);
            CursorHintFlags hint = IsSelected ? CursorHintFlags.Valid | CursorHintFlags.LockCurve : CursorHintFlags.None;
            PullToolHelper.DrawArrow(render, GraphicLocation,
                GraphicLocation + dir * length, dir, length, color, hint);

            if (IsSelected || IsDragging)
            {
                if (relative)
                {
                    handleTrack.RenderDimension(CurrentContext, render, GraphicLocation, DragValue, 0, pixelSize, highlight);
                }
                else
                {
                    // In absolute mode, the dimension spans from the dragged end's parameter to
                    // the fixed end's parameter.
                    handleTrack.RenderDimension(CurrentContext, render, GraphicLocation, AxisParam + DragValue, OtherParam, pixelSize, highlight);
                }
            }

            if (Perpendicular && circularSlot && ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
            {
                (handleTrack as LinearPullHandleTrack).RenderOffsetDimension(CurrentContext, render, GraphicLocation, this.axis.Line.Origin, GraphicLocation, pixelSize, highlight);
            }

            return false;
        }

        public override bool DisableWhenOtherHandleIsDragging => true;

        public override ValueInfo<double> DimensionType
        {
            get
            {
                // Circular tracks measure angles, and linear ones keep the base length type.
                if (handleTrack is CircularPullHandleTrack)
                {
                    return AngleValueInfo.Instance;
                }
                else
                {
                    return base.DimensionType;
                }
            }
        }

        Point3D GraphicLocation
        {
            get
            {
                // The location's track parameter plus the drag. While idle, the point is pulled
                // onto the datum axis line, provided that axis exists and isn't deleted.
                Point3D pnt = Track.Evaluate(this.Track.ProjectPointToCurve(this.Location).Param + this.DragValue).Point;
                if (!IsSelected && !IsDragging && axis != null && !axis.IsDeleted)
                {
                    pnt = axis.Line.ProjectPoint(pnt).Point;
                }
                return pnt;
            }
        }

        public override double DragValue
        {
            get
            {
                double offset = this.AbsoluteDragValue - this.StartValue;
                // The raw offset is clamped by the track relative to the previous accepted offset.
                return handleTrack.ClampOffset(offset, prevOffset);
            }
        }

        public override void SetLocationFromValue(double value)
        {
            prevOffset = value;
            base.SetLocationFromValue(value);
        }

        public override void MouseDown(ILine cursorRay)
        {
            prevOffset = 0;
            base.MouseDown(cursorRay);
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            bool moved = base.MouseMoved(cursorRay);
            // Stored after the base move, so the next clamp compares against this position.
            prevOffset = DragValue;
            return moved;
        }

        /// <summary>
        /// The tangent at the moved end: proportion 0 or 1 along the track.
        /// </summary>
        public override Direction Direction => Track.EvalProportion(axisEnd).Tangent;

        public override bool TryGetParamOnTrack(ILine ray, out double param)
        {
            return handleTrack.TryGetParamOnTrack(ray, out param);
        }

        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            hitRadius = null;

            ICurveEvaluation eval = Track.ProjectPointToCurve(this.GraphicLocation);
            double l = PullToolHelper.GetLineLength(render, pixelSize);
            // A zero-length tangent gives a point curve, so hit testing still has a target.
            if ((eval.Tangent * l).IsLength(0))
            {
                return TrimmedCurve.Create(new PointGeometryCurve(eval.Point));
            }

            ITrimmedCurve curve = new LineSegment(eval.Point, eval.Point + eval.Tangent * l);
            return curve;
        }

        protected override System.Drawing.Rectangle GetTextRectangle(IGraphics renderer, Matrix transformToWindow, string text)
        {
            return handleTrack.GetTextRectangle(renderer, transformToWindow, text, GraphicLocation);
        }

        protected override double Value
        {
            get
            {
                double dragValue = DragValue;

                if (relative)
                {
                    return System.Math.Abs(dragValue);
                }
                else
                {
                    // With AxisParam 2, OtherParam 0 and a drag of 3, the length is |2 + 3 − 0| =
                    // 5.
                    return System.Math.Abs(this.AxisParam + dragValue - this.OtherParam);
                }
            }
        }

        public override void GoToValueInDrag(double value)
        {
            double newOffset = value;
            // Turns a typed length into an offset for the chosen end: at end 1, fixed 0, start 2,
            // value 5 gives an offset of 3; end 0 uses OtherParam − value − AxisParam.
            if (axisEnd == 1)
            {
                newOffset = this.OtherParam + value - this.AxisParam;
            }
            else
            {
                newOffset = this.OtherParam - value - this.AxisParam;
            }

            GoToRelativeValue(newOffset);
            // The cursor jumps to the new location so the next mouse move carries on from there.
            CurrentContext.ActiveGraphics.WarpCursor(DragLocation);
        }

        protected override bool SuppressHandleSelection(bool primaryView)
        {
            // Handles built as not selectable suppress selection in every view.
            return !this.selectable;
        }

        public override double ProcessEnteredDimension(double value)
        {
            // Entered values are used as typed, with no conversion.
            return value;
        }
    }
}
