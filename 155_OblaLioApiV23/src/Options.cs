namespace OblaLio.Api.V23
{
    /// <summary>
    /// Snapshot of the user preferences that <see cref="Application.UserOptions"/> hands out, read
    /// from and written back to the user settings as V19's are. Holds the groups this version's
    /// callers read (the import options, with their workbench options).
    /// </summary>
    public class Options : RemoteObject
    {
        /// <summary>
        /// Import options.
        /// </summary>
        public ImportOptions Import
        {
            get; private set;
        }

        /// <summary>
        /// Snapshots the current user settings.
        /// </summary>
        internal Options(UserSettings settings)
        {
            Import = new ImportOptions(settings);
        }

        internal void Apply(UserSettings settings)
        {
            Import.Apply(settings);
        }
    }
}
