/*
 * ScaleAxis pairs a direction with a color. ScaleBodyDirectionHandle is a scale handle drawn with
 * its own color. While the drag value differs from 1, it shows a "Scale:value" label offset 50
 * pixels in X and Y. It then draws a double arrow at the dragged position, using light grey when
 * greyed. The selectable flag turns handle selection off. Hit testing uses a segment along the
 * transformed Direction, or a single point when that segment has zero length.
 */
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A plain holder whose two fields are read directly by same-assembly or derived code.
    /// </summary>
    internal class ScaleAxis
    {
        protected internal Direction direction;
        protected internal Color color;

        public ScaleAxis(Direction direction, Color color)
        {
            this.direction = direction;
            this.color = color;
        }
    }

    class ScaleBodyDirectionHandle : ScaleBodyHandle
    {
        private Color color;
        private readonly Direction direction;
        private readonly bool selectable;

        public ScaleBodyDirectionHandle(IInteractionWindow window, Point3D origin, Point3D handleLocation, Direction direction, Color color, bool selectable) : base(window, origin, handleLocation)
        {
            this.direction = direction;
            this.color = color;
            this.selectable = selectable;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // The label appears only once the drag value has moved away from 1.
            if (!Accuracy.EqualDoubles(1, DragValue))
            {
                Rectangle box;
                LengthDimensionHelper.DrawText(render, Color.Black, Properties.Resources.Scale + ":" + DragValue,
                    new Point3D(GraphicLocation.X + 50 * pixelSize, GraphicLocation.Y + 50 * pixelSize, GraphicLocation.Z),
                    new TextDrawingOptions(true, false, false, false, false, 0), out box);
            }

            // A greyed handle gets a fixed light grey and cursor hint 0, so no dual-arrow cursor
            // is offered. Otherwise the color reflects dragging and selection or highlight.
            Color col = IsGreyed ? Color.FromArgb(200, 200, 200) : ToolHelper.GetHandleColor(color, IsDragging, IsSelected || highLight, !IsGreyed);
            var cursorHint = IsGreyed ? 0 : CursorHintFlags.DualArrow;
            // Adding the drag offset to Location makes the arrow follow the cursor during a drag.
            PullToolHelper.DrawDoubleArrow(render, this.Window, Location + (this.DragLocation - this.StartLocation), this.Direction, col, cursorHint,
                IsEffectivelyLocked);
            return false;
        }

        protected bool IsSelected
        {
            get { return SelectedHandle == this; }
        }

        /// <summary>
        /// A handle built with selectable false suppresses selection in every view.
        /// </summary>
        protected override bool SuppressHandleSelection(bool primaryView)
        {
            return !selectable;
        }

        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            Matrix transformToView = this.Transformation;
            var position = transformToView * this.Location;
            var xAxis = transformToView * this.Direction;
            var length = PullToolHelper.GetLineLength(render, pixelSize);
            hitRadius = null;

            var translation = xAxis * length;

            // A zero-length translation falls back to a point curve, so hit testing never gets a
            // degenerate segment.
            if (!(translation).IsLength(0))
            {
                ITrimmedCurve chain = new LineSegment(position, position + xAxis * length);
                return chain;
            }
            else
            {
                return TrimmedCurve.Create(new PointGeometryCurve(position));
            }
        }

        public override void EndDrag(ILine cursorRay)
        {
            base.EndDrag(cursorRay);
        }

        #region "IGreyableHandle Implementations"

        /// <summary>
        /// Unlike the base class, where IsGreyed is always false, this property stores the value,
        /// so greying takes effect here.
        /// </summary>
        public override bool IsGreyed { get; set; }

        #endregion

    }
}
