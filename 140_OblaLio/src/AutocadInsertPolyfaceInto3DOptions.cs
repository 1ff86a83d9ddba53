namespace OblaLio
{
    /// <summary>
    /// What a polyface mesh imported into 3D becomes.
    /// </summary>
    public enum AutocadInsertPolyfaceInto3DOptions
    {
        AsThreeDEntities,
        DoNothing,
        AsWireframe,
        AsLightweight,
        AsSolidModel,
    }
}
