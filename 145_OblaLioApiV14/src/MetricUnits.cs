/*
 * Represents a metric pair of length and mass units. The units are stored as public enum values;
 * the internal constructor converts from LengthType and MassType, and the LengthType and MassType
 * overrides convert back on every read. A value that has no metric counterpart throws through
 * Error.UnexpectedCase, both on construction and on conversion back.
 */
using OblaLio.Numeric;
using System;

namespace OblaLio.Api.V14
{
    [Serializable]
    public class MetricUnits : UnitsSystem
    {
        /// <summary>
        /// Only the public enum form is stored; the internal form is recomputed from it on each
        /// access.
        /// </summary>
        readonly MetricLengthUnit length;
        readonly MetricMassUnit mass;

        public MetricUnits(MetricLengthUnit length, MetricMassUnit mass)
        {
            this.length = length;
            this.mass = mass;
        }

        /// <summary>
        /// Both conversions run before the public constructor; for example, LengthType.Inches
        /// matches no case in ToExternal and throws, so no object is built.
        /// </summary>
        internal MetricUnits(LengthType length, MassType mass)
            : this(ToExternal(length), ToExternal(mass))
        {
        }

        static MetricLengthUnit ToExternal(LengthType type)
        {
            switch (type)
            {
                // Only meters, centimeters and millimeters map; any other LengthType leaves the
                // switch and reaches the throw.
                case LengthType.Meters:
                    return MetricLengthUnit.Meters;
                case LengthType.Centimeters:
                    return MetricLengthUnit.Centimeters;
                case LengthType.Millimeters:
                    return MetricLengthUnit.Millimeters;
            }

            throw Error.UnexpectedCase("Unknown length unit.");
        }

        static LengthType ToInternal(MetricLengthUnit unit)
        {
            switch (unit)
            {
                case MetricLengthUnit.Meters:
                    return LengthType.Meters;
                case MetricLengthUnit.Centimeters:
                    return LengthType.Centimeters;
                case MetricLengthUnit.Millimeters:
                    return LengthType.Millimeters;
            }

            throw Error.UnexpectedCase("Unknown length unit.");
        }

        /// <summary>
        /// The conversion runs on every access, so an out-of-range value stored through the public
        /// constructor throws here rather than at construction.
        /// </summary>
        internal override LengthType LengthType
        {
            get { return ToInternal(length); }
        }

        /// <summary>
        /// Only Kilograms and Grams map; an imperial mass such as Pounds reaches the throw.
        /// </summary>
        static MetricMassUnit ToExternal(MassType type)
        {
            switch (type)
            {
                case MassType.Kilograms:
                    return MetricMassUnit.Kilograms;
                case MassType.Grams:
                    return MetricMassUnit.Grams;
            }

            throw Error.UnexpectedCase("Unknown length unit.");
        }

        /// <summary>
        /// A MetricMassUnit outside the two named values skips the switch and throws.
        /// </summary>
        static MassType ToInternal(MetricMassUnit unit)
        {
            switch (unit)
            {
                case MetricMassUnit.Kilograms:
                    return MassType.Kilograms;
                case MetricMassUnit.Grams:
                    return MassType.Grams;
            }

            throw Error.UnexpectedCase("Unknown length unit.");
        }

        internal override MassType MassType
        {
            get { return ToInternal(mass); }
        }

        /// <summary>
        /// Always Metric, whichever units the object was built with.
        /// </summary>
        public override UnitsSystemType Type
        {
            get { return UnitsSystemType.Metric; }
        }

        public MetricLengthUnit Length
        {
            get
            {
                return this.length;
            }
        }

        public MetricMassUnit Mass
        {
            get
            {
                return this.mass;
            }
        }
    }
}
