namespace OblaLio.Api.V11.Geometry
{
    using System;
    using Collections;
    
    /// <summary>
    /// Represents a regular polygon profile.
    /// </summary>
    [CLSCompliant(false)]
    [Serializable]
    public class RegularPolygonProfile : PolygonProfile, IRegularPolygon
    {
        /// <summary>
        /// Creates a <see cref="RegularPolygonProfile"/> centered about the specified <see cref="Plane"/>, with the specified order and defined by the outer radius.
        /// The origin of the <see cref="Plane"/> is located at the center of the polygon.
        /// </summary>
        /// <param name="plane">The center <see cref="Plane"/> of the <see cref="RegularPolygonProfile"/>.</param>
        /// <param name="order">The number of sides of the <see cref="RegularPolygonProfile"/>.</param>
        /// <param name="outerRadius">The length of the outer radius of the <see cref="RegularPolygonProfile"/>.</param>
        /// <returns>A regular polygon profile.</returns>
        public RegularPolygonProfile(Plane plane, int order, double outerRadius) : base(plane)
        {
            // Nothing is validated here. An order of zero would make the derived radii divide by
            // zero.
            Order = order;
            OuterRadius = outerRadius;
        }

        /// <summary>
        /// Represents the outer radius of the <see cref="RegularPolygonProfile"/>.
        /// </summary>
        public double OuterRadius { get; private set; }

        /// <summary>
        /// Represents the inner radius of the <see cref="RegularPolygonProfile"/>.
        /// </summary>
        public double InnerRadius
        {
            // The apothem is R·cos(π/n). For order 6 and R 2, it is about 1.732.
            get { return OuterRadius * Math.Cos(Math.PI / Order); }
        }

        /// <summary>
        /// Represents the side length of the <see cref="RegularPolygonProfile"/>.
        /// </summary>
        public double Side
        {
            // The side is 2R·sin(π/n). For order 6 and R 2, the side is 2.
            get { return 2 * OuterRadius * Math.Sin(Math.PI / Order); }
        }

        /// <summary>
        /// Gets the number of sides of the <see cref="RegularPolygonProfile"/>.
        /// </summary>
        public int Order { get; private set; }

        /// <summary>
        /// Transforms a <see cref="RegularPolygonProfile"/> using the specified transformation matrix.
        /// </summary>
        /// <param name="trans">A Transformation <see cref="Matrix"/>.</param>
        /// <param name="profile">The Profile to transform.</param>
        /// <returns>A new <see cref="RegularPolygonProfile"/>.</returns>
        public static RegularPolygonProfile operator *(Matrix trans, RegularPolygonProfile profile)
        {
            return profile == null ? null : (RegularPolygonProfile)profile.CreateTransformedCopy(trans);
        }

        /// <summary>
        /// Copies the <see cref="RegularPolygonProfile"/> with the specified transformation applied.
        /// </summary>
        /// <param name="trans">A transformation <see cref="Matrix"/>.</param>
        /// <returns>The transformed copy of the <see cref="RegularPolygonProfile"/>.</returns>
        protected override Profile CreateTransformedCopy(Matrix trans)
        {
            // Only the plane moves. The vertices are rebuilt from Order and OuterRadius.
            return new RegularPolygonProfile(trans * Plane, Order, OuterRadius);
        }

        /// <summary>
        /// Creates and returns an array of the <see cref="PointUV"/>s that make up the <see cref="PolygonProfile"/>, in terms of its parameterisation
        /// </summary>
        /// <returns></returns>
        protected override PointUV[] CreatePointsUV()
        {
            return CreatePointsUV(Order, OuterRadius);
        }

        /// <summary>
        /// Creates and returns an array of the <see cref="PointUV"/>s that make up the <see cref="PolygonProfile"/>, in terms of its parameterisation
        /// </summary>
        /// <returns></returns>
        private static PointUV[] CreatePointsUV(int order, double radius)
        {
            // Angle
            var points = new PointUV[order];
            // Vertices are offset by half a step. For order 4 the first vertex is at 45°, which
            // gives edges parallel to U and V. The vertices run counterclockwise on the outer
            // radius.
            double delta = 2 * Math.PI / order;
            for (int ii = 0; ii < order; ii++)
            {
                double angle = (ii + 0.5) * delta;
                double u = radius * Math.Cos(angle);
                double v = radius * Math.Sin(angle);

                points[ii] = PointUV.Create(u, v);
            }

            return points;
        }
    }
}
