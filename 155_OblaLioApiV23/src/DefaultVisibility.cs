namespace OblaLio.Api.V23
{
    /// <summary>
    /// Unchanged leaves current visibility as it is.
    /// </summary>
    public enum DefaultVisibility
    {
        Visible,
        Hidden,
        Unchanged
    }
}
