namespace OblaLio.Numeric
{
    /// <summary>
    /// The size range of the lengths a document works in. Auto takes the range from the length
    /// unit (<see cref="UnitsHelper.GetLengthScale"/>); None stands for a file that stores no range.
    /// The modeler's own scale, in metres, is the standard one.
    /// </summary>
    public enum LengthScale
    {
        Standard,
        Normal = Standard,
        Regular = Standard,
        One = Standard,
        Base = Standard,
        Native = Standard,
        Meter = Standard,
        User = Standard,
        Small,
        Micro,
        Large,
        Macro = Large,
        Auto,
        None,
        // The open command's spelling: a range only the modeler's small-units modelling handles.
        ModelerOnly = Small,
        // The measure tool's spellings (144 MeasureToolOptionsPanelGroup): its English branch lists
        // the small range's units (mils, nanometers, micrometers), its Metric branch the large
        // range's (feet, miles, meters, kilometers).
        English = Small,
        Metric = Large,
    }
}
