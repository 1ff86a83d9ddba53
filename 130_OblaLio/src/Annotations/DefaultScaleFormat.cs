/*
 * Scale formats turn a double into display text and round it to match what that text can show. The
 * three kinds are a plain decimal form, a fixed number of digits, and a fraction over a
 * denominator whose divider comes from the format, the user settings or a default.
 * TryCreateCompatibleFormat returns a format that can show a given value; for decimal and
 * fractional formats this is a new instance with enough digits or a better denominator. Equals and
 * StringFormat both call the base class first and then add each type's own fields. ToSettings maps
 * each format to a DefaultDrawingScaleFormat record.
 */
using System;
using System.Linq;
using System.Text;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.Annotations
{
    [Serializable]
    public class DefaultScaleFormat : ScaleFormatBase, IScaleFormat
    {
        public DefaultScaleFormat() { }

        public ScaleFormatStyle Style
        {
            get { return ScaleFormatStyle.Decimal; }
        }

        public bool TryCreateCompatibleFormat(double value, out IScaleFormat newFormat)
        {
            // Every value is accepted as it is, so the same instance comes back and the call never
            // fails.
            newFormat = this;
            return true;
        }

        public string Format(double value, IUnits units, IUserDetailSettings settings)
        {
            // {0:G} follows the current culture; units and settings play no part here.
            return string.Format("{0:G}", value);
        }

        public override bool Equals(IScaleFormat other)
        {
            return base.Equals(other);
        }

        public double Round(double value)
        {
            // Format prints the full value, so Round leaves it unchanged to agree with it.
            return value;
        }

        protected override StringFormat StringFormat
        {
            get
            {
                var format = base.StringFormat;
                // Adds Style on top of whatever properties the base class supplies.
                format.AddProperty("Style", Style);
                return format;
            }
        }

        public DefaultDrawingScaleFormat ToSettings()
        {
            // Zeros stand for no denominator and no digit count.
            return new DefaultDrawingScaleFormat(ScaleFormatType.Decimal, 0, 0, null);
        }
    }


    [Serializable]
    public class DecimalScaleFormat : ScaleFormatBase, IDecimalScaleFormat, IScaleFormat
    {
        /// <summary>
        /// Digits after the decimal point; zero when built by the protected constructor.
        /// </summary>
        private int numberOfDigits;

        public DecimalScaleFormat(int numberOfDigits)
        {
            this.numberOfDigits = numberOfDigits;
        }

        protected DecimalScaleFormat() { }

        public ScaleFormatStyle Style
        {
            get { return ScaleFormatStyle.Decimal; }
        }

        public bool TryCreateCompatibleFormat(double value, out IScaleFormat newFormat)
        {
            // Searches upward from the current digit count to 12 for the fewest digits at which
            // rounding leaves the value unchanged, so the result never has fewer digits than this
            // format. Example from 0 digits with value 2.5: Math.Round gives 2 at 0 digits because
            // midpoints round to even, then 2.5 at 1 digit, so a one-digit format is returned.
            for (int nbOfDigits = numberOfDigits; nbOfDigits <= 12; nbOfDigits++)
            {
                if (Accuracy.EqualDoubles(Math.Round(value, nbOfDigits), value))
                {
                    newFormat = new DecimalScaleFormat(nbOfDigits);
                    return true;
                }
            }

            // No digit count up to 12 reproduces the value.
            newFormat = null;
            return false;
        }

        public int NumberOfDigits
        {
            get { return numberOfDigits; }
        }

        public string Format(double value, IUnits units, IUserDetailSettings settings)
        {
            StringBuilder numericString = new StringBuilder();
            double roundedValue = Round(value);
            numericString.Append(Value.Format(roundedValue));
            // Zeros are padded only when units are given; with null units the rounded value prints
            // unpadded.
            if (units != null && numberOfDigits > 0)
            {
                Length.AddTrailingZeros(numericString, numberOfDigits);
            }

            return numericString.ToString();
        }

        public override bool Equals(IScaleFormat other)
        {
            if (!base.Equals(other))
                return false;
            var otherFormat = other as DecimalScaleFormat;

            if (otherFormat == null)
                return false;

            return NumberOfDigits == otherFormat.NumberOfDigits;
        }

        public double Round(double value)
        {
            // Scales up, rounds to an integer with midpoints going to even, and scales back: with
            // 2 digits, 3.14159 becomes 314.159, then 314, then 3.14.
            double scale = Math.Pow(10, numberOfDigits);
            return Math.Round(value * scale) / scale;
        }

        protected override StringFormat StringFormat
        {
            get
            {
                var format = base.StringFormat;
                format.AddProperty("Style", Style);
                // Added after Style, following the base class properties.
                format.AddProperty("NumberOfDigits", NumberOfDigits);
                return format;
            }
        }
        public DefaultDrawingScaleFormat ToSettings()
        {
            // Decimal formats are saved under the Decimal type too, told apart from
            // DefaultScaleFormat only by the digit count.
            return new DefaultDrawingScaleFormat(ScaleFormatType.Decimal, 0, numberOfDigits, null);
        }
    }

    [Serializable]
    public abstract class FractionalScaleFormatBase : ScaleFormatBase, IFractionalScaleFormat
    {
        /// <summary>
        /// Stays zero after the protected constructor, in which case Round computes 0 divided by 0
        /// and yields NaN.
        /// </summary>
        private double denominator;

        public abstract IFractionalScaleFormat Create(double denominator);

        public abstract DefaultDrawingScaleFormat ToSettings();

        public FractionalScaleFormatBase(double denominator)
        {
            this.denominator = denominator;
        }

        /// <summary>
        /// Copies only the denominator from the other format.
        /// </summary>
        public FractionalScaleFormatBase(IFractionalScaleFormat other)
        {
            this.denominator = other.Denominator;
        }

        protected FractionalScaleFormatBase() { }

        public static double Round(double value, double denominator)
        {
            // With denominator 8, 0.3 becomes 2.4, rounds to 2, and returns 0.25.
            return Math.Round(value * denominator) / denominator;
        }

        public ScaleFormatStyle Style
        {
            get { return ScaleFormatStyle.Fractional; }
        }

        public bool TryCreateCompatibleFormat(double value, out IScaleFormat newFormat)
        {
            double nextDenominator;
            // If the value already falls on a multiple of one over the denominator, that
            // denominator is divided by GetGcd of the numerator and denominator. Otherwise
            // ScaleHelper is asked for another denominator, which is divided the same way. Create
            // keeps the concrete subclass, so a divider carries over to the result.
            if (Accuracy.EqualDoubles(value, this.Round(value)))
            {
                double gcd = ScaleHelper.GetGcd(value * denominator, denominator);
                newFormat = Create(denominator / gcd);
                return true;
            }
            else if (ScaleHelper.TryFindCompatibleDenominator(value, 10, out nextDenominator))
            {
                double nextGcd = ScaleHelper.GetGcd(value * nextDenominator, nextDenominator);
                nextDenominator /= nextGcd;
                newFormat = Create(nextDenominator);
                return true;
            }

            newFormat = null;
            return false;
        }

        public string Format(double value, IUnits units, IUserDetailSettings settings)
        {
            // The numerator is rounded, but the fraction is printed unreduced: 0.75 over 8 prints
            // 6, the divider, then 8.
            double numerator = Math.Round(value * denominator);
            string divider = GetFractionalDivider(settings);
            return string.Format("{0:G}{1}{2:G}", numerator, divider, denominator);
        }

        public double Round(double value)
        {
            return FractionalScaleFormatBase.Round(value, denominator);
        }

        public override bool Equals(IScaleFormat other)
        {
            if (!base.Equals(other))
                return false;
            IFractionalScaleFormat oo = other as IFractionalScaleFormat;

            if (oo == null)
                return false;

            // Denominators are compared through Accuracy.EqualDoubles rather than with ==.
            return Accuracy.EqualDoubles(Denominator, oo.Denominator);
        }

        public virtual string GetFractionalDivider(IUserDetailSettings settings)
        {
            // Supplied settings win over the default, and their divider is returned as it stands.
            if (settings != null)
                return settings.FractionalScaleDivider;

            return FractionalScaleDividers.DefaultFractionalDivider;
        }

        public double Denominator
        {
            get { return this.denominator; }
        }

        protected override StringFormat StringFormat
        {
            get
            {
                var format = base.StringFormat;
                format.AddProperty("Style", Style);
                format.AddProperty("Denominator", Denominator);
                return format;
            }
        }
    }

    [Serializable]
    public class FractionalScaleFormatWithDivider : FractionalScaleFormatBase, IFractionalScaleFormatWithDivider
    {
        private string divider;

        public FractionalScaleFormatWithDivider(string divider, double denominator)
            : base(denominator)
        {
            this.divider = divider;
        }

        public FractionalScaleFormatWithDivider(string divider, IFractionalScaleFormat other)
            : base(other)
        {
            this.divider = divider;
        }

        protected FractionalScaleFormatWithDivider() { }

        public string Divider
        {
            get { return divider; }
        }

        public override IFractionalScaleFormat Create(double denominator)
        {
            return new FractionalScaleFormatWithDivider(this.divider, denominator);
        }

        public override string GetFractionalDivider(IUserDetailSettings settings)
        {
            // The format's own divider comes first; settings or the default apply only when it is
            // null or empty.
            if (!string.IsNullOrEmpty(divider))
                return divider;
            return base.GetFractionalDivider(settings);
        }

        public override bool Equals(IScaleFormat other)
        {
            if (!base.Equals(other))
                return false;
            IFractionalScaleFormatWithDivider oo = other as IFractionalScaleFormatWithDivider;

            if (oo == null)
                return false;

            // String == is an ordinal, case-sensitive comparison.
            return divider == oo.Divider;
        }

        protected override StringFormat StringFormat
        {
            get
            {
                var format = base.StringFormat;
                // Added after the Style and Denominator properties that the base class adds.
                format.AddProperty("Divider", Divider);
                return format;
            }
        }
        public override DefaultDrawingScaleFormat ToSettings()
        {
            return new DefaultDrawingScaleFormat(ScaleFormatType.FractionalWithDivider, this.Denominator, 0, this.Divider);
        }
    }

    [Serializable]
    public class FractionalScaleFormat : FractionalScaleFormatBase
    {
        public FractionalScaleFormat(double denominator)
            : base(denominator)
        {
        }

        public FractionalScaleFormat(IFractionalScaleFormat other)
            : base(other)
        {
        }

        protected FractionalScaleFormat() { }

        public override IFractionalScaleFormat Create(double denominator)
        {
            // TryCreateCompatibleFormat calls this, so its result stays a plain fractional format.
            return new FractionalScaleFormat(denominator);
        }

        public override DefaultDrawingScaleFormat ToSettings()
        {
            // No divider is saved, so formatting falls back to the settings or the default.
            return new DefaultDrawingScaleFormat(ScaleFormatType.Fractional, this.Denominator, 0, null);
        }
    }
}
