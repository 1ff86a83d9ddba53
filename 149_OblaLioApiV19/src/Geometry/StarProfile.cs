/*
 * Describes a star by its number of points and two radii. Its UV vertices are generated on demand
 * and then rotated and moved by Angle and Location. Transforming the profile keeps all values and
 * maps only the plane.
 */
using System;
using System.Linq;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Hatching;

namespace OblaLio.Api.V19.Geometry
{
    [Serializable]
    public class StarProfile : PolygonProfile, IStar, IHasRotationalSymmetry, IHasPlanarPlacement
    {
        public StarProfile(Plane plane, int order, double innerRadius, double outerRadius, PointUV location = default(PointUV), double angle = 0) : base(plane)
        {
            this.Order = order;
            this.InnerRadius = innerRadius;
            this.OuterRadius = outerRadius;
            this.Location = location;
            this.Angle = angle;
        }

        public StarProfile(Plane plane, IStar star, IHasPlanarPlacement placement) : this(plane, star.Order, star.InnerRadius, star.OuterRadius, placement.Location, placement.Angle)
        {
        }

        public PointUV Location { get; private set; }

        public double Angle { get; private set; }

        public double InnerRadius { get; private set; }

        public double OuterRadius { get; private set; }

        public int Order { get; private set; }

        public static StarProfile operator *(Matrix trans, StarProfile profile)
        {
            if (profile == null)
                return null;
            return (StarProfile)profile.CreateTransformedCopy(trans);
        }

        protected override Profile CreateTransformedCopy(Matrix trans)
        {
            // Passes this as both the star and the placement, so only the plane changes.
            return new StarProfile(trans * this.Plane, this, this);
        }

        protected override PointUV[] CreatePointsUV()
        {
            return PlanarPlacementHelper.ApplyPlacement(CreatePointsUV(this), this);
        }

        /// <summary>
        /// Produces 2 × Order vertices that alternate between outer and inner and run
        /// counterclockwise. Outer vertices lie at multiples of 360°/Order starting on the +U axis,
        /// and inner ones lie halfway between. Example: Order 5 puts outer vertices at 0°, 72°,
        /// 144° and so on and inner ones at 36°, 108° and so on, so the first vertex is
        /// (OuterRadius, 0).
        /// </summary>
        static PointUV[] CreatePointsUV(IStar star)
        {
            var order = star.Order;
            var r_outer = star.OuterRadius;
            var r_inner = star.InnerRadius;
            // Sized for one outer and one inner vertex per point, and i advances twice per loop to
            // fill both.
            var points = new PointUV[2 * order];
            var angle = 2 * Math.PI / order;
            var i = 0;
            for (var t = 0; t < order; ++t)
            {
                var theta = t * angle;
                var u = r_outer * Math.Cos(theta);
                var v = r_outer * Math.Sin(theta);
                points[i++] = PointUV.Create(u, v);
                theta = (t + 0.5) * angle;
                u = r_inner * Math.Cos(theta);
                v = r_inner * Math.Sin(theta);
                points[i++] = PointUV.Create(u, v);
            }
            return points;
        }
    }
}
