namespace OblaLio
{
    /// <summary>
    /// What a polyface mesh imported into 2D becomes.
    /// </summary>
    public enum AutocadInsertPolyfaceInto2DOptions
    {
        AsTwoDEntities,
        DoNothing,
        AsSketchCurves,
    }
}
