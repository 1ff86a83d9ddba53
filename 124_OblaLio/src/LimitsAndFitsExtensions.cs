/*
 * Extension methods that turn tolerance enum values into short display names by dropping the first
 * two characters of the enum member's name. Values outside the accepted ranges give an empty
 * string.
 */
using System;

namespace OblaLio
{
    public static class LimitsAndFitsExtensions {
        public static string GetFundamentalDeviationName(this FundamentalDeviation fundamentalDeviation) {
            var name = string.Empty;
            // None and every value from JS upward are excluded and give an empty string.
            if (fundamentalDeviation > FundamentalDeviation.None && fundamentalDeviation < FundamentalDeviation.JS) {
                name = Enum.GetName(typeof(FundamentalDeviation), fundamentalDeviation).Substring(2);
            }
            return name;
        }

        public static string GetInternationalToleranceGradeName(this InternationalToleranceGrade internationalToleranceGrade) {
            var name = string.Empty;
            // IT18 is included and None is not; for example IT18 yields "18".
            if (internationalToleranceGrade > InternationalToleranceGrade.None && internationalToleranceGrade <= InternationalToleranceGrade.IT18) {
                name = Enum.GetName(typeof(InternationalToleranceGrade), internationalToleranceGrade).Substring(2);
            }
            return name;
        }
    }
}
