/*
 * Describes a regular polygon by vertex count and circumradius. Its UV vertices are generated on
 * demand and then rotated and moved by Angle and Location. Transforming the profile keeps these
 * values and maps only the plane.
 */
using System;
using System.Linq;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Hatching;

namespace OblaLio.Api.V19.Geometry
{
    [Serializable]
    public class RegularPolygonProfile : PolygonProfile, IRegularPolygon, IHasRotationalSymmetry, IHasPlanarPlacement
    {
        public RegularPolygonProfile(Plane plane, int order, double outerRadius, PointUV location = default(PointUV), double angle = 0) : base(plane)
        {
            this.Order = order;
            this.OuterRadius = outerRadius;
            this.Location = location;
            this.Angle = angle;
        }

        public RegularPolygonProfile(Plane plane, IRegularPolygon polygon, IHasPlanarPlacement placement) : this(plane, polygon.Order, polygon.OuterRadius, placement.Location, placement.Angle)
        {
        }

        public PointUV Location { get; private set; }

        public double Angle { get; private set; }

        public double OuterRadius { get; private set; }

        /// <summary>
        /// Apothem and side length follow from the circumradius: for Order 4 and OuterRadius 1 they
        /// are about 0.707 and 1.414.
        /// </summary>
        public double InnerRadius => this.OuterRadius * Math.Cos(Math.PI / this.Order);

        public double Side => 2 * this.OuterRadius * Math.Sin(Math.PI / this.Order);

        public int Order { get; private set; }

        public static RegularPolygonProfile operator *(Matrix trans, RegularPolygonProfile profile)
        {
            if (profile == null)
                return null;
            return (RegularPolygonProfile)profile.CreateTransformedCopy(trans);
        }

        protected override Profile CreateTransformedCopy(Matrix trans)
        {
            // Passes this as both the shape and the placement, so the vertices are rebuilt on the
            // mapped plane.
            return new RegularPolygonProfile(trans * this.Plane, this, this);
        }

        protected override PointUV[] CreatePointsUV()
        {
            return PlanarPlacementHelper.ApplyPlacement(CreatePointsUV(this), this);
        }

        /// <summary>
        /// Vertices sit half a step off the +U axis and run counterclockwise. For Order 4 and
        /// radius 1 they are about (0.707,0.707), (-0.707,0.707), (-0.707,-0.707) and
        /// (0.707,-0.707), which gives sides parallel to the axes.
        /// </summary>
        static PointUV[] CreatePointsUV(IRegularPolygon polygon)
        {
            var order = polygon.Order;
            var radius = polygon.OuterRadius;
            var points = new PointUV[order];
            var angle = 2 * Math.PI / order;
            for (var i = 0; i < order; ++i)
            {
                var theta = (i + 0.5) * angle;
                var u = radius * Math.Cos(theta);
                var v = radius * Math.Sin(theta);
                points[i] = PointUV.Create(u, v);
            }
            return points;
        }
    }
}
