using System;

namespace OblaLio.Numeric
{
    public static partial class Length
    {
        /// <summary>
        /// The length as the plain <see cref="Format(double, IUnits, bool, FormatOptions, bool)"/> gave it
        /// before release 4 SP1 (the dimension texts of documents made before it): rounded to the
        /// decimal places of the units, trailing zeros as the units say, with the unit symbol when
        /// <paramref name="includeLabel"/> is set.
        /// </summary>
        public static string FormatLegacyBeforeRelease4SP1(double value, bool includeLabel, IUnits units, bool forceSpaceFractionSeparator)
        {
            return Format(value, units, FormatOptions.Default, includeLabel, true, null, true, forceSpaceFractionSeparator);
        }

        /// <summary>
        /// The step, in the shown units of <paramref name="units"/>, to which method B rounds the
        /// converted limits of a tolerance whose range (upper minus lower deviation, in metres) is
        /// <paramref name="toleranceRange"/>: the power of ten that shows the range in the shown
        /// units to two significant digits. No range gives 0, which rounds nothing.
        /// </summary>
        public static double GetMethodBRoundOff(double toleranceRange, IUnits units)
        {
            double range = Math.Abs(ConvertTo(toleranceRange, units));
            if (range == 0 || double.IsNaN(range) || double.IsInfinity(range))
                return 0;
            return Math.Pow(10, Math.Floor(Math.Log10(range)) - 1);
        }
    }
}
