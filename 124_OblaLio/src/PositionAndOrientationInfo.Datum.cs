namespace OblaLio
{
    internal partial class PositionAndOrientationInfo
    {
        /// <summary>
        /// The slot of a simulated datum in the datum reference frame: primary, secondary, tertiary.
        /// </summary>
        private enum Datum
        {
            Zero,
            One,
            Two,
        }
    }
}
