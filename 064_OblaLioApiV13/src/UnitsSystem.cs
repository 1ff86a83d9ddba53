/*
 * Models the unit system for output files as an abstract base with metric and imperial subclasses,
 * each storing public length and mass enums and translating them to the internal LengthType and
 * MassType when those are read. The static factory picks the subclass from the internal length
 * alone and supplies a default mass when none is given. Each subclass's internal constructor
 * converts internal types to public enums, and its LengthType and MassType overrides convert back,
 * so a round trip passes through two switch mappings.
 */
using System;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Defines the units system to use for output files (e.g. STP files).
    /// </summary>
    [Serializable]
    public abstract class UnitsSystem
    {
        /// <summary>
        /// Gets the <see cref="UnitsSystemType"/> for this units system.
        /// </summary>
        public abstract UnitsSystemType Type { get; }

        /// <summary>
        /// The internal view of the length unit, which each subclass derives from its stored public
        /// enum on every read.
        /// </summary>
        internal abstract OblaLio.Numeric.LengthType LengthType { get; }
        internal abstract OblaLio.Numeric.MassType MassType { get; }
        /// <summary>
        /// Chooses the subclass from the length. Millimeters, centimeters and meters give
        /// MetricUnits; inches, feet and feet-and-inches give ImperialUnits; any other length
        /// returns null, so callers must handle null. A missing mass defaults to kilograms for
        /// metric and pounds for imperial. The mass is not checked against the family here. For
        /// example, Create(Meters, Pounds) reaches MetricUnits' mass conversion, which throws.
        /// </summary>
        internal static UnitsSystem Create(OblaLio.Numeric.LengthType length, OblaLio.Numeric.MassType? mass = null)
        {
            switch (length)
            {
                case OblaLio.Numeric.LengthType.Millimeters:
                case OblaLio.Numeric.LengthType.Centimeters:
                case OblaLio.Numeric.LengthType.Meters:
                    return new MetricUnits(length, mass ?? OblaLio.Numeric.MassType.Kilograms);
                case OblaLio.Numeric.LengthType.Inches:
                case OblaLio.Numeric.LengthType.Feet:
                case OblaLio.Numeric.LengthType.FeetAndInches:
                    return new ImperialUnits(length, mass ?? OblaLio.Numeric.MassType.Pounds);
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Represents a metric unit system to use for output files (e.g. STP files).
    /// </summary>
    [Serializable]
    public class MetricUnits : UnitsSystem
    {
        /// <summary>
        /// The fields hold public enum values, so the public getters return them directly without
        /// conversion.
        /// </summary>
        private readonly MetricLengthUnit length;
        private readonly MetricMassUnit mass;

        /// <summary>
        /// Creates a <see cref="MetricUnits"/> instance with the specified units.
        /// </summary>
        /// <param name="length">The length unit system to use for output.</param>
        /// <param name="mass">The mass unit system to use for output.</param>
        public MetricUnits(MetricLengthUnit length, MetricMassUnit mass)
        {
            // The values are not validated here. An out-of-range enum value is only caught when
            // LengthType or MassType converts it and throws.
            this.length = length;
            this.mass = mass;
        }

        /// <summary>
        /// Used by Create. Both internal types are converted before the public constructor runs, so
        /// an internal type outside the metric set throws before any field is assigned.
        /// </summary>
        internal MetricUnits(OblaLio.Numeric.LengthType length, OblaLio.Numeric.MassType mass)
            : this(ToExternal(length), ToExternal(mass))
        {
        }

        /// <summary>
        /// Accepts only the three metric lengths; imperial lengths and any other value throw.
        /// </summary>
        static MetricLengthUnit ToExternal(OblaLio.Numeric.LengthType type)
        {
            switch (type)
            {
                case OblaLio.Numeric.LengthType.Meters:
                    return MetricLengthUnit.Meters;
                case OblaLio.Numeric.LengthType.Centimeters:
                    return MetricLengthUnit.Centimeters;
                case OblaLio.Numeric.LengthType.Millimeters:
                    return MetricLengthUnit.Millimeters;
                default:
                    throw Error.UnexpectedCase("Unknown length unit.");
            }
        }

        /// <summary>
        /// Inverse of the length ToExternal; a public value outside the three named members throws.
        /// </summary>
        static OblaLio.Numeric.LengthType ToInternal(MetricLengthUnit unit)
        {
            switch (unit)
            {
                case MetricLengthUnit.Meters:
                    return OblaLio.Numeric.LengthType.Meters;
                case MetricLengthUnit.Centimeters:
                    return OblaLio.Numeric.LengthType.Centimeters;
                case MetricLengthUnit.Millimeters:
                    return OblaLio.Numeric.LengthType.Millimeters;
                default:
                    throw Error.UnexpectedCase("Unknown length unit.");
            }
        }

        /// <summary>
        /// Recomputed on each access by mapping the stored public length back to the internal type.
        /// </summary>
        internal override OblaLio.Numeric.LengthType LengthType
        {
            get { return ToInternal(length); }
        }

        /// <summary>
        /// Only kilograms and grams map. Every other mass, including pounds, falls out of the
        /// switch to the throw below.
        /// </summary>
        static MetricMassUnit ToExternal(OblaLio.Numeric.MassType type)
        {
            switch (type)
            {
                case OblaLio.Numeric.MassType.Kilograms:
                    return MetricMassUnit.Kilograms;
                case OblaLio.Numeric.MassType.Grams:
                    return MetricMassUnit.Grams;
            }
            throw Error.UnexpectedCase("Unknown length unit.");
        }

        /// <summary>
        /// Inverse of the mass ToExternal, with the same throw for unlisted values.
        /// </summary>
        static OblaLio.Numeric.MassType ToInternal(MetricMassUnit unit)
        {
            switch (unit)
            {
                case MetricMassUnit.Kilograms:
                    return OblaLio.Numeric.MassType.Kilograms;
                case MetricMassUnit.Grams:
                    return OblaLio.Numeric.MassType.Grams;
            }
            throw Error.UnexpectedCase("Unknown length unit.");
        }

        internal override OblaLio.Numeric.MassType MassType
        {
            get { return ToInternal(mass); }
        }

        /// <summary>
        /// Gets the <see cref="UnitsSystemType"/> for this units system.
        /// </summary>
        public override UnitsSystemType Type
        {
            // Constant for the subclass, so Type tells MetricUnits apart from ImperialUnits
            // without a type check.
            get { return UnitsSystemType.Metric; }
        }

        /// <summary>
        /// Gets the length unit system.
        /// </summary>
        public MetricLengthUnit Length
        {
            get { return length; }
        }

        /// <summary>
        /// Gets the mass unit system.
        /// </summary>
        public MetricMassUnit Mass
        {
            get { return mass; }
        }
    }

    /// <summary>
    /// Represents an Imperial unit system to use for output files (e.g. STP files).
    /// </summary>
    [Serializable]
    public class ImperialUnits : UnitsSystem
    {
        /// <summary>
        /// Same layout as MetricUnits: public enums are stored and converted to internal types only
        /// when LengthType or MassType is read.
        /// </summary>
        private readonly ImperialLengthUnit length;
        private readonly ImperialMassUnit mass;

        /// <summary>
        /// Creates an <see cref="ImperialUnits"/> instance with the specified units.
        /// </summary>
        /// <param name="length">The length unit system to use for output.</param>
        /// <param name="mass">The mass unit system to use for output.</param>
        public ImperialUnits(ImperialLengthUnit length, ImperialMassUnit mass)
        {
            this.length = length;
            this.mass = mass;
        }

        /// <summary>
        /// Used by Create for inches, feet and feet-and-inches. Conversion throws for a metric
        /// length or for a mass other than pounds or ounces.
        /// </summary>
        internal ImperialUnits(OblaLio.Numeric.LengthType length, OblaLio.Numeric.MassType mass)
            : this(ToExternal(length), ToExternal(mass))
        {
        }

        static ImperialLengthUnit ToExternal(OblaLio.Numeric.LengthType type)
        {
            switch (type)
            {
                case OblaLio.Numeric.LengthType.Feet:
                    return ImperialLengthUnit.Feet;
                case OblaLio.Numeric.LengthType.Inches:
                    return ImperialLengthUnit.Inches;
                // FeetAndInches is a separate member with its own one-to-one mapping in both
                // directions.
                case OblaLio.Numeric.LengthType.FeetAndInches:
                    return ImperialLengthUnit.FeetAndInches;
                default:
                    throw Error.UnexpectedCase("Unknown length unit.");
            }
        }

        static OblaLio.Numeric.LengthType ToInternal(ImperialLengthUnit unit)
        {
            switch (unit)
            {
                case ImperialLengthUnit.Feet:
                    return OblaLio.Numeric.LengthType.Feet;
                case ImperialLengthUnit.Inches:
                    return OblaLio.Numeric.LengthType.Inches;
                case ImperialLengthUnit.FeetAndInches:
                    return OblaLio.Numeric.LengthType.FeetAndInches;
                default:
                    throw Error.UnexpectedCase("Unknown length unit.");
            }
        }

        internal override OblaLio.Numeric.LengthType LengthType
        {
            get { return ToInternal(length); }
        }

        /// <summary>
        /// Only pounds and ounces map; kilograms or grams reach the throw.
        /// </summary>
        static ImperialMassUnit ToExternal(OblaLio.Numeric.MassType type)
        {
            switch (type)
            {
                case OblaLio.Numeric.MassType.Pounds:
                    return ImperialMassUnit.Pounds;
                case OblaLio.Numeric.MassType.Ounces:
                    return ImperialMassUnit.Ounces;
            }
            throw Error.UnexpectedCase("Unknown length unit.");
        }

        static OblaLio.Numeric.MassType ToInternal(ImperialMassUnit unit)
        {
            switch (unit)
            {
                case ImperialMassUnit.Pounds:
                    return OblaLio.Numeric.MassType.Pounds;
                case ImperialMassUnit.Ounces:
                    return OblaLio.Numeric.MassType.Ounces;
            }
            throw Error.UnexpectedCase("Unknown length unit.");
        }

        /// <summary>
        /// Derived from the stored mass on each read through the ToInternal mapping above.
        /// </summary>
        internal override OblaLio.Numeric.MassType MassType
        {
            get { return ToInternal(mass); }
        }

        /// <summary>
        /// Gets the <see cref="UnitsSystemType"/> for this units system.
        /// </summary>
        public override UnitsSystemType Type
        {
            // Constant for this subclass, pairing Imperial with ImperialUnits.
            get { return UnitsSystemType.Imperial; }
        }

        /// <summary>
        /// Gets the length unit system.
        /// </summary>
        public ImperialLengthUnit Length
        {
            get { return length; }
        }

        /// <summary>
        /// Gets the mass unit
        /// </summary>
        public ImperialMassUnit Mass
        {
            get { return mass; }
        }
    }
}
