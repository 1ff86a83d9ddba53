using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Selection
{
    /// <summary>
    /// Represents an ellipse curve selection item.
    /// </summary>
    public class EllipseCurveItem : CurveItem, IEllipseCurveItem
    {
        internal EllipseCurveItem(IHasTrimmedCurve curve, OblaLio.Api.V23.Geometry.Ellipse ellipse) : base(curve)
        {
            Ellipse = ellipse;
        }

        /// <summary>
        /// The ellipse geometry.
        /// </summary>
        public OblaLio.Api.V23.Geometry.Ellipse Ellipse { get; }

        /// <summary>
        /// The ellipse origin.
        /// </summary>
        public Point Origin => Ellipse.Frame.Origin;

        /// <summary>
        /// The ellipse minor radius.
        /// </summary>
        public double MinorRadius => Ellipse.MinorRadius;

        /// <summary>
        /// The ellipse major radius.
        /// </summary>
        public double MajorRadius => Ellipse.MajorRadius;

        /// <summary>
        /// The ellipse axis.
        /// </summary>
        public Line Axis => Ellipse.Axis;

        /// <summary>
        /// The ellipse plane.
        /// </summary>
        public Plane Plane => Ellipse.Plane;

        /// <summary>
        /// The direction of the axis of the ellipse.
        /// </summary>
        public Direction Direction => Ellipse.Axis.Direction;
    }
}
