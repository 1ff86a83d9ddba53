using System;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;
using OblaLio.Geometry;
 
namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Represents a <c>RectangleProfile</c> in the Geometry library.
    /// </summary>
    [Serializable]
    public class RectangleProfile : PolygonProfile, IRectangle, IHasPlanarPlacement
    {
        /// <summary>
        /// Gets the RectangleProfile location relative to the plane.
        /// </summary>
        public PointUV Location { get; private set; }

        /// <summary>
        /// Gets the RectangleProfile angle relative to the plane.
        /// </summary>
        public double Angle { get; private set; }

        /// <summary>
        /// Create a new RectangleProfile from the provided <paramref name="plane"/>,
        /// <paramref name="width"/> and <paramref name="height" />. <paramref name="location"/>,
        /// <paramref name="angle" /> can be provided to create a RectangleProfile relative to the plane.
        /// </summary>
        public RectangleProfile(Plane plane, double width, double height, PointUV location = default(PointUV), double angle = 0.0)
            : base(plane)
        {
            // No checks on width or height are made here.
            this.Width = width;
            this.Height = height;
            this.Location = location;
            this.Angle = angle;
        }

        /// <summary>
        /// Create a new RectangleProfile from the provided <paramref name="plane"/>, <paramref name="rectangle" />, and  <paramref name="placement" />.
        /// </summary>
        public RectangleProfile(Plane plane, IRectangle rectangle, IHasPlanarPlacement placement)
            : this(plane, width: rectangle.Width, height: rectangle.Height, location: placement.Location, angle: placement.Angle)
        {
        }

        /// <summary>
        /// Gets the width of this rectangle
        /// </summary>
        public double Width { get; private set; }

        /// <summary>
        /// Gets the height of this rectangle
        /// </summary>
        public double Height { get; private set; }

        public static RectangleProfile operator *(Matrix trans, RectangleProfile profile)
        {
            return profile == null ? null : (RectangleProfile)profile.CreateTransformedCopy(trans);
        }

        protected override Profile CreateTransformedCopy(Matrix trans)
        {
            return new RectangleProfile(trans * this.Plane, this, this);
        }

        protected override PointUV[] CreatePointsUV()
        {
            // The four corners are built about the origin, then moved by the placement.
            return RectangleProfile.CreatePointsUV(this).ApplyPlacement(this);
        }

        private static PointUV[] CreatePointsUV(IRectangle rectangle)
        {
            double half0 = rectangle.Width / 2;
            double half1 = rectangle.Height / 2;
            // Corners run counterclockwise starting bottom right, as seen in plane coordinates.
            return new PointUV[] { PointUV.Create(half0, -half1), PointUV.Create(half0, half1), PointUV.Create(-half0, half1), PointUV.Create(-half0, -half1) };
        }

        public override bool ContainsParam(PointUV param)
        {
            // Placement is removed first, so the test is an axis-aligned box centered at the
            // origin.
            param = PlanarPlacementHelper.RemovePlacement(param, this);
            // Points on an edge within tolerance count as inside.
            return Accuracy.CompareLengths(Math.Abs(param.U), this.Width / 2) <= 0 && Accuracy.CompareLengths(Math.Abs(param.V), this.Height / 2) <= 0;
        }

        public override double Area
        {
            get
            {
                return this.Width * this.Height;
            }
        }

        public override double Perimeter
        {
            get
            {
                // Example: width 3, height 2 gives 10.
                return 2.0 * (this.Width + this.Height);
            }
        }
    }
}
