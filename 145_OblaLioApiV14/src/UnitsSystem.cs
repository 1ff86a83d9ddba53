/*
 * Abstract base for unit systems; the internal factory chooses an imperial or metric subclass from
 * the length type and fills in a default mass.
 */
using OblaLio.Numeric;
using System;

namespace OblaLio.Api.V14
{
    [Serializable]
    public abstract class UnitsSystem
    {
        public abstract UnitsSystemType Type
        {
            get;
        }

        internal static UnitsSystem Create(LengthType length, MassType? mass = null)
        {
            switch (length)
            {
                case LengthType.Inches:
                case LengthType.Feet:
                case LengthType.FeetAndInches:
                    // A missing mass defaults to pounds; a metric mass passed with an imperial
                    // length makes the ImperialUnits constructor throw.
                    return new ImperialUnits(length, mass ?? MassType.Pounds);
                case LengthType.Millimeters:
                case LengthType.Centimeters:
                case LengthType.Meters:
                    return new MetricUnits(length, mass ?? MassType.Kilograms);
                default:
                    // An unrecognised length type yields null rather than an exception.
                    return null;
            }
        }

        internal abstract LengthType LengthType { get; }

        internal abstract MassType MassType { get; }
    }
}
