namespace OblaLio.Numeric
{
    /// <summary>
    /// The unit an angle is shown in; the degree-minute(-second) forms show degrees split into
    /// minutes and seconds.
    /// </summary>
    public enum AngularUnits
    {
        Radian,
        Radians = Radian,
        Degree,
        Degrees = Degree,
        DegreeMinute,
        DegMin = DegreeMinute,
        DegreeMinuteSecond,
        DegMinSec = DegreeMinuteSecond,
        DegreesMinutesSeconds = DegreeMinuteSecond,
        Grads,
        radians = Radian,
        degrees = Degree,
        minutes = DegreeMinute,
        dms = DegreeMinuteSecond,
    }
}
