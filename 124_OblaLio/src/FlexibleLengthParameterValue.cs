using System;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Represents a length value in an IObjectWithFlexibleParameters
    /// </summary>
    [Serializable]
    public class FlexibleLengthParameterValue : FlexibleNumericParameterValue
    {
        //For serialization only
        private FlexibleLengthParameterValue()
        {
        }

        /// <summary>
        /// Creates the parameter with a specified value
        /// </summary>
        /// <param name="value">The value of the parameter</param>
        public FlexibleLengthParameterValue(double value)
            : base(value)
        {
        }

        /// <summary>
        /// Presents a user-facing representation of the parameter. E.g. LengthParameter would return a
        /// length.
        /// NOTE: Implementations of this must not return null!
        /// </summary>
        public override string Format(IUnits units)
        {
            // The value is formatted as a length in the given units, with negative values allowed.
            return Length.Format(Value, units, Length.FormatOptions.DefaultAllowNegative);
        }

        /// <summary>
        /// Creates a copy of the parameter
        /// </summary>
        public override IFlexibleParameterValue Clone()
        {
            return new FlexibleLengthParameterValue(Value);
        }
        /// <summary>
        /// Determines if 2 parameter types are equal
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as FlexibleLengthParameterValue;
            if (other == null)
                return false;

            return Accuracy.EqualLengths(Value, other.Value);
        }

        /// <summary>
        /// Gets a hash code for the parameter
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
    }
}
