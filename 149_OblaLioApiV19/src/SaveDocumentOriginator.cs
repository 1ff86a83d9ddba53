namespace OblaLio.Api.V19
{
    /// <summary>
    /// Indicates if the file will be saved by the user or if it will be an automatic backup.
    /// </summary>
    public enum SaveDocumentOriginator
    {
        /// <summary>
        /// Save file initiated by the user.
        /// </summary>
        User,

        /// <summary>
        /// Automatic backup
        /// </summary>
        AutomaticBackup
    }
}
