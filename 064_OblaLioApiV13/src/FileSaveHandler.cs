namespace OblaLio.Api.V13
{
    /// <summary>
    /// Provides methods that are called by OblaLio to save files created by
    /// an add-in. File save handlers are registered using <see
    /// cref="Application.RegisterFileSaveHandler(FileSaveHandler)"/>.
    /// </summary>
    public abstract class FileSaveHandler : KeepAliveObject
    {
        private readonly string filterName;
        private readonly string fileExtension;
        private string optionsPageCommandName;

        /// <summary>
        /// Called when an attempt is made to save a file associated with this handler.
        /// </summary>
        /// <param name="path">The file to save.</param>
        public abstract void SaveFile(string path);

        /// <summary>
        /// Requires a non-empty filter name and a non-null extension; the extension is normalized
        /// as for open handlers.
        /// </summary>
        protected FileSaveHandler(string filterName, string fileExtension)
        {
            Argument.StringIsNotEmpty("filterName", filterName);
            Argument.ObjectIsNotNull("fileExtension", fileExtension);

            this.filterName = filterName;
            this.fileExtension = FileHelper.GetDotExtension(fileExtension);
        }

        public string FilterName { get { return filterName; } }

        public string FileExtension { get { return fileExtension; } }

        public Command OptionsPage
        {
            // Looked up by name on each read; null clears it.
            get { return optionsPageCommandName == null ? null : Command.GetCommand(optionsPageCommandName); }
            set { optionsPageCommandName = value == null ? null : value.Name; }
        }
    }
}
