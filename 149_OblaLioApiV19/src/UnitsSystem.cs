namespace OblaLio.Api.V19
{
    using System;
    using OblaLio.Numeric;
    using LType = OblaLio.Numeric.LengthType;
    using MType = OblaLio.Numeric.MassType;

    /// <summary>
    /// A system of units: the metric or the imperial length, mass and angle units.
    /// </summary>
    [Serializable]
    public abstract class UnitsSystem
    {
        /// <summary>
        /// Gets the type of this units system.
        /// </summary>
        public abstract UnitsSystemType Type { get; }

        internal abstract LType LengthType { get; }

        internal abstract MType MassType { get; }

        internal abstract AngularUnits AngularUnits { get; }

        /// <summary>
        /// The system of an internal length type: metric for metres down to nanometres, imperial for
        /// feet, inches, feet and inches and mils; null for any other length type. A mass or angle not
        /// given is kilograms (metric) or pounds (imperial), and degrees, as V14's Create defaults them.
        /// </summary>
        internal static UnitsSystem Create(LType length, MType? mass, AngularUnits? angle)
        {
            switch (length)
            {
                case LType.Meters:
                case LType.Centimeters:
                case LType.Millimeters:
                case LType.Micrometers:
                case LType.Nanometers:
                    return new MetricUnits(length, mass ?? MType.Kilograms, angle ?? AngularUnits.Degree);
                case LType.Inches:
                case LType.Feet:
                case LType.FeetAndInches:
                case LType.Mil:
                    return new ImperialUnits(length, mass ?? MType.Pounds, angle ?? AngularUnits.Degree);
                default:
                    return null;
            }
        }
    }
}
