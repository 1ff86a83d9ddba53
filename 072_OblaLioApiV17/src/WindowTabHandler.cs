namespace OblaLio.Api.V17
{
    /// <summary>
    /// Provides methods that are called by OblaLio in response to window tab events (as V19's, with the member
    /// the V17 add-ins override).
    /// </summary>
    public class WindowTabHandler : KeepAliveObject
    {
        /// <summary>
        /// Called when the tab is closed; returning false cancels the close, the default always allows it.
        /// </summary>
        protected internal virtual bool OnClosing(WindowTab tab)
        {
            return true;
        }
    }
}
