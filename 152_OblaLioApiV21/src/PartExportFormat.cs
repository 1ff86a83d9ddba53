namespace OblaLio.Api.V21
{
    /// <summary>
    /// The file formats a part exports to (Part.Export), with the members the V21 callers use, at
    /// V23's values.
    /// </summary>
    public enum PartExportFormat : int
    {
        STEP = 4,
        ParasolidText = 7,
        ParasolidBinary = 8,
        AcisText = 9,
        AcisBinary = 10,
        Rhino = 11,
    }
}
