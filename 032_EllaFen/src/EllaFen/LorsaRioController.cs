/*
 * Exposes a COM-visible controller that lets an external host start, track and stop an OblaLio
 * session and open a document in it. The constructor hooks an assembly resolver first and only
 * then initializes the API, so that OblaLio assemblies load from folders above this assembly.
 * Startup, called directly or through StartAndLoad, gets the executable folder from a
 * machine-level environment variable, which a configuration XML can override. It then starts the
 * session and attaches the API to it. The session field is the shared state: Startup fills it
 * once, PlugInID reports its process id, and Quit stops and clears it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Geometry;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LanmeRen;

namespace EllaFen
{
    [Guid("75C4BAC3-5E5F-4BC7-AFC9-5412ABB7C8FA")]
    [ProgId("OblaLio.EllaFen." + Versions.InternalVersionNoDotString)]
    [ClassInterface(ClassInterfaceType.None)]
    public class LorsaRioController : LorsaRioController.ILorsaRioController
    {

            /// <summary>
            /// Holds the single running session. It is null until Startup succeeds and again after
            /// Quit, so a later Startup starts a fresh one.
            /// </summary>
            OblaLio.Api.V23.Session session = null;

        /// <summary>
        /// Used to determine if application or Part Modeler.
        /// </summary>
        public enum eTargetApp
        {
            kTargetApp_PartMgr,
            kTargetApp_DesignModeler,
            kTargetApp_FluentMeshing,
            kTargetApp_AIM,
            kTargetApp_OblaLio,
        }
        private eTargetApp _eTargetApp = 0;

        /// <summary>
        /// Defines the methods to support when controlling a CAD connector internally
        /// </summary>
        [ComImport]
        [Guid("A8BC3580-52F8-4DA2-9735-03F1564D2BA1")]
        [InterfaceType(ComInterfaceType.InterfaceIsDual)]
        public interface ILorsaRioController
        {
            /// <summary>
            /// Late-bound COM callers use these dispatch numbers, so renumbering or reordering them
            /// breaks existing clients.
            /// </summary>
            [DispId(1)]
            void Startup([In] int bShowGUI);

            [DispId(2)]
            void Quit();

            [DispId(3)]
            uint PlugInID { get; }

            [DispId(4)]
            void StartAndLoad([In, MarshalAs(UnmanagedType.BStr)] string bsDocName, [In] int bShowGUI);

            [DispId(5)]
            LorsaRioController.eTargetApp TargetApp { [param: In] set; }

            [DispId(6)]
            void OpenDocument([In, MarshalAs(UnmanagedType.BStr)] string bsDocName);

            [DispId(7)]
            void CloseDocument([In, MarshalAs(UnmanagedType.BStr)] string bsDocName);
        }

        /// <summary>
        /// The compiler removes calls to this method, including evaluation of their arguments,
        /// unless the ShowMessages symbol is defined, so message boxes appear only in such builds.
        /// </summary>
        [Conditional("ShowMessages")]
        private static void Trace(string message)
        {
            MessageBox.Show(message);
        }


        /// <summary>
        /// Constructs a new <see cref="LorsaRioController"/> instance.
        /// </summary>
        public LorsaRioController()
        {
            _eTargetApp = eTargetApp.kTargetApp_PartMgr;

            // make sure the OblaLio assemblies can be resolved
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
               {
                   {
                       AssemblyName assemblyName = new AssemblyName(args.Name);
                       var assemblyRequestName = assemblyName.Name;

                       // Only names starting with "OblaLio." are handled. Returning null for any
                       // other name leaves the runtime to its normal resolution failure.
                       if (assemblyRequestName.StartsWith("OblaLio."))
                       {
                           // get the folder for the OblaLio 3rd party assemblies
                           string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                           // move up two folders
                           folder = Path.GetDirectoryName(folder);
                           // For an assembly at A\B\C\EllaFen.dll, folder goes from A\B\C to A.
                           folder = Path.GetDirectoryName(folder);

                           // Only the API assemblies live in a per-assembly subfolder with a
                           // framework-specific folder; other requested OblaLio assemblies are
                           // loaded straight from two levels above this assembly.
                           if (assemblyRequestName.StartsWith("OblaLio.Api."))
                           {
                               // For example, OblaLio.Api.V23 resolves to A\OblaLio.Api.V23\.NET
                               // 3.5\OblaLio.Api.V23.dll, while other OblaLio names resolve to
                               // A\name.dll.
                               folder = Path.Combine(folder, assemblyRequestName);
                               folder = Path.Combine(folder, ".NET 3.5"); // not supporting Core 
                           }

                           string assemblyFile = Path.Combine(folder, assemblyRequestName + ".dll");
                           // Returning null for a missing file makes the load fail as unresolved
                           // instead of making LoadFrom throw.
                           if (!File.Exists(assemblyFile))
                               return null;

                           return Assembly.LoadFrom(assemblyFile);

                       }

                       return null;
                   }
               };

            // This runs after the resolve handler is attached, because Api.Initialize is the first
            // call that needs OblaLio assemblies to load.
            Initialize();
        }
        private static void Initialize()
        {
            // This is static and runs on every construction, after the resolver is attached.
            Api.Initialize();
            Api.AutoKeepAlive = true;
        }

        private void Startup(bool show, string additionalArguments = "")
        {
            // A running session is kept; Quit stops and clears it.
            if (session != null)
                return;
            // The namespace is written out because the simple name Trace binds to this class's own
            // Trace method.
            System.Diagnostics.Trace.WriteLine("CAD Controller startup.");
            string oblaLioLocation = GetOblaLioLocation();
            StartupOptions startOptions = new StartupOptions(120000) // 2 minutes in milliseconds
            {
                ShowApplication = show,
                ShowSplashScreen = false,
                ExecutableFolder = oblaLioLocation,
                AdditionalArguments = additionalArguments
            };

            session = Session.Start(startOptions);


            //
            // SC's Session.Start() does not set Api.Session and we need it.
            //
            if(Api.Session == null)
            {
                Api.AttachToSession(session);
            }

            System.Diagnostics.Trace.WriteLine(string.Format("CADController started PID: {0}", session.ProcessId));

        }

        void ILorsaRioController.Startup(int bShowGUI)
        {
            // Any nonzero value shows the application, so 1 and -1 both show it.
            Startup(bShowGUI != 0);
        }

        void ILorsaRioController.Quit()
        {
            // With no session this does nothing, so Quit can safely be called repeatedly.
            if (session != null)
            {
                session.Stop();
                session = null;
            }
        }

        uint ILorsaRioController.PlugInID
        {
            get
            {
                // There is no native( COM ) HWND for OblaLio window.
                if (session != null)
                    return (uint)session.ProcessId;
                else
                    return (uint)0;

            }
        }

        void ILorsaRioController.StartAndLoad(string bsDocName, int bShowGUI)
        {
            System.Diagnostics.Trace.WriteLine("CAD Controller StartAndLoad. " + bsDocName);
            string incubatorArg = string.Empty;
            // Values 2 and 3 add the incubator argument and are then mapped to hidden (2 to 0) and
            // shown (3 to 1). Any other value passes on unchanged, so 5 still shows the
            // application, without the argument.
            if(2 == bShowGUI || 3 == bShowGUI)
            {
                incubatorArg = @"/incubator=""Melmedex Meshing Delayed Load""";
                bShowGUI = (2 == bShowGUI) ? 0 : 1 ; // ShowApplication is the value we want.
            }
            // If a session already runs, Startup returns at once and the incubator argument is not
            // applied to it.
            Startup(bShowGUI != 0, incubatorArg);

            // A null or empty name only starts the session.
            if (!string.IsNullOrEmpty(bsDocName))
            {
                // The open runs as a task inside a write block labelled "Open Document", with
                // default import options.
                var task = new OblaLio.Api.V23.Task(() => {
                    OblaLio.Api.V23.Document.Open(bsDocName, OblaLio.Api.V23.ImportOptions.Create());
                });
                OblaLio.Api.V23.WriteBlock.ExecuteTask("Open Document", task);
            }
        }

        public void CloseDocument(string bsDocName)
        {
        }

        public void OpenDocument(string bsDocName)
        {
        }

        eTargetApp ILorsaRioController.TargetApp
        {
            set
            {
                // The value is only stored here; the constructor's default is the part-manager
                // value.
                _eTargetApp = value;
            }
        }


        private string GetOblaLioLocation()
        {
            // The variable name ends with the version digits, giving AWP_ROOT231. It must be set
            // at machine level, because its pelravex subfolder is the default executable folder.
            string melmedexRoot = System.Environment.GetEnvironmentVariable("AWP_ROOT" + Versions.InternalVersionNoDotString,
                                                                         System.EnvironmentVariableTarget.Machine);

            string SCPath = System.IO.Path.Combine(melmedexRoot, "pelravex");

            //read configuration XML for Location
            string folder = System.IO.Path.Combine(melmedexRoot, "commonfiles");
            folder = System.IO.Path.Combine(folder, "CAD");
            folder = System.IO.Path.Combine(folder, "CADConfigurationInfo.XML");
            // Without the configuration file, the default pelravex path is returned.
            if (System.IO.File.Exists(folder))
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // Setting XmlResolver to null stops Load from fetching external entities or DTDs
                // referenced by the file.
                doc.XmlResolver = null;
                doc.Load(folder);
                System.Xml.XmlNodeList nodeList = doc.GetElementsByTagName("OblaLio");
                // A file with zero or several OblaLio elements is ignored and the default path
                // is kept.
                if (nodeList.Count == 1)
                {
                    var best = nodeList.Item(0);

                    System.Xml.XmlAttribute configuredAttr = best.Attributes["Configured"];
                    // A missing Configured attribute counts as "True". The comparison below is
                    // case-sensitive, so a value of "true" keeps the default path.
                    string configured = (configuredAttr != null) ? configuredAttr.Value : "True";

                    System.Xml.XmlAttribute locationAttr = best.Attributes["Location"];
                    string location = (locationAttr != null) ? locationAttr.Value : "";

                    // Location must be non-empty and name an existing directory, or the default
                    // path stays.
                    if (configured.Equals("True") && !string.IsNullOrEmpty(location) && System.IO.Directory.Exists(location))
                    {
                        SCPath = location;
                    }
                }
            }
            return SCPath;
        }
    }
}
