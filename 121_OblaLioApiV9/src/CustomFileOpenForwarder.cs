using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Exposes an add-in FileOpenHandler to the host. V9's handlers have no options page.
    /// </summary>
    internal class CustomFileOpenForwarder : OblaLio.ICustomFileOpenHandler, OblaLio.ICustomFileHandler
    {
        readonly FileOpenHandler handler;

        public CustomFileOpenForwarder(FileOpenHandler handler)
        {
            Api.KeepAlive(handler, true);
            this.handler = handler;
        }

        public string FilterName
        {
            get { return handler.FilterName; }
        }

        public ICollection<string> FileExtensions
        {
            get { return handler.FileExtensions; }
        }

        /// <summary>
        /// An empty string tells the host there is no options page.
        /// </summary>
        public string OptionsPageCommandName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Add-in open handlers are never the default handler.
        /// </summary>
        public bool IsDefault
        {
            get { return false; }
        }

        public void OpenFile(string path, IInteractionWindow targetWindow)
        {
            handler.OpenFile(path, Window.Wrap(targetWindow));
        }
    }
}
