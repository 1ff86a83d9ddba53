using OblaLio.UserInterface;

namespace OblaLio.Api.V22
{
    /// <summary>
    /// Host-side open handler adapter, as V19's: copies the handler's values once at construction,
    /// so later changes to OptionsPage on the handler are not seen.
    /// </summary>
    internal class CustomFileOpenForwarder : ICustomFileOpenHandler, ICustomFileHandler
    {
        readonly FileOpenHandler handler;
        readonly string filterName;
        readonly System.Collections.Generic.ICollection<string> fileExtensions;
        readonly string optionsPageCommandName;

        public CustomFileOpenForwarder(FileOpenHandler handler)
        {
            Api.KeepAlive(handler, true);
            this.handler = handler;
            filterName = handler.FilterName;
            fileExtensions = handler.FileExtensions;
            var optionsPage = handler.OptionsPage;
            // The host gets an empty string, never null, when there is no options page.
            optionsPageCommandName = optionsPage == null ? string.Empty : optionsPage.Name;
        }
        public string FilterName
        {
            get { return filterName; }
        }
        public System.Collections.Generic.ICollection<string> FileExtensions
        {
            get { return fileExtensions; }
        }
        public string OptionsPageCommandName
        {
            get { return optionsPageCommandName; }
        }
        /// <summary>
        /// Add-in open handlers are never the default handler.
        /// </summary>
        public bool IsDefault { get { return false; } }
        public void OpenFile(string path, IInteractionWindow targetWindow)
        {
            handler.OpenFile(path, Window.Wrap(targetWindow));
        }
    }
}
