namespace OblaLio.Api.V17.Scripting.Helpers
{
    /// <summary>
    /// Helper functions for documents (as V16's).
    /// </summary>
    public static class DocumentHelper
    {
        /// <summary>
        /// The root part of the active window's context; null when that root is no part.
        /// </summary>
        public static IPart GetRootPart()
        {
            return Window.ActiveWindow.ActiveContext.Root as IPart;
        }
    }
}
