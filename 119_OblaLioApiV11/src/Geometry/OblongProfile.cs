namespace OblaLio.Api.V11.Geometry
{
    using System;

    /// <summary>
    /// Represents an oblong profile.
    /// </summary>
    [CLSCompliant(false)]
    [Serializable]
    public class OblongProfile : Profile, IOblong
    {
        /// <summary>
        /// Creates an <see cref="OblongProfile"/> with the specified width and height centered about the specified plane (not valid if width &lt;= height).
        /// The origin of the <see cref="Plane"/> is located at the center of the profile and the width is defined by the
        /// +X direction.
        /// </summary>
        /// <param name="plane">The center <see cref="Plane"/> of the <see cref="OblongProfile"/>.</param>
        /// <param name="width">The length of the <see cref="OblongProfile"/> in the +X direction.</param>
        /// <param name="height">The length of the <see cref="OblongProfile"/> in the +Y direction.</param>
        public OblongProfile(Plane plane, double width, double height) : base(plane)
        {
            // The base constructor has already checked the plane. Both sizes must be positive
            // lengths.
            Argument.ObjectIsNotNull("plane", plane);
            Argument.LengthIsPositive("width", width);
            Argument.LengthIsPositive("height", height);

            Width = width;
            Height = height;
        }

        /// <summary>
        /// Gets the width of the <see cref="OblongProfile"/>.
        /// </summary>
        public double Width { get; private set; }

        /// <summary>
        /// Gets the height of the <see cref="OblongProfile"/>.
        /// </summary>
        public double Height { get; private set; }

        /// <summary>
        /// Transforms an <see cref="OblongProfile"/> using the specified transformation matrix.
        /// </summary>
        /// <param name="trans">A Transformation <see cref="Matrix"/>.</param>
        /// <param name="profile">The Profile to transform.</param>
        /// <returns>A new <see cref="OblongProfile"/>.</returns>
        public static OblongProfile operator *(Matrix trans, OblongProfile profile)
        {
            return profile == null ? null : (OblongProfile)profile.CreateTransformedCopy(trans);
        }

        /// <summary>
        /// Copies the <see cref="OblongProfile"/> with the specified transformation applied.
        /// </summary>
        /// <param name="trans">A transformation <see cref="Matrix"/>.</param>
        /// <returns>The transformed copy of the <see cref="OblongProfile"/>.</returns>
        protected override Profile CreateTransformedCopy(Matrix trans)
        {
            // Rebuilt from the size in the new plane.
            return new OblongProfile(trans * Plane, Width, Height);
        }

        /// <summary>
        /// Checks if the point with the specified <see cref="PointUV"/> parameters is within the bounds.
        /// </summary>
        /// <param name="param">The <see cref="PointUV"/> to check.</param>
        /// <returns><see langword="true"/> if the point is contained within the bounds; otherwise, <see langword="false"/>.</returns>
        public override bool ContainsParam(PointUV param)
        {
            // The straight middle section spans |U| ≤ (W−H)/2. Beyond that, the test uses the
            // round end cap of radius H/2. For example, W 4 and H 2 give caps centered at U ±1.
            double absU = Math.Abs(param.U);
            if (Accuracy.CompareLengths(absU, (Width - Height) / 2) <= 0)
                return Accuracy.CompareLengths(Math.Abs(param.V), Height / 2) <= 0;

            double middle = Width - Height;
            // The distance past the cap center along U.
            double extra = absU - middle / 2;
            double radius = Height / 2;
            return Accuracy.CompareLengths(Math.Sqrt(extra * extra + param.V * param.V), radius) <= 0;
        }

        /// <summary>
        /// Gets the area of the profile.
        /// </summary>
        public override double Area
        {
            get
            {
                // Two half circles make one full circle of radius H/2, plus the middle rectangle.
                // For W 4 and H 2 the area is π + 4.
                double radius = Height / 2;
                double circArea = Math.PI * radius * radius;
                double rectArea = (Width - Height) * Height;
                return circArea + rectArea;
            }
        }

        /// <summary>
        /// Gets the perimeter of the profile.
        /// </summary>
        public override double Perimeter
        {
            get
            {
                // The two caps add up to a circumference of π·H, and there are two straight sides.
                // For W 4 and H 2 the perimeter is 2π + 4.
                double height = Math.PI * Height;
                double length = Width - Height;
                return 2 * length + height;
            }
        }

        /// <summary>
        /// Creates and returns the boundary geometry of the <see cref="OblongProfile"/>.
        /// </summary>
        /// <returns>An array of ordered boundary curves.</returns>
        protected override ITrimmedCurve[] CreateBoundary()
        {
            // Counterclockwise order: +U cap, top line, −U cap, bottom line.
            var boundary = new ITrimmedCurve[4];

            double middle = Width - Height;
            var frame = Plane.Frame;

            // The cap centers sit at ±(W−H)/2 along X. The second frame is rotated a half-turn, so
            // the same −90° to 90° interval gives the opposite cap.
            var midFrame1 = Matrix.CreateTranslation(middle / 2 * frame.DirX) * frame;
            var midFrame2 = Matrix.CreateRotation(frame.AxisZ, Math.PI) * midFrame1;

            double radius = Height / 2;
            var interval = Interval.Create(-Math.PI / 2, Math.PI / 2);
            boundary[0] = CurveSegment.Create(Circle.Create(midFrame1, radius), interval);
            boundary[2] = CurveSegment.Create(Circle.Create(midFrame2, radius), interval);

            // The straight sides join the cap ends, so the loop closes.
            boundary[1] = CurveSegment.Create(boundary[0].EndPoint, boundary[2].StartPoint);
            boundary[3] = CurveSegment.Create(boundary[2].EndPoint, boundary[0].StartPoint);

            return boundary;
        }

        /// <summary>
        /// Gets a bounding <see cref="BoxUV"/> that exactly contains the <see cref="OblongProfile"/>, in terms of its parameterisation
        /// </summary>
        public override BoxUV BoxUV
        {
            get
            {
                // Spans the full width along U and the height along V.
                double halfWidth = Width / 2;
                double halfHeight = Height / 2;
                return BoxUV.Create(Interval.Create(-halfWidth, halfWidth), Interval.Create(-halfHeight, halfHeight));
            }
        }
    }
}
