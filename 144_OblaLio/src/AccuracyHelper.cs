using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio
{
    /// <summary>
    /// Keeps the UI tolerance fitting the active document.
    /// </summary>
    internal static class AccuracyHelper
    {
        /// <summary>
        /// With small-units modeling on, a document of small length scale is worked at the SmallUnit tolerance (as
        /// setting small units does); a document of another scale does not keep SmallUnit and goes back to the
        /// default level, Loose. Any other level the user chose stays.
        /// </summary>
        public static void ValidateAndUpdateUIAccuracy(LengthScale lengthScale)
        {
            if (IncubatorOptions.SmallUnitsModeling && lengthScale == LengthScale.Small)
                UIAccuracy.Tolerance = UITolerance.SmallUnit;
            else if (UIAccuracy.Tolerance == UITolerance.SmallUnit)
                UIAccuracy.Tolerance = UITolerance.Loose;
        }
    }
}
