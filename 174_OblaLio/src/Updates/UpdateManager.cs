namespace OblaLio.Updates
{
    /// <summary>
    /// Stands in for the maker's online update service (the server that lists the updates of the
    /// installed release). No update server is reached from here, so a check finds no update.
    /// </summary>
    public sealed class UpdateManager
    {
        private static readonly UpdateManager instance = new UpdateManager();

        private UpdateManager()
        {
        }

        public static UpdateManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Whether updates were found for the installed release in the UI culture (then the caller
        /// closes the forms that can't stay open while one is fetched): never, as no update server
        /// is reached.
        /// </summary>
        public bool CheckUpdates(string uiCultureName)
        {
            return false;
        }
    }
}
