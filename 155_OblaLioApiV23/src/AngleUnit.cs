namespace OblaLio.Api.V23
{
    /// <summary>
    /// Units for angles shown to add-ins; AngleUnitHelper maps them to and from the program's
    /// AngularUnits.
    /// </summary>
    public enum AngleUnit
    {
        Radians,
        Degrees,
        DegreesMinutes,
        DegreesMinutesSeconds,
        // The Melmedex connector's spellings: a radian and a degree are the units above; a gradian
        // and a revolution are units of their own, the next numbers (AngleUnitHelper maps none of
        // the program's units to them).
        Radian = Radians,
        Degree = Degrees,
        Gradian = 4,
        Revolution = 5
    }
}
