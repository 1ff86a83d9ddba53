/*
 * Defines two commands. One is always enabled and runs the host command named "ResourcesAbout".
 * The other shows a web page in a panel docked on the right. The panel command resolves its URL on
 * every execute. It builds the browser panel only on the first execute, and later executes just
 * activate that same panel.
 */
using OblaLio.Api.V17;
using OblaLio.Api.V17.Extensibility;
using System.Diagnostics;
using System.Drawing;
using OblaLio.Api.V17.Unsupported;

namespace OblaLio.DSMAddin
{
    using global::OblaLio.Api.V17;
    class About : CommandCapsule
    {
        public About() : base(
        "OblaLio.DSMAddin.About",
        Properties.Resources.AboutText,
        Properties.Resources.AboutImage,
        Properties.Resources.AboutHint) { }

        protected override void OnInitialize(Command command)
        {
        }

        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = true;
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            Command.Execute("ResourcesAbout");
        }

    }

    class CreateWePanelCapsule : CommandCapsule
    {
        /// <summary>
        /// URL shown in the panel. Each execute replaces it with the result of DSMAddin.GetUrl,
        /// which receives the command name and the stored value.
        /// </summary>
        private string webUrl;
        /// <summary>
        /// Null until the first execute creates the panel. While it is set, executes reuse this
        /// panel instead of building a new browser.
        /// </summary>
        private PanelTab panelTab;
        public CreateWePanelCapsule(string commandName, string buttonName, Bitmap buttonImage, string hint, string webPage) : base(commandName, buttonName, buttonImage, hint)
        {
            webUrl = webPage;
        }
        // Constructor overload for localization
        public CreateWePanelCapsule(string commandName, string buttonName, Bitmap buttonImage, string hint, urlGetter urlGetterDelegate) : base(commandName, buttonName, buttonImage, hint)
        {
            // The delegate gets the command name and the field's value at this point, and its
            // result becomes the stored URL.
            webUrl = urlGetterDelegate(commandName, webUrl);
        }

        protected override void OnInitialize(Command command)
        {
        }

        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = true;
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            Trace.WriteLine("Panel OnExecute " + command.Name);
            // Runs even when the panel already exists, but the new URL is only used when the panel
            // is being created.
            webUrl = DSMAddin.GetUrl(command.Name, this.webUrl);
            if (panelTab == null)
            {
                BrowserControl ctrl = new BrowserControl();
                panelTab = UnsupportedPanelTab.Create(command, ctrl, DockLocation.Right);
                Api.KeepAlive(panelTab, true);
                // The control is linked to its panel before navigation starts.
                ctrl.Panel = this.panelTab;
                Trace.WriteLine("Calling BrowseTo panel");
                ctrl.BrowseTo(webUrl);
            }
            else
            {
                // A repeat execute does not navigate again, so the panel keeps whatever page it
                // currently shows.
                panelTab.Activate();
            }
        }
    }
}
