/*
 * An IQuantity holding a bare number with no unit, used where a value must travel in a quantity
 * array but has no physical unit. Unit conversions ignore the requested unit and return the stored
 * number or the same object, while Unit and QuantityInfo throw NotSupportedException, so callers
 * must not ask for them.
 */
using UnitsNet;
using UnitsNet.Units;
using System;

namespace OblaLio
{
    public class DimensionlessQuantity : IQuantity
    {
        private double value;

        public static IQuantity Create(double value)
        {
            return new DimensionlessQuantity(value);
        }

        protected DimensionlessQuantity(double value)
        {
            this.value = value;
        }

        public QuantityType Type => QuantityType.Undefined;

        public BaseDimensions Dimensions => BaseDimensions.Dimensionless;

        public QuantityInfo QuantityInfo => throw new NotSupportedException();

        public Enum Unit => throw new NotSupportedException();

        public double Value => (value);

        QuantityValue IQuantity.Value => value;

        /// <summary>
        /// Both are plain numbers, so they are equal when they differ by no more than the
        /// tolerance's value.
        /// </summary>
        bool IQuantity.Equals(IQuantity other, IQuantity tolerance)
        {
            // An other that is not a DimensionlessQuantity, or a type derived from it, compares
            // unequal even when it holds the same number.
            return other is DimensionlessQuantity && Math.Abs(value - (double)other.Value) <= (double)tolerance.Value;
        }

        public double As(Enum unit)
        {
            return Value;
        }

        public double As(UnitSystem unitSystem)
        {
            return value;
        }

        public string ToString(IFormatProvider provider)
        {
            return value.ToString(provider);
        }

        public string ToString(IFormatProvider provider, int significantDigitsAfterRadix)
        {
            // The digit count becomes a G format, so a value of 3.14159 with 2 digits is formatted
            // as 3.1.
            return value.ToString(string.Format("G{0}", significantDigitsAfterRadix), provider);
        }

        public string ToString(IFormatProvider provider, string format, params object[] args)
        {
            // The args are not applied; only format and provider are used.
            return value.ToString(format, provider);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return value.ToString(format, formatProvider);
        }

        public IQuantity ToUnit(Enum unit)
        {
            return this;
        }

        public IQuantity ToUnit(UnitSystem unitSystem)
        {
            return this;
        }
    }
}
