namespace OblaLio.Api.V18.Display
{
    /// <summary>
    /// When a graphic is shown (as V19's, whose None the V18 add-ins name Default: shown with no
    /// selection condition).
    /// </summary>
    [System.Flags]
    public enum ShowWhen
    {
        Default = 0x0,
        PrimarySelected = 0x1,
        SecondarySelected = 0x2,
        Preselected = 0x4,
        Selected = PrimarySelected | SecondarySelected
    }
}
