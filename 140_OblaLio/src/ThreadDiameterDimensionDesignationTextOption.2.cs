using OblaLio.Xml.Serialization;
using OblaLio.Xml;

namespace OblaLio
{

    /// <summary>
    /// Never is 0, so an unset option shows no designation text.
    /// </summary>
    public enum ThreadDiameterDimensionDesignationTextOption
    {
        Never,
        Always,
        PerThreadTable,
        IfUnitsMatch,
        PerThreadTableIfUnitsMatch,

        /// <summary>
        /// Names callers use: None shows no designation (Never); NoUnits shows it without any check
        /// (Always); UnitsIfDifferent fails when the table's units differ (IfUnitsMatch);
        /// CalloutIfThreadDesignationIsOn needs the table's designation flag (PerThreadTable);
        /// UnitsOrCallout needs both (PerThreadTableIfUnitsMatch).
        /// </summary>
        None = Never,
        NoUnits = Always,
        UnitsIfDifferent = IfUnitsMatch,
        CalloutIfThreadDesignationIsOn = PerThreadTable,
        UnitsOrCallout = PerThreadTableIfUnitsMatch
    }
}
