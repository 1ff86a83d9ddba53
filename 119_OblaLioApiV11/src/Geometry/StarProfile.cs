namespace OblaLio.Api.V11.Geometry
{
    using System;
    using Collections;

    /// <summary>
    /// Represents a star profile.
    /// </summary>
    [CLSCompliant(false)]
    [Serializable]
    public class StarProfile : PolygonProfile, IStar, IHasRotationalSymmetry
    {
        /// <summary>
        /// Creates a <see cref="StarProfile"/> centered about the specified <see cref="Plane"/>, with the specified order, and defined by the inner and outer radii.
        /// The origin of the <see cref="Plane"/> is located at the center of the profile.
        /// </summary>
        /// <param name="plane">The center <see cref="Plane"/> of the <see cref="StarProfile"/>.</param>
        /// <param name="order">The number of star points of the <see cref="StarProfile"/>.</param>
        /// <param name="innerRadius">The length of the inner radius of the <see cref="StarProfile"/>.</param>
        /// <param name="outerRadius">The length of the outer radius of the <see cref="StarProfile"/>.</param>
        /// <returns>A <see cref="StarProfile"/>.</returns>
        public StarProfile(Plane plane, int order, double innerRadius, double outerRadius) : base(plane)
        {
            // Stores the parameters only. The vertices are made lazily, and no radius or order
            // checks are done.
            Order = order;
            InnerRadius = innerRadius;
            OuterRadius = outerRadius;
        }

        /// <summary>
        /// Gets the inner radius of the <see cref="StarProfile"/>.
        /// </summary>
        public double InnerRadius { get; private set; }

        /// <summary>
        /// Gets the outer radius of the <see cref="StarProfile"/>.
        /// </summary>
        public double OuterRadius { get; private set; }

        /// <summary>
        /// Gets the number of star points of the <see cref="StarProfile"/>.
        /// </summary>
        public int Order { get; private set; }

        /// <summary>
        /// Transforms a <see cref="StarProfile"/> using the specified transformation matrix.
        /// </summary>
        /// <param name="trans">A Transformation <see cref="Matrix"/>.</param>
        /// <param name="profile">The Profile to transform.</param>
        /// <returns>A new <see cref="StarProfile"/>.</returns>
        public static StarProfile operator *(Matrix trans, StarProfile profile)
        {
            return profile == null ? null : (StarProfile)profile.CreateTransformedCopy(trans);
        }

        /// <summary>
        /// Copies the <see cref="StarProfile"/> with the specified transformation applied.
        /// </summary>
        /// <param name="trans">A transformation <see cref="Matrix"/>.</param>
        /// <returns>The transformed copy of the <see cref="StarProfile"/>.</returns>
        protected override Profile CreateTransformedCopy(Matrix trans)
        {
            // Only the plane is transformed. The shape values carry over.
            return new StarProfile(trans * Plane, Order, InnerRadius, OuterRadius);
        }

        /// <summary>
        /// Creates and returns an array of the <see cref="PointUV"/>s that make up the <see cref="StarProfile"/>, in terms of its parameterisation
        /// </summary>
        /// <returns></returns>
        protected override PointUV[] CreatePointsUV()
        {
            return CreatePointsUV(Order, InnerRadius, OuterRadius);
        }

        /// <summary>
        /// Gives 2·order vertices, alternating outer tip and inner notch, counterclockwise. For
        /// order 5 there are 10 points. Tips sit at multiples of 72° starting on +U, and notches
        /// sit halfway between them at the inner radius.
        /// </summary>
        private static PointUV[] CreatePointsUV(int order, double innerRadius, double outerRadius)
        {
            var points = new PointUV[2 * order];
            double delta = 2 * Math.PI / order;

            // Angle
            int index = 0;
            for (int ii = 0; ii < order; ii++)
            {
                // Star point
                double angle = ii * delta;
                double outerU = outerRadius * Math.Cos(angle);
                double outerV = outerRadius * Math.Sin(angle);
                points[index++] = PointUV.Create(outerU, outerV);

                // Bevel
                angle = (ii + 0.5) * delta;
                double innerU = innerRadius * Math.Cos(angle);
                double innerV = innerRadius * Math.Sin(angle);
                points[index++] = PointUV.Create(innerU, innerV);
            }

            return points;
        }
    }
}
