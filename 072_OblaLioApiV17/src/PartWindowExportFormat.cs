namespace OblaLio.Api.V17
{
    /// <summary>
    /// Formats for exporting the part window contents (as V19's).
    /// </summary>
    public enum PartWindowExportFormat
    {
        Vrml,
        Xaml,
        Stl,
        Obj,
        Bip
    }
}
