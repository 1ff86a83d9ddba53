namespace OblaLio.Api.V14
{
    /// <summary>
    /// An identifier used when the object is exported (as V19's).
    /// </summary>
    public interface IHasExportIdentifier
    {
        string ExportIdentifier { get; }
    }
}
