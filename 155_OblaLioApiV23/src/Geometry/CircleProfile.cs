using System;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;
using OblaLio.Geometry;
 
namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Represents a <c>CircleProfile</c> in the Geometry library.
    /// </summary>
    [Serializable]
    public class CircleProfile : Profile, ICircle, IHasPlanarPlacement
    {
        /// <summary>
        /// Gets the CircleProfile location relative to the plane.
        /// </summary>
        public PointUV Location { get; private set; }

        /// <summary>
        /// Gets the CircleProfile angle relative to the plane.
        /// </summary>
        public double Angle { get; private set; }

        /// <summary>
        /// Create a new CircleProfile from the provided <paramref name="plane"/> and
        /// <paramref name="radius"/>.<paramref name="location"/>,<paramref name="angle" /> can be provided to create a CircleProfile relative to the plane.
        /// </summary>
        public CircleProfile(Plane plane, double radius, PointUV location = default(PointUV), double angle = 0.0)
            : base(plane)
        {
            this.Radius = radius;
            this.Location = location;
            this.Angle = angle;
        }

        /// <summary>
        /// Create a new CircleProfile from the provided <paramref name="plane"/>, <paramref name="circle" />, <paramref name="placement" />.
        /// </summary>
        public CircleProfile(Plane plane, ICircle circle, IHasPlanarPlacement placement)
            : this(plane, radius: circle.Radius, location: placement.Location, angle: placement.Angle)
        {
        }

        /// <summary>
        /// Gets the radius of this circle
        /// </summary>
        public double Radius { get; private set; }

        public static CircleProfile operator *(Matrix trans, CircleProfile profile)
        {
            return profile == null ? null : (CircleProfile)profile.CreateTransformedCopy(trans);
        }

        protected override Profile CreateTransformedCopy(Matrix trans)
        {
            // Rebuilt from its own radius and placement on the moved plane, so the result stays a
            // CircleProfile.
            return new CircleProfile(trans * this.Plane, this, this);
        }

        public override bool ContainsParam(PointUV param)
        {
            // Placement is removed first, so the test is against a circle centered at the origin.
            param = PlanarPlacementHelper.RemovePlacement(param, this);
            // Uses the tolerance comparison, so points on the rim within accuracy count as inside.
            return Accuracy.CompareLengths(Math.Sqrt(param.U * param.U + param.V * param.V), this.Radius) <= 0;
        }

        public override double Area
        {
            get
            {
                return Math.PI * Radius * Radius;
            }
        }

        public override double Perimeter
        {
            get
            {
                return Math.PI * 2 * Radius;
            }
        }

        protected override ITrimmedCurve[] CreateBoundary()
        {
            // The circle is placed on the plane frame moved by this profile's location and angle.
            return new ITrimmedCurve[] { CurveSegment.Create(Circle.Create(this.Plane.Frame.ApplyPlacement(this), this.Radius)) };
        }

        public override BoxUV BoxUV
        {
            get
            {
                // The circle's box in plane coordinates is its radius each way around the
                // location; angle has no effect.
                Interval intervalU = Interval.Create(Location.U - Radius, Location.U + Radius);
                Interval intervalV = Interval.Create(Location.V - Radius, Location.V + Radius);
                return BoxUV.Create(intervalU, intervalV);
            }
        }

        public override Box GetBoundingBox(Matrix trans, bool tight)
        {
            // Only the loose form is supported here; the transform argument is applied to the plane
            // before the center is evaluated.
            if (tight)
                throw new NotImplementedException();

            return Box.Create((trans * Plane).Evaluate(Location).Point).Inflate(Radius);
        }
    }
}
