/*
 * Reads nudge step sizes from the user settings. A distance step is picked by nudge type and then
 * by the context's unit system. An angle step is picked by nudge type alone and converted with
 * AngleHelper.ToRadians. Any nudge type other than Normal, Small or Big falls back to Normal, and
 * any unit system other than metric falls back to the imperial value.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio
{
    public static class NudgeHelper
    {
        /// <summary>
        /// Get user preferences for distance nudging based on current units
        /// </summary>
        public static double GetNudgeLinearDistance(IInteractionContext context, NudgeType type)
        {
            // Each nudge type has a metric and an imperial setting, so the unit system is only
            // checked once the type has chosen the settings group.
            switch (type)
            {
                case NudgeType.Normal:
                    switch (context.Units.UnitsType)
                    {
                        case UnitsType.Metric:
                            return UserSettings.Default.NudgeSettings.Distance.Metric;
                        case UnitsType.Imperial:
                            return UserSettings.Default.NudgeSettings.Distance.Imperial;
                        // A unit system that is neither metric nor imperial gets the imperial
                        // Distance value.
                        default:
                            return UserSettings.Default.NudgeSettings.Distance.Imperial;
                    }             
                case NudgeType.Small:
                    switch (context.Units.UnitsType)
                    {
                        case UnitsType.Metric:
                            return UserSettings.Default.NudgeSettings.DistanceSmall.Metric;
                        case UnitsType.Imperial:
                            return UserSettings.Default.NudgeSettings.DistanceSmall.Imperial;
                        default:
                            // A unit system that is neither metric nor imperial falls back to the
                            // imperial DistanceSmall value.
                            return UserSettings.Default.NudgeSettings.DistanceSmall.Imperial;
                    }
                case NudgeType.Big:
                    switch (context.Units.UnitsType)
                    {
                        case UnitsType.Metric:
                            return UserSettings.Default.NudgeSettings.DistanceBig.Metric;
                        case UnitsType.Imperial:
                            return UserSettings.Default.NudgeSettings.DistanceBig.Imperial;
                        // Unit systems other than metric get the imperial DistanceBig value.
                        default:
                            return UserSettings.Default.NudgeSettings.DistanceBig.Imperial;
                    }
                default:
                    // The recursive call passes Normal, which is handled directly, so the
                    // recursion ends after one level.
                    return GetNudgeLinearDistance(context, NudgeType.Normal);
            }
        }

        /// <summary>
        /// Get user preferences for angle nudging (already in radians)
        /// </summary>
        public static double GetNudgeAngle(NudgeType type)
        {
            switch (type)
            {
                case NudgeType.Normal:
                    // The stored setting goes through ToRadians, so callers always receive
                    // radians, whatever the nudge type.
                    return AngleHelper.ToRadians(UserSettings.Default.NudgeSettings.Angle);
                case NudgeType.Small:
                    return AngleHelper.ToRadians(UserSettings.Default.NudgeSettings.AngleSmall);
                case NudgeType.Big:
                    return AngleHelper.ToRadians(UserSettings.Default.NudgeSettings.AngleBig);
                default:
                    // Unrecognised types take the Normal angle; the recursive call always hits the
                    // Normal case and so ends after one level.
                    return GetNudgeAngle(NudgeType.Normal);

            }
        }
    }
}
