namespace OblaLio.Numeric
{
    public static partial class Length
    {
        /// <summary>
        /// How <see cref="Length.Format(double, IUnits, bool, FormatOptions, bool)"/> shows a length: whether a
        /// negative length keeps its sign, whether the value is rounded to the decimal places,
        /// the decimal places that stand in for those of the units, and thousands separators.
        /// </summary>
        public class FormatOptions
        {
            public FormatOptions()
                : this(false, false, true, null, false)
            {
            }

            public FormatOptions(bool allowNegative, bool forceSpaceFractionSeparator, bool roundDecimalValue, int? overrideDecimalPlaces, bool addDelimiters = false)
            {
                AllowNegative = allowNegative;
                ForceSpaceFractionSeparator = forceSpaceFractionSeparator;
                RoundDecimalValue = roundDecimalValue;
                OverrideDecimalPlaces = overrideDecimalPlaces;
                AddDelimiters = addDelimiters;
            }

            /// <summary>When not set, a negative length is shown as its size, without the sign.</summary>
            public bool AllowNegative { get; set; }

            /// <summary>A space, never a hyphen, between the whole and the fraction of a fractional length.</summary>
            public bool ForceSpaceFractionSeparator { get; set; }

            /// <summary>When not set, the value is shown with all its digits, not rounded to the decimal places.</summary>
            public bool RoundDecimalValue { get; set; }

            /// <summary>Decimal places to show instead of those of the units; null keeps the units' own.</summary>
            public int? OverrideDecimalPlaces { get; set; }

            /// <summary>Thousands separators of the current culture (1,234.5).</summary>
            public bool AddDelimiters { get; set; }

            public static FormatOptions Default
            {
                get { return new FormatOptions(); }
            }

            public static FormatOptions DefaultAllowNegative
            {
                get { return new FormatOptions(true, false, true, null, false); }
            }

            public static FormatOptions DefaultForceSpaceFractionSeparator
            {
                get { return new FormatOptions(false, true, true, null, false); }
            }

            /// <summary>For the status bar: thousands separators added.</summary>
            public static FormatOptions DefaultStatusBarFormatting
            {
                get { return new FormatOptions(false, false, true, null, true); }
            }

            public static FormatOptions DefaultAllowNegativeStatusBarFormatting
            {
                get { return new FormatOptions(true, false, true, null, true); }
            }
        }
    }
}
