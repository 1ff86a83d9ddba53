using System;

using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio
{
    /// <summary>
    /// This class represents a numeric value such as length, angle of unitless double
    /// </summary>
    [Serializable]
    public abstract class FlexibleNumericParameterValue : IFlexibleNumericParameterValue
    {
        /// <summary>
        /// The field is readonly, so each value object is immutable and can be shared. Clone still
        /// gives separate instances.
        /// </summary>
        readonly double value;

        /// <summary>
        /// Presents a user-facing representation of the parameter. E.g. LengthParameter would return a
        /// length.
        /// NOTE: Implementations of this must not return null!
        /// </summary>
        public abstract string Format(IUnits units);

        /// <summary>
        /// Derived classes should override this to create a new parameter of the same type
        /// </summary>
        public abstract IFlexibleParameterValue Clone();

        /// <summary>
        /// For serialization
        /// </summary>
        protected FlexibleNumericParameterValue()
        {
        }

        /// <summary>
        /// Creates the parameter with a specific value
        /// </summary>
        protected FlexibleNumericParameterValue(double value)
        {
            this.value = value;
        }

        /// <summary>
        /// The value of the parameter (internal units, unless overridden)
        /// </summary>
        public double Value
        {
            get { return value; }
        }


        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
