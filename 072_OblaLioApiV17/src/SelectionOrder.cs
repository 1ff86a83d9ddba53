namespace OblaLio.Api.V17
{
    /// <summary>
    /// How overlapping picks are ordered (as V19's; SelectionOrderHelper maps it to the program's
    /// CustomObjectSelectionOrder).
    /// </summary>
    public enum SelectionOrder { ForceTop, ByDistance }
}
