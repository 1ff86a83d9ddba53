namespace OblaLio.Api.V21
{
    /// <summary>
    /// The user's options, as V23's, with the group the V21 callers use: the import options.
    /// </summary>
    public class UserOptions
    {
        internal UserOptions()
        {
        }

        /// <summary>
        /// A snapshot of the current import settings; changing it changes only what a call it is
        /// handed to (Document.Open) applies.
        /// </summary>
        public ImportOptions Import
        {
            get { return new ImportOptions(UserSettings.Default); }
        }
    }
}
