namespace OblaLio.Api.V19
{
    /// <summary>
    /// Whether a cross-sectional drawing view cuts the whole view (Total) or only areas of it (Partial),
    /// as DrawingView reads it from the view's HasAreaSections. V13 names the partial kind Area; V19's
    /// callers spell it Partial.
    /// </summary>
    public enum DrawingViewSectionType
    {
        Partial,
        Total
    }
}
