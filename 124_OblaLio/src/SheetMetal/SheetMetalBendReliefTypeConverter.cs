namespace OblaLio.SheetMetal
{
    using System;

    using Properties;

    /// <summary>
    /// Type converter for sheet metal bend relief types
    /// </summary>
    internal class SheetMetalBendReliefTypeConverter : MappedEnumConverter
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public SheetMetalBendReliefTypeConverter()
        {
            // Each relief type maps to a localized display name; the aliases share their member's entry.
            AddMapping(SheetMetalBendReliefType.None, Resources.SmtBendReliefTypeNone);
            AddMapping(SheetMetalBendReliefType.SquareNotch, Resources.SmtBendReliefTypeSquareNotch);
            AddMapping(SheetMetalBendReliefType.RoundedNotch, Resources.SmtBendReliefTypeRoundedNotch);
            AddMapping(SheetMetalBendReliefType.Rip, Resources.SmtBendReliefTypeRip);
            AddMapping(SheetMetalBendReliefType.Circle, Resources.SmtBendReliefTypeCircle);
            AddMapping(SheetMetalBendReliefType.Smooth, Resources.SmtBendReliefTypeSmooth);
            AddMapping(SheetMetalBendReliefType.Open, Resources.SmtBendReliefTypeOpen);
            AddMapping(SheetMetalBendReliefType.Closed, Resources.SmtBendReliefTypeClosed);
            AddMapping(SheetMetalBendReliefType.MinimalClosed, Resources.SmtBendReliefTypeMinimalClosed);
        }
    }
}
