namespace OblaLio.Api.V17
{
    /// <summary>
    /// A tab in the application containing a panel with user content (as V19's PanelTab, with the members the
    /// V17 add-ins call; it is made by Unsupported.UnsupportedPanelTab.Create).
    /// </summary>
    public class PanelTab : Tab
    {
        internal PanelTab(OblaLio.ICustomPanel subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static PanelTab Wrap(OblaLio.ICustomPanel subject)
        {
            return subject == null ? null : new PanelTab(subject);
        }
    }
}
