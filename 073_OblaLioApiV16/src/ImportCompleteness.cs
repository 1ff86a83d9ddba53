namespace OblaLio.Api.V16
{
    /// <summary>
    /// How much of an imported assembly is loaded (as V17's, at its numbers): its structure only,
    /// with rendering, with rendering and a backup of the full data, or everything.
    /// </summary>
    public enum ImportCompleteness : int
    {
        Structure = 0,
        StructureAndRendering = 1,
        StructureAndRenderingWithBackup = 2,
        Everything = 3,
    }
}
