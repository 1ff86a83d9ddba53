namespace OblaLio
{
    /// <summary>
    /// The text of a chamfer dimension: C and the size (C2), the size with C, the size times
    /// C, the size by 45°, or the shortcut form.
    /// </summary>
    public enum ChamferDimensionTextFormat
    {
        C,
        CWithSize,
        SizeChamferC,
        SizeTimesChamferC,
        SizeXChamferC,
        FortyFive,
        Shortcut,
        CLength = C,
        XAngle = FortyFive,
    }
}
