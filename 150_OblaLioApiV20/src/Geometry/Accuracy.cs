namespace OblaLio.Api.V20.Geometry
{
    /// <summary>
    /// The program's length accuracy rules (as V19's are written), with the members the V20
    /// callers use.
    /// </summary>
    public static class Accuracy
    {
        /// <summary>
        /// Returns true if the specified length is greater than zero by more than system accuracy.
        /// </summary>
        public static bool LengthIsPositive(double length)
        {
            return OblaLio.Geometry.Accuracy.LengthIsPositive(length);
        }
    }
}
