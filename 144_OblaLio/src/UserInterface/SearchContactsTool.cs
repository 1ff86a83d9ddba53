namespace OblaLio.UserInterface
{
    /// <summary>
    /// tool for searching contacts
    /// </summary>
    internal class SearchContactsTool : BaseTool<SearchContactsToolHandler>
    {
        /// <summary>
        /// constructs the tool and its handler
        /// </summary>
        public SearchContactsTool(IInteractionWindow window)
            : base(window)
        {
            // The handler is created here because BaseTool does not create one.
            this.Handler = new SearchContactsToolHandler(window);
        }
    }
}
