using System;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Represents an angle in an IObjectWithFlexibleParameters
    /// </summary>
    [Serializable]
    public class FlexibleAngleParameterValue : FlexibleNumericParameterValue
    {
        //For serialization only
        private FlexibleAngleParameterValue()
        {
        }

        /// <summary>
        /// Creates the parameter with a specified value
        /// </summary>
        /// <param name="value">The value of the parameter</param>
        public FlexibleAngleParameterValue(double value)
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
            return OblaLio.Numeric.Angle.Format(Value, units);
        }

        /// <summary>
        /// Creates a copy of the parameter
        /// </summary>
        public override IFlexibleParameterValue Clone()
        {
            return new FlexibleAngleParameterValue(Value);
        }
        /// <summary>
        /// Determines if 2 parameter types are equal
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as FlexibleAngleParameterValue;
            if (other == null)
                return false;

            // Angles use the angular tolerance for equality, not the length one.
            return Accuracy.EqualAngles(Value, other.Value);
        }

        /// <summary>
        /// Gets a hash code for the parameter
        /// </summary>
        public override int GetHashCode()
        {
            // Exact hashing can give different hashes to angles that compare equal within
            // tolerance.
            return Value.GetHashCode();
        }
    }
}
