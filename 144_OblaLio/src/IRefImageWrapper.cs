namespace OblaLio
{
    /// <summary>
    /// A reference image as the clipboard holds it: its id (negative for an image read from a file)
    /// and its source, the file's path or the clipboard format that holds the image's data.
    /// </summary>
    public interface IRefImageWrapper
    {
        int Id { get; }

        string Source { get; }
    }
}
