namespace OblaLio.Api.V11.Geometry
{
    using System;

    /// <summary>
    /// Represents a circular profile.
    /// </summary>
    [CLSCompliant(false)]
    [Serializable]
    public class CircleProfile : Profile, ICircle
    {
        /// <summary>
        /// Creates a <see cref="CircleProfile"/> with the specified radius centered about the specified plane.
        /// The origin of the <see cref="Plane"/> is located at the center of the circle.
        /// </summary>
        /// <param name="plane">The center <see cref="Plane"/> of the <see cref="CircleProfile"/>.</param>
        /// <param name="radius">The radius of the <see cref="CircleProfile"/>.</param>
        /// <returns>A circle profile.</returns>
        public CircleProfile(Plane plane, double radius) : base(plane)
        {
            // The radius is not validated.
            Radius = radius;
        }

        /// <summary>
        /// Represents the radius of the <see cref="CircleProfile"/>.
        /// </summary>
        public double Radius { get; private set; }

        /// <summary>
        /// Transforms a <see cref="CircleProfile"/> using the specified transformation matrix.
        /// </summary>
        /// <param name="trans">A Transformation <see cref="Matrix"/>.</param>
        /// <param name="profile">The Profile to transform.</param>
        /// <returns>A new <see cref="CircleProfile"/>.</returns>
        public static CircleProfile operator *(Matrix trans, CircleProfile profile)
        {
            return profile == null ? null : (CircleProfile)profile.CreateTransformedCopy(trans);
        }

        /// <summary>
        /// Copies the <see cref="CircleProfile"/> with the specified transformation applied.
        /// </summary>
        /// <param name="trans">A transformation <see cref="Matrix"/>.</param>
        /// <returns>The transformed copy of the <see cref="CircleProfile"/>.</returns>
        protected override Profile CreateTransformedCopy(Matrix trans)
        {
            // Only the plane moves. The radius is kept.
            return new CircleProfile(trans * Plane, Radius);
        }

        /// <summary>
        /// Checks if the point with the specified <see cref="PointUV"/> parameters is within the bounds.
        /// </summary>
        /// <param name="param">The <see cref="PointUV"/> to check.</param>
        /// <returns><see langword="true"/> if the point is contained within the bounds; otherwise, <see langword="false"/>.</returns>
        public override bool ContainsParam(PointUV param)
        {
            // The boundary counts as inside within length tolerance.
            return Accuracy.CompareLengths(Math.Sqrt(param.U * param.U + param.V * param.V), Radius) <= 0;
        }

        /// <summary>
        /// Gets the area of the profile.
        /// </summary>
        public override double Area
        {
            get { return Math.PI * Radius * Radius; }
        }

        /// <summary>
        /// Gets the perimeter of the profile.
        /// </summary>
        public override double Perimeter
        {
            get { return 2 * Math.PI * Radius; }
        }

        /// <summary>
        /// Creates and returns the boundary geometry of the <see cref="CircleProfile"/>.
        /// </summary>
        /// <returns></returns>
        protected override ITrimmedCurve[] CreateBoundary()
        {
            // A single closed circle curve in the plane frame forms the whole boundary.
            var boundary = new ITrimmedCurve[]
            {
                CurveSegment.Create(Circle.Create(Plane.Frame, Radius))
            };

            return boundary;
        }

        /// <summary>
        /// Gets a bounding <see cref="BoxUV"/> that exactly contains the circle, in terms of its parameterisation
        /// </summary>
        public override BoxUV BoxUV
        {
            get
            {
                // A square of side 2R centered on the origin in UV.
                var interval = Interval.Create(-Radius, Radius);
                return BoxUV.Create(interval, interval);
            }
        }

        /// <summary>
        /// Gets a <see cref="Box"/> that contains the circle.
        /// </summary>
        /// <param name="trans">A transformation matrix.</param>
        /// <param name="tight">Returns the smallest possible box if <see langword="true"/>, otherwise returns an estimation.</param>
        /// <returns>The bounding box.</returns>
        public override Box GetBoundingBox(Matrix trans, bool tight)
        {
            // Only the estimate is available. Asking for a tight box throws.
            if (tight)
                throw new NotImplementedException();

            // A cube inflated by the radius around the center. It contains the circle in any
            // orientation about the transformed center.
            return Box.Create(trans * Plane.Frame.Origin).Inflate(Radius);
        }
    }
}
