/*
 * ScaleBodyHandle is a track handle whose track runs from the origin to the handle location. Its
 * drag value is the distance from the track start to the dragged position divided by the track
 * length, rounded to two places. The value is negative when the drag points against Direction.
 * GoToValueInDrag and SetLocationFromValue turn typed values into positions, using different
 * formulas depending on whether a drag is in progress. Render draws the value label and a double
 * arrow at GraphicLocation.
 */
using System;
using System.Drawing;

using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    class ScaleBodyHandle : TrackTransformHandle, IGreyableHandle
    {
        public ScaleBodyHandle(IInteractionWindow window, Point3D origin, Point3D handleLocation) : base(window, handleLocation)
        {
            // Track.Length is the origin-to-handle distance, so a position at the track's end
            // point gives a drag value of 1.
            this.SetTrack(new LineSegment(origin, handleLocation), true);
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (!Accuracy.EqualDoubles(1, DragValue))
            {
                Rectangle box;
                LengthDimensionHelper.DrawText(render, Color.Black, Resources.Scale + ":" + DragValue, GraphicLocation,
                    new TextDrawingOptions(true, false, false, false, false, 0), out box);
            }
            var color = PullToolHelper.GetHandleColor(IsDragging, highLight);
            PullToolHelper.DrawDoubleArrow(render, this.Window, Location + (this.DragLocation - this.StartLocation), this.Direction, color, CursorHintFlags.DualArrow | CursorHintFlags.Hand, IsEffectivelyLocked);
            return false;
        }

        /// <summary>
        /// Location shifted by the current drag offset; it is used for drawing, hit-testing the
        /// label and computing the value.
        /// </summary>
        protected internal Point3D GraphicLocation
        {
            get { return Location + (this.DragLocation - this.StartLocation); }
        }

        private class ScaleValueInfo : UnitlessDoubleValueInfo
        {
            public override string ShortName
            {
                get { return Resources.Scale; }
            }
        }

        /// <summary>
        /// Each read returns a new ScaleValueInfo.
        /// </summary>
        public override ValueInfo<double> DimensionType
        {
            get { return new ScaleValueInfo(); }
        }

        public override double DragValue
        {
            get
            {
                // For example, with a track length of 2, a position 3 units from the start gives
                // 1.5, or -1.5 when it points against Direction. A ratio of 1.2345 is rounded to
                // 1.23.
                Vector dragAmount = this.GraphicLocation - this.Track.StartPoint;
                double value = dragAmount.Magnitude / this.Track.Length;
                value = Math.Round(value, 2);
                if (Vector.Dot(dragAmount.Direction, this.Direction) < 0)
                    value = -value;
                return value;
            }
        }

        public override void GoToValueInDrag(double value)
        {
            // Outside a drag, a value of 0 is ignored and a negative value v becomes -1/v (for
            // example -2 becomes 0.5). The base then gets 1 - 1/v, so 2 gives 0.5 and 0.5 gives
            // -1. During a drag, the value passes through unchanged.
            if (!this.IsDragging)
            {
                if (Accuracy.LengthIsZero(value))
                    return;
                if (Accuracy.LengthIsNegative(value))
                    value = -1 / value;
                base.GoToValueInDrag(1 - 1 / value);
            }
            else
                base.GoToValueInDrag(value);
        }

        public override void SetLocationFromValue(double value)
        {
            // Outside a drag, this inverts the 1 - 1/v mapping: with a track length of 2, a value
            // of 0.5 gives 2 / 0.5 = 4.
            if (!this.IsDragging)
                this.AbsoluteDragValue = this.Track.Length / (1 - value);
            else
            {
                // During a drag, a value of 1 gives StartValue. With a track length of 2, a value
                // of 1.5 gives StartValue + 1.
                this.AbsoluteDragValue = Math.Abs(value) * this.Track.Length + this.StartValue - this.Track.Length;
            }
        }

        protected override Rectangle GetTextRectangle(IGraphics renderer, Matrix transformToWindow, string text)
        {
            // The text box is measured at GraphicLocation, where Render draws the label.
            return LengthDimensionHelper.GetTextBoxRectangle(renderer, text, GraphicLocation);
        }

        #region IGreyableHandle Members

        /// <summary>
        /// Here IsGreyed always reads false and the setter discards its value; derived handles
        /// override it to support greying.
        /// </summary>
        public virtual bool IsGreyed
        {
            get { return false; }
            set { ;}
        }

        #endregion
    }
}
