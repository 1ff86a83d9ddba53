using OblaLio.Numeric;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Maps between the internal angle enumeration and the public one in both directions; each new
    /// member needs a case in both methods or it throws.
    /// </summary>
    internal static class AngleUnitHelper
    {
        public static AngleUnit ToExternal(this AngularUnits type)
        {
            switch (type)
            {
                // Placed first but still only taken when no named case matches, so case order has
                // no effect.
                default:
                    throw Error.UnexpectedCase("Unknown angle unit.");
                case AngularUnits.Degree:
                    return AngleUnit.Degrees;
                case AngularUnits.DegreeMinuteSecond:
                    return AngleUnit.DegreesMinutesSeconds;
                case AngularUnits.DegreeMinute:
                    return AngleUnit.DegreesMinutes;
                case AngularUnits.Radian:
                    return AngleUnit.Radians;
            }
        }

        /// <summary>
        /// Cases here are listed in a different order from ToExternal; each pair must still mirror
        /// the other so a round trip returns the same value.
        /// </summary>
        public static AngularUnits ToInternal(this AngleUnit unit)
        {
            switch (unit)
            {
                default:
                    throw Error.UnexpectedCase("Unknown angle unit.");
                case AngleUnit.Degrees:
                    return AngularUnits.Degree;
                case AngleUnit.DegreesMinutes:
                    return AngularUnits.DegreeMinute;
                case AngleUnit.DegreesMinutesSeconds:
                    return AngularUnits.DegreeMinuteSecond;
                case AngleUnit.Radians:
                    return AngularUnits.Radian;
            }
        }
    }
}
