namespace OblaLio.Api.V13
{
    /// <summary>
    /// Snapshots filter, extension and options page name at construction; later handler changes are
    /// ignored.
    /// </summary>
    internal class CustomFileSaveForwarder : OblaLio.ICustomFileSaveHandler, OblaLio.ICustomFileHandler
    {
        readonly FileSaveHandler handler;
        readonly string filterName;
        readonly string fileExtension;
        readonly string optionsPageCommandName;

        public CustomFileSaveForwarder(FileSaveHandler handler)
        {
            Api.KeepAlive(handler, true);
            this.handler = handler;
            filterName = handler.FilterName;
            fileExtension = handler.FileExtension;
            var optionsPage = handler.OptionsPage;
            // Empty string, not null, signals no options page to the host.
            optionsPageCommandName = optionsPage == null ? string.Empty : optionsPage.Name;
        }
        public string FilterName
        {
            get { return filterName; }
        }
        public string FileExtension
        {
            get { return fileExtension; }
        }
        public string OptionsPageCommandName
        {
            get { return optionsPageCommandName; }
        }
        public void SaveFile(string path)
        {
            handler.SaveFile(path);
        }
    }
}
