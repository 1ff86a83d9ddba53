/*
 * Holds an imperial choice of length, mass and angle units as public enums and converts them to
 * and from the internal Numeric types. The internal constructor maps internal types to public ones
 * on the way in. The internal LengthType, MassType and AngularUnits overrides map back on every
 * read, so only the public values are stored and serialized. Any value outside the mapped cases
 * throws from Error.UnexpectedCase or the angle helper in either direction.
 */
namespace OblaLio.Api.V17
{
    using System;

    [Serializable]
    public class ImperialUnits : UnitsSystem
    {
        /// <summary>
        /// The three fields are readonly, so an instance never changes after construction.
        /// </summary>
        readonly ImperialLengthUnit length;
        readonly ImperialMassUnit mass;
        readonly AngleUnit angle;

        public ImperialUnits(ImperialLengthUnit length, ImperialMassUnit mass, AngleUnit angle)
        {
            this.length = length;
            this.mass = mass;
            this.angle = angle;
        }

        /// <summary>
        /// Converts each internal unit before chaining to the public constructor; for example,
        /// LengthType.FtInch becomes ImperialLengthUnit.FeetAndInches, and LengthType later reads
        /// it back as FtInch.
        /// </summary>
        internal ImperialUnits(OblaLio.Numeric.LengthType length, OblaLio.Numeric.MassType mass, OblaLio.Numeric.AngularUnits angle)
            : this(ToExternal(length), ToExternal(mass), AngleUnitHelper.ToExternal(angle))
        {
        }

        static ImperialLengthUnit ToExternal(OblaLio.Numeric.LengthType type)
        {
            switch (type)
            {
                case OblaLio.Numeric.LengthType.Foot:
                    return ImperialLengthUnit.Feet;
                case OblaLio.Numeric.LengthType.Inch:
                    return ImperialLengthUnit.Inches;
                case OblaLio.Numeric.LengthType.FtInch:
                    return ImperialLengthUnit.FeetAndInches;
                case OblaLio.Numeric.LengthType.Mil:
                    return ImperialLengthUnit.Mils;
            }
            // Reached for any length type other than Foot, Inch, FtInch and Mil, so the internal
            // constructor throws rather than store an unmapped value.
            throw Error.UnexpectedCase("Unknown length unit.");
        }

        static OblaLio.Numeric.LengthType ToInternal(ImperialLengthUnit unit)
        {
            switch (unit)
            {
                // The default label is listed first but is still chosen only when no other case
                // matches.
                default:
                    throw Error.UnexpectedCase("Unknown length unit.");
                case ImperialLengthUnit.Feet:
                    return Numeric.LengthType.Foot;
                case ImperialLengthUnit.Inches:
                    return Numeric.LengthType.Inch;
                case ImperialLengthUnit.FeetAndInches:
                    return Numeric.LengthType.FtInch;
                case ImperialLengthUnit.Mils:
                    return Numeric.LengthType.Mil;
            }
        }

        internal override OblaLio.Numeric.LengthType LengthType
        {
            get { return ToInternal(this.length); }
        }

        static ImperialMassUnit ToExternal(OblaLio.Numeric.MassType type)
        {
            switch (type)
            {
                case OblaLio.Numeric.MassType.PoundMass:
                    return ImperialMassUnit.Pounds;
                case OblaLio.Numeric.MassType.Ounce:
                    return ImperialMassUnit.Ounces;
            }
            // Only PoundMass and Ounce have public counterparts; any other mass type throws here.
            throw Error.UnexpectedCase("Unknown mass unit.");
        }

        static OblaLio.Numeric.MassType ToInternal(ImperialMassUnit unit)
        {
            switch (unit)
            {
                case ImperialMassUnit.Pounds:
                    return OblaLio.Numeric.MassType.PoundMass;
                case ImperialMassUnit.Ounces:
                    return OblaLio.Numeric.MassType.Ounce;
            }
            throw Error.UnexpectedCase("Unknown mass unit.");
        }

        internal override OblaLio.Numeric.MassType MassType
        {
            get { return ToInternal(this.mass); }
        }

        internal override OblaLio.Numeric.AngularUnits AngularUnits
        {
            get { return AngleUnitHelper.ToInternal(angle); }
        }

        public override UnitsSystemType Type
        {
            // Always Imperial, whatever units are stored.
            get { return UnitsSystemType.Imperial; }
        }

        public ImperialLengthUnit Length
        {
            get { return this.length; }
        }

        public ImperialMassUnit Mass
        {
            get { return this.mass; }
        }

        public AngleUnit Angle
        {
            get { return this.angle; }
        }
    }
}
