namespace OblaLio.Api.V9
{
    /// <summary>
    /// Provides the method that is called to save files in a format an add-in handles. File save
    /// handlers are added with <see cref="Application.AddFileHandler(FileSaveHandler)"/>.
    /// </summary>
    public abstract class FileSaveHandler : KeepAliveObject
    {
        private readonly string filterName;
        private readonly string fileExtension;

        /// <summary>
        /// Called when a file is saved with this handler.
        /// </summary>
        public abstract void SaveFile(string path);

        /// <summary>
        /// Requires a non-empty filter name and an extension, which is normalized as for open handlers.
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
    }
}
