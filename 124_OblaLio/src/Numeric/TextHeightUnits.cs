namespace OblaLio.Numeric
{
    /// <summary>
    /// The unit text heights (font sizes) are shown and entered in. IntPoints are points rounded
    /// to whole points. Journals written before the setting existed stand for Points.
    /// </summary>
    public enum TextHeightUnits
    {
        Points,
        IntPoints,
        Millimeters,
        MILLIMETERS = Millimeters,
        Inches,
    }
}
