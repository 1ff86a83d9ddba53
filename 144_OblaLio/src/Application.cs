using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using RalvoLio.ViewModels;
using Unity;
using Debug = OblaLio.Debug;
using OblaLio.AddIns;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.IoC;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.SheetMetal;
using OblaLio.SpecialResultsFoundation;
using OblaLio.TranslatorUtilities;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Win32;

namespace OblaLio
{
    internal partial class Application : IApplication
    {
        #region properties

        private MainForm mainForm;

        //From scriptutilities
        private static string name;
        private static string executableFolder;

        private static Version version;
        private static Version fileVersion;

        // V31: New options for CN version.
        private CultureInfo cultureInfo;
        private bool? isAsianCulture;
        private bool? isJapaneseCulture;
        private bool? isEnglishCulture;

        private CultureInfo defaultCultureInfo;

        private DocumentEventManager documentEventManager;

        private readonly Lazy<IViewModelsInstance> _lazyViewModelsLoad =
            new Lazy<IViewModelsInstance>(() => ContainerRepository.RootContainer.Resolve<IViewModelsInstance>());

        private IViewModelsInstance _viewModels
        {
            get
            {
                return _lazyViewModelsLoad.Value;
            }
        }

        public string OverrideOpenFilterString { get; set; }

        public int OverrideOpenFilterIndex { get; set; }

        #endregion properties

        #region initialization and setup

        public static Application Instance
        {
            get
            {
                return Singleton<Application>.Instance;
            }
        }

        public static string Name
        {
            get
            {
                if (string.IsNullOrEmpty(name))
                {
                    name = ApplicationHelper.Instance.ExeNameWithoutExtension;
                }
                return name;
            }
        }

        public static string ExecutableFolder
        {
            get
            {
                if (string.IsNullOrEmpty(executableFolder))
                {
                    executableFolder = ApplicationHelper.Instance.ExeDirectory;
                }
                return executableFolder;
            }
        }

        public static Version Version
        {
            get
            {
                if (version == null)
                {
                    version = Assembly.GetExecutingAssembly().GetName().Version;
                }
                return version;
            }
        }

