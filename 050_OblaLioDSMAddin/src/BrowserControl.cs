using System.Windows.Forms;
using OblaLio.Api.V17;

namespace OblaLio.DSMAddin
{
    /// <summary>
    /// The add-in's web page view: a browser filling the window tab or docked panel tab that hosts it
    /// (CreateWebWindowCapsule, CreateWePanelCapsule). The host sets Tab or Panel before BrowseTo.
    /// </summary>
    internal class BrowserControl : UserControl
    {
        private readonly WebBrowser browser;

        public BrowserControl()
        {
            browser = new WebBrowser();
            browser.Dock = DockStyle.Fill;
            browser.ScriptErrorsSuppressed = true;
            Controls.Add(browser);
        }

        /// <summary>
        /// The window tab that hosts the control, when it is shown in one.
        /// </summary>
        public WindowTab Tab { get; set; }

        /// <summary>
        /// The docked panel tab that hosts the control, when it is shown in one.
        /// </summary>
        public PanelTab Panel { get; set; }

        /// <summary>
        /// Shows the page of the address.
        /// </summary>
        public void BrowseTo(string url)
        {
            browser.Navigate(url);
        }
    }
}
