namespace OblaLio.Api.V23.Display
{
    /// <summary>
    /// Bit flags of the selection states in which a graphic shows; None is 0 (always shown).
    /// </summary>
    [System.Flags]
    public enum ShowWhen
    {
        None = 0x0,
        PrimarySelected = 0x1,
        SecondarySelected = 0x2,
        Preselected = 0x4
    }
}
