using System;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;
using OblaLio.Geometry;
 
namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Represents a <c>SquareProfile</c> in the Geometry library.
    /// </summary>
    [Serializable]
    public class SquareProfile : PolygonProfile, ISquare, IHasPlanarPlacement, IHasRotationalSymmetry
    {
        /// <summary>
        /// Gets the SquareProfile location relative to the plane.
        /// </summary>
        public PointUV Location { get; private set; }

        /// <summary>
        /// Gets the SquareProfile angle relative to the plane.
        /// </summary>
        public double Angle { get; private set; }

        /// <summary>
        /// Create a new SquareProfile from the provided <paramref name="plane"/>,
        /// and <paramref name="side" />. <paramref name="location"/>,
        /// <paramref name="angle" /> can be provided to create a SquareProfile relative to the plane.
        /// </summary>
        public SquareProfile(Plane plane, double side, PointUV location = default(PointUV), double angle = 0.0)
            : base(plane)
        {
            // No check on side is made here.
            this.Side = side;
            this.Location = location;
            this.Angle = angle;
        }

        /// <summary>
        /// Create a new SquareProfile from the provided <paramref name="plane"/>, <paramref name="square" />, and  <paramref name="placement" />.
        /// </summary>
        public SquareProfile(Plane plane, ISquare square, IHasPlanarPlacement placement)
            : this(plane, side: square.Side, location: placement.Location, angle: placement.Angle)
        {
        }

        /// <summary>
        /// Gets the width of this rectangle
        /// </summary>
        double IRectangle.Width
        {
            get
            {
                return Side;
            }
        }

        /// <summary>
        /// Gets the height of this rectangle
        /// </summary>
        double IRectangle.Height
        {
            get
            {
                return Side;
            }
        }

        /// <summary>
        /// Inner radius is half the side; outer radius is half the diagonal. Example: side 2 gives
        /// 1 and about 1.414.
        /// </summary>
        double IRegularPolygon.InnerRadius
        {
            get
            {
                return Side / 2;
            }
        }

        double IRegularPolygon.OuterRadius
        {
            get
            {
                return Math.Sqrt(2) * Side / 2;
            }
        }

        /// <summary>
        /// Gets the Side of the square
        /// </summary>
        public double Side { get; private set; }

        /// <summary>
        /// A square maps onto itself after each quarter turn.
        /// </summary>
        int IHasRotationalSymmetry.Order
        {
            get
            {
                return 4;
            }
        }

        public static SquareProfile operator *(Matrix trans, SquareProfile profile)
        {
            return profile == null ? null : (SquareProfile)profile.CreateTransformedCopy(trans);
        }

        protected override Profile CreateTransformedCopy(Matrix trans)
        {
            return new SquareProfile(trans * this.Plane, this, this);
        }

        protected override PointUV[] CreatePointsUV()
        {
            return SquareProfile.CreatePointsUV(this).ApplyPlacement(this);
        }

        private static PointUV[] CreatePointsUV(ISquare square)
        {
            double half = square.Side / 2;
            // Corners run counterclockwise starting bottom right, as for a rectangle.
            return new PointUV[] { PointUV.Create(half, -half), PointUV.Create(half, half), PointUV.Create(-half, half), PointUV.Create(-half, -half) };
        }

        public override bool ContainsParam(PointUV param)
        {
            // Placement is removed first, so the test is a square of half-side on each axis about
            // the origin.
            param = PlanarPlacementHelper.RemovePlacement(param, this);
            double half0 = Side / 2;
            return Accuracy.CompareLengths(Math.Abs(param.U), half0) <= 0 && Accuracy.CompareLengths(Math.Abs(param.V), half0) <= 0;
        }

        public override double Area
        {
            get
            {
                return this.Side * this.Side;
            }
        }

        public override double Perimeter
        {
            get
            {
                return 4.0 * this.Side;
            }
        }
    }
}
