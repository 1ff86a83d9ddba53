/*
 * Represents an imperial pair of length and mass units. The units are stored as public enum
 * values; the internal constructor converts from LengthType and MassType, and the LengthType and
 * MassType overrides convert back on every read. A value that has no imperial counterpart throws
 * through Error.UnexpectedCase, both on construction and on conversion back.
 */
using OblaLio.Numeric;
using System;

namespace OblaLio.Api.V14
{
    [Serializable]
    public class ImperialUnits : UnitsSystem
    {
        /// <summary>
        /// Only the public enum form is stored; the internal form is recomputed from it on each
        /// access.
        /// </summary>
        readonly ImperialLengthUnit length;
        readonly ImperialMassUnit mass;

        public ImperialUnits(ImperialLengthUnit length, ImperialMassUnit mass)
        {
            this.length = length;
            this.mass = mass;
        }

        /// <summary>
        /// Both conversions run before the public constructor; for example, LengthType.Millimeters
        /// reaches the default branch of ToExternal and throws, so no object is built.
        /// </summary>
        internal ImperialUnits(LengthType length, MassType mass)
            : this(ToExternal(length), ToExternal(mass))
        {
        }

        static ImperialLengthUnit ToExternal(LengthType type)
        {
            switch (type)
            {
                // Only the three imperial lengths map; every other LengthType falls to the default
                // branch and throws.
                case LengthType.Feet:
                    return ImperialLengthUnit.Feet;
                case LengthType.Inches:
                    return ImperialLengthUnit.Inches;
                case LengthType.FeetAndInches:
                    return ImperialLengthUnit.FeetAndInches;
                default:
                    throw Error.UnexpectedCase("Unknown length unit.");
            }
        }

        static LengthType ToInternal(ImperialLengthUnit unit)
        {
            switch (unit)
            {
                case ImperialLengthUnit.Feet:
                    return LengthType.Feet;
                case ImperialLengthUnit.Inches:
                    return LengthType.Inches;
                case ImperialLengthUnit.FeetAndInches:
                    return LengthType.FeetAndInches;
                default:
                    throw Error.UnexpectedCase("Unknown length unit.");
            }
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
        /// Only Pounds and Ounces map; a metric mass such as Kilograms skips both cases and reaches
        /// the throw.
        /// </summary>
        static ImperialMassUnit ToExternal(MassType type)
        {
            switch (type)
            {
                case MassType.Pounds:
                    return ImperialMassUnit.Pounds;
                case MassType.Ounces:
                    return ImperialMassUnit.Ounces;
            }

            throw Error.UnexpectedCase("Unknown length unit.");
        }

        /// <summary>
        /// An ImperialMassUnit outside the two named values skips the switch and throws.
        /// </summary>
        static MassType ToInternal(ImperialMassUnit unit)
        {
            switch (unit)
            {
                case ImperialMassUnit.Pounds:
                    return MassType.Pounds;
                case ImperialMassUnit.Ounces:
                    return MassType.Ounces;
            }

            throw Error.UnexpectedCase("Unknown length unit.");
        }

        internal override MassType MassType
        {
            get { return ToInternal(mass); }
        }

        /// <summary>
        /// Always Imperial, whichever units the object was built with.
        /// </summary>
        public override UnitsSystemType Type
        {
            get { return UnitsSystemType.Imperial; }
        }

        public ImperialLengthUnit Length
        {
            get
            {
                return this.length;
            }
        }

        public ImperialMassUnit Mass
        {
            get
            {
                return this.mass;
            }
        }
    }
}
