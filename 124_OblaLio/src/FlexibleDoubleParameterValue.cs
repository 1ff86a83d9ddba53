using System;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Represents a unitless double value in an IObjectWithFlexibleParameters
    /// </summary>
    [Serializable]
    public class FlexibleDoubleParameterValue : FlexibleNumericParameterValue
    {
        //For serialization only
        private FlexibleDoubleParameterValue()
        {
        }

        /// <summary>
        /// Creates the parameter with a specified double value
        /// </summary>
        /// <param name="value">The value of the parameter</param>
        public FlexibleDoubleParameterValue(double value)
            : base(value)
        {
        }

        /// <summary>
        /// Presents a user-facing representation of the parameter. E.g. LengthParameter would return a
        /// length.
        /// NOTE: Implementations of this must not return null!
        /// </summary>
        public override string Format(OblaLio.Numeric.IUnits units)
        {
            // This uses the current culture and ignores units, because the value has no unit.
            return Value.ToString();
        }

        /// <summary>
        /// Creates a copy of the parameter
        /// </summary>
        public override IFlexibleParameterValue Clone()
        {
            return new FlexibleDoubleParameterValue(Value);
        }
        /// <summary>
        /// Determines if 2 parameter types are equal
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as FlexibleDoubleParameterValue;
            if (other == null)
                return false;

            // Equality uses a length tolerance, so values that differ within that tolerance
            // compare equal.
            return Accuracy.EqualLengths(Value, other.Value);
        }

        /// <summary>
        /// Gets a hash code for the parameter
        /// </summary>
        public override int GetHashCode()
        {
            // Exact hashing can give different hashes to values that Equals treats as equal within
            // tolerance.
            return Value.GetHashCode();
        }
    }
}
