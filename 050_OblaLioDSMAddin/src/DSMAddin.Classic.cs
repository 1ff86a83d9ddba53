using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using LicenseSpring;
using OblaLio.Api.V17;
using OblaLio.Api.V17.Extensibility;
using OblaLio.DSMAddin.Forms;
using Application = OblaLio.Api.V17.Application;
using Path = System.IO.Path;

namespace OblaLio.DSMAddin
{
    using global::OblaLio.Api.V17;
    /// <summary>
    /// Runs one of three actions, chosen from the file name given to the constructor. URLs and
    /// "dsm-upgrade" paths are opened externally, or they trigger a subscription update check when
    /// they contain "my-subscription". Any other name is loaded as a project file from the add-in's
    /// own folder.
    /// </summary>
    internal class OpenSampleProject : CommandCapsule
    {
        static readonly string ApiKey = "YOUR_LICENSESPRING_API_KEY";
        static readonly string SharedKey = "YOUR_LICENSESPRING_SHARED_KEY";
        static readonly string ProductCode = "YOUR_PRODUCT_CODE";
        /// <summary>
        /// Baseline for the update check: only server versions strictly greater than this count as
        /// updates.
        /// </summary>
        static readonly string CurrentVersion = "6.0.3"; 
        private readonly string filePath;
        private readonly string originalFilePath;
        private Configuration lsConfiguration;        
        
        
        public OpenSampleProject(string commandName, string commandText, Bitmap commandImage, string commandHint, string fileName)
            : base(
                commandName, commandText, commandImage, commandHint)
        {
            // The project path is resolved against the directory of this assembly. If fileName is
            // already absolute, Path.Combine returns it unchanged.
            var assemblyLocation = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            filePath = System.IO.Path.Combine(assemblyLocation, fileName);
            // The raw argument is kept so that OnExecute can test it for URL and keyword patterns.
            originalFilePath = fileName;
        }

        protected override void OnInitialize(Command command)
        {            
        }

        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = true;
        }

        /// <summary>
        /// Builds fresh options on every call, for the license Configuration created in
        /// GetAvailableProductVersions.
        /// </summary>
        private static ExtendedOptions CreateExtendedOptions()
        {
            var extendedOptions = new ExtendedOptions
            {
                LicenseFilePath = null,
                // if you don't want to bind a license to the physical device, you can leave default
                HardwareID = "",
                // if you want to collect network information from the device, you should specify this flag
                CollectNetworkInfo = true,
            };
            return extendedOptions;
        }

        /// <summary>
        /// Returns the highest version newer than CurrentVersion as a string, or "0" when no
        /// license is found, or "0.0" when nothing is newer. Example with CurrentVersion 6.0.3 and
        /// list {6.0.2, 6.1, 7.0}: 6.0.2 is skipped, 6.1 becomes highest, then 7.0 replaces it,
        /// giving "7.0". Both fallback values start with "0", which OnExecute reads as no update.
        /// </summary>
        public string GetAvailableProductVersions()
        {
            // Identifies this add-in to the license manager by its own assembly name and version.
            lsConfiguration = new Configuration(ApiKey ,SharedKey, ProductCode, System.Reflection.Assembly.GetExecutingAssembly().GetName().Name.ToString(), System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), CreateExtendedOptions());

            var licenseManager = LicenseManager.GetInstance();
            // The configuration is rebuilt and the singleton re-initialized on every check.
            licenseManager.Initialize(lsConfiguration, null);

            var license = LicenseManager.GetInstance().CurrentLicense();  

            // null if license was not found 
            if (license == null)
            {
                Trace.WriteLine("No license file was found(?)");
                return "0";
            }

            // Get the latest version.
            String[] versionList = licenseManager.GetAllVersions(license.Id());

            Version currentVersion = new Version(CurrentVersion);
            // Starting point below any real version, so the first newer entry always replaces it.
            Version highestVersion = new Version("0.0");
            foreach (String possibleVersion in versionList)
            {
                Trace.WriteLine("A version is " + possibleVersion);
                // new Version throws on a string that is not a valid version, which ends the whole
                // check.
                Version testVersion = new Version(possibleVersion);
                if (currentVersion.CompareTo(testVersion) < 0) {
                    Trace.WriteLine("Found a newer version: " + testVersion);
                    if (highestVersion.CompareTo(testVersion) < 0)
                    {
                        highestVersion = testVersion;
                    }
                }
            }
            Trace.WriteLine("Highest available version is " + highestVersion.ToString());
            return highestVersion.ToString();
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            // The tests are case-insensitive because they run on the lower-cased name.
            if (originalFilePath.ToLower().StartsWith("http") || originalFilePath.ToLower().Contains("dsm-upgrade"))
            {
                if (originalFilePath.ToLower().Contains("my-subscription"))
                {
                    // does the update...
                    string versionsAvailable = GetAvailableProductVersions();
                    // Relies on the sentinel values "0" and "0.0" returned above; a real version
                    // starting with 0 would also land in the else branch.
                    if (!versionsAvailable.StartsWith("0"))
                    {
                        // There's a version available.
                        UpdateForm upd = new UpdateForm(originalFilePath);
                        // The label's design-time text serves as the format template, and
                        // versionsAvailable fills placeholder {0}.
                        string newLabelText = string.Format(upd.label1.Text, versionsAvailable);
                        upd.label1.Text = newLabelText;
                        
                        // Show the UpdateForm modally.
                        upd.ShowDialog();
                        // A form shown with ShowDialog is not disposed when it closes, so it is
                        // released here.
                        upd.Dispose();
                    }
                    else
                    {
                        MessageBox.Show("No updates are available.");
                    }
                }
                else
                {
                    Trace.WriteLine("-----------------" + originalFilePath);
                    // Hands the URL or path to Process.Start instead of opening it inside the
                    // application.
                    System.Diagnostics.Process.Start(originalFilePath);
                }
                return;
            }

