using System;

namespace OblaLio.Api.V22
{
    /// <summary>
    /// The application, as V19's and V23's, with the members the V22 callers use: an add-in's
    /// options page and file open handlers are handed to the program.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// Adds the page to the program's settings dialog (as V19's AddOptionsPage).
        /// </summary>
        public static void AddOptionsPage(OptionsPage page)
        {
            if (page == null)
                throw new ArgumentNullException("page");
            ApplicationManager.Application.CustomOptionsPages.Add(new CustomOptionsPageForwarder(page));
        }

        /// <summary>
        /// Adds the handler to the program's file open handlers (as V19's AddFileHandler): its
        /// filter is offered in the open dialog and its files are opened through it.
        /// </summary>
        public static void AddFileHandler(FileOpenHandler handler)
        {
            if (handler == null)
                throw new ArgumentNullException("handler");
            ApplicationManager.Application.CustomFileOpenHandlers.Add(new CustomFileOpenForwarder(handler));
        }
    }
}
