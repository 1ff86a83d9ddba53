namespace OblaLio.Api.V9
{
    /// <summary>
    /// Exposes an add-in FileSaveHandler to the host. V9's handlers have no options page.
    /// </summary>
    internal class CustomFileSaveForwarder : OblaLio.ICustomFileSaveHandler, OblaLio.ICustomFileHandler
    {
        readonly FileSaveHandler handler;

        public CustomFileSaveForwarder(FileSaveHandler handler)
        {
            Api.KeepAlive(handler, true);
            this.handler = handler;
        }

        public string FilterName
        {
            get { return handler.FilterName; }
        }

        public string FileExtension
        {
            get { return handler.FileExtension; }
        }

        /// <summary>
        /// An empty string tells the host there is no options page.
        /// </summary>
        public string OptionsPageCommandName
        {
            get { return string.Empty; }
        }

        public void SaveFile(string path)
        {
            handler.SaveFile(path);
        }
    }
}