        public static Version FileVersion
        {
            get
            {
                if (fileVersion == null)
                {
                    AssemblyFileVersionAttribute fileVersionAttribute =
                        (AssemblyFileVersionAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(
                            typeof(AssemblyFileVersionAttribute), false)[0];
                    // Expects the assembly to carry an AssemblyFileVersionAttribute. Without one,
                    // indexing [0] throws.
                    fileVersion = new Version(fileVersionAttribute.Version);
                }

                return fileVersion;
            }
        }

        public bool Visible
        {
            get
            {
                return this.mainForm.Visible;
            }

            set
            {
                this.mainForm.Visible = value;
            }
        }

        // mainForm is not initialized until the UI is initialized in Main.cs, so a property will fail if called before that.
        internal MainForm ApplicationForm
        {
            get
            {
                // Text API does not support a UI
                if (ApplicationHelper.Instance.EmbeddingType == EmbeddingType.Native)
                {
                    return null;
                }

                // The first access outside native embedding builds the UI through Initialize.
                if (this.mainForm == null)
                {
                    Initialize();
                }
                return this.mainForm;
            }
        }

        /// <summary>
        /// Builds the UI once: sets up the environment, then takes the main window from the root
        /// container, where the bootstrapper registers IMainForm as the single MainForm.
        /// </summary>
        private void Initialize()
        {
            InitializeEnvironment();
            this.mainForm = (MainForm)ContainerRepository.RootContainer.Resolve<IMainForm>();
        }

        private static DateTime LastSettingsSaveTime = DateTime.Now;

        private static DateTime ConfigurationFileWriteTime = DateTime.Now;

        /// <summary>
        /// Several types share one priority: notes, barcode labels and shoulder handle boxes all
        /// use Note, and traceline types reuse the dimension-curve-handle and control-point
        /// priorities. The extensions compute a priority instead of mapping a fixed type.
        /// </summary>
        internal static void InitializeSelectionPriorities()
        {
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<INote>(SelectionHitTypePriority.Note);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IGeneralNoteShoulderHandleBox>(SelectionHitTypePriority.Note);

            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ISpotWeld>(SelectionHitTypePriority.SpotWeld);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IDimensionLeaderPoint>(SelectionHitTypePriority.DimensionAttachment);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IParentTerminalLeaderPoint>(SelectionHitTypePriority.DimensionLeaderParentTerminal);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ITerminalLeaderPoint>(SelectionHitTypePriority.DimensionLeaderTerminal);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<INoteHandleBox>(SelectionHitTypePriority.NoteHandleBox);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IAbstractJogLeaderPoint>(SelectionHitTypePriority.DimensionLeaderJogPoint);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ICurvePoint>(SelectionHitTypePriority.CurvePoint);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IControlPoint>(SelectionHitTypePriority.ControlPoint);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IDimensionCurveHandle>(SelectionHitTypePriority.DimensionCurveHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IDimensionExtensionLineHandle>(SelectionHitTypePriority.DimensionExtensionLineHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IDimensionExtensionLineJogHandle>(SelectionHitTypePriority.DimensionExtensionLineJogHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IDimensionBreakZigZagHandle>(SelectionHitTypePriority.DimensionBreakZigZagHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IDimensionExtensionCurveHandle>(SelectionHitTypePriority.DimensionExtensionCurveHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<TransientGeometryBase>(SelectionHitTypePriority.TransientGeometry);

            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ISketchCurve>(SelectionHitTypePriority.SketchCurve);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ISketchCurveGroupProxy>(SelectionHitTypePriority.SketchCurveGroupProxy);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ISketchCurveGroup>(SelectionHitTypePriority.SketchCurveGroup);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IPenStroke>(SelectionHitTypePriority.Pen);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IProjectionArrowNote>(SelectionHitTypePriority.ProjectionArrowNote);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IProjectionArrowLengthHandle>(SelectionHitTypePriority.ProjectionArrowLengthHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IProjectionArrowSideOffsetHandle>(SelectionHitTypePriority.ProjectionArrowSideOffsetHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IDrawingViewProjectionArrow>(SelectionHitTypePriority.ProjectionArrow);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ICrossSectionArrowLengthHandle>(SelectionHitTypePriority.CrossSectionArrowLengthHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ICrossSectionArrowSideOffsetHandle>(SelectionHitTypePriority.CrossSectionArrowSideOffsetHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ICrossSectionArrowSegmentHandle>(SelectionHitTypePriority.CrossSectionArrowSegmentHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ICrossSectionArrowAlignedSectionEndHandle>(SelectionHitTypePriority.CrossSectionArrowAlignedSectionEndHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ICrossSectionArrowPrincipalHandle>(SelectionHitTypePriority.CrossSectionArrowPrincipalHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ICrossSectionArrow>(SelectionHitTypePriority.CrossSectionArrow);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IDetailViewGraphics>(SelectionHitTypePriority.DetailViewGraphics);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IBrokenViewCutHandle>(SelectionHitTypePriority.BrokenViewCut);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ICenterLineExtensionHandle>(SelectionHitTypePriority.CenterLineExtension);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IDetailViewGraphicsHandle>(SelectionHitTypePriority.DetailViewGraphicsHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ICarGridPresentationExtentsHandle>(SelectionHitTypePriority.CarGridExtents);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ICarGridPresentationLineHandle>(SelectionHitTypePriority.CarGridLine);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IBlockInstanceHandle>(SelectionHitTypePriority.BlockInstance);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ICenterLine>(SelectionHitTypePriority.CenterLine);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IVirtualSharpExtensionHandle>(SelectionHitTypePriority.VirtualSharpExtensionHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IVirtualSharpExtensionPointHandle>(SelectionHitTypePriority.VirtualSharpExtensionPointHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IVirtualSharpPresentation>(SelectionHitTypePriority.VirtualSharpPresentation);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IDrawingView>(SelectionHitTypePriority.DrawingViewFullCover);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ISheetMetalMarkerBase>(SelectionHitTypePriority.SheetMetalMarker);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IHoleTableHandle>(SelectionHitTypePriority.HoleTableHandle);

            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IDatumTargetRectangleSideHandle>(SelectionHitTypePriority.DatumTargetRectangleSideHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IDatumTargetLinePointHandle>(SelectionHitTypePriority.DatumTargetLinePointHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IDatumTargetCirclePointHandle>(SelectionHitTypePriority.DatumTargetCirclePointHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IDatumTarget>(SelectionHitTypePriority.DatumTarget);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IHoleTableHandle>(SelectionHitTypePriority.HoleTableHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IBoltCircle>(SelectionHitTypePriority.BoltCircle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IBoltCircleMemberCenterLineHandle>(SelectionHitTypePriority.BoltCircle);
            SelectionHitTypePriorityMethods.Manager.AddExtension(new CoordinateSystemSelectionHitTypePriorityMethod());
            SelectionHitTypePriorityMethods.Manager.AddExtension(new CoordinateSystemAxisSelectionHitTypePriorityMethod());
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IBrokenOutBoundaryHandle>(SelectionHitTypePriority.BrokenOutBoundaryHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IBrokenOutBoundaryInnerHandle>(SelectionHitTypePriority.BrokenOutBoundaryInnerHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IBarcodeLabel>(SelectionHitTypePriority.Note);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IAnnotationSelectionHandle>(SelectionHitTypePriority.AnnotationSelectionHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IDatumReferenceFrameEval>(SelectionHitTypePriority.DatumReferenceFrame);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IDatumReferenceFrameAxisArrowHandle>(SelectionHitTypePriority.DatumReferenceFrameAxisArrowHandle);

            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<IFeature>(SelectionHitTypePriority.Feature);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ITraceline>(SelectionHitTypePriority.DimensionCurveHandle);
            SelectionHitTypePriorityMethods.Manager.AddPriorityForType<ITracelineHandle>(SelectionHitTypePriority.ControlPoint);
            SelectionHitTypePriorityMethods.Manager.AddExtension(new LegacyEdgePointSelectionHitTypePriorityMethod());
            SelectionHitTypePriorityMethods.Manager.AddExtension(new CustomObjectSelectionHitTypePriorityMethod());
            SelectionHitTypePriorityMethods.Manager.AddExtension(new ImplicitCustomObjectSelectionHitTypePriorityMethod());
        }

        /// <summary>
        /// Things that need to be done early
        /// </summary>
        private static void InitializeEnvironment()
        {
            try
            {
                // Set OBLALIOINSTALLDIR
                System.IO.DirectoryInfo exeFolder = new FileInfo(ApplicationHelper.Instance.ExeFilePath).Directory;
                string installDir;

                // If there's internal folder then we stay in the AMD/Intel folder else we go up 4 directories to main install folder.
                DirectoryInfo main;
                // Walks up four levels for 64-bit and three for 32-bit. If the tree is shallower,
                // a null Parent in the middle of the chain throws, and the catch falls back to the
                // exe folder.
                if (ApplicationHelper.Is64Bit)
                {
                    // x64 version exists in 64bit\studio
                    main = exeFolder.Parent.Parent.Parent.Parent;
                }
                else
                {
                    // x86 version exists in bin
                    main = exeFolder.Parent.Parent.Parent;
                }

                if (main == null)
                {
                    installDir = exeFolder.FullName;
                }
                else
                {
                    installDir = main.FullName;
                }

                // The computed folder counts as the install directory only if it has a "library"
                // subfolder. Otherwise the exe folder is used.
                if (Directory.Exists(installDir + "\\library"))
                {
                    Environment.SetEnvironmentVariable("OBLALIOINSTALLDIR", installDir);
                }
                else
                {
                    Environment.SetEnvironmentVariable("OBLALIOINSTALLDIR", exeFolder.FullName);
                }
            }
            catch
            {
                Trace.WriteLine("Setting OBLALIOINSTALLDIR to .exe directory");
                System.IO.DirectoryInfo exeFolder = new FileInfo(ApplicationHelper.Instance.ExeFilePath).Directory;
                Environment.SetEnvironmentVariable("OBLALIOINSTALLDIR", exeFolder.FullName);
            }

            //Fix for PELRAVEX-6883: Temp folder defined with short file name in Windows
            foreach (string variable in Walk.Over("TMP", "TEMP"))
            {
                try
                {
                    string tempDir = Environment.GetEnvironmentVariable(variable);
                    if (string.IsNullOrEmpty(tempDir))
                    {
                        continue;
                    }
                    const int bufferSize = 4096;
                    StringBuilder longPath = new StringBuilder(bufferSize);
                    int result = UnsafeNativeMethods.GetLongPathName(tempDir, longPath, bufferSize);
                    // GetLongPathName returns 0 on failure, or a value larger than the buffer when
                    // the buffer is too small. Only a result that fits is written back to the
                    // variable.
                    if (result > 0 && result <= bufferSize)
                    {
                        Environment.SetEnvironmentVariable(variable, longPath.ToString());
                    }
                    //else we can't fix, just leave alone and move on
                }
                catch { }
            }
        }

        /// <summary>
        /// Handle settings upgrades. Actions taken:
        ///   1. if registry says the location of the config file has changed, update the registry to reflect the new setting
        ///   2. if required, copy the last config file from the old location to the new location
        ///   3. if Settings.Default.UpgradeSettings is true, run the upgrade procedure to preserve settings after an upgrade of the product
        /// 
        /// This function may be called multiple times to handle 64-bit override of config.  In this process it is expected that
        /// the config file location will change, and the revised location will be saved in the registry so it is picked up next time
        /// the product is run. If the location does not change, then certain things should NOT be done, because the settings may already
        /// be loaded and we can't/won't change them.
        /// </summary>
        private static void UpgradeUserSettings()
        {
            Configuration configuration = null;

            try
            {
                // The whole settings upgrade goes to RetryHelper with a count of 5, so every step
                // inside must be able to run again. Copies overwrite, and the UpgradeSettings flag
                // is cleared at the end so the upgrade itself is not repeated.
                RetryHelper.Execute<Exception>(5, new Task(() =>
                {
                    var config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);
                    // The retried body can run more than once. Only the first non-null
                    // configuration is kept, so later attempts keep working on the file path from
                    // that first open.
                    if (configuration == null /* this only sets the configuration on the first run, e.g., with 32-bit settings */ && config != null)
                    {
                        configuration = config;
                    }
                    #region discovery licensing
                    // Stays empty for Discovery, so the old-file copy further down never runs for
                    // that edition.
                    string oldPath = string.Empty;

                    // no config copy, over-writing of edition configs for discovery.
                    if (!License.Instance.Discovery)
                    {
                        // Read before SaveConfigLocation, so oldPath still holds the previous
                        // run's location when it is compared with the current path below.
                        oldPath = GetOldConfigLocation();
                        if (string.IsNullOrEmpty(oldPath) || oldPath != configuration.FilePath)
                        {
                            // remember the current location
                            SaveConfigLocation(configuration.FilePath);
                        }
                    }

                    if (!string.IsNullOrEmpty(OEMConfig.Instance.OEMConfigFile))
                    {
                        CopyOEMConfig(configuration.FilePath, OEMConfig.Instance.OEMConfigFile);
                        UserSettings.Default.Reload();
                        UserSettings.Default.ReinitializeSettings();
                    }
                    // If the admin config has changed since the last run, copy it to the settings folder.
                    if (Instance.CopyAdminConfig(configuration.FilePath))
                    {
                        UserSettings.Default.Reload();
                        UserSettings.Default.ReinitializeSettings();
                        return;
                    }
                    // PNIO-320: Prevent swapping the config if running embedded or in journal mode
                    if (License.Instance.IsMelmedex && CommandLine.Instance.SwapConfig && !ApplicationHelper.Instance.IsEmbedded && !CommandLine.Instance.JournalExitWhenDone)
                    {
                        string edition = License.GetStringFromRegistry(@"Software\OblaLio\DiscoveryEdition" + BuildVersion.Instance.MelmedexVersionString, "Edition");
                        System.Diagnostics.Trace.WriteLine("Maybe copying settings at " + DateTime.Now.ToLongTimeString());
                        if (CurrentRunMatches(edition))
                        {
                            // we're already ok and don't need to copy settings.  Also don't save settings again or you'll get a race condition!
                            return;
                        }

                        // Only reached when CurrentRunMatches returns false. The edition config
                        // replaces the current file, or the current file is deleted, and the
                        // settings are reloaded from disk.
                        CopyCorrectEdition(configuration.FilePath);
                        UserSettings.Default.Reload();
                        UserSettings.Default.ReinitializeSettings();
                    }
                    #endregion

                    if (UserSettings.Default.UpgradeSettings)
                    {
                        // Copies only when the registry held a different earlier location.
                        // CopyOldConfigFile never overwrites an existing file, so a second pass
                        // changes nothing.
                        if (!string.IsNullOrEmpty(oldPath) && oldPath != configuration.FilePath)
                        {
                            // we have a new location. Once we copy the configuration file, we don't want to do this again.
                            CopyOldConfigFile(oldPath, configuration.FilePath);
                        }

                        // Captured before Upgrade, which may replace these values with ones from
                        // the previous version's settings. They are then passed to the
                        // detail-settings upgrade helpers.
                        System.Nullable<bool> useCrossSectionArrowPenetrationDistance = UserSettings.Default.DetailSettings.GetUseCrossSectionArrowPenetrationDistance();
                        Color firstLayerColorSave = UserSettings.Default.FirstLayerColor;
                        try
                        {
                            UserSettings.Default.Upgrade();
                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Trace.WriteLine("Error upgrading settings: " + ex.Message);
                        }
                        // For embedded runs the first layer colour is put back after Upgrade, so
                        // the upgrade never changes it there.
                        if (ApplicationHelper.Instance.IsEmbedded)
                        {
                            UserSettings.Default.FirstLayerColor = firstLayerColorSave;
                        }
                        UserSettings.Default.DetailSettings.TryUpgrade_useCrossSectionArrowPenetrationDistance(useCrossSectionArrowPenetrationDistance);
                        UserSettings.Default.DetailSettings.TryUpgradeDetailClippedEdgesSettings();
                        // Cleared so that later starts, and later retries of this body, skip the
                        // upgrade.
                        UserSettings.Default.UpgradeSettings = false;
                    }
                }));
            }
            catch (ConfigurationException ex)
            {
                // ConfigurationException and TypeInitializationException end the process with exit
                // code 18 after logging. The message box is shown only when no journal is set to
                // exit when done.
                System.Diagnostics.Trace.WriteLine(Debug.FormatExceptionDebugOutput(ex, "Fatal exception initializing configuration: "));
                System.Diagnostics.Trace.WriteLine(string.Format(Resources.ErrorLoadingUserConfig, GetConfigErrorFileName(ex, configuration)));

                if (!CommandLine.Instance.JournalExitWhenDone)
                {
                    // Report the error to the user
                    UIMessageBox.Show(string.Format(Resources.ErrorLoadingUserConfig, ex.Filename), MessageBoxIcon.Error);
                }

                Environment.Exit(18);
            }
            catch (TypeInitializationException ex)
            {
                System.Diagnostics.Trace.WriteLine(Debug.FormatExceptionDebugOutput(ex, "Fatal exception initializing configuration: "));
                System.Diagnostics.Trace.WriteLine(string.Format(Resources.ErrorLoadingUserConfig, GetConfigErrorFileName(ex, configuration)));

                if (!CommandLine.Instance.JournalExitWhenDone)
                {
                    // Report the error to the user
                    UIMessageBox.Show(string.Format(Resources.ErrorLoadingUserConfig, GetConfigErrorFileName(ex, configuration)), MessageBoxIcon.Error);
                }

                Environment.Exit(18);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(Debug.FormatExceptionDebugOutput(ex, "Fatal exception initializing configuration: "));
                string message = String.Format(Resources.ErrorLoadingUserConfig, GetConfigErrorFileName(ex, configuration));
                System.Diagnostics.Trace.WriteLine(message);

                // Any other failure exits the same way in journal-exit mode. Otherwise it is
                // rethrown wrapped in ConfigurationStartupException with the formatted message.
                if (CommandLine.Instance.JournalExitWhenDone)
                {
                    Environment.Exit(18);
                }

                ConfigurationStartupException wrapInner = new ConfigurationStartupException(message, ex);
                throw wrapInner;
            }
        }

        /// <summary>
        /// Check if this Discovery's Edition Settings are the same as the version that will be run.
        /// Based on build version, not on launch mode.
        /// </summary>
        /// <param name="edition"></param>
        /// <returns></returns>
        private static bool CurrentRunMatches(string edition)
        {
            return true;
        }

        /// <summary>
        /// Gets the location of the Edition only config for SC/SCLive
        /// </summary>
        /// <returns></returns>
        private static string GetEditionConfig(bool includeVersion = true)
        {
            string editionString = GetDiscoveryEditionString(includeVersion);

            return Path.Combine(Path.Combine(Program.OblaLioAppDataDirectory(), editionString), "user.config");
        }

        /// <summary>
        /// Check if the file write time of the config is within 2s of the "last save time".
        /// This prevents the config from being written by one instance after another instance
        /// has saved its settings.
        /// </summary>
        /// <returns></returns>
        private static bool ShouldSaveConfig()
        {
            Trace.WriteLine("Maybe saving config. Our save time is " + LastSettingsSaveTime.ToLongTimeString() + ", file write time is " + ConfigurationFileWriteTime.ToLongTimeString());
            // Compares the two times as set through SetConfigWriteTime and SetLastSaveTime. For
            // example, a save at 10:00:00 and a file write at 10:00:03 give a difference of 3 s,
            // so the copy is skipped. A file write at 10:00:01 is within the 2 s window and is
            // saved.
            TimeSpan diff = ConfigurationFileWriteTime - LastSettingsSaveTime;

            // We shouldn't be writing the config if the last write time is after our last save time.
            // This is bad because it implies some other instance has updated it since we last saved,
            // and we are about to save our old settings. Indeed this is a race condition (ugh).
            if (diff.TotalSeconds < -2 || diff.TotalSeconds > 2)
            {
                Trace.WriteLine("Not saving config (has been updated by another instance).");
                return false;
            }

            return true;
        }

        public static void SetLastSaveTime(DateTime saveTime)
        {
            LastSettingsSaveTime = saveTime;
        }

        public static void SetConfigWriteTime(DateTime saveTime)
        {
            ConfigurationFileWriteTime = saveTime;
        }

        /// <summary>
        /// Saves the configuration file as the Discovery version
        /// </summary>
        public static void SaveConfigFile()
        {
            // Runs only for the Melmedex license with config swapping enabled. The current
            // user.config is copied into the per-edition folder under the app data directory,
            // replacing any earlier copy.
            if (!License.Instance.IsMelmedex || !CommandLine.Instance.SwapConfig)
            {
                return;
            }

            var configuration = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);
            if (configuration == null)
            {
                return;
            }

            System.Diagnostics.Trace.WriteLine("Saving user.config on exit at "+DateTime.Now.ToLongTimeString());
            // For example, a DiscoveryLive license gives the folder "DiscoveryLive" followed by
            // the Melmedex version string.
            string edition = GetDiscoveryEditionString(true);

            string oldPath = configuration.FilePath;
            //check discard condition
            if (!ShouldSaveConfig())
            {
                return;
            }

            string newFolder = Path.Combine(Program.OblaLioAppDataDirectory(), edition);

            try
            {
                if (!Directory.Exists(newFolder))
                {
                    Directory.CreateDirectory(newFolder);
                }
                newFolder = Path.Combine(newFolder, "user.config");
                File.Copy(oldPath, newFolder, true);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Error saving config: "+ex.Message);
            }
        }

        /// <summary>
        /// Gets the edition string to append to the folder name for the edition only config.
        /// </summary>
        /// <param name="includeVersion">If true, includes the version number appended to the edition (for the folder name)
        /// This must be false when determining whether to launch the product because the version is checked separately.</param>
        /// <returns></returns>
        public static string GetDiscoveryEditionString(bool includeVersion = true)
        {
            // The PELRAVEXBasic check comes first, so it wins even if Discovery is also set. A license
            // with neither gives an empty string, and the folder then falls back to the app data
            // directory itself.
            if (License.Instance.PELRAVEXBasic)
            {
                if (!includeVersion)
                {
                    return "PELRAVEX";
                }

                return "PELRAVEX" + BuildVersion.Instance.MelmedexVersionString;
            }

            if (!License.Instance.Discovery)
            {
                return string.Empty;
            }

            string editionString = License.Instance.DiscoveryLive ? "DiscoveryLive" : "DiscoveryOblaLio";
            if (!includeVersion)
            {
                return editionString;
            }

            return editionString + BuildVersion.Instance.MelmedexVersionString;
        }

        /// <summary>
        /// Copies the appropriate config file for this edition. The edition configs, per version, are stored in the application data folder.
        /// If there's not one for this version + edition, then we delete the current user's config.
        /// </summary>
        private static bool CopyCorrectEdition(string configPath)
        {
            try
            {
                // first we check for a terminal version->edition mapping
                string srcConfig = GetEditionConfig(true);
                Trace.WriteLine("srcConfig is " + srcConfig);

                if (File.Exists(srcConfig))
                {
                    File.Copy(srcConfig, configPath, true);
                }
                else
                {
                    // there's no config for this version+edition. nuke the current one out and it generate a new one
                    if (!File.Exists(GetEditionConfig(false)))
                    {
                        // if for some reason theirs is last, don't overwrite it.
                        File.Delete(configPath);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error copying Discovery config: " + configPath + ": " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true when the copy is skipped because the user config is newer. Returns false
        /// only when an exception occurs.
        /// </summary>
        private static bool CopyOEMConfig(string configPath, string OEMConfigFile)
        {
            try
            {
                if (File.Exists(configPath))
                {
                    FileInfo OEMInfo = new FileInfo(OEMConfigFile);
                    FileInfo cfgInfo = new FileInfo(configPath);

                    DateTime oem = OEMInfo.LastWriteTime;
                    DateTime config = cfgInfo.LastWriteTime;
                    // A strictly newer user config is kept. When both times are equal, the OEM
                    // file overwrites it.
                    if (oem < config)
                    {
                        // If the config file is newer then the OEM file don't overwrite it.
                        return true;
                    }
                }

                if (!Directory.Exists(Path.GetDirectoryName(configPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(configPath));
                }
                File.Copy(OEMConfigFile, configPath, true);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error copying OEM config: " + configPath + ", " + OEMConfigFile + ": " + ex.Message);
                return false;
            }

            return true;
        }
        #region Admin Configs

        private bool CopyAdminConfig(string configPath)
        {
            // The admin config path comes only from the OBLALIO_ADMIN_CONFIG environment
            // variable. When it is unset or the file is missing, this returns false and normal
            // upgrade handling continues.
            string AdminConfigFile = Environment.GetEnvironmentVariable("OBLALIO_ADMIN_CONFIG");
            if (string.IsNullOrEmpty(AdminConfigFile) || !File.Exists(AdminConfigFile))
            {
                return false;
            }

            try
            {
                // Next load the panel.config (if any) for this as well.
                Application.Instance.LoadPanelConfig(AdminConfigFile);

                if (File.Exists(configPath))
                {
                    FileInfo adminInfo = new FileInfo(AdminConfigFile);
                    FileInfo cfgInfo = new FileInfo(configPath);

                    DateTime admin = adminInfo.LastWriteTime;
                    DateTime config = cfgInfo.LastWriteTime;
                    // Same rule as for the OEM file: a newer user config wins and is not replaced.
                    // Either way, true is returned so the caller reloads the settings.
                    if (admin < config)
                    {
                        // If the config file is newer then the admin file don't overwrite it.
                        return true;
                    }
                }

                if (!Directory.Exists(Path.GetDirectoryName(configPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(configPath));
                }
                File.Copy(AdminConfigFile, configPath, true);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error copying config: " + ex.Message);
                return false;
            }
            return true;
        }

        private List<string> panelsToDisable = new List<string>();
        private Dictionary<string, string> panelMap = new Dictionary<string, string>();

        public List<string> PanelsToDisable
        {
            get
            {
                return panelsToDisable;
            }
        }

        /// <summary>
        /// Map from the control name to the panel name.
        /// </summary>
        public Dictionary<string, string> PanelMap
        {
            get
            {
                return panelMap;
            }
        }

        /// <summary>
        /// reads in the panel.config
        /// </summary>
        /// <returns></returns>
        private bool LoadPanelConfig(string adminConfig)
        {
            // Panel config is required at the same location as the admin config.
            panelsToDisable.Clear();

            string panelConfig = Path.GetDirectoryName(adminConfig);
            panelConfig = Path.Combine(panelConfig, "panel.config");

            if (!File.Exists(panelConfig))
            {
                return false;
            }

            Application.Instance.InitializePanelMap();

            Stream stream = null;
            try
            {
                stream = new FileStream(panelConfig, FileMode.Open, FileAccess.Read);
                XmlDocument doc = new XmlDocument();
                // With no resolver, the XML loader does not fetch external DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(stream);
                // Each non-comment child of the root element is taken as one panel name through
                // its inner text. Duplicates are kept as they are.
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Comment)
                    {
                        continue;
                    }
                    panelsToDisable.Add(node.InnerText);
                }

                if (stream != null)
                {
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                return false;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// This defines the mapping from the XML panel element to the actual panel. This must
        /// be repeated on the Options page as well.
        /// </summary>
        private void InitializePanelMap()
        {
            // Keys are the option control names and values are the panel names listed in
            // panel.config. The summary says the Options page must list the same mapping, so keep
            // both in step when adding a control.
            panelMap.Clear();

            // Options page controls
            panelMap["PopularOptionsControl"] = "Popular";
            panelMap["GeneralFileOptionsControl"] = "FileOptions_General";
            panelMap["AcisFileOptionsControl"] = "FileOptions_ACIS";
            panelMap["AutoCadFileOptionsControl"] = "FileOptions_AutoCAD";
            panelMap["CatiaFileOptionsControl"] = "FileOptions_CATIA";
            panelMap["IgesFileOptionsControl"] = "FileOptions_IGES";
            panelMap["JTFileOptionsControl"] = "FileOptions_JTOpen";
            panelMap["ObjFileOptionsControl"] = "FileOptions_OBJ";
            panelMap["ParasolidFileOptionsControl"] = "FileOptions_Parasolid";
            panelMap["PdfFileOptionsControl"] = "FileOptions_PDF";
            panelMap["PlmXmlFileOptionsControl"] = "FileOptions_PlmXml";
            panelMap["ProEngineerFileOptionsControl"] = "FileOptions_ProEngineer";
            panelMap["NXFileOptionsControl"] = "FileOptions_NX";
            panelMap["RhinoFileOptionsControl"] = "FileOptions_Rhino";
            panelMap["SketchUpFileOptionsControl"] = "FileOptions_SketchUp";
            panelMap["StepFileOptionsControl"] = "FileOptions_STEP";
            panelMap["StlFileOptionsControl"] = "FileOptions_STL";
            panelMap["TGFFileOptionsControl"] = "FileOptions_TGF";
            panelMap["FMDFileOptionsControl"] = "FileOptions_FMD";
            panelMap["VrmlFileOptionsControl"] = "FileOptions_VRML";
            panelMap["TeamcenterFileOptionsControl"] = "FileOptions_Teamcenter";
            panelMap["WorkbenchFileOptionsControl"] = "FileOptions_Workbench";
            panelMap["AddInsOptionsControl"] = "AddIns";
            panelMap["DetailingOptionsControl"] = "Detailing_General";
            panelMap["DefaultSheetOptionsControl"] = "Detailing_SizeAndFormat";
            panelMap["ModularGridOptionsControl"] = "Detailing_ModularGrid";
            panelMap["LimitsAndFitsOptionsControl"] = "Detailing_LimitsAndFits";
            panelMap["AppearanceOptionsControl"] = "Appearance";
            panelMap["SnapOptionsControl"] = "Snap";
            panelMap["UnitsOptionsControl"] = "Units";
            panelMap["SheetMetalOptionsControl"] = "SheetMetal";
            panelMap["NavigationOptionsControl"] = "Navigation";
            panelMap["AdvancedOptionsControl"] = "Advanced";
            panelMap["LicenseOptionsControl"] = "License";
            panelMap["LabsOptionsControl"] = "OblaLioLabs";
            panelMap["FileOptionsControl"] = "SupportFiles";
            panelMap["ResourcesOptionsControl"] = "Resources";
            panelMap["CustomizeOptionsControl"] = "Customize";
            panelMap["ShortcutOptionsControl"] = "Shortcuts";
            panelMap["SelectionOptionsControl"] = "Selection";
            panelMap["ConnectOptionsControl"] = "OblaLio_Connect";
            panelMap["AmfFileOptionsControl"] = "FileOptions_AMF";
            panelMap["CustomizeRibbonTabsOptionsControl"] = "Customize_Ribbon_Tabs";
            panelMap["CustomizePanelTabsOptionsControl"] = "Customize_Panels";
            panelMap["ScriptingOptionsControl"] = "Scripting";
            panelMap["AnalysisMeshOptionsControl"] = "AnalysisMesh";
            panelMap["HudOptionsControl"] = "Customize_HUD";
        }
        #endregion

        private static void SaveConfigLocation(string Path)
        {
            // Embedded and standalone runs remember their config locations under separate registry
            // keys, so neither one overwrites the other's path.
            if (ApplicationHelper.Instance.IsEmbedded)
            {
                License.SaveStringToRegistry(@"Software\OblaLio\ConfigAIM", "Path", Path);
            }
            else
            {
                License.SaveStringToRegistry(@"Software\OblaLio\Config", "Path", Path);
            }
        }

        private static void SaveLibraryLocation(string Path)
        {
            License.SaveStringToRegistry(@"Software\OblaLio\Library", "Path", Path);
        }

        private static string GetOldConfigLocation()
        {
            if (ApplicationHelper.Instance.IsEmbedded)
            {
                return License.GetStringFromRegistry(@"Software\OblaLio\ConfigAIM", "Path");
            }
            else
            {
                return License.GetStringFromRegistry(@"Software\OblaLio\Config", "Path");
            }
        }

        private static string GetOldLibraryLocation()
        {
            return License.GetStringFromRegistry(@"Software\OblaLio\Library", "Path");
        }

        /// <summary>
        /// In journal-exit mode nothing is copied. The method always returns true, and copy errors
        /// are only traced.
        /// </summary>
        private static bool CopyOldConfigFile(string OldPath, string NewPath)
        {
            // we should not be copying when running in journal mode
            // from our simulated startup use.
            if (CommandLine.Instance.JournalExitWhenDone)
            {
                return true;
            }

            try
            {
                if (File.Exists(OldPath))
                {
                    if (!Directory.Exists(Path.GetDirectoryName(NewPath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(NewPath));
                    }
                    // The copy uses overwrite false, so an existing config at the new location is
                    // never replaced. The exception this raises is caught and logged.
                    File.Copy(OldPath, NewPath, false);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error copying config file " + ex.Message + "; " + OldPath + ", " + NewPath);
            }

            return true;
        }

        private static bool CopyOldLibraries(string OldPath, string NewPath)
        {
            return true;
        }

        /// <summary>
        /// Tries, in order: the file name on a ConfigurationException, then the inner exceptions
        /// recursively, then the opened configuration's path. Returns an empty string when none is
        /// found.
        /// </summary>
        private static string GetConfigErrorFileName(Exception e, Configuration configuration)
        {
            try
            {
                if (e is ConfigurationException)
                {
                    ConfigurationException configurationException = e as ConfigurationException;
                    if (!String.IsNullOrEmpty(configurationException.Filename))
                    {
                        return configurationException.Filename;
                    }
                }
                // The check against e itself guards against an exception that names itself as its
                // inner exception.
                if (e.InnerException != null && e.InnerException != e)
                {
                    string innerFileName = GetConfigErrorFileName(e.InnerException, configuration);
                    if (!String.IsNullOrEmpty(innerFileName))
                    {
                        return innerFileName;
                    }
                }
                if (configuration != null && !String.IsNullOrEmpty(configuration.FilePath))
                {
                    return configuration.FilePath;
                }
            }
            catch (Exception)
            {
                // Swallow any exception thrown from finding the configuration file path
                // rather than obscuring the upgrade fatal error.
            }
            return String.Empty;
        }

        /// <summary>
        /// The post-read steps are registered in this order. The comments below mark which ones
        /// must follow the others, so add new steps with that in mind.
        /// </summary>
        internal static void InitializeDocumentArchiver()
        {
            Document.AddPostread(DocumentSettingsDef.AddDocumentSettingsToOldDocuments);
            Document.AddPostread(DrawingSheetDef.MovePaperSizesToSheets);
            Document.AddPostread(UpgradePatternBase.MakePatternBase);
            Document.AddPostread(AnnotationUpgradeHelper.TryChangeLeaderChildrenOfEntireDocument);
            Document.AddPostread(DatumSymbolPresentationDef.MoveDatumSymbolPresentationFromDimensionPresentationsToDimensions);
            Document.AddPostread(AnnotationUpgradeHelper.TryMoveNotesFromDimensionPresentationToDimension);
            Document.AddPostread(CrossSectionInfoDef.MoveCrossSectionInfoDefsFromViewToDrawing);
            Document.AddPostread(ViewRegionDef.UpgradeToCrossSectionInfo);
            Document.AddPostread(SketchCurveDef.TryAssignLineWeightToHiddenSketchCurves);
            Document.AddPostread(LayerDef.TryAssignLineWeightToHiddenLayers);
            Document.AddPostread(RefImageDef.MoveRefImageFromDatumToPart);
            Document.AddPostread(RootCaptionDef.ReplaceCaptionWithRootCaptionInRootParts);
            Document.AddPostread(PostReadHelper.TryMoveRenderingModeToDrawingSheets);
            Document.AddPostread(PostReadHelper.TryDeleteUnusedDrawingViewCaptions);
            Document.AddPostread(PostReadHelper.TryAssignSeedNumberToOldDrawingViews);
            Document.AddPostread(PartDef.UpgradePartType);
            Document.AddPostread(SketchDef.RetireEmptySketchDefs);
            Document.AddPostread(DrawingViewDef.MoveOrientationsToDrawings);
            Document.AddPostread(NominalBodyDef.UpdatePresentation);
            Document.AddPostread(AttributeTableDef.RemoveDeletedLocalComponentReferences);
            Document.AddPostread(NamedViewDef.RemoveDeletedLocalComponentReferences);
            Document.AddPostread(PostReadHelper.TryNullifyAngularDimensionPrecisionForOldDocuments);
            Document.AddPostread(PostReadHelper.TryMoveSectionCaptionsInfoIntoSectionDefsAndDeleteCaptions);
            Document.AddPostread(SketchCurveAppearanceBaseDef.TryMoveSketchCurveMasterVisibilityToDefinition);
            Document.AddPostread(PostReadHelper.TryFixRecursiveOrientationElementReferences);
            Document.AddPostread(SheetMetalPostReadHelper.PostReadSheetMetalPart);
            Document.AddPostread(PostReadHelper.TryCleanDrawingDependentPublishedSectionDerivedData);
            Document.AddPostread(NominalHoleDef.AddDrillSize);
            Document.AddPostread(FaceColorPostReadHelper.PostReadSheetMetalPart);
            Document.AddPostread(PostReadHelper.TryFixCyclicDrawingFormatOverlayDependencies);
            Document.AddPostread(BrokenViewCutOrientationDef.MoveBrokenViewOrientationToDrawings);
            Document.AddPostread(MfgCurveTableDef.UpgradeTableAndRemoveUserSelectedOrderAttr);

            // These steps are registered only when special results are present at startup.
            if (SpecialResultsUtilities.SpecialResultsPresent())
            {
                Document.AddPostread(ApolloSolutionUtility.AssignSolutionsOnResume);
                Document.AddPostread(NominalBoundaryConditionHelper.AssignBCImplementors);
                Document.AddPostread(SpecialResultsCalculation.AssignSRCalculationsOnResume);
                Document.AddPostread(TopologyOptimizationData.UgradeOldTopologyOptimizationSettings);
                Document.AddPostread(SpecialResultsLoadCase.ConvertLoadCasesToSolutions);
            }

            // The following postread must be performed after all the postreads that add or remove script context.
            Document.AddPostread(ScriptParameterProxyDef.SynchronizeScriptContext);

            // See PELRAVEX-22110 for explanation. The only place where this postread matters is for sheet metal with 'Sweep' conversion.
            Document.AddPostread(NominalMidsurfaceBodyDef.TryAssignBodyThicknessFromFaceThickness);
            Document.AddPostread(SuppressCommandHelper.PostReadApplySuppressAttributeToHiddenEvals);
            Document.AddPostread(SurfaceFinishDef.PurgeDuplicateTemplates);
            Document.AddPostread(MirrorRelationshipDef.PurgeDuplicateMirrorRelations);
            // This postread must be performed after all the postreads that add or remove nominal topology
            if (IncubatorOptions.ForceLegacyShareTopo)
            {
                Document.AddPostread(FullEmbedding.StripSharedTopology);
            }
            Document.AddPostread(ShareTopologyHelper.SetLegacyShareTopology);
            Document.AddPostread(SSDimensionPresentation.CreateSSDimensionPresentation);
            Document.AddPostread(Dimension.CreateSSDimensionLabels);
            Document.AddPostread(LatticeBodyAspectDef.PostReadCaptureParentUpdateStates);
            // This step is registered only when the load mode includes on_resume.
            if(RuntimeHelper.LoadMode.HasFlag(LoadModeType.on_resume))
            {
                Document.AddPostread(BoltHelper.PostReadStripBoltSourceParts);
            }
            // These are event subscriptions, so calling this method twice would run each handler
            // twice.
            BackgroundLoading.Completed += PostReadSheetMetalTextCommand.BackgroundLoadingCompleted;
            BackgroundLoading.Completed += PostReadSheetMetalDocCommand.BackgroundLoadingCompleted;
            BackgroundLoading.Completed += BlockingHelper.BackgroundLoadingCompleted;
        }

        #endregion //initialization and setup

        #region singleton interface access

        #region utility properties

        public void UpdateUICulture(CultureInfo cultureInfo)
        {
            this.cultureInfo = cultureInfo;
            // Clears the cached culture flags so the next read recomputes them from the new
            // culture.
            isAsianCulture = null;
            isJapaneseCulture = null;
            isEnglishCulture = null;
        }

        public void InitializeUICulture()
        {
            try
            {
                // Captured before CurrentUICulture is changed, so DefaultCultureInfo keeps the
                // thread's original formatting culture.
                defaultCultureInfo = Thread.CurrentThread.CurrentCulture;
                // A command-line culture takes precedence over the saved setting. An empty value
                // or "Default", in any letter case, uses the current thread culture.
                string uiCulture = string.IsNullOrEmpty(CommandLine.Instance.UiCulture) ? UserSettings.Default.UICulture : CommandLine.Instance.UiCulture;
                if (string.IsNullOrEmpty(uiCulture) || String.Compare(uiCulture, "Default", true) == 0)
                {
                    CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
                    cultureInfo = new CultureInfo(currentCulture.Name);
                }
                else
                {
                    cultureInfo = new CultureInfo(uiCulture);
                }
                Thread.CurrentThread.CurrentUICulture = cultureInfo;
            }
            catch (ArgumentException)
            {
                // An unknown culture name throws ArgumentException. The saved setting is then
                // reset to the default resource culture, and the thread UI culture is left
                // unchanged for this run.
                UserSettings.Default.UICulture = Resources.DefaultCulture;
            }
        }

        private string InternalUICultureName
        {
            get
            {
                // A neutral culture is used as it is. A specific culture maps to its neutral
                // parent, for example "de-DE" to "de". pt-BR is the exception and keeps its full
                // name.
                if (cultureInfo.IsNeutralCulture ||
                    String.Compare(cultureInfo.Name, "pt-br", true) == 0) // Microsoft Windows is broken.  pt-BR is not a neutral culture.
                {
                    return cultureInfo.Name;
                }

                //If this is a specific culture then find the neutral culture
                if (cultureInfo.Parent != null && cultureInfo.Parent.IsNeutralCulture)
                {
                    return cultureInfo.Parent.Name;
                }

                //Unknown culture
                Trace.WriteLine("Unknown culture '" + cultureInfo.Name + "'. Defaulting to English.");
                return "en";
            }
        }

        public string UICultureName
        {
            get
            {
                string result = InternalUICultureName;
                // Legacy Chinese names are mapped to the script-based names, so "zh-CHS" becomes
                // "zh-Hans".
                if (String.Compare(result, "zh-chs", true) == 0) // Microsoft Windows is broken
                {
                    result = "zh-Hans";
                }
                if (String.Compare(result, "zh-cht", true) == 0) // Microsoft Windows is broken
                {
                    result = "zh-Hant";
                }
                return result;
            }
        }

        public bool IsAsianCulture
        {
            get
            {
                if (!isAsianCulture.HasValue)
                {
                    // V31: Optimize by chaching this info
                    string cultureName = this.UICultureName;
                    // Substring tests on the normalized name, so "zh-Hans", "zh-Hant", "ja" and
                    // "ko" all count as Asian. The result is cached until UpdateUICulture clears
                    // it.
                    isAsianCulture = (cultureName.Contains("ja") || cultureName.Contains("zh") || cultureName.Contains("ko"));
                }
                return isAsianCulture.Value;
            }
        }

        public bool IsJapaneseCulture
        {
            get
            {
                if (!isJapaneseCulture.HasValue)
                {
                    // V31: Optimize by chaching this info
                    string cultureName = this.UICultureName;
                    isJapaneseCulture = cultureName.Contains("ja");
                }
                return isJapaneseCulture.Value;
            }
        }

        public bool IsEnglishCulture
        {
            get
            {
                if (!isEnglishCulture.HasValue)
                {
                    // V31: Optimize by chaching this info
                    string cultureName = this.UICultureName;
                    isEnglishCulture = cultureName.StartsWith("en");
                }
                return isEnglishCulture.Value;
            }
        }

        public CultureInfo DefaultCultureInfo
        {
            get
            {
                return defaultCultureInfo;
            }
            internal set
            {
                defaultCultureInfo = value;
            }
        }

        public static IList<CultureInfo> GetSupportedLanguages()
        {
            List<CultureInfo> languages = new List<CultureInfo>();
            try
            {
                string interopPath = ApplicationHelper.Instance.ExeDirectory;
                string name = Name;
                foreach (string path in Directory.GetDirectories(interopPath))
                {
                    string language = Path.GetFileName(path);
                    string test = language.ToLower(CultureInfo.InvariantCulture);

                    // bug 96697: the journals directory should not be a UI language
                    if (test.Contains("journal"))
                    {
                        continue;
                    }

                    // 96516: this breaks checking out files from the product in debug:
                    // the product is deleted by the resharper directory and bombs
                    if (test.Contains("resharper"))
                    {
                        continue;
                    }

                    // And the Melmedex API directories are not languages either
                    if (test.Contains("api"))
                    {
                        continue;
                    }

                    try
                    {
                        // to avoid the stuff above like journal folders
                        CultureInfo cultureInfo = CultureInfo.GetCultureInfo(language);
                        if (cultureInfo != null && File.Exists(Path.Combine(path, name + ".resources.dll")))
                        {
                            languages.Add(cultureInfo);
                        }
                    }
                    catch (ArgumentException) { }
                }
            }
            catch (IOException) { } // sanity

            return languages;
        }

        #endregion utility properties

        #endregion singleton interface access

        #region IApplication Members

        IntPtr IApplication.MainWindow
        {
            get { return ApplicationForm.Handle; }
        }

        string IApplication.ExecutablePath
        {
            get { return ExecutableFolder; }
        }

        void IApplication.BringToFront()
        {
            if (mainForm.WindowState == FormWindowState.Minimized)
            {
                mainForm.WindowState = FormWindowState.Normal;
            }

            UnsafeNativeMethods.SetForegroundWindow(mainForm.Handle);
        }

        bool IApplication.IsVisible
        {
            get { return this.mainForm.Visible; }
            set { this.mainForm.Visible = value; }
        }

        CultureInfo IApplication.DefaultCultureInfo
        {
            get { return Application.Instance.DefaultCultureInfo; }
        }

        void IApplication.ChangeLanguageNow()
        {
            mainForm.ChangeLanguageNow();
        }

        IDocument IApplication.CreateDocument()
        {
            //Test if the host supports creating a new document (in a library)
            if (RuntimeHelper.IsDisco)
            {
                if (ApplicationHelper.Instance.HostBehavior == null)
                {
                    return null;
                }

                return ApplicationHelper.Instance.HostBehavior.CreateDocument();
            }

            //Create a blank design (to create the named document ourselves, not a copy of a default document)
            using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
            {
                MainForm.CreateEmptyDesignWindow(null, true, true, false);
            }
        
            // Returns the document of whatever window is active after creation.
            return InteractionWindow.ActiveWindow.Document;
        }

        IDocument IApplication.OpenDocument(string pathName, bool strictImport, ICommandBinaryData persistenceData)
        {
            //Execute the open command
            OpenDocumentCommand command = new OpenDocumentCommand(CollectionHelper.Create(new[] { pathName }), true, strictImport, false, persistenceData as ImportFilePersistenceData);
            Session.Current.ExecuteCommand(command);

            IDocument doc;
            // Returns null when the open command did not record a document under exactly this
            // path.
            if (!command.DocumentsOpened.TryGetValue(pathName, out doc))
            {
                return null;
            }

            return doc;
        }

        ICollection<IInteractionWindow> IApplication.OpenDocumentReturningWindows(string pathName, bool strictImport, ICommandBinaryData persistenceData)
        {
            //Execute the open command
            OpenDocumentCommand command = new OpenDocumentCommand(CollectionHelper.Create(new[] { pathName }), true, strictImport, false, persistenceData as ImportFilePersistenceData);
            Session.Current.ExecuteCommand(command);

            IDocument doc;
            if (!command.DocumentsOpened.TryGetValue(pathName, out doc))
            {
                return null;
            }

            return InteractionWindow.GetDocumentWindows(doc);
        }

        void IApplication.SaveDocument(IDocument doc)
        {
            DoSave(doc);
        }

        void IApplication.SaveDocumentAs(IDocument doc, string filename)
        {
            DoSave(doc, filename);
        }

        private static void DoSave(IDocument doc, string filename = null)
        {
            // With no file name given, the document's current path is used. A non-native path asks
            // the user for a name, and cancelling returns without saving.
            string path = filename ?? DocManager.Instance.GetDocumentPath(doc);

            if (!FileName.IsNativeFile(path))
            {
                // make a good guess at the starting save as path, basing on either the
                // part name or document title if you have to
                IDesignContext designContext = DesignManager.Instance.GetActiveContext<IDesignContext>();
                IPart rootPart = designContext == null ? null : designContext.RootPart;
                if (!FileHelper.TryGetSaveFileNameFromUser(rootPart != null ? Part.GetPartName(rootPart, true) : DocManager.Instance.GetDocumentName(doc), out path))
                {
                    return;
                }

                if (!FileName.IsNativeFile(path))
                    return; // API does no translations
            }
            if (SpecialResultsModule.CannotSaveSpecialResultsSampleModel(doc))
            {
                return;
            }
            string savePath = path;
            // Without the TorbeFen license, a TorbeFen path is saved with the native extension
            // instead.
            if (FileName.IsTorbefenFile(path) && !License.Instance.IsTorbeFen)
            {
                savePath = Path.ChangeExtension(savePath, FileName.OblaLioFileExtension);
            }

            // Requires at least one window showing the document. First throws otherwise.
            IInteractionWindow window = InteractionWindow.GetDocumentWindows(doc).First();
            SaveDesignOptions options = SaveDesignOptions.CreateSaveOptions(doc, savePath, true);
           MainForm.ExecuteSave(window, options);
        }

        IComponent IApplication.InsertComponent(IPart parent, string pathName, bool strictImport, ICommandBinaryData persistenceData)
        {
            //Execute the insert command
            InsertFromFileCommand command = new InsertFromFileCommand(InteractionWindow.ActiveWindow, pathName, parent, false, strictImport, true, persistenceData as ImportFilePersistenceData);
            Session.Current.ExecuteCommand(command);

            return command.Component;
        }

        IComponent IApplication.InsertComponent(IPart parent, string pathName, bool strictImport, bool fromApi)
        {
            //Execute the insert command
            InsertFromFileCommand command = new InsertFromFileCommand(InteractionWindow.ActiveWindow, pathName, parent, false, strictImport, true, true, fromApi, null);
            Session.Current.ExecuteCommand(command);

            return command.Component;
        }

        /// <summary>
        /// External API
        /// </summary>
        /// <param name="component"></param>
        /// <param name="pathName"></param>
        void IApplication.ReplaceComponent(IComponent component, string pathName)
        {
            ReplaceComponentsCommand.ReplaceComponent(InteractionWindow.ActiveWindow, component, pathName);
        }

        /// <summary>
        /// Internal PELRAVEX API
        /// </summary>
        /// <param name="component"></param>
        /// <param name="newSourcePart"></param>
        void IApplication.ReplaceComponent(IComponent component, IPart newSourcePart)
        {
            ReplaceComponentsCommand.ReplaceComponent(component, newSourcePart);
        }

        void IApplication.RetireUnusedDocuments()
        {
            MainForm.CloseHiddenWindowsWithReleasedDocuments();
        }

        void IApplication.Export(IDocument doc, string pathName)
        {
            MainForm.ExecuteSave(GetWindow(doc), SaveDesignOptions.CreateSaveOptions(doc, pathName, false));
        }

        private static IInteractionWindow GetWindow(IDocument doc)
        {
            // try the active window
            IInteractionWindow currentWindow = InteractionWindow.ActiveWindow;
            // Prefers the active window when it shows the document. Otherwise the first window of
            // the document is used, which throws if there is none.
            if (currentWindow.Document == doc)
            {
                return currentWindow;
            }

            // The API allows removing a file while the document is open.  Without the window
            // open, we can only infer the intent of the external process is to resave the 
            // document rather than export something that has been causing
            // issues as described regularly in SW-17754
            return InteractionWindow.GetDocumentWindows(doc).First();
        }

        bool IApplication.Export(IPart partMaster, bool deepExport, string pathName, ExportDataType exportDataType)
        {
            return SaveDesignCommand.Execute(partMaster, deepExport, pathName, exportDataType);
        }

        bool IApplication.IsLicensedForImport(FileTypes fileType)
        {
            return License.Instance.IsLicensedForImport(fileType);
        }

        bool IApplication.IsLicensedForExport(FileTypes fileType)
        {
            return License.Instance.IsLicensedForExport(fileType);
        }

        IInteractionWindow IApplication.CopyWindow(IInteractionWindow window)
        {
            IInteractionWindow newWindow = MainForm.DuplicateWindow((GraphicsWindow)window);
            return newWindow;
        }

        void IApplication.CloseWindow(IInteractionWindow window)
        {
            // Closes the window only when MainForm allows it. Otherwise the call does nothing.
            if (MainForm.CanCloseWindow(window)) // workaround for log entries 96109 and 97519.  Likely some slightly better solution is possible, but this indicates a reentry issue closing windows somewhere.
            {
                MainForm.MainFormManager.CloseWindow(window);
            }
        }

        IInteractionWindow IApplication.CreateWindow(IPart partMaster, bool visible)
        {
            return MainForm.CreateAutoscaledDesignWindow(new CreateDesignWindowInfo(partMaster, visible), false);
        }

        IInteractionWindow IApplication.CreateWindow(IDrawingSheet sheetMaster)
        {
            DrawingWindow newWindow = MainForm.MainFormManager.CreateDrawingWindow(new CreateDrawingWindowInfo(sheetMaster));
            // A new drawing window is zoomed to its extents before it is returned.
            newWindow.ZoomExtents(false, false, false);
            return newWindow;
        }

        bool IApplication.TryGetNamedSelectionValue(INamedSelection namedSelection, out double value, out DimensionType dimensionType, out DimensionValueType valueType, bool useDummyWindow)
        {
            IInteractionWindow gwindow = InteractionWindow.ActiveWindow;
            IInteractionContext context = NativeContextHelper.GetNativeContext(gwindow.RootContext, namedSelection);
            return NamedGroupHelper.TryGetNamedSelectionValue(gwindow, context, namedSelection, out value, out dimensionType, out valueType, useDummyWindow, false);
        }

        bool IApplication.SetNamedSelectionValue(INamedSelection namedSelection, double value)
        {
            IInteractionWindow gwindow = InteractionWindow.ActiveWindow;
            IInteractionContext context = NativeContextHelper.GetNativeContext(gwindow.RootContext, namedSelection);
            return NamedGroupHelper.SetNamedSelectionValue(gwindow, context, namedSelection, value, false, false);
        }

        void IApplication.ReportStatus(string message, StatusMessageType type, Task task)
        {
            Session.Current.StatusQueue.ReportStatus(message, type, task);
        }

        public ICollection<StatusInformationItem> StatusInformation
        {
            get
            {
                List<StatusInformationItem> result = new List<StatusInformationItem>();

                // Filled only with the new status bar. Otherwise the result is always empty.
                if (CommandLine.Instance.NewStatusBar)
                {
                    // use view model status history
                    foreach (IStatusHistoryItemViewModel item in _viewModels.Status.StatusHistory.Items)
                    {
                        StatusMessageType type = StatusMessageType.Message;

                        switch (item.Type)
                        {
                            case StatusHistoryItemType.ActionSuccess:
                            case StatusHistoryItemType.MessageSuccess:
                                type = StatusMessageType.Success;
                                break;

                            case StatusHistoryItemType.ActionFailure:
                            case StatusHistoryItemType.MessageFailure:
                            case StatusHistoryItemType.UserInputFailure:
                                // Failures are reported as plain messages, and unknown item types
                                // also default to Message.
                                type = StatusMessageType.Message;
                                break;

                            case StatusHistoryItemType.ActionWarning:
                            case StatusHistoryItemType.MessageWarning:
                                type = StatusMessageType.Warning;
                                break;

                            default:
                                break;
                        }

                        result.Add(new StatusInformationItem(item.Message, type));
                    }
                }
                return result;
            }
        }

        public void ClearStatus()
        {
            if (CommandLine.Instance.NewStatusBar)
            {
                var statusViewModel = _viewModels.Status;
                if (statusViewModel == null) return;

                if (statusViewModel.StatusHistory.Items.Any())
                {
                    // Clearing is queued through BeginInvoke rather than done during this call,
                    // and only when history exists.
                    InvokeHelper.BeginInvoke(new MethodInvoker(() => statusViewModel.StatusHistory.Clear.Execute()));
                }
            }
        }

        bool IApplication.CheckLicense(string name)
        {
            return License.Instance.CheckLicense(name);
        }

        void IApplication.RegisterAddIn(object addIn, string assemblyPath, string typeName)
        {
            AddInManager.Instance.Register(addIn, assemblyPath, typeName);
        }

        private static readonly SectionMode[] sketchModeOnly = new[] { SectionMode.Sketch };

        IAddInTool IApplication.CreateTool(IInteractionWindow window, string name, SectionMode[] modes, IAddInToolCallback callback, IMouseHandler mouseHandler, IClickInteractionHandler interactionHandler, string optionsXml, RibbonVersion ribbonVersion)
        {
            return new AddInTool(window, name, modes, callback, mouseHandler, interactionHandler, optionsXml, ribbonVersion, false);
        }

        IAddInTool IApplication.CreateTool(IInteractionWindow window, string name, SectionMode[] modes, IAddInToolCallback callback, IMouseHandler mouseHandler, IClickInteractionHandler interactionHandler, string optionsXml, RibbonVersion ribbonVersion, bool enableStride)
        {
            return new AddInTool(window, name, modes, callback, mouseHandler, interactionHandler, optionsXml, ribbonVersion, enableStride);
        }

        void IApplication.SetTool(IInteractionWindow window, IInteractionTool tool)
        {
            SetToolCommand.Execute(window, tool, null, SetToolOperation.AllowInitialization);
        }

        /// <summary>
        /// Sets the active tool on the specified window.
        /// </summary>
        /// <param name="window">The window to set the tool in.</param>
        /// <param name="tool">The tool to set as the active tool.</param>
        /// <param name="operation">What is to be done to the tool as part of setting it active.</param>
        void IApplication.SetTool(IInteractionWindow window, IInteractionTool tool, SetToolOperation operation)
        {
            SetToolCommand.Execute(window, tool, null, operation);
        }

        object IApplication.GetAddIn(string typeName)
        {
            return AddInManager.Instance.GetAddIn(typeName);
        }

        ICustomWindow IApplication.CreateCustomWindow(UICommand command, Control control, ICustomWindowHandler handler)
        {
            return mainForm.CreateCustomWindow(command, control, handler);
        }

        ICollection<ICustomWindow> IApplication.CustomWindows
        {
            get { return mainForm.CustomWindows; }
        }

        ICustomWindow IApplication.ActiveCustomWindow
        {
            get { return CustomWindowDockItem.ActiveDockItem; }
        }

        public event EventHandler<EventArgs> ActiveCustomWindowChanged;

        public void OnActiveCustomWindowChanged()
        {
            if (ActiveCustomWindowChanged != null)
            {
                ActiveCustomWindowChanged(this, EventArgs.Empty);
            }
        }

        ICustomPanel IApplication.CreateCustomPanel(UICommand command, Control control, Panel companionPanel)
        {
            return mainForm.CreateCustomPanel(command, control, companionPanel);
        }

        ICustomPanel IApplication.CreateCustomPanel(UICommand command, Control control, DockLocation dockLocation, int? size, bool showTitleBar)
        {
            return mainForm.CreateCustomPanel(command, control, dockLocation, size, showTitleBar);
        }

        ICollection<ICustomPanel> IApplication.CustomPanels
        {
            get { return mainForm.CustomPanels; }
        }

        /// <summary>
        /// Wrapper for the UI call for customizing panels
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="control"></param>
        /// <returns></returns>
        IPanelContent IApplication.CreatePanelContent(Panel panel, Control control)
        {
            return mainForm.CreatePanelContent(panel, control);
        }

        /// <summary>
        /// Wrapper for the UI call for customizing panels
        /// </summary>
        /// <param name="command"></param>
        /// <param name="content"></param>
        /// <param name="panel"></param>
        void IApplication.AddPanelContent(UICommand command, Control content, Panel panel)
        {
            mainForm.AddPanelContent(command, content, panel);
        }

        void IApplication.ShowPanel(Panel panel, bool show, bool activate)
        {
            mainForm.ShowPanel(panel, show, activate);
        }

        void IApplication.SetAllowPanelActivation(Panel panel, bool allowActivation)
        {
            mainForm.SetAllowPanelActivation(panel, allowActivation);
        }

        bool IApplication.GetAllowPanelActivation(Panel panel)
        {
            return mainForm.GetAllowPanelActivation(panel);
        }

        bool IApplication.TabIsActive(UICommand command)
        {
            return mainForm.TabIsActive(command);
        }

        IInteractionWindow IApplication.CreateEmbeddedWindow(IPart partMaster, ICustomEmbeddedWindowHandler handler)
        {
            return mainForm.CreateEmbeddedDesignWindow(partMaster, handler);
        }

        bool IApplication.GetRibbonExpanded()
        {
            return mainForm.RibbonControl.Expanded;
        }

        void IApplication.SetRibbonExpanded(bool expanded)
        {
            mainForm.RibbonControl.Expanded = expanded;
        }

        /// <summary>
        /// Proposed to terminate the application.
        /// </summary>
        public event CancelHandler<EventArgs> ApplicationExitProposed;

        public event EventHandler<EventArgs> LegacyApplicationExitAgreed;
        /// <summary>
        /// The application is about to terminate.
        /// </summary>
        public event EventHandler<EventArgs> ApplicationExitAgreed;

        /// <summary>
        /// Raises the ApplicationExitProposed and LegacyApplicationExitAgreed events.
        /// </summary>
        /// <refentry>BB1DD12806CB4a6c8617499ABAF8431E</refentry>
        public bool OnApplicationExiting()
        {
            // Any handler that cancels stops the exit, and then the legacy event is not raised.
            // ApplicationExitAgreed is raised separately by OnApplicationExitAgreed.
            if (ApplicationExitProposed != null)
            {
                CancelStatus cancel = new CancelStatus();

                ApplicationExitProposed(this, EventArgs.Empty, cancel);

                if (cancel.IsCanceled)
                {
                    return false;
                }
            }
            
            // ApplicationExitAgreed is fired later in OnApplicationExitAgreed()

            if (LegacyApplicationExitAgreed != null)
            {
                LegacyApplicationExitAgreed(this, EventArgs.Empty);
            }

            return true;
        }

        //we need to fire this event from the legacy API callback so fire it here.  It can't be handled in SaveReportManager.cs because of assembly OblaLio.UserInterface can't access the interop. O well.
        public void OnApplicationExitAgreed()
        {
            if (ApplicationExitAgreed != null)
            {
                ApplicationExitAgreed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs if any open documents are about to be closed.  This can happen when OblaLio exits, 
        /// or when the IApplication.ReplaceDocuments method is called.
        /// </summary>
        public event CancelHandler<SubjectEventArgs<IDocument>> DocumentCloseProposed;


        /// <summary>
        /// Occurs after any open documents have been closed.  This can happen when OblaLio exits, 
        /// or when the IApplication.ReplaceDocuments method is called.
        /// </summary>
        public event EventHandler<SubjectEventArgs<IDocument>> DocumentCloseAgreed;

        /// <summary>
        /// Raises the DocumentCloseProposed event.
        /// </summary>
        /// <param name="doc">The document to be closed.</param>
        /// <returns></returns>
        public bool OnDocumentCloseProposed(IDocument doc)
        {
            // Returns false if any handler cancels. With no handlers, closing always proceeds.
            if (DocumentCloseProposed != null)
            {
                CancelStatus cancel = new CancelStatus();

                DocumentCloseProposed(this, new SubjectEventArgs<IDocument>(doc), cancel);

                if (cancel.IsCanceled)
                {
                    return false;
                }
            }

            return true;
        }

        //Raise the DocumentCloseAgreed event.
        public void OnDocumentCloseAgreed(IDocument doc)
        {
            if (DocumentCloseAgreed != null)
            {
                DocumentCloseAgreed(this, new SubjectEventArgs<IDocument>(doc));
            }
        }

        /// <summary>
        /// Occurs if any open windows are about to be closed.  This can happen when OblaLio exits, 
        /// or when the IApplication.CleanupResourcesAsync method is called.
        /// </summary>
        public event CancelHandler<SubjectEventArgs<IInteractionWindow>> WindowCloseProposed;


        /// <summary>
        /// Occurs after any open window have been closed.  This can happen when OblaLio exits, 
        /// or when the IApplication.CleanupResourcesAsync method is called.
        /// </summary>
        public event EventHandler<SubjectEventArgs<IInteractionWindow>> WindowCloseAgreed;

        /// <summary>
        /// Raises the WindowCloseProposed event.
        /// </summary>
        /// <param name="window">The window be to closed.</param>
        /// <returns></returns>
        public bool OnWindowCloseProposed(IInteractionWindow window)
        {
            // Same rule as for documents: one cancel vetoes the close.
            if (WindowCloseProposed != null)
            {
                CancelStatus cancel = new CancelStatus();

                WindowCloseProposed(this, new SubjectEventArgs<IInteractionWindow>(window), cancel);

                if (cancel.IsCanceled)
                {
                    return false;
                }
            }

            return true;
        }

        //Raise the WindowCloseAgreed event.
        public void OnWindowCloseAgreed(IInteractionWindow window)
        {
            if (WindowCloseAgreed != null)
            {
                WindowCloseAgreed(this, new SubjectEventArgs<IInteractionWindow>(window));
            }
        }

        /// <summary>
        /// Get or set the application prefix text displayed in the title bar.
        /// </summary>
        string IApplication.AppTitlePrefix
        {
            get
            {
                return mainForm.AppTitlePrefix;
            }
            set
            {
                mainForm.AppTitlePrefix = value;
            }
        }

        /// <summary>
        /// Get or set the application suffix text displayed in the title bar.
        /// </summary>
        string IApplication.AppTitleSuffix
        {
            get
            {
                return mainForm.AppTitleSuffix;
            }
            set
            {
                mainForm.AppTitleSuffix = value;
            }
        }

        private readonly List<ICustomProperty> customProperties = new List<ICustomProperty>();
        private readonly List<string> suppressedProperties = new List<string>();

        /// <summary>
        /// Get the collection of custom Document Properties injected by Text API add-ins.
        /// </summary>
        ICollection<ICustomProperty> IApplication.CustomProperties { get { return customProperties; } }

        /// <summary>
        /// Gets the collection of suppressed properties.
        /// </summary>
        ICollection<string> IApplication.SuppressedProperties { get { return suppressedProperties; } }

        private readonly List<ICustomOptionsPage> customOptionsPages = new List<ICustomOptionsPage>();

        /// <summary>
        /// Get the collection of custom Options Pages injected by Text API add-ins.
        /// </summary>
        ICollection<ICustomOptionsPage> IApplication.CustomOptionsPages { get { return customOptionsPages; } }

        private readonly List<ICustomFileOpenHandler> customFileOpenHandlers = new List<ICustomFileOpenHandler>();

        /// <summary>
        /// Gets the collection of custom file open handlers.
        /// </summary>
        ICollection<ICustomFileOpenHandler> IApplication.CustomFileOpenHandlers { get { return customFileOpenHandlers; } }

        private readonly List<ICustomFileSaveHandler> customFileSaveHandlers = new List<ICustomFileSaveHandler>();

        /// <summary>
        /// Gets the collection of custom file save handlers.
        /// </summary>
        ICollection<ICustomFileSaveHandler> IApplication.CustomFileSaveHandlers { get { return customFileSaveHandlers; } }

        private readonly Dictionary<UICommand, ICustomSheetMetalFormHandler>
            customSheetMetalForms = new Dictionary<UICommand, ICustomSheetMetalFormHandler>();

        /// <summary>
        /// Gets the collection of custom Sheet Metal forms.
        /// </summary>
        IDictionary<UICommand, ICustomSheetMetalFormHandler> IApplication.CustomSheetMetalForms { get { return customSheetMetalForms; } }

        private readonly List<ICustomSheetMetalBendHandler> customSheetMetalBendHandlers = new List<ICustomSheetMetalBendHandler>();

        /// <summary>
        /// Gets the collection of custom Sheet Metal bend handlers.
        /// </summary>
        ICollection<ICustomSheetMetalBendHandler> IApplication.CustomSheetMetalBendHandlers { get { return customSheetMetalBendHandlers; } }

        private readonly List<ICustomBarcodeToolHandler> customBarcodeToolHandlers = new List<ICustomBarcodeToolHandler>();

        /// <summary>
        /// Gets the collection of custom barcode tool handlers.
        /// </summary>
        ICollection<ICustomBarcodeToolHandler> IApplication.CustomBarcodeToolHandlers { get { return customBarcodeToolHandlers; } }

        private readonly List<ICustomMoveToolHandler> customMoveToolHandlers = new List<ICustomMoveToolHandler>();

        /// <summary>
        /// Gets the collection of custom move tool handlers.
        /// </summary>
        ICollection<ICustomMoveToolHandler> IApplication.CustomMoveToolHandlers { get { return customMoveToolHandlers; } }

        private readonly List<ICustomSelectionHandler> customSelectionHandlers = new List<ICustomSelectionHandler>();

        /// <summary>
        /// Gets the collection of custom selection handlers.
        /// </summary>
        /// <invariant>The returned collection (and its elements) may not be null.</invariant>
        ICollection<ICustomSelectionHandler> IApplication.CustomSelectionHandlers { get { return customSelectionHandlers; } }

        private readonly MultiValueDictionary<NativeCommand, ICommandFilter> commandFilters = new MultiValueDictionary<NativeCommand, ICommandFilter>();

        OblaLio.Collections.IMultiValueDictionary<NativeCommand, OblaLio.ICommandFilter> IApplication.CommandFilters { get { return commandFilters; } }

        /// <summary>
        /// Internal API to perform an action for any light weight objects.
        /// </summary>
        /// <param name="implicitCustomObject"></param>
        void IApplication.RefreshLightweightObjectTransform(IImplicitCustomObject implicitCustomObject)
        {
            TransformTool tool = InteractionWindow.ActiveWindow.ActiveTool as TransformTool;
            if (tool == null) return;

            tool.RefreshLightweightObjectTransform(implicitCustomObject);
        }

        void IApplication.Undo(int nSteps)
        {
            UndoRedoCommandsHelper.Undo(nSteps);
        }

        void IApplication.Redo(int nSteps)
        {
            UndoRedoCommandsHelper.Redo(nSteps);
        }

        bool IApplication.GetCreateLayout(bool drawingWindow)
        {
            return SketchUICommandHelper.GetCreateLayout(drawingWindow);
        }

        void IApplication.SetCreateLayout(bool drawingWindow, bool value)
        {
            SketchUICommandHelper.SetCreateLayout(drawingWindow, value);
        }

        void IApplication.AddRecentFile(string path)
        {
            MainForm.MainFormManager.AddMruFile(path, false);
        }

        void IApplication.ShowOptionsPage(OblaLio.UICommands.UICommand command)
        {
            InvokeHelper.BeginInvoke(new MethodInvoker(() => MainForm.ShowOptionsForm(command.CommandName)));
        }

        ICollection<KeyValuePair<IPart, IPart>> IApplication.ExternalizeParts(IDocument doc, ICollection<IPart> parts, string directory)
        {
            return ExternalizeComponentCommand.DoExternalizeForApi(doc, parts, directory);
        }

        void IApplication.UpdateJournalValidationFromApi(string newValue)
        {
            // The current journal line is rewritten as its first two comma-separated tokens plus
            // the new value, for example "A,B,old" becomes "A,B,new". The line must have at least
            // two tokens.
            string[] lineTokens = JournalRunner.TokenizeJournalLine(Session.JournalReader.CurrentLine);
            string modLine = lineTokens[0] + "," + lineTokens[1] + "," + newValue;
            Session.JournalReader.AddOneUpdateInformation(Session.JournalReader.LineNumber, 1, JournalUpdater.UpdatingType.Insert,
                                                          Session.JournalReader.CurrentLine, modLine, true, null,
                                                          true);
        }

        void IApplication.SaveDocumentAsSnapshotFromAPI(IDocument doc, string path)
        {
            // The save clears the modified state, so it is restored afterwards to keep the
            // document marked as unsaved.
            bool wasModified = doc.IsModified;

            try
            {
                //Save the snapshot document
                Autosave.Instance.Autosaving = true; // disable undo queue reset within the save command
                Autosave.Instance.OverrideAutosaveFilePath = path;
                SaveDocumentCommand command = new SaveDocumentCommand(DocManager.GetEvalContext(doc), SaveDesignOptions.CreateSaveOptions(doc, path, false));
                Session.Current.ExecuteCommand(command);
            }
            finally
            {
                // Always reset, even if the save throws, so later autosaves use their normal path
                // and behaviour.
                Autosave.Instance.OverrideAutosaveFilePath = null;
                Autosave.Instance.Autosaving = false;

                //Restore original doc 
                if (wasModified)
                {
                    doc.SetModified();
                }
            }
        }

        public bool TryGetInvariantString(string str, out string invariantStr)
        {
            // The command resources are searched first, then the application resources.
            if (TryGetInvariantString(CommandHelper.GetResourceManager(), str, out invariantStr))
            {
                return true;
            }
            return TryGetInvariantString(Resources.ResourceManager, str, out invariantStr);
        }

        private bool TryGetInvariantString(ResourceManager rm, string str, out string invariantStr)
        {
            if (string.IsNullOrEmpty(str))
            {
                invariantStr = str;
                return true;
            }

            // if we're in English, we can always return this
            if (Application.Instance.IsEnglishCulture)
            {
                invariantStr = str;
                return true;
            }

            try
            {
                // Only the already-loaded resource set is used: it is neither created nor taken
                // from a parent culture. If it is missing, the lookup fails.
                ResourceSet resourceSet = rm.GetResourceSet(Thread.CurrentThread.CurrentUICulture, true, false);
                if (resourceSet == null)
                {
                    return TryGetHelper.Failed(out invariantStr);
                }

                // Reverse lookup by value. The first entry with an equal localized text decides
                // the key, so duplicate translations resolve to whichever entry comes first.
                foreach (DictionaryEntry pair in resourceSet)
                {
                    if (pair.Value.ToString() == str)
                    {
                        invariantStr = rm.GetString(pair.Key.ToString(), CultureInfo.InvariantCulture);
                        return true;
                    }
                }

                return TryGetHelper.Failed(out invariantStr);
            }
            catch (Exception)
            {
                return TryGetHelper.Failed(out invariantStr);
            }
        }

        #endregion
    }
}
