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
        // The annotation editor's standards: ANSI sizes are whole points, ISO sizes millimeters; metric sizes
        // (rounded to two decimals) are their own (appended).
        Ansi = IntPoints,
        Iso = Millimeters,
        Metric = 4
    }
}
