namespace OblaLio.Api.V21
{
    /// <summary>
    /// The import settings Document.Open applies while it opens a file (as V16's and V23's), with
    /// the member the V21 callers use.
    /// </summary>
    public class ImportOptions
    {
        /// <summary>
        /// Whether an imported file reuses the documents already matched to it (the FastImport
        /// setting).
        /// </summary>
        public bool UseMatchingDocuments { get; set; }

        /// <summary>
        /// Snapshots the current user settings.
        /// </summary>
        internal ImportOptions(UserSettings settings)
        {
            UseMatchingDocuments = settings.FastImport;
        }

        /// <summary>
        /// Writes the options into the settings.
        /// </summary>
        internal void Apply(UserSettings settings)
        {
            settings.FastImport = UseMatchingDocuments;
        }
    }
}
