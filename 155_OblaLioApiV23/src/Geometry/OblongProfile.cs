using System;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;
using OblaLio.Geometry;
 
namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Represents a <c>OblongProfile</c> in the Geometry library.
    /// </summary>
    [Serializable]
    public class OblongProfile : Profile, IOblong, IHasPlanarPlacement
    {
        /// <summary>
        /// Gets the OblongProfile location relative to the plane.
        /// </summary>
        public PointUV Location { get; private set; }

        /// <summary>
        /// Gets the OblongProfile angle relative to the plane.
        /// </summary>
        public double Angle { get; private set; }

        /// <summary>
        /// Create a new OblongProfile from the provided <paramref name="plane"/>,
        /// <paramref name="width"/> and <paramref name="height" />. <paramref name="location"/>,
        /// <paramref name="angle" /> can be provided to create a OblongProfile relative to the plane.
        /// </summary>
        public OblongProfile(Plane plane, double width, double height, PointUV location = default(PointUV), double angle = 0.0)
            : base(plane)
        {
            // Width and height must be positive lengths; width is taken as the long side, with
            // semicircle caps of diameter Height.
            Argument.ObjectIsNotNull("plane", plane);
            Argument.LengthIsPositive("width", width);
            Argument.LengthIsPositive("height", height);
            this.Width = width;
            this.Height = height;
            this.Location = location;
            this.Angle = angle;
        }

        /// <summary>
        /// Create a new OblongProfile from the provided <paramref name="plane"/>, <paramref name="oblong" />, and  <paramref name="placement" />.
        /// </summary>
        public OblongProfile(Plane plane, IOblong oblong, IHasPlanarPlacement placement)
            : this(plane, width: oblong.Width, height: oblong.Height, location: placement.Location, angle: placement.Angle)
        {
        }

        /// <summary>
        /// Gets the width of this oblong
        /// </summary>
        public double Width { get; private set; }

        /// <summary>
        /// Gets the height of this oblong
        /// </summary>
        public double Height { get; private set; }

        public static OblongProfile operator *(Matrix trans, OblongProfile profile)
        {
            return profile == null ? null : (OblongProfile)profile.CreateTransformedCopy(trans);
        }

        protected override Profile CreateTransformedCopy(Matrix trans)
        {
            return new OblongProfile(trans * this.Plane, this, this);
        }

        public override bool ContainsParam(PointUV param)
        {
            param = PlanarPlacementHelper.RemovePlacement(param, this);
            double u = Math.Abs(param.U);

            // Within the straight middle part the shape is just a band of half-height. Example:
            // width 10, height 4 gives a middle of |u| up to 3 with |v| up to 2.
            if (Accuracy.CompareLengths(u, (Width - Height) / 2) <= 0)
                return Accuracy.CompareLengths(Math.Abs(param.V), Height / 2) <= 0;

            // Beyond the middle, distance is measured to the nearer cap center, at u equal to plus
            // or minus half the straight length.
            double length = Width - Height;
            double x = u - (length / 2);
            double radius = Height / 2;
            return Accuracy.CompareLengths(Math.Sqrt((x * x) + (param.V * param.V)), radius) <= 0;
        }

        public override double Area
        {
            get
            {
                // One full circle from the two caps plus the middle rectangle. Example: width 10,
                // height 4 gives 4π plus 24.
                double radius = Height / 2;
                double first = Math.PI * radius * radius;
                double second = (Width - Height) * Height;
                return first + second;
            }
        }

        public override double Perimeter
        {
            get
            {
                // Two caps make one full circle of diameter Height, plus two straight sides.
                // Example: width 10, height 4 gives 4π plus 12.
                double first = Math.PI * Height;
                double second = Width - Height;
                return (2.0 * second) + first;
            }
        }

        protected override ITrimmedCurve[] CreateBoundary()
        {
            ITrimmedCurve[] curves = new ITrimmedCurve[4];
            double length = Width - Height;
            Frame frame = this.Plane.Frame.ApplyPlacement(this);
            // The cap center sits half the straight length along the placed x axis; the other cap
            // is that center turned half a turn about the frame axis.
            Frame topCenter = Matrix.CreateTranslation((length / 2) * frame.DirX) * frame;
            Frame bottomCenter = Matrix.CreateRotation(frame.AxisZ, Math.PI) * topCenter;
            double rad = Height / 2;
            // Each cap spans a half turn from minus to plus a quarter turn of its own frame.
            Interval interval = Interval.Create(-Math.PI / 2, Math.PI / 2);
            curves[0] = CurveSegment.Create(Circle.Create(topCenter, rad), interval);
            curves[2] = CurveSegment.Create(Circle.Create(bottomCenter, rad), interval);
            // The straight lines join the ends of the caps in order, so the four curves run as one
            // closed loop.
            curves[1] = CurveSegment.Create(curves[0].EndPoint, curves[2].StartPoint);
            curves[3] = CurveSegment.Create(curves[2].EndPoint, curves[0].StartPoint);
            return curves;
        }

        public override BoxUV BoxUV
        {
            get
            {
                double radius = Height / 2;
                double length = Width - Height;

                BoxUV[] boxUVs = new PointUV[] { PointUV.Create(-length / 2, 0), PointUV.Create(length / 2, 0) }.ApplyPlacement(this).Select((point) => OblongProfile.GetBoxOfCircle(point, radius)).ToArray();
                return boxUVs[0] | boxUVs[1];
            }
        }

        private static BoxUV GetBoxOfCircle(PointUV center, double radius)
        {
            return BoxUV.Create(Interval.Create(center.U - radius, center.U + radius), Interval.Create(center.V - radius, center.V + radius));
        }
    }
}
