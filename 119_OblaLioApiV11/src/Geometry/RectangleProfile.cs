namespace OblaLio.Api.V11.Geometry
{
    using System;
    
    /// <summary>
    /// Represents a rectangular profile.
    /// </summary>
    [CLSCompliant(false)]
    [Serializable]
    public class RectangleProfile : PolygonProfile, IRectangle
    {
        /// <summary>
        /// Creates a <see cref="RectangleProfile"/> with the specified width and height centered about the specified <see cref="Plane"/>.
        /// The origin of the <see cref="Plane"/> is located at the center of the profile.
        /// </summary>
        /// <param name="plane">The center <see cref="Plane"/> of the <see cref="RectangleProfile"/>.</param>
        /// <param name="width">The length of the <see cref="RectangleProfile"/> in the +X direction.</param>
        /// <param name="height">The length of the <see cref="RectangleProfile"/> in the +Y direction.</param>
        public RectangleProfile(Plane plane, double width, double height) : base(plane)
        {
            // Only the size is stored. The vertices come from CreatePointsUV when needed.
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Gets the width of the <see cref="RectangleProfile"/>.
        /// </summary>
        public double Width { get; private set; }

        /// <summary>
        /// Gets the height of the <see cref="RectangleProfile"/>.
        /// </summary>
        public double Height { get; private set; }

        /// <summary>
        /// Transforms a <see cref="RectangleProfile"/> using the specified transformation matrix.
        /// </summary>
        /// <param name="trans">A Transformation <see cref="Matrix"/>.</param>
        /// <param name="profile">The Profile to transform.</param>
        /// <returns>A new <see cref="RectangleProfile"/>.</returns>
        public static RectangleProfile operator *(Matrix trans, RectangleProfile profile)
        {
            return profile == null ? null : (RectangleProfile)profile.CreateTransformedCopy(trans);
        }

        /// <summary>
        /// Copies the <see cref="RectangleProfile"/> with the specified transformation applied.
        /// </summary>
        /// <param name="trans">A transformation <see cref="Matrix"/>.</param>
        /// <returns>The transformed copy of the <see cref="RectangleProfile"/>.</returns>
        protected override Profile CreateTransformedCopy(Matrix trans)
        {
            // Keeps the size and moves the plane.
            return new RectangleProfile(trans * Plane, Width, Height);
        }

        /// <summary>
        /// Creates and returns an array of the <see cref="PointUV"/>s that make up the <see cref="RectangleProfile"/>, in terms of its parameterisation
        /// </summary>
        /// <returns></returns>
        protected override PointUV[] CreatePointsUV()
        {
            return CreatePointsUV(Width, Height);
        }

        /// <summary>
        /// Four corners counterclockwise, starting at (+W/2, −H/2). Width 4 and height 2 give
        /// corners at U ±2 and V ±1.
        /// </summary>
        private static PointUV[] CreatePointsUV(double width, double height)
        {
            double halfWidth = width / 2;
            double halfHeight = height / 2;
            var points = new[]
            {
                PointUV.Create(halfWidth, -halfHeight),
                PointUV.Create(halfWidth, halfHeight),
                PointUV.Create(-halfWidth, halfHeight),
                PointUV.Create(-halfWidth, -halfHeight)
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
            // A direct box test, used in place of the general polygon ray cast. The edges count as
            // inside within tolerance.
            return Accuracy.CompareLengths(Math.Abs(param.U), Width / 2) <= 0 &&
                   Accuracy.CompareLengths(Math.Abs(param.V), Height / 2) <= 0;
        }

        /// <summary>
        /// Gets the area of the profile.
        /// </summary>
        public override double Area
        {
            // For width 4 and height 2 the area is 8 and the perimeter is 12.
            get { return Width * Height; }
        }

        /// <summary>
        /// Gets the perimeter of the profile.
        /// </summary>
        public override double Perimeter
        {
            get { return 2 * (Width + Height); }
        }

        /// <summary>
        /// Gets a bounding <see cref="BoxUV"/> that exactly contains the <see cref="RectangleProfile"/>, in terms of its parameterisation
        /// </summary>
        public override BoxUV BoxUV
        {
            get
            {
                double halfWidth = Width / 2;
                double halfHeight = Height / 2;
                return BoxUV.Create(Interval.Create(-halfWidth, halfWidth), Interval.Create(-halfHeight, halfHeight));
            }
        }
    }
}
