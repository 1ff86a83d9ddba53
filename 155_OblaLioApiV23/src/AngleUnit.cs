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
        DegreesMinutesSeconds
    }
}
