namespace OblaLio.Api.V11.Geometry
{
    using System;
    
    /// <summary>
    /// Represents a square profile.
    /// </summary>
    [CLSCompliant(false)]
    [Serializable]
    public class SquareProfile : PolygonProfile, ISquare
    {
        /// <summary>
        /// Creates an <see cref="SquareProfile"/> with the specified side length centered about the specified <see cref="Plane"/>.
        /// The origin of the <see cref="Plane"/> is located at the center of the square.
        /// </summary>
        /// <param name="plane">The center <see cref="Plane"/> of the <see cref="SquareProfile"/>.</param>
        /// <param name="side">The side length of the square.</param>
        /// <returns>A square profile.</returns>
        public SquareProfile(Plane plane, double side) : base(plane)
        {
            // Only the side is stored; the vertices are made lazily.
            Side = side;
        }

        double IRectangle.Width { get { return Side; } }

        double IRectangle.Height { get { return Side; } }

        /// <summary>
        /// The inner radius is half the side, the distance from the center to an edge.
        /// </summary>
        double IRegularPolygon.InnerRadius { get { return Side / 2; } }

        /// <summary>
        /// The outer radius is the distance from the center to a corner. For side 2 it is √2.
        /// </summary>
        double IRegularPolygon.OuterRadius { get { return Math.Sqrt(2) * Side / 2; } }

        /// <summary>
        /// Gets the side length of the <see cref="SquareProfile"/>.
        /// </summary>
        public double Side { get; private set; }

        /// <summary>
        /// A square has fourfold rotational symmetry.
        /// </summary>
        int IHasRotationalSymmetry.Order { get { return 4; } }

        /// <summary>
        /// Transforms a <see cref="SquareProfile"/> using the specified transformation matrix.
        /// </summary>
        /// <param name="trans">A Transformation <see cref="Matrix"/>.</param>
        /// <param name="profile">The Profile to transform.</param>
        /// <returns>A new <see cref="SquareProfile"/>.</returns>
        public static SquareProfile operator *(Matrix trans, SquareProfile profile)
        {
            return profile == null ? null : (SquareProfile)profile.CreateTransformedCopy(trans);
        }

        /// <summary>
        /// Copies the <see cref="SquareProfile"/> with the specified transformation applied.
        /// </summary>
        /// <param name="trans">A transformation <see cref="Matrix"/>.</param>
        /// <returns>The transformed copy of the <see cref="SquareProfile"/>.</returns>
        protected override Profile CreateTransformedCopy(Matrix trans)
        {
            return new SquareProfile(trans * Plane, Side);
        }

        /// <summary>
        /// Creates and returns an array of the <see cref="PointUV"/>s that make up the <see cref="SquareProfile"/>, in terms of its parameterisation
        /// </summary>
        /// <returns></returns>
        protected override PointUV[] CreatePointsUV()
        {
            return CreatePointsUV(Side);
        }

        /// <summary>
        /// Same corner order as the rectangle: counterclockwise from (+s/2, −s/2).
        /// </summary>
        private static PointUV[] CreatePointsUV(double side)
        {
            double halfSide = side / 2;
            var points = new[]
            {
                PointUV.Create(halfSide, -halfSide),
                PointUV.Create(halfSide, halfSide),
                PointUV.Create(-halfSide, halfSide),
                PointUV.Create(-halfSide, -halfSide)
            };

            return points;
        }

        /// <summary>
        /// Checks if the point with the specified <see cref="PointUV"/> parameters is within the bounds.
        /// </summary>
        /// <param name="param">The <see cref="PointUV"/> to check.</param>
        /// <returns><see langword="true"/> if the point is contained within the bounds; otherwise, <see langword="false"/>.</returns>
        public override bool ContainsParam(PointUV param)
        {
            // The edges count as inside within tolerance.
            double halfSide = Side / 2;
            return Accuracy.CompareLengths(Math.Abs(param.U), halfSide) <= 0 &&
                   Accuracy.CompareLengths(Math.Abs(param.V), halfSide) <= 0;
        }

        /// <summary>
        /// Gets the area of the profile.
        /// </summary>
        public override double Area
        {
            // For side 3 the area is 9 and the perimeter is 12.
            get { return Side * Side; }
        }

        /// <summary>
        /// Gets the perimeter of the profile.
        /// </summary>
        public override double Perimeter
        {
            get { return 4 * Side; }
        }

        /// <summary>
        /// Gets a bounding <see cref="BoxUV"/> that exactly contains the <see cref="SquareProfile"/>, in terms of its parameterisation
        /// </summary>
        public override BoxUV BoxUV
        {
            get
            {
                double halfSide = Side / 2;
                var interval = Interval.Create(-halfSide, halfSide);
                return BoxUV.Create(interval, interval);
            }
        }
    }
}
