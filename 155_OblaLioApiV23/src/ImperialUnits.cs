namespace OblaLio.Api.V23
{
    using System;
    using OblaLio.Numeric;
    using LType = OblaLio.Numeric.LengthType;
    using MType = OblaLio.Numeric.MassType;

    /// <summary>
    /// Represents an imperial units system.
    /// </summary>
    [Serializable]
    public class ImperialUnits : UnitsSystem
    {
        private readonly ImperialLengthUnit length;
        /// <summary>
        /// Nullable because the internal constructor may be handed a mass type with no imperial
        /// counterpart; null then marks "not imperial" rather than a chosen unit.
        /// </summary>
        private readonly ImperialMassUnit? mass;
        private readonly AngleUnit angle;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImperialUnits"/> class.
        /// </summary>
        /// <param name="length">The length unit.</param>
        /// <param name="mass">The mass unit.</param>
        /// <param name="angle">The angle unit.</param>
        public ImperialUnits(ImperialLengthUnit length, ImperialMassUnit mass, AngleUnit angle)
        {
            this.length = length;
            this.mass = mass;
            this.angle = angle;
        }

        /// <summary>
        /// Builds the system from internal unit types; length and angle throw on an unmapped value,
        /// while an unmapped mass type is kept as null instead of failing.
        /// </summary>
        internal ImperialUnits(LType length, MType mass, AngularUnits angle)
        {
            this.length = ToExternal(length);
            this.mass = ToExternal(mass);
            this.angle = angle.ToExternal();
        }

        private static ImperialLengthUnit ToExternal(LType type)
        {
            switch (type)
            {
                case LType.ft:
                    return ImperialLengthUnit.Feet;
                case LType.inch:
                    return ImperialLengthUnit.Inches;
                case LType.ft_inch:
                    return ImperialLengthUnit.FeetAndInches;
                case LType.mil:
                    return ImperialLengthUnit.Mils;
            }

            // Reached for any length type without a case above, so adding an internal length type
            // needs a matching case here and in ToInternal.
            throw Error.UnexpectedCase("Unknown length unit.");
        }

        private static LType ToInternal(ImperialLengthUnit unit)
        {
            switch (unit)
            {
                // Any enum value outside the four named members, such as a cast integer, throws
                // here.
                default:
                    throw Error.UnexpectedCase("Unknown length unit.");
                case ImperialLengthUnit.Feet:
                    return LType.ft;
                case ImperialLengthUnit.Inches:
                    return LType.inch;
                case ImperialLengthUnit.FeetAndInches:
                    return LType.ft_inch;
                case ImperialLengthUnit.Mils:
                    return LType.mil;
            }
        }

        /// <summary>
        /// Converted on every read, so a length value the mapping cannot handle fails here rather
        /// than at construction.
        /// </summary>
        internal override LType LengthType => ToInternal(this.length);

        /// <summary>
        /// Returns null instead of throwing so that a system whose mass type has no imperial match
        /// can still be constructed.
        /// </summary>
        private static ImperialMassUnit? ToExternal(MType type)
        {
            switch (type)
            {
                case MType.lbf_sec2_in:
                    return ImperialMassUnit.Pounds;
                case MType.ozf_sec2_in:
                    return ImperialMassUnit.Ounces;
            }

            // Only the two force-based mass types map; every other mass type ends here as null.
            return null;
        }

        /// <summary>
        /// Inverse of the nullable ToExternal: null means the mass was never imperial, which is
        /// reported as an error rather than guessed.
        /// </summary>
        private static MType ToInternal(ImperialMassUnit? unit)
        {
            if (!unit.HasValue)
            {
                throw Error.UnexpectedCase("Mass units are not imperial.");
            }

            switch (unit.GetValueOrDefault())
            {
                case ImperialMassUnit.Pounds:
                    return MType.lbf_sec2_in;
                case ImperialMassUnit.Ounces:
                    return MType.ozf_sec2_in;
                default:
                    throw Error.UnexpectedCase("Unknown mass unit.");
            }
        }

        /// <summary>
        /// Throws when the mass unit is null, so callers cannot read an internal mass type for a
        /// non-imperial mass.
        /// </summary>
        internal override MType MassType => ToInternal(this.mass);

        internal override AngularUnits AngularUnits => this.angle.ToInternal();

        /// <summary>
        /// Gets the type of this units system.
        /// </summary>
        public override UnitsSystemType Type => UnitsSystemType.Imperial;

        /// <summary>
        /// Gets the length unit.
        /// </summary>
        public ImperialLengthUnit Length => this.length;

        /// <summary>
        /// Gets the mass unit.
        /// </summary>
        /// <exception cref="NotSupportedException">Not an imperial system of units.</exception>
        public ImperialMassUnit Mass => this.mass ?? throw new NotSupportedException("Mass units are not imperial.");


        /// <summary>
        /// Gets the angle unit.
        /// </summary>
        public AngleUnit Angle => this.angle;
    }
}
