namespace OblaLio.Numeric
{
    /// <summary>
    /// The unit a length is shown in. Callers name several units both in the singular and the
    /// plural (and by symbol); those names are one value each.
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
        Millimeter,
        Millimeters = Millimeter,
        MilliMeters = Millimeter,
        Millimetres = Millimeter,
        MM = Millimeter,
        Micrometer,
        Micrometers = Micrometer,
        Micron = Micrometer,
        Microns = Micrometer,
        UM = Micrometer,
        Nanometer,
        Nanometers = Nanometer,
        NM = Nanometer,
        Kilometer,
        Kilometers = Kilometer,
        KM = Kilometer,
        Inch,
        Inches = Inch,
        Foot,
        Feet = Foot,
        /// <summary>Feet, shown as feet and inches.</summary>
        FeetAndInches,
        FeetAndInch = FeetAndInches,
        Feetandinch = FeetAndInches,
        FtInch = FeetAndInches,
        /// <summary>A thousandth of an inch.</summary>
        Mil,
        Mils = Mil,
        MILS = Mil,
        Millinch = Mil,
        MillInch = Mil,
        Yard,
        Yards = Yard,
        Mile,
        Miles = Mile,
        MILE = Mile,
        StatuteMile = Mile,
        Angstroms,
    }
}
