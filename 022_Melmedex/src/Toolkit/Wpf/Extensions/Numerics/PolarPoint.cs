namespace Melmedex.Toolkit.Wpf.Extensions.Numerics
{
    /// <summary>
    /// A point in polar coordinates: a magnitude and an angle in degrees.
    /// </summary>
    public struct PolarPoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PolarPoint"/> struct.
        /// </summary>
        /// <param name="magnitude">The distance from the origin.</param>
        /// <param name="angle">The angle in degrees.</param>
        public PolarPoint(double magnitude, double angle)
        {
            Magnitude = magnitude;
            Angle = angle;
        }

        /// <summary>
        /// Gets the distance from the origin.
        /// </summary>
        public double Magnitude { get; }

        /// <summary>
        /// Gets the angle in degrees.
        /// </summary>
        public double Angle { get; }
    }
}
