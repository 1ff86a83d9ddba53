using System;
using OblaLio.Api.V22;
using OblaLio.Api.V22.Extensibility;
using Melmedex.Prireza;
using EdbBuilderUtils = Melmedex.Prireza.EdbBuilderUtils;
using IO = System.IO;
using System.Diagnostics;
using System.Reflection;

namespace ElectronicsDatabaseAddIn
{
    public class EDBAddIn : AddIn, IExtensibility, IRibbonExtensibility, ICommandExtensibility
    {
        /// <summary>
        /// The trailing backslash is trimmed so later string-built paths do not carry a doubled
        /// separator.
        /// </summary>
        private static string workingDir = IO.Path.GetTempPath().TrimEnd('\\');

        public string WorkingDirectory => workingDir;

        public bool Connect()
        {
            // add an assembly load event to handle reading this assembly from its current location
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ElectronicsDatabaseAddIn_ResolveEventHandler);
            try
            {
                ConfigureEnvironment(workingDir);    // basic setup of trace output and environment variables

                EdbBuilderUtils.Logger.Info($"Working directory set to \"{workingDir}\"");
            }
            catch (Exception ex)
            {
                // Outside Discovery the failure is rethrown to the host; in Discovery it is only
                // traced and the add-in reports that it did not connect.
                if (IsDiscovery)
                    Trace.WriteLine($"ElectronicsDatabaseAddIn: An error occurred in AddIn.Connect (installDir={GetInstallDirectory()}\nException: {ex.Message})");
                else
                    throw;
                return false;
            }
            return true;
        }

        public void Disconnect()
        {
            // Settings are saved only in Discovery, where the command capsules that set
            // OptionsChanged exist.
            if (IsDiscovery && BaseSettingsCommandCapsule.OptionsChanged)
            {
                Properties.Settings.Default.Save();
            }
        }

        public void Initialize()
        {
            // Discovery gets ribbon commands; the other host gets an options page instead. Both
            // get the file handlers.
            if (IsDiscovery)
            {
                capsules = new CommandCapsule[]
                {
                    new ImportModelLayoutGeometryCommand(),
                    new ImportModelLayerTopologyCommand(),
                    new SolderballsModeBoundingBoxCommand(),
                    new SolderballsModeCylinderCommand(),
                };
                foreach (CommandCapsule capsule in capsules)
                    capsule.Initialize();
            }
            else
            {
                Application.AddOptionsPage(new EcadFileOptionsPage());
            }
            // File open handlers for AEDB and other EDA tool files.
            Application.AddFileHandler(MelmedexEDBOpenHandler.Create());
            Application.AddFileHandler(OtherECADOpenHandler.Create());
        }

        CommandCapsule[] capsules;

        public static string GetInstallDirectory()
        {
            string envDir = Environment.GetEnvironmentVariable("ANSYSEM_INSTALL_DIR_SC");       // set by SC at plugin load time
            if (!String.IsNullOrEmpty(envDir))
                return envDir.Trim();

            // if the environment variable does not exist then deduce it from the add-in's location
            string dir = IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            // When the entry assembly sits in a folder ending in "pelravex" or "discovery", the
            // Electronics install is its sibling, one level up.
            if (dir.EndsWith(@"pelravex", StringComparison.OrdinalIgnoreCase) || dir.EndsWith(@"discovery", StringComparison.OrdinalIgnoreCase))
                // running as add-in
                return IO.Path.GetFullPath(IO.Path.Combine(dir, "..", "Electronics", "win64"));

            // Otherwise the Electronics folder is expected beneath the entry assembly's own
            // folder.
            return IO.Path.Combine(dir, "Electronics", "win64");
        }

        private static Assembly ElectronicsDatabaseAddIn_ResolveEventHandler(object sender, ResolveEventArgs args)
        {
            // add-in can be loaded from different location than the Electronics install
            // reload any Electronics install dependancies from there
            string assemblyFile = "";
            try
            {
                string installDir = GetInstallDirectory();
                if (installDir != null)
                {
                    // Assembly names arrive as "Name, Version=..., Culture=...,
                    // PublicKeyToken=..."; only the simple name before the first comma forms the
                    // file name.
                    int ind = args.Name.IndexOf(",");
                    if (ind >= 0)
                        assemblyFile = IO.Path.Combine(installDir, args.Name.Substring(0, ind) + ".dll");
                    else
                        assemblyFile = IO.Path.Combine(installDir, args.Name + ".dll");
                    if (!IO.File.Exists(assemblyFile))
                        return null;
                }

                // If the install directory is null the path stays empty, so LoadFrom throws and
                // the catch returns null, letting normal resolution fail as usual.
                return Assembly.LoadFrom(assemblyFile);
            }
            catch
            {
                return null;
            }
        }

        private static void ConfigureEnvironment(string workingDir)
        {
            string fileName = IO.Path.Combine(workingDir, $"{nameof(ElectronicsDatabaseAddIn)}.log");
            // Each Connect adds another listener, so connecting more than once writes every trace
            // line repeatedly.
            Trace.Listeners.Add(new TextWriterTraceListener(fileName, nameof(ElectronicsDatabaseAddIn)));
            // Flushing on every write keeps the log complete even if the host exits abruptly.
            Trace.AutoFlush = true;

            string oaDir = GetInstallDirectory();
            EdbBuilderUtils.Logger.Info($"Install directory found as: \"{oaDir}\"");

            string oaPath = oaDir + @"\common\oa";
            Environment.SetEnvironmentVariable("MELMEDEX_OADIR", oaPath);
            // Prepending puts the install directory ahead of any other copies of the native EDB
            // libraries on the search path.
            Environment.SetEnvironmentVariable("PATH", $"{oaDir};{Environment.GetEnvironmentVariable("PATH")}");
            // add logger
            Melmedex.Prireza.Edb.ErrorManager.LoggerWithStack = (severity, msg, stack) => EdbBuilderUtils.Logger.LogEdb(severity, msg, stack); // LoggerWithStack can't assign void method as a delegate directly
            // disable the popup
            Melmedex.Prireza.Edb.ErrorManager.DisableLoggedErrorDialog();
        }

        public string GetCustomUI()
        {
            // Custom UI (ribbon) is activated only in Discovery
            return IsDiscovery ? ElectronicsDatabaseAddIn.Properties.Resources.Ribbon : null;   // knowledge of embedded file name is encapsulated here
        }

        bool IsDiscovery
        {
            get
            {
                return OblaLio.Api.V22.Unsupported.Application.HostApplication == OblaLio.Api.V22.Unsupported.HostApplication.Discovery;
            }
        }
    }
}
