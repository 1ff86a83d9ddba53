namespace OblaLio.Numeric
{
    /// <summary>
    /// The length range each length unit belongs to, and the factors between length units and
    /// the modeler's unit, the metre.
    /// </summary>
    public static class UnitsHelper
    {
        /// <summary>Whether the unit belongs to the micro length range (mils, micrometres, nanometres, ångströms).</summary>
        public static bool IsSmallUnit(LengthType lengthType)
        {
            return GetLengthScale(lengthType) == LengthScale.Micro;
        }

        /// <summary>
        /// The length range of the unit: micro for mils, micrometres, nanometres and ångströms,
        /// macro for kilometres and miles, else <paramref name="otherwise"/>.
        /// </summary>
        public static LengthScale GetLengthScale(LengthType lengthType, LengthScale otherwise = LengthScale.Standard)
        {
            switch (lengthType)
            {
                case LengthType.Mil:
                case LengthType.Micrometer:
                case LengthType.Nanometer:
                case LengthType.Angstroms:
                    return LengthScale.Micro;
                case LengthType.Kilometer:
                case LengthType.Mile:
                    return LengthScale.Macro;
                default:
                    return otherwise;
            }
        }

        /// <summary>
        /// Units of <paramref name="lengthType"/> per modeler unit (the metre) at the modeler's
        /// scale; the callers scale small documents further themselves.
        /// </summary>
        public static double GetModelerLengthFactor(LengthType lengthType, LengthScale scale = LengthScale.Standard)
        {
            return 1.0 / Units.MetersPer(lengthType);
        }
    }
}
