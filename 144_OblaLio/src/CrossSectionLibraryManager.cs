namespace OblaLio
{
    /// <summary>
    /// Opens one cross-section library file (.csl) for the cross-section manager dialog.
    /// </summary>
    public class CrossSectionLibraryManager
    {
        public CrossSectionLibraryManager(string path)
        {
            Path = path;
            Library = CrossSectionLibrary.Load(path);
        }

        /// <summary>The library file's path.</summary>
        public string Path { get; private set; }

        /// <summary>The library read from the file (empty when the file is not there).</summary>
        public CrossSectionLibrary Library { get; private set; }
    }
}
