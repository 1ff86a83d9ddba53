namespace OblaLio.Api.V23
{
    using System;
    using OblaLio.Numeric;
    using LType = OblaLio.Numeric.LengthType;
    using MType = OblaLio.Numeric.MassType;

    /// <summary>
    /// Represents a metric units system.
    /// </summary>
    [Serializable]
    public class MetricUnits : UnitsSystem
    {
        private readonly MetricLengthUnit length;
        private readonly MetricMassUnit mass;
        private readonly AngleUnit angle;

        public MetricUnits(MetricLengthUnit length, MetricMassUnit mass, AngleUnit angle)
        {
            this.length = length;
            this.mass = mass;
            this.angle = angle;
        }

        /// <summary>
        /// Builds the system from internal unit types; an imperial or unknown length or mass throws.
        /// </summary>
        internal MetricUnits(LType length, MType mass, AngularUnits angle)
            : this(ToExternal(length), ToExternal(mass), angle.ToExternal())
        {
        }

        private static MetricLengthUnit ToExternal(LType type)
        {
            switch (type)
            {
                case LType.Meters:
                    return MetricLengthUnit.Meters;
                case LType.Centimeters:
                    return MetricLengthUnit.Centimeters;
                case LType.Millimeters:
                    return MetricLengthUnit.Millimeters;
                case LType.Micrometers:
                    return MetricLengthUnit.Micrometers;
                case LType.Nanometers:
                    return MetricLengthUnit.Nanometers;
                case LType.Kilometers:
                    return MetricLengthUnit.Kilometers;
            }

            throw Error.UnexpectedCase("Unknown length unit.");
        }

        private static LType ToInternal(MetricLengthUnit unit)
        {
            switch (unit)
            {
                case MetricLengthUnit.Meters:
                    return LType.Meters;
                case MetricLengthUnit.Centimeters:
                    return LType.Centimeters;
                case MetricLengthUnit.Millimeters:
                    return LType.Millimeters;
                case MetricLengthUnit.Micrometers:
                    return LType.Micrometers;
                case MetricLengthUnit.Nanometers:
                    return LType.Nanometers;
                case MetricLengthUnit.Kilometers:
                    return LType.Kilometers;
            }

            throw Error.UnexpectedCase("Unknown length unit.");
        }

        private static MetricMassUnit ToExternal(MType type)
        {
            switch (type)
            {
                case MType.Kilograms:
                    return MetricMassUnit.Kilograms;
                case MType.Grams:
                    return MetricMassUnit.Grams;
            }

            throw Error.UnexpectedCase("Unknown mass unit.");
        }

        private static MType ToInternal(MetricMassUnit unit)
        {
            switch (unit)
            {
                case MetricMassUnit.Kilograms:
                    return MType.Kilograms;
                case MetricMassUnit.Grams:
                    return MType.Grams;
            }

            throw Error.UnexpectedCase("Unknown mass unit.");
        }

        internal override LType LengthType => ToInternal(this.length);

        internal override MType MassType => ToInternal(this.mass);

        internal override AngularUnits AngularUnits => this.angle.ToInternal();

        /// <summary>
        /// Gets the type of this units system.
        /// </summary>
        public override UnitsSystemType Type => UnitsSystemType.Metric;

        /// <summary>
        /// Gets the length unit.
        /// </summary>
        public MetricLengthUnit Length => this.length;

        /// <summary>
        /// Gets the angle unit.
        /// </summary>
        public AngleUnit Angle => this.angle;
    }
}
