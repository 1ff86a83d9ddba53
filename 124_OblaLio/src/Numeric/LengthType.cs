namespace OblaLio.Numeric
{
    /// <summary>
    /// The unit a length is shown in. Callers name several units both in the singular and the
    /// plural (and by symbol), or by the scale they suit (ImperialSmallLength: inches,
    /// ImperialExtraSmallLength: mils, MetricSmallMicrons...); those names are one value each.
    /// </summary>
    public enum LengthType
    {
        Meter,
        Meters = Meter,
        Metres = Meter,
        M = Meter,
        Centimeter,
        Centimeters = Centimeter,
        CentiMeters = Centimeter,
        CM = Centimeter,
        MetricLargeCentimeters = Centimeter,
        Millimeter,
        Millimeters = Millimeter,
        MilliMeters = Millimeter,
        Millimetres = Millimeter,
        MM = Millimeter,
        MetricSmallMillimeters = Millimeter,
        Mechanical = Millimeter,
        Micrometer,
        Micrometers = Micrometer,
        Micron = Micrometer,
        Microns = Micrometer,
        UM = Micrometer,
        uM = Micrometer,
        MetricSmallMicrons = Micrometer,
        Nanometer,
        Nanometers = Nanometer,
        NM = Nanometer,
        nM = Nanometer,
        Kilometer,
        Kilometers = Kilometer,
        KM = Kilometer,
        MetricLargeKilometers = Kilometer,
        Inch,
        Inches = Inch,
        Imperial_Inch = Inch,
        inch = Inch,
        ImperialSmallLength = Inch,
        Foot,
        Feet = Foot,
        Imperial_Foot = Foot,
        ft = Foot,
        ImperialLargeFoot = Foot,
        /// <summary>Feet, shown as feet and inches.</summary>
        FeetAndInches,
        FeetAndInch = FeetAndInches,
        Imperial_Feet_Inch = FeetAndInches,
        Feetandinch = FeetAndInches,
        FtInch = FeetAndInches,
        ft_inch = FeetAndInches,
        ImperialFeetAndInches = FeetAndInches,
        /// <summary>A thousandth of an inch.</summary>
        Mil,
        Mils = Mil,
        mils = Mil,
        Imperial_Mil = Mil,
        MILS = Mil,
        Millinch = Mil,
        MillInch = Mil,
        mil = Mil,
        ImperialExtraSmallLength = Mil,
        Yard,
        Yards = Yard,
        Mile,
        Miles = Mile,
        MILE = Mile,
        StatuteMile = Mile,
        ImperialLargeMiles = Mile,
        Angstroms,
        /// <summary>
        /// The modeler's own values (metres), taken as they are: writers and script code given
        /// these units convert nothing.
        /// </summary>
        SystemUnits,
        Model = SystemUnits,
        Unknown = SystemUnits,
        /// <summary>A length shown as one decimal number (007 NearestFractionTextReference).</summary>
        Decimal,
        English = Foot,
        USCustomary = Inch,
        /// <summary>
        /// Millimetres, with the larger steps shown in centimetres (the zoom legend's metric scale);
        /// the next value after Decimal.
        /// </summary>
        MillimeterCentimeter = 15,
        // The measure tool's spellings of the small and extra small metric lengths (as MetricSmallMillimeters
        // and MetricSmallMicrons above).
        MetricSmallLength = Millimeter,
        MetricExtraSmallLength = Micrometer,
        // The V23 flyout's spelling of inches (it writes the length as INCH(...)).
        InchInt = Inch,
    }
}
