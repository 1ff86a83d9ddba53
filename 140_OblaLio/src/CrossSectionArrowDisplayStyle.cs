namespace OblaLio
{
    /// <summary>
    /// Which way the arrows of a cross section point: towards the view (To) or away from it (From).
    /// </summary>
    public enum CrossSectionArrowDisplayStyle
    {
        To,
        From,
    }
}