            // A missing project file produces a warning status message containing the full path,
            // and no window opens.
            if (!System.IO.File.Exists(filePath))
            {
                Application.ReportStatus(string.Format(Properties.Resources.ExampleProjectFileNotFoundError, filePath),
                    StatusMessageType.Warning, null);
                return;
            }
            // Loads the document and opens a new window on its main part.
            Window.Create(Document.Load(filePath).MainPart, true);
        }
    }

    /// <summary>
    /// Opens a web page in a browser tab, one tab per command. The first execution creates the tab
    /// and later executions only activate it. When the user closes the tab, BrowserTabHandler calls
    /// Close, which clears the tab so the next execution builds a new one.
    /// </summary>
    internal class CreateWebWindowCapsule : CommandCapsule
    {
        string webUrl;
        Bitmap smallImage;
        Bitmap largeImage;
        private WindowTab windowTab;
        private BrowserTabHandler tabHandler;
        private Command windowTabCommand;

        public CreateWebWindowCapsule(string commandName, string buttonName, Bitmap buttonImage, Bitmap largeImage, string hint, string webPage):
			base(commandName, buttonName, buttonImage, hint)
		{
            webUrl = webPage;
            smallImage = buttonImage;
            this.largeImage = largeImage;
        }

        /// <summary>
        /// The URL is resolved through the delegate at construction time. webUrl is still null at
        /// this point and is passed in as the current value.
        /// </summary>
        public CreateWebWindowCapsule(string commandName, string buttonName, Bitmap buttonImage, string hint, urlGetter urlGetterDelegate) : 
            base(commandName, buttonName, buttonImage, hint)
        {
            webUrl = urlGetterDelegate.Invoke(commandName, webUrl);
        }

        protected override void OnInitialize(Command command)
        {
            command.HintImage = largeImage;

            // The tab gets its own command, named after the button command with "WinTab" appended.
            // Its text is the button text with the HTML stripped, used as the tab title.
            windowTabCommand = Command.Create(command.Name + "WinTab");            
            windowTabCommand.Text = DSMAddin.StripHtml(command.Text);
            windowTabCommand.Image = smallImage;
        }

        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = true;
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            Trace.WriteLine("Window OnExecute " + command.Name);
            // The URL is looked up again on every execution, but it only matters when a new tab is
            // created.
            webUrl = DSMAddin.GetUrl(command.Name, webUrl);
            Trace.WriteLine("webUrl is " + webUrl);

            // For the TracePartsCatalog command, an offline machine gets a dialog and nothing
            // opens. Other commands continue with only a warning status.
            if (command.Name == "OblaLio.DSMAddin.TracePartsCatalog" && !NetworkInterface.GetIsNetworkAvailable())
            {
                using (TracePartsNoConnectionMessageForm tracePartsNoConnectionForm = new TracePartsNoConnectionMessageForm())
                {
                    tracePartsNoConnectionForm.ShowDialog();
                }
                
            }
            else
            {
                if (!NetworkInterface.GetIsNetworkAvailable())
                    Application.ReportStatus(Properties.Resources.GeneralNoNetworkError, StatusMessageType.Warning, null);

                if (windowTab == null)
                {
                    BrowserControl browserControl = new BrowserControl();
                    tabHandler = new BrowserTabHandler(this);
                    // Each KeepAlive(..., true) here is matched by a KeepAlive(..., false) in
                    // Close.
                    Api.KeepAlive(tabHandler, true);
                    windowTab = WindowTab.Create(
                        windowTabCommand,
                        browserControl,
                        tabHandler);
                    Api.KeepAlive(windowTab, true);
                    // The control receives its tab before navigation starts.
                    browserControl.Tab = windowTab;
                    Trace.WriteLine("Calling BrowseTo Window");
                    browserControl.BrowseTo(webUrl);
                }
                else
                {
                    windowTab.Activate();
                }
            }

        }

        /// <summary>
        /// Closes the tab, releases both KeepAlive registrations and nulls the fields so the next
        /// OnExecute creates a fresh tab.
        /// </summary>
        public void Close()
        {
            windowTab.Close();
            Api.KeepAlive(windowTab, false);
            Api.KeepAlive(tabHandler, false);
            windowTab = null;
            tabHandler = null;
        }
    }

    internal class BrowserTabHandler : WindowTabHandler
    {
        CreateWebWindowCapsule capsule;

        public BrowserTabHandler(CreateWebWindowCapsule capsule)
        {
            this.capsule = capsule;
        }

        /// <summary>
        /// Lets the capsule release its tab state, then always returns true.
        /// </summary>
        protected override bool OnClosing(WindowTab tab)
        {
            if(capsule!=null)
                capsule.Close();

            return true;
        }
    }

}
