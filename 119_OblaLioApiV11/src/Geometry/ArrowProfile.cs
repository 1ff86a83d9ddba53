namespace OblaLio.Api.V11.Geometry
{
    using System;
    
    /// <summary>
    /// Represents an arrow profile.
    /// </summary>
    [CLSCompliant(false)]
    [Serializable]
    public class ArrowProfile : PolygonProfile, IArrow
    {
        /// <summary>
        /// Creates an <see cref="ArrowProfile"/> with the specified head length, head width, shaft length and shaft width centered about the specified <see cref="Plane"/>.
        /// The origin of the <see cref="Plane"/> is located at the tip of the arrow and the arrow points in the +X direction.
        /// </summary>
        /// <param name="plane">The plane at the base of the <see cref="ArrowProfile"/>.</param>
        /// <param name="headLength">The length of the arrow head.</param>
        /// <param name="headWidth">The width of the arrow head.</param>
        /// <param name="shaftLength">The length of the arrow shaft.</param>
        /// <param name="shaftWidth">The width of the arrow shaft.</param>
        /// <param name="overlap">The length of overlap.</param>
        /// <returns>An arrow profile.</returns>
        public ArrowProfile(Plane plane, double headLength, double headWidth, double shaftLength, double shaftWidth, double overlap) : base(plane)
        {
            // Only the stored values are kept. The vertices are built on demand from these values
            // by CreatePointsUV.
            HeadLength = headLength;
            HeadWidth = headWidth;
            ShaftLength = shaftLength;
            ShaftWidth = shaftWidth;
            Overlap = overlap;
        }

        /// <summary>
        /// Gets the length of the arrow head.
        /// </summary>
        public double HeadLength { get; private set; }

        /// <summary>
        /// Gets the width of the arrow head.
        /// </summary>
        public double HeadWidth { get; private set; }

        /// <summary>
        /// Gets the length of the arrow shaft.
        /// </summary>
        public double ShaftLength { get; private set; }

        /// <summary>
        /// Gets the width of the arrow shaft.
        /// </summary>
        public double ShaftWidth { get; private set; }

        /// <summary>
        /// Gets the length of overlap.
        /// </summary>
        public double Overlap { get; private set; }

        /// <summary>
        /// Transforms a <see cref="ArrowProfile"/> using the specified transformation matrix.
        /// </summary>
        /// <param name="trans">A Transformation <see cref="Matrix"/>.</param>
        /// <param name="profile">The Profile to transform.</param>
        /// <returns>A new <see cref="ArrowProfile"/>.</returns>
        public static ArrowProfile operator *(Matrix trans, ArrowProfile profile)
        {
            // A null profile gives null. Otherwise the cast holds because CreateTransformedCopy
            // always returns an ArrowProfile.
            return profile == null ? null : (ArrowProfile)profile.CreateTransformedCopy(trans);
        }

        /// <summary>
        /// Copies the <see cref="ArrowProfile"/> with the specified transformation applied.
        /// </summary>
        /// <param name="trans">A transformation <see cref="Matrix"/>.</param>
        /// <returns>The transformed copy of the <see cref="ArrowProfile"/>.</returns>
        protected override Profile CreateTransformedCopy(Matrix trans)
        {
            // Only the plane is transformed. The dimensions stay the same, so the vertices are
            // rebuilt in the new frame.
            return new ArrowProfile(trans * Plane, HeadLength, HeadWidth, ShaftLength, ShaftWidth, Overlap);
        }

        /// <summary>
        /// Creates the points in <see cref="PointUV"/> form.
        /// </summary>
        /// <returns>The created points.</returns>
        protected override PointUV[] CreatePointsUV()
        {
            return CreatePointsUV(HeadLength, HeadWidth, ShaftLength, ShaftWidth, Overlap);
        }

        /// <summary>
        /// Builds seven vertices with the tip at the origin and the arrow pointing along +U. The
        /// order runs counterclockwise: tip, upper head, upper shaft, lower shaft, lower head. For
        /// example, head 2 x 2, shaft 3 x 1 and overlap 0.5 give startU -2, endU -1.5 and shaft
        /// start -4.5.
        /// </summary>
        private static PointUV[] CreatePointsUV(double headLength, double headWidth, double shaftLength, double shaftWidth, double overlap)
        {
            double halfHW = headWidth / 2;
            double halfSW = shaftWidth / 2;
            double startU = -headLength;
            // Overlap moves the shaft join forward from the back of the head toward the tip.
            double endU = overlap - headLength;
            // The shaft runs back from endU by its length, so it starts at endU - shaftLength.
            double uPosStart = endU - shaftLength;
            return new[]
            {
                // tip
                PointUV.Create(0, 0),

                // head points
                PointUV.Create(startU, halfHW),
                PointUV.Create(endU, halfSW),

                // shaft points
                PointUV.Create(uPosStart, halfSW),
                PointUV.Create(uPosStart, -halfSW),

                // head points
                PointUV.Create(endU, -halfSW),
                PointUV.Create(startU, -halfHW)
            };
        }
    }
}
