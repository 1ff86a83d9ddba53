namespace OblaLio.UserInterface
{
    /// <summary>
    /// An add-in's data saved with the document: stored as the part "/AddInName/FileName" of the add-in archive.
    /// </summary>
    public interface IAddInArchiver
    {
        string AddInName { get; }

        string FileName { get; }

        /// <summary>
        /// The data to save.
        /// </summary>
        byte[] GetData();

        /// <summary>
        /// Takes the data loaded (empty when the document holds none for the add-in).
        /// </summary>
        void ReadData(byte[] data);
    }
}
