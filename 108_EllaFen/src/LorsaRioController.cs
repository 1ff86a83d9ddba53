using Melmedex.Common.Interop.WBPlugInPM;
using OblaLio.Api.V18;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml;

namespace EllaFen
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("499A4E95-2DBE-4E6A-B440-A74EF5DF006D")]
    [ProgId("OblaLio.EllaFen.193")]
    public class LorsaRioController : Melmedex.Common.Interop.WBPlugInPM.ILorsaRioController
    {
        private const int NSTARTUP_TIMEOUT = 120000; // 120s
        private Session session;
        private eTargetApp _eTargetApp;

        #region Public Methods

        public LorsaRioController()
        {
            _eTargetApp = eTargetApp.eUnknown;

            // This app domain event is needed to be able to find OblaLio.* assemblies.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                AssemblyName assemblyName = new AssemblyName(args.Name);
                string name = assemblyName.Name;
                // Only OblaLio.* names are handled; every other request falls through to null.
                if (name.StartsWith("OblaLio."))
                {
                    string assemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    // Two more parent levels up from this assembly's folder is the root where
                    // OblaLio.* assemblies are searched.
                    assemblyFolder = Path.GetDirectoryName(assemblyFolder);
                    assemblyFolder = Path.GetDirectoryName(assemblyFolder);
                    // API assemblies live one level deeper, in a folder named after the assembly
                    // and then a ".NET 3.5" subfolder.
                    if (name.StartsWith("OblaLio.Api."))
                    {
                        assemblyFolder = Path.Combine(assemblyFolder, name);
                        // Look in a subfolder for the referenced assembly.
                        assemblyFolder = Path.Combine(assemblyFolder, ".NET 3.5");
                    }

                    string path = Path.Combine(assemblyFolder, name + ".dll");
                    // Returning null lets other resolvers or the normal load failure handle an
                    // assembly that is not installed here.
                    if (!File.Exists(path))
                        return null;

                    Assembly assembly = Assembly.LoadFrom(path);
                    return assembly;
                }
                return null;
            };

            Initialize();
        }

        // One time logic.  Should be called once when the Melmedex Workbench loads.
        private static void Initialize()
        {
            // This call needs to happen before any other calls into the OblaLio.Api assemblies/namespaces
            OblaLio.Api.V18.Api.Initialize();
            // Keeps the API connection alive on its own, so the workbench does not have to ping
            // the session.
            OblaLio.Api.V18.Api.AutoKeepAlive = true;
        }

        // Startup Api if not already Started.
        private void Startup(bool show, string additionalArguments = "")
        {
            if (session is not null)
                return;
            string cadPath = GetOblaLioLocation();

            // In case the program is invoked externally, attempt to load a compatible version
            // of PELRAVEX specified by a settings file associated with the Workbench version.
            StartupOptions options = new StartupOptions(NSTARTUP_TIMEOUT)
            {
                ShowApplication = show,
                ShowSplashScreen = false,
                ExecutableFolder = cadPath,
                AdditionalArguments = additionalArguments,
            };
            // A new session is started only when none is stored; Quit stops and clears it.
            session = Session.Start(options);
            // Attaches only when the API has no session yet, so a later start leaves the first
            // attached session in place.
            if (Api.Session is null)
            {
                Api.AttachToSession(session);
            }
        }

        #region Public Methods As Required By Interface

        void Melmedex.Common.Interop.WBPlugInPM.ILorsaRioController.Startup(int bShowGUI)
        {
            this.Startup(bShowGUI != 0);
        }

		void Melmedex.Common.Interop.WBPlugInPM.ILorsaRioController.Quit()
        {
            // Stopping twice is harmless because the field is cleared after the first stop.
            if (session is not null)
            {
                session.Stop();
                session = null;
            }
        }

        uint Melmedex.Common.Interop.WBPlugInPM.ILorsaRioController.PlugInID
        {
            get { 
				throw new Exception("The method or operation is not implemented.");
			}
        }

		void Melmedex.Common.Interop.WBPlugInPM.ILorsaRioController.StartAndLoad(string bsDocName, int bShowGUI)
        {
            string additionalArguments = string.Empty;
            // Values 2 and 3 ask for the delayed-load incubator; 2 maps to hidden and 3 to shown,
            // e.g. 3 becomes 1 and shows the GUI.
            if (bShowGUI == 2 || bShowGUI == 3)
            {
                // Incubator
                additionalArguments = "/incubator=\"Melmedex Meshing Delayed Load\"";
                bShowGUI = bShowGUI == 2 ? 0 : 1;
            }
            this.Startup(bShowGUI != 0, additionalArguments);

            // Now open the document.
            if (!string.IsNullOrEmpty(bsDocName))
            {
                // Opening a document changes it, so it runs inside a write task.
                WriteBlock.ExecuteTask("Open Document", () => OblaLio.Api.V18.Document.Open(bsDocName, ImportOptions.Create()));
            }
        }

		public void CloseDocument(string bsDocName)
        {
        }

        public void OpenDocument(string bsDocName)
        {
        }

		eTargetApp Melmedex.Common.Interop.WBPlugInPM.ILorsaRioController.TargetApp
        {
            set { _eTargetApp = value; }
        }

        #endregion
        #region Utility Methods

        private string GetOblaLioLocation()
        {
            // The AWP_ROOT193 environment variable is assumed to be set.
            string awp_root = Environment.GetEnvironmentVariable("AWP_ROOT193", EnvironmentVariableTarget.Machine);

            // Check the settings file to locate the AWP/pelravex installation dir.
            string pelravex_path = Path.Combine(awp_root, "pelravex");
            string settings_file = Path.Combine(awp_root, "commonfiles");
            settings_file = Path.Combine(settings_file, "CAD");
            settings_file = Path.Combine(settings_file, "CADConfigurationInfo.XML");
            if (File.Exists(settings_file))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(settings_file);
                XmlNodeList pelravex_settings_nodes = doc.GetElementsByTagName("OblaLio");
                // Zero or several OblaLio elements are treated as no override.
                if (pelravex_settings_nodes.Count == 1)
                {
                    XmlNode pelravex_settings_node = pelravex_settings_nodes.Item(0);
                    XmlAttribute pelravex_config_attribute = pelravex_settings_node.Attributes["Configured"];
                    // A missing Configured attribute counts as configured; any other value than
                    // exactly "True" disables the override.
                    string pelravex_configured = pelravex_config_attribute is not null ? pelravex_config_attribute.Value : "True";
                    XmlAttribute pelravex_location_attribute = pelravex_settings_node.Attributes["Location"];
                    string pelravex_location = pelravex_location_attribute is not null ? pelravex_location_attribute.Value : "";
                    // The override is used only when its folder exists, so a stale path falls back
                    // to the default.
                    if (pelravex_configured.Equals("True") && !string.IsNullOrEmpty(pelravex_location) && Directory.Exists(pelravex_location))
                    {
                        pelravex_path = pelravex_location;
                    }
                } // end if ONE pelravex settings node found
            } // end if settings file exists
            return pelravex_path;
        }
        /// <summary>
        /// Compiled in only when the ShowMessages symbol is defined; otherwise calls to Trace are
        /// removed.
        /// </summary>
        [Conditional("ShowMessages")]
        private static void Trace(string message)
        {
            MessageBox.Show(message);
        }
        #endregion

        #endregion
    }
}
