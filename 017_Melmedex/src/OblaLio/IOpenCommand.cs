namespace OblaLio
{
    /// <summary>
    /// A command that opens a document (OpenDocumentCommand): the feature track lets it build an environment
    /// while linked windows are open, and records no block when it completes.
    /// </summary>
    public interface IOpenCommand
    {
    }
}
