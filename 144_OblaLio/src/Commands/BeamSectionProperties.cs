using OblaLio.Numeric;

namespace OblaLio.Commands
{
    /// <summary>
    /// The names and the formatting of a beam section's properties as the measure tool shows them:
    /// the values are held in metres raised to their power (area 2, moments of inertia and the
    /// torsional constant 4, the warping constant 6).
    /// </summary>
    public static class BeamSectionProperties
    {
        public const string BeamProfileAreaString = "Area";
        public const string BeamCentroidString = "Centroid";
        public const string BeamWarpingConstantString = "Warping Constant";
        public const string BeamTorsionalConstantString = "Torsional Constant";
        public const string BeamShearCenterString = "Shear Center";

        /// <summary>
        /// The value in the length unit of the units raised to the power, with the unit's label
        /// when includeLabel.
        /// </summary>
        public static string Format(double value, int power, IUnits units, bool includeLabel)
        {
            Units powerUnits = ((units as Units) ?? units.CreateLocalCopy()).RaiseToPower(power);
            return Length.Format(value, powerUnits, includeLabel, Length.FormatOptions.DefaultAllowNegative);
        }
    }
}
