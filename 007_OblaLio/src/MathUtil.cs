namespace OblaLio
{
    /// <summary>
    /// Angle constants the dimension code compares against.
    /// </summary>
    internal static class MathUtil
    {
        /// <summary>
        /// A quarter of pi: 45 degrees in radians.
        /// </summary>
        public const double QuarterPi = System.Math.PI / 4;
    }
}
