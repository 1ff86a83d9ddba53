namespace OblaLio
{
    /// <summary>
    /// Power is the zero default.
    /// </summary>
    public enum SelectType
    {
        Power,
        Named,
        Normal,
        // The V23 scripting's spellings of the selection kinds V17 tests as Power and Named: a
        // click-built (power) selection and the result of selecting a named selection.
        ClickSelection = Power,
        SelectNamedSelectionResult = Named
    }
}
