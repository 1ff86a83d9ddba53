namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// The default accuracies for comparing real numbers, in user-scale lengths (as V18's and
    /// V19's): each test hands on to the program's accuracy.
    /// </summary>
    public static class Accuracy
    {
        /// <summary>
        /// Returns true if the specified length is zero, or within system accuracy.
        /// </summary>
        public static bool LengthIsZero(double length)
        {
            return OblaLio.Geometry.Accuracy.LengthIsZero(length);
        }
    }
}
