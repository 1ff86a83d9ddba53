namespace OblaLio
{
    /// <summary>
    /// Represents a dialog for saving files.
    /// </summary>
    public interface ISaveFileDialog : IFileDialog
    {
    }
}
