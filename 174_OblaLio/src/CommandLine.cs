/*
 * Holds the application's startup switches as typed properties, each tagged with a
 * CommandLineOption attribute that gives the switch name, a description and an OptionType
 * category, and sometimes a short alias or a trailing value. The argument provider passed to the
 * constructor goes to BaseCommandLine. The SetArgument override receives a switch name and value
 * and handles a fixed list of names. Most of those names write straight into process-wide settings
 * objects instead of into this instance. A few setters derive extra state: the checks level is
 * clamped, the mesh-box flag follows the tolerance, the AVI name is made unique, and the default
 * directories follow UseCurrentDirectory. A single shared instance is resolved from the IoC root
 * container on first use and then reused.
 */
using System;
using System.Diagnostics;
using Unity;

namespace OblaLio
{
    /// <summary>
    /// Most properties have private setters, so after construction only code in this class can
    /// change them; NewStatusBar, ModelerArguments and the properties backed by explicit fields are
    /// the exceptions, with public setters.
    /// </summary>
    public class CommandLine : BaseCommandLine
    {
        /// <summary>
        /// Cache for Instance; it stays null until the first read of Instance resolves an object
        /// from the container.
        /// </summary>
        private static CommandLine instance;
        /// <summary>
        /// Written by the DefaultOpenDirectory setter and also by SetDefaultDirectories, so it can
        /// be overwritten when UseCurrentDirectory is set to true.
        /// </summary>
        private string defaultOpenDirectory;
        private string defaultSaveDirectory;
        private bool useCurrentDirectory;
        /// <summary>
        /// Always holds a value already clamped to the range 0 to 3 by the
        /// ModelerInternalChecksLevel setter.
        /// </summary>
        private int modelerInternalChecksLevel;
        /// <summary>
        /// Starts false and is only ever set to true, by the CheckMeshBoxTolerance setter; nothing
        /// in this class sets it back to false.
        /// </summary>
        private bool checkMeshBox;
        private double checkMeshBoxTolerance;
        /// <summary>
        /// Written by the TrackModelerMemoryUse setter and also directly by the
        /// /ENABLEALLMODELERMEMORYDEBUG case in SetArgument, which bypasses the setter.
        /// </summary>
        private TrackMemoryUse trackModelerMemoryUse;
        /// <summary>
        /// Becomes true only when TrackModelerMemoryUse is assigned through its property setter;
        /// writing the field directly leaves it false.
        /// </summary>
        private bool isTrackModelerMemoryUseSet;
        /// <summary>
        /// Holds the name returned by DetermineAviName, which can differ from the value that was
        /// assigned.
        /// </summary>
        private string journalMakeAviName;
        /// <summary>
        /// This field and the ones after it back properties whose getters and setters pass values
        /// through unchanged.
        /// </summary>
        private string memoryStatisticsFile;
        private string wellariaLicenseOptions;
        private bool useRSPrepURL;
        private bool useRSTestDB;
        private string alliedURL;
        private bool forceRsRegInfoReset;
        private bool forceRsRegFormOpen;

        /// <summary>
        /// Lazy accessor: the first call resolves CommandLine from the root container and stores
        /// it, and every later call returns that stored object without asking the container again.
        /// </summary>
        public static CommandLine Instance => instance == null ? instance = IoC.ContainerRepository.RootContainer.Resolve<CommandLine>() : instance;

        /// <summary>
        /// All argument handling is done by the base class from the given provider; this
        /// constructor adds nothing of its own.
        /// </summary>
        public CommandLine(ICommandLineArgumentProvider argProvider) : base(argProvider) { }

        /// <summary>
        /// Change options to enable full SR view.
        /// </summary>
        public void EnableSpecialResultsFull()
        {
            // Forces the Vulkan renderer, replacing whatever value the Renderer switch gave,
            // because the full view is switched on together with this renderer.
            Renderer = Renderer.Vulkan;
            // Writes to the shared IncubatorOptions, so the change is visible to the whole
            // process, not just to this object.
            IncubatorOptions.SpecialResultsTab = true;
            // Kept in step with the tab flag above; DisableSpecialResults clears both together.
            MinimalHelper.Instance.IsMinimalSr = true;
        }

        /// <summary>
        /// Change options to disable SR view.
        /// </summary>
        public void DisableSpecialResults()
        {
            // Only the tab and minimal flags are reverted; Renderer keeps the value that
            // EnableSpecialResultsFull gave it.
            IncubatorOptions.SpecialResultsTab = false;
            MinimalHelper.Instance.IsMinimalSr = false;
        }

        #region User experience

        /// <summary>
        /// In each attribute the first string is the switch name, as description examples such as
        /// /WindowSize=1000,800 show, and the OptionType value groups the switch.
        /// </summary>
        [CommandLineOption("UiCulture", "Specifies the localization culture.", OptionType.Application)]
        public string UiCulture { get; private set; }

        [CommandLineOption("Splash", "Boolean value indicates whether to show the splash screen or not.", OptionType.Application, true)]
        public bool ShowSplash { get; private set; }

        [CommandLineOption("AEDT", "Boolean value indicates whether we're being launched from AEDT (Electronics Desktop).", OptionType.Application, false)]
        public bool AEDT { get; private set; }

        /// <summary>
        /// Declared nullable, so code that reads it can tell a missing value (null) apart from an
        /// explicit false.
        /// </summary>
        [CommandLineOption("Welcome", "Boolean value indicates whether to show the welcome screen or not.", OptionType.Application)]
        public bool? ShowWelcome { get; private set; }

        [CommandLineOption("UseRunningOblaLio", "Indicates whether to pass the design specified on the command line to any currently running instance of OblaLio.", OptionType.Application, false)]
        public bool UseRunningOblaLio { get; private set; }

        [CommandLineOption("RunScript", "Specifies fully qualified pathname of script file to run.", OptionType.Application)]
        public string RunScript { get; private set; }

        [CommandLineOption("ScriptAsync", "Boolean value indicates whether to run script asynchronously.", OptionType.Application)]
        public bool ScriptAsync { get; private set; }

        [CommandLineOption("ScriptOutput", "Specifies fully qualified pathname of script output file.", OptionType.Application)]
        public string ScriptOutput { get; private set; }

        /// <summary>
        /// The argument list is kept as one raw string; splitting it on commas is not done in this
        /// class.
        /// </summary>
        [CommandLineOption("ScriptArgs", "Specifies the script arguments as a comma separated list (e.g ScriptArgs=\"arg1, arg2, arg3\").", OptionType.Application)]
        public string ScriptArgs { get; private set; }

        /// <summary>
        /// Nullable, so a null value is distinct from any explicit API number.
        /// </summary>
        [CommandLineOption("ScriptAPI", "Specifies the script api when used with the RunScript option.", OptionType.Application)]
        public int? ScriptAPI { get; private set; }

        [CommandLineOption("ExitAfterScript", "Specifies if the application should exit when script (defined by the RunScript options) is finished.", OptionType.Application)]
        public bool ExitAfterScript { get; private set; }

        [CommandLineOption("AddInManifestFile", "Specifies fully qualified pathname of manifest file.", OptionType.Application)]
        public string AddInManifestFileName { get; private set; }

        [CommandLineOption("AddIns", "Enables addins", OptionType.Application)]
        public string EnabledAddIns { get; private set; }

        /// <summary>
        /// The second string, "I", is a short alias; the enabled and disabled incubator lists below
        /// are both kept as raw strings, and this class does not parse them.
        /// </summary>
        [CommandLineOption("Incubator", "I", "Enable incubator options", OptionType.Application)]
        public string EnabledIncubatorOptions { get; private set; }

        [CommandLineOption("NoIncubator", "Disable incubator options", OptionType.Application)]
        public string DisabledIncubatorOptions { get; private set; }

        [CommandLineOption("CommandLineAddInsOnly", "Used for Converter - only load addins specified with AddInManifestFileName, specifically ConversionAddIn.dll", OptionType.Application)]
        public bool CommandLineAddInsOnly { get; private set; }

        [CommandLineOption("VisualBreakpoint", "", OptionType.Debug)]
        public string EnabledVisualBreakpoints { get; private set; }

        /// <summary>
        /// Stored as a nullable Point, so null means no location value was set; the conversion from
        /// text such as 5,5 is not done in this class.
        /// </summary>
        [CommandLineOption("WindowLocation", "Sets window location. eg: /WindowLocation=5,5", OptionType.Application)]
        public System.Drawing.Point? WindowLocation { get; private set; }

        /// <summary>
        /// Nullable Size in the same way as WindowLocation; a null value means no size value was
        /// set.
        /// </summary>
        [CommandLineOption("WindowSize", "Sets window size. eg: /WindowSize=1000,800", OptionType.Application)]
        public System.Drawing.Size? WindowSize { get; private set; }

        /// <summary>
        /// Nullable like the two window properties above, so null stays distinct from an explicit
        /// false.
        /// </summary>
        [CommandLineOption("WindowMaximized", "Sets window to be maximized, if true.", OptionType.Application)]
        public bool? WindowMaximized { get; private set; }

        [CommandLineOption("UseInternalUpdateWebServer", "", OptionType.Application)]
        public bool UseInternalUpdateWebServer { get; private set; }

        [CommandLineOption("CaptureSpatialTranslatorFiles", "If true will create all the files for a Spatial incident.", OptionType.Application)]
        public bool CaptureSpatialTranslatorFiles { get; private set; }

        [CommandLineOption("UseMatImageDump", "Material for Hypershot", OptionType.Application, true)]
        public bool UseMatImageDump { get; private set; }

        [CommandLineOption("NoMT", "", OptionType.Application)]
        public bool NoMultiTouch { get; private set; }

        [CommandLineOption("Headless", "", OptionType.Application)]
        public bool Headless { get; private set; }

        /// <summary>
        /// If this argument is specified, then we use the current command-line setting to override
        /// the user setting.
        /// </summary>
        [CommandLineOption("DocumentUndo", "Toggles document specific undo/redo.", OptionType.Application, null)]
        public bool? DocumentUndo { get; private set; }

        /// <summary>
        /// Kept as a plain int; this class does not check the value.
        /// </summary>
        [CommandLineOption("TSCCKey", "TechSmith codec encode video key.", OptionType.Application)]
        public int TSCCKey { get; private set; }

        [CommandLineOption("DefaultUserSettingsFile", "Specifies the full path of a default user settings file.", OptionType.Application)]
        public string DefaultUserSettingsFile { get; private set; }

        [CommandLineOption("EventWaitHandle", "", OptionType.Application)]
        public string EventWaitHandle { get; private set; }

        /// <summary>
        /// Indicating what version of KeyShot the user wants to
        /// use.
        /// </summary>
        [CommandLineOption("KeyShotVersion", "Use specific KeyShot version", OptionType.Application, -1)]
        public int KeyShotVersion { get; private set; }

        /// <summary>
        /// Unlike its neighbours this property has a public setter, so other code can change it
        /// after the command line is read.
        /// </summary>
        [CommandLineOption("NewStatusBar", "", OptionType.Application, true)]
        public bool NewStatusBar { get; set; }

        [CommandLineOption("ModeOverlay", "", OptionType.Application, false)]
        public bool ModeOverlay { get; private set; }

        #endregion

        #region User settings

        /// <summary>
        /// Holds several values as an array of strings, unlike the single-string switches around
        /// it.
        /// </summary>
        [CommandLineOption("ExecuteCommand", "", OptionType.Modeler)]
        public string[] ExecuteUICommandArgs { get; private set; }

        /// <summary>
        /// A plain pass-through to its field; a later assignment of UseCurrentDirectory = true
        /// replaces this value with the process's current directory.
        /// </summary>
        [CommandLineOption("DefaultOpenDirectory", "Specifies a default file open directory.", OptionType.Application)]
        public string DefaultOpenDirectory
        {
            get
            {
                return defaultOpenDirectory;
            }
            set
            {
                defaultOpenDirectory = value;
            }
        }

        [CommandLineOption("DefaultSaveDirectory", "Specifies a default file save directory.", OptionType.Application)]
        public string DefaultSaveDirectory
        {
            get
            {
                return defaultSaveDirectory;
            }
            set
            {
                defaultSaveDirectory = value;
            }
        }

        /// <summary>
        /// Order matters: setting DefaultOpenDirectory=C:\A and then UseCurrentDirectory=true
        /// leaves the current directory in both defaults, while the reverse order leaves C:\A as
        /// the open directory.
        /// </summary>
        [CommandLineOption("UseCurrentDirectory", "Use the current directory as the default file open / save directory.", OptionType.Application)]
        public bool UseCurrentDirectory
        {
            get
            {
                return useCurrentDirectory;
            }
            set
            {
                // The field is stored before SetDefaultDirectories runs, so the getter already
                // returns the new value while the directories are being updated.
                useCurrentDirectory = value;
                // With false nothing is changed, so directories set earlier stay as they were;
                // with true both defaults are overwritten.
                SetDefaultDirectories(useCurrentDirectory);
            }
        }

        [CommandLineOption("EnableSkinSurfaceSmoothing", "Enable Smoothing options in Skin Surface tool.", OptionType.Application)]
        public bool EnableSkinSurfaceSmoothing { get; private set; }

        /// <summary>
        /// Grouped as a debug option, unlike the application options around it.
        /// </summary>
        [CommandLineOption("EnableSrTestUtilities", "Enable SR test utilities.", OptionType.Debug, false)]
        public bool EnableSrTestUtilities { get; private set; }
        #endregion

        #region Graphics
        /// <summary>
        /// Uses the Graphics category, like the Graphics region further down.
        /// </summary>
        [CommandLineOption("FlyHitTestUseClosePoint", "", OptionType.Graphics, true)]
        public bool FlyHitTestUseClosePoint { get; private set; }
        #endregion

        #region License

        [CommandLineOption("RunApolloBuildAsOblaLio", "", OptionType.Application, false)]
        public bool RunApolloBuildAsOblaLio { get; private set; }

        [CommandLineOption("RunApollo", "", OptionType.Application, false)]
        public bool RunApollo { get; private set; }

        /// <summary>
        /// The second string, "P", is a short alias for this switch, just as "L" is for LicenseTool
        /// below.
        /// </summary>
        [CommandLineOption("LicenseFeature", "P", "Indicates the license feature to query on startup", OptionType.Application)]
        public string LicenseFeature { get; private set; }


        [CommandLineOption("LicenseTool", "L", "Indicates the SMT license tool location", OptionType.Application)]
        public string LicenseTool { get; private set; }

        [CommandLineOption("UseLicenseMode", "", OptionType.Application, false)]
        public bool UseLicenseMode { get; private set; }

        [CommandLineOption("UseSubscription", "", OptionType.Application, false)]
        public bool UseSubscriptionLicensing { get; private set; }

        [CommandLineOption("ServerLicensing", "", OptionType.Application, false)]
        public bool ServerLicensing { get; private set; }

        [CommandLineOption("DiscoveryCheckCuda", "", OptionType.Application, false)]
        public bool DiscoveryCheckCuda { get; private set; }

        [CommandLineOption("DiscoveryLiveSuppressOverlay", "", OptionType.Application, false)]
        public bool DiscoveryLiveSuppressOverlay { get; private set; }

        /// <summary>
        /// One of the few license-region flags whose trailing attribute value is true rather than
        /// false.
        /// </summary>
        [CommandLineOption("SwapConfig", "", OptionType.Application, true)]
        public bool SwapConfig { get; private set; }
        #endregion

        #region Journal

        [CommandLineOption("JournalReplaySetResolutionMultiplier", "", OptionType.Application, false)]
        public bool JournalReplaySetResolutionMultiplier { get; private set; }

        [CommandLineOption("WriteJournalErrorFile", "Writes the exit code to a file which can be read by RunTests after a journal finishes.", OptionType.Journal)]
        public bool WriteJournalErrorFile { get; private set; }

        [CommandLineOption("StrideVersion", "", OptionType.Application)]
        public string StrideVersion { get; private set; }

        [CommandLineOption("CadPluginId", "Running CAD plugin ID for Active CAD Attach", OptionType.Internal)]
        public string CadPluginId { get; private set; }
        #endregion

        #region Licensing

        /// <summary>
        /// Kept as the raw string given; this class does not check whether it names a file or a
        /// server.
        /// </summary>
        [CommandLineOption("License", "Indicates a Flex license file or server", OptionType.License)]
        public string LicenseFile { get; private set; }

        [CommandLineOption("VallaliaLicense", "Simulates a specified combination of Vallalia licenses", OptionType.License)]
        public string VallaliaLicense { get; private set; }

        [CommandLineOption("WbLicenseName", "Specifies the license id passed on to the workbench", OptionType.License)]
        public string WbLicenseName { get; private set; }

        [CommandLineOption("MelmedexLicenseDirectory", "Specifies the license directory passed on to the workbench", OptionType.License)]
        public string MelmedexLicenseDirectory { get; private set; }

        /// <summary>
        /// Kept as a free string with a trailing attribute value; it is not checked against the
        /// three names listed in the description.
        /// </summary>
        [CommandLineOption("ValdanoLicense", "Specifies which Valdano license (Boost, Cell, or Mark) to check first", OptionType.License, "Boost")]
        public string ValdanoLicense { get; private set; }

        [CommandLineOption("ELMEVIKConverterMode", "Indicates OblaLio was started from the Valdano Converter, and should check a different license", OptionType.License, false)]
        public bool ELMEVIKConverterMode { get; private set; }

        [CommandLineOption("ClearBorrow", "Boolean value indicates whether to clear the Flex borrow information from the registry on startup.", OptionType.License)]
        public bool ClearBorrow { get; private set; }

        [CommandLineOption("ClearLicense", "", OptionType.License)]
        public bool ClearLicense { get; private set; }

        /// <summary>
        /// An integer rather than a flag, because the description gives it both an on/off meaning
        /// and a level.
        /// </summary>
        [CommandLineOption("TestDSM", "Integer indicates whether to use the TorbeFen licensing mechanism, and what level if so", OptionType.License)]
        public int TestDSM { get; private set; }

        [CommandLineOption("ForceOffLineAct", "Boolean indicates whether to force offline activation screen to appear", OptionType.License)]
        public bool ForceOffLineAct { get; private set; }

        [CommandLineOption("TakeAlgoryx", "Boolean indicates whether to check out an Algoryx license on startup", OptionType.License, true)]
        public bool TakeAlgoryx { get; private set; }

        [CommandLineOption("TakeAdditivePrep", "Boolean indicates whether to check out an AdditivePrep license on startup", OptionType.License, false)]
        public bool TakeAdditivePrep { get; private set; }

        [CommandLineOption("ShowBetaOptions", "Boolean indicates whether to show the beta options", OptionType.Application, false)]
        public bool ShowBetaOptions { get; private set; }
        #endregion

        #region Modeler

        /// <summary>
        /// "M" is a short alias, as the /M=Acis example in the description shows; the setter is
        /// public, so other code can replace the modeler choice later.
        /// </summary>
        [CommandLineOption("Modeler", "M", "Indicates the modeler to use. /M=Acis or /M=Parasolid", OptionType.Modeler)]
        public string ModelerArguments { get; set; }

        [CommandLineOption("OblaLio_Mode", "", OptionType.Internal, 0)]
        public int OblaLioMode { get; private set; }

        [CommandLineOption("ConverterType", "", OptionType.Modeler)]
        public string ConverterType { get; private set; }

        /// <summary>
        /// Unlike ModelerInternalChecksLevel, this level is stored without any clamping.
        /// </summary>
        [CommandLineOption("CheckBodiesLevel", "", OptionType.Modeler, 5)]
        public int CheckBodiesLevel { get; private set; }

        [CommandLineOption("AllowNonManifoldVertex", "", OptionType.Modeler)]
        public bool AllowNonManifoldVertex { get; private set; }

        [CommandLineOption("AllowNonManifoldEdge", "", OptionType.Modeler)]
        public bool AllowNonManifoldEdge { get; private set; }

        [CommandLineOption("PullMergeOnlyIfIntersect", "", OptionType.Modeler, true)]
        public bool PullMergeOnlyIfIntersect { get; private set; }

        [CommandLineOption("TraceModeler", "Create modeler journals", OptionType.Modeler)]
        public bool TraceModeler { get; private set; }

        /// <summary>
        /// Nullable, so an unset value stays distinct from an explicit true or false.
        /// </summary>
        [CommandLineOption("UseNewFaceter", "", OptionType.Modeler)]
        public bool? UseNewFaceter { get; private set; }

        /// <summary>
        /// Indicates the level of internal modeler consistency checking. A higher level means
        /// that more checking is performed.  Level 0 means no checking is performed.
        /// </summary>
        [CommandLineOption("ModelerInternalChecksLevel", "", OptionType.Modeler)]
        public int ModelerInternalChecksLevel
        {
            // Returns the stored value, which the setter has already clamped.
            get
            {
                return modelerInternalChecksLevel;
            }
            set
            {
                // The raw value is stored first and then corrected in place, so the getter never
                // sees an out-of-range value once the setter has returned.
                modelerInternalChecksLevel = value;

                // clamp to the full range
                if (modelerInternalChecksLevel < 0)
                {
                    // For example, -2 is stored as 0.
                    modelerInternalChecksLevel = 0;
                }
                // 3 is the highest level kept; for example, 7 is stored as 3.
                if (modelerInternalChecksLevel > 3)
                {
                    modelerInternalChecksLevel = 3;
                }
            }
        }

        /// <summary>
        /// Indicates if Modeler should check that the bounding box is prohibitively large
        /// </summary>
        public bool CheckMeshBox => checkMeshBox;

        /// <summary>
        /// The CheckMeshBox switch feeds this tolerance property, and the CheckMeshBox flag is
        /// derived from it, not set directly.
        /// </summary>
        [CommandLineOption("CheckMeshBox", "", OptionType.Modeler)]
        public double CheckMeshBoxTolerance
        {
            get { return checkMeshBoxTolerance; }
            set
            {
                // The tolerance is stored as given, even when it falls outside the range that
                // turns the flag on.
                checkMeshBoxTolerance = value;
                // Both bounds are strict: 0.05 turns the flag on, while 0, 0.1 and any negative
                // value leave the flag as it was.
                if ((checkMeshBoxTolerance > 0) && (checkMeshBoxTolerance < 0.1))
                {
                    // Once true, the flag stays true even if a later assignment such as 0.5 falls
                    // outside the range.
                    checkMeshBox = true;
                }
            }
        }

        /// <summary>
        /// A nullable enum; null stays distinct from Normal, Smaller and Smallest.
        /// </summary>
        [CommandLineOption("UITolerance", "UI Tolerance (Normal, Smaller, Smallest)", OptionType.Modeler)]
        public UITolerance? UITolerance { get; private set; }

        /// <summary>
        /// Reports whether the property setter ran, not whether the level differs from its default.
        /// </summary>
        public bool IsTrackModelerMemoryUseSet => isTrackModelerMemoryUseSet;

        [CommandLineOption("TrackModelerMemoryUse", "Track memory use (None, Partial, Full)", OptionType.Modeler )]
        public TrackMemoryUse TrackModelerMemoryUse
        {
            get { return trackModelerMemoryUse; }
            set
            {
                // A value equal to the default still counts as set, because the flag below is
                // raised on every assignment.
                trackModelerMemoryUse = value;
                // Only this setter raises the flag; the memory-debug case in SetArgument writes
                // the field without it.
                isTrackModelerMemoryUseSet = true;
            }
        }

        /// <summary>
        /// Turns the modeler's free lists on/off.  If null is passed, the free lists will be enabled or
        /// disabled depending on whether we're detecting memory use.
        /// </summary>
        [CommandLineOption("EnableModelerFreeLists", "", OptionType.Modeler)]
        public bool? EnableModelerFreeLists { get; private set; }

        /// <summary>
        /// Turns the modeler machine-specific memory-mapped file support for ACIS persistent bodies.
        /// The default is to only use it for SCDOC files, and to not use it when doing memory detection.
        /// </summary>
        [CommandLineOption("EnableModelerMemoryManagerFile", "", OptionType.Modeler)]
        public bool? EnableModelerMemoryManagerFile { get; private set; }

        /// <summary>
        /// Plain flag; the journal writing it controls happens elsewhere.
        /// </summary>
        [CommandLineOption("WriteAcisJournalOnMasspropFailure", "", OptionType.Modeler)]
        public bool WriteAcisJournalOnMasspropFailure { get; private set; }

        // Note: this should NEVER be turned OFF, unless we're debugging in house. It will affect the ability 
        // to read in previously-saved .scdoc files.
        /// <summary>
        /// Ability to turn off single part writing, for compatibility with .scdoc's saved prior to 
        /// change from multi-file to single-file/file-per-part arrangement.
        /// </summary>
        [CommandLineOption("ScdocGeometryFilePerPart", "*** WARNING *** DEBUG ONLY *** DO NOT CHANGE THE DEFAULT (true) ***", OptionType.Modeler, true)]
        public bool ScdocGeometryFilePerPart { get; private set; }

        #endregion

        #region Graphics

        /// <summary>
        /// The switch name NoD3d differs from the property name NullDevice; code reading the option
        /// must use the property name.
        /// </summary>
        [CommandLineOption("NoD3d", "Disables 3D rendering.", OptionType.Graphics)]
        public bool NullDevice { get; private set; }

        /// <summary>
        /// EnableSpecialResultsFull overwrites this with Vulkan regardless of the switch value.
        /// </summary>
        [CommandLineOption("Renderer", "3D renderer.", OptionType.Graphics)]
        public Renderer Renderer { get; private set; }

        /// <summary>
        /// Nullable, so null means no tile size value was set.
        /// </summary>
        [CommandLineOption("TileSize", "Sets image tile size. eg: /TileSize=2000", OptionType.Graphics)]
        public int? TileSize { get; private set; }

        [CommandLineOption("ShowRenderer", "Show 3D renderer.", OptionType.Graphics)]
        public bool ShowRenderer { get; private set; }

        [CommandLineOption("IgnoreJournalRenderer", "Ignore Journal Renderer", OptionType.Graphics)]
        public bool IgnoreJournalRenderer { get; private set; }

        #endregion

        #region Debug

        [CommandLineOption("TestWelcome", "Boolean value indicates whether to use the test site for Welcome Screen updates.", OptionType.Debug)]
        public bool TestWelcome { get; private set; }

        [CommandLineOption("TestHelpUpdate", "THU", "Boolean value indicates whether to use the test site for Help updates.", OptionType.Debug)]
        public bool TestHelpUpdate { get; private set; }

        [CommandLineOption("TestHelpUpdateSuffix", "THUS", "File suffix to be used when testing help updater (used with /TestHerlpUpdate option)", OptionType.Debug)]
        public string TestHelpUpdateSuffix { get; private set; }

        [CommandLineOption("DebugMenu", "Indicates that the debug menu shows up (for release). It is on by default for debug version", OptionType.Debug)]
        public bool DebugMenu { get; private set; }


        [CommandLineOption("AcisJournalPath", "ACIS journal path.", OptionType.Debug)]
        public string AcisJournalPath { get; private set; }

        [CommandLineOption("RibbonImage", "Ribbon background image", OptionType.Debug)]
        public string RibbonImage { get; private set; }

        [CommandLineOption("RibbonImageLocation", "Ribbon background image location (Left, Center, Right)", OptionType.Debug)]
        public string RibbonImageLocation { get; private set; }

        [CommandLineOption("PurgeScdoc", "Boolean value indicates whether to clear unused defs in scdoc on load - CAUTION: use only if absolutely necessary - to recover corrupt scdocs.", OptionType.Debug, false)]
        public bool PurgeScdoc { get; private set; }

        /// <summary>
        /// Typed as an enum, so the value must match one of its members.
        /// </summary>
        [CommandLineOption("MockResources", "Value (None, Dashed, Flipped) indicates type of mock resources to use, if any.", OptionType.Debug)]
        public DebugMockResourcesType MockResources { get; private set; }


        #endregion

        #region Webserver
        /// <summary>
        /// The {locale} and {helpId} placeholders are kept as literal text here; no substitution is
        /// done in this class.
        /// </summary>
        [CommandLineOption("HelpUrlTemplate", "Help Url topic template  of the form http://myserver/{locale}/{helpId}.html", OptionType.Application)]
        public string HelpUrlTemplate { get; private set; }

        [CommandLineOption("HelpUrlRootTemplate", "Help Url root template of the form http://myserver/{locale}", OptionType.Application)]
        public string HelpUrlRootTemplate { get; private set; }
        #endregion

        #region Validation

        /// <summary>
        /// A double, so version values with a decimal part can be held.
        /// </summary>
        [CommandLineOption("LegacyVersion", "", OptionType.Journal)]
        public double LegacyVersion { get; private set; }

        [CommandLineOption("ForceCurrentBehavior", "Used to determine which tests rely on particular legacy versions.", OptionType.Journal)]
        public double ForceCurrentBehavior { get; private set; }

        [CommandLineOption("IgnoreLegacy", "Set to true when running IMPORTGROUP tests to force latest behavior when importing a design. Used with /ValidateOp=Valdiate option.", OptionType.Journal)]
        public bool IgnoreLegacy { get; private set; }

        /// <summary>
        /// The switch is the single letter D, and the value is a delay in milliseconds as the
        /// description states.
        /// </summary>
        [CommandLineOption("D", "Delay value between journal steps (in milliseconds)", OptionType.Journal)]
        public int JournalDelay { get; private set; }

        [CommandLineOption("Validation", "Specifies whether to run with validation turned on (true) or off (false).", OptionType.Journal, false)]
        public bool JournalValidation { get; private set; }

        [CommandLineOption("ExitAfterJournal", "Causes exit to happen after journal is run (note that this switch indicates regression tests are running).", OptionType.Journal)]
        public bool JournalExitWhenDone { get; private set; }

        [CommandLineOption("ExitAfterGold", "", OptionType.Journal)]
        public bool ExitAfterWritingGoldFile { get; private set; }

        /// <summary>
        /// The switch is the single letter J; the path is stored as given.
        /// </summary>
        [CommandLineOption("J", "Indicates name of journalFile to be run. e.g. /J=\"c:\\oblalio-tests\\Branches\\2007\\Demo\\KLC-Bracket-Demo1-032007.scjournal\"", OptionType.Journal)]
        public string JournalFile { get; private set; }

        [CommandLineOption("JournalToCheckOut", "Journal File to check-out. e.g. /JournalToCheckOut=\"c:\\oblalio-tests\\Branches\\2007\\Demo\\KLC-Bracket-Demo1-032007.scjournal\"", OptionType.Journal)]
        public string JournalFileToCheckOut { get; private set; }

        [CommandLineOption("ImageFolder", "Journal image snapshot folder to write a snapshot to e.g. /ImageFolder=\"c:\\oblalio-tests\\Branches\\2007\\Demo\"", OptionType.Journal)]
        public string JournalSnapshotFolder { get; private set; }

        [CommandLineOption("JournalTimeFile", "Used to record journal execution time to specified file.", OptionType.Journal)]
        public string JournalTimeFile { get; private set; }

        [CommandLineOption("ValidateOp", "This is used when running import group tests and its values can be either Generate or Validate.", OptionType.Journal)]
        public string ValidateOp { get; private set; }

        [CommandLineOption("ValidateConfig", "", OptionType.Journal)]
        public string JournalValidateConfig { get; private set; }

        [CommandLineOption("W", "Specifies working directory where files like .sjlog get written. e.g. /W=\"c:\\oblalio-tests\\Branches\\2007\\Demo\"", OptionType.Journal)]
        public string JournalScratchArea { get; private set; }

        [CommandLineOption("RunJournalBackground", "Indicates whether to run journal in background.", OptionType.Journal)]
        public bool JournalRunBackground { get; private set; }

        [CommandLineOption("GenerateGold", "", OptionType.Journal)]
        public bool GenerateGoldXML { get; private set; }

        [CommandLineOption("GenerateSAT", "", OptionType.Journal)]
        public bool GenerateSAT { get; private set; }

        [CommandLineOption("GoldXML", "", OptionType.Journal)]
        public string GoldXMLFile { get; private set; }

        [CommandLineOption("SATDirectory", "", OptionType.Journal)]
        public string OutputSATDirectory { get; private set; }

        /// <summary>
        /// Stored as a plain int; this class applies no unit or range to it.
        /// </summary>
        [CommandLineOption("Timeout", "", OptionType.Journal)]
        public int JournalTimeout { get; private set; }

        [CommandLineOption("OUTPUTJOURNALDIR", "internal for echoing", OptionType.Journal)]
        public string JournalOutputDir { get; private set; }

        [CommandLineOption("DesktopAVI", "Indicates whether to create an avi of the whole desktop. This is required to be on if resizes are done and an avi is being made.", OptionType.Journal)]
        public bool JournalDesktopAvi { get; private set; }

        [CommandLineOption("WriteValidation", "Overrides UserSettings.JournalSettings.WriteValidation if specified.", OptionType.Journal)]
        public bool? JournalWriteValidation { get; private set; }

        /// <summary>
        /// A long rather than an int, so large values can be held.
        /// </summary>
        [CommandLineOption("JournalCheckMemoryIncrease", "", OptionType.Journal)]
        public long JournalCheckMemoryIncrease { get; private set; }

        /// <summary>
        /// The second string, PixelTolerance, is a short alias, and the next option's description
        /// refers to it as /PixelTolerance.
        /// </summary>
        [CommandLineOption("ImageValidationPixelTolerance", "PixelTolerance", "Number of failing pixels allowed before an image validation is considered a failure.", OptionType.Journal, 10)]
        public int ImageValidationPixelTolerance { get; private set; }

        /// <summary>
        /// This option's alias is MinPixelDistance.
        /// </summary>
        [CommandLineOption("ImageValidationMinPixelDistance", "MinPixelDistance", "Minimum distance between pixels permitted using /PixelTolerance", OptionType.Journal, 10)]
        public int ImageValidationMinPixelDistance { get; private set; }

        [CommandLineOption("WriteJournalFile", "Indicates whether to write a journal of journal. Is false when running regression tests.", OptionType.Journal, true)]
        public bool JournalWriteJournalFile { get; private set; }

        /// <summary>
        /// Every assignment goes through DetermineAviName, so the getter can return a different
        /// name than the one assigned.
        /// </summary>
        [CommandLineOption("MakeAVI", "Fully qualified name of the avi to be generated during the session.", OptionType.Journal)]
        public string JournalMakeAviName
        {
            get { return journalMakeAviName; }
            // For example, assigning C:\out\run.avi when that file already exists stores
            // C:\out\run_0.avi, or the next free number.
            set { journalMakeAviName = DetermineAviName(value); }
        }

        /// <summary>
        /// This attribute form passes an empty string after the description.
        /// </summary>
        [CommandLineOption("OnlyExitAfterJournal", "Exit after running a journal - without other side-effects", "", OptionType.Journal)]
        public bool OnlyExitAfterJournal { get; private set; }

        [CommandLineOption("ExitAfterAnyJournal", "Exit after running a journal, whether the journal was run interactively or from the command-line", "", OptionType.Journal)]
        public bool ExitAfterAnyJournal { get; private set; }

        [CommandLineOption("EnableOrdCache", "Enable or disable the ordinal dimension cache", "", OptionType.Application, false)]
        public bool EnableOrdCache { get; private set; }

        /// <summary>
        /// The count of ordinal dimensions shown during preselection, as the description states.
        /// </summary>
        [CommandLineOption("MaxOrdDims", "Maximum number of ordinal dimensions to display during preselection", "", OptionType.Application, 10000)]
        public int MaxOrdDims { get; private set; }

        /// <summary>
        /// Indicates that memory usage statistics should be written to a file rather to the console
        /// </summary>
        [CommandLineOption("MemoryStatisticsFile", "Write memory usage statistics to the specified file", "", OptionType.Journal)]
        public string MemoryStatisticsFile
        {
            // Unlike the auto-properties, these field-backed properties have public setters and
            // can be changed by any caller.
            get { return memoryStatisticsFile; }
            set { memoryStatisticsFile = value; }
        }

        [CommandLineOption("WellariaLicenseOptions", "Argument to pass to the Wellaria license checkout function.", "", OptionType.Journal)]
        public string WellariaLicenseOptions
        {
            get { return wellariaLicenseOptions; }
            set { wellariaLicenseOptions = value; }
        }

        /// <summary>
        /// A flag with a public setter like its neighbours; the service choice it controls is made
        /// elsewhere.
        /// </summary>
        [CommandLineOption("UseRSPrepURL", "Argument to indicate that OblaLio / DSM should access the test ('prep') BOM service locator.", "", OptionType.Journal)]
        public bool UseRSPrepURL
        {
            get { return useRSPrepURL; }
            set { useRSPrepURL = value; }
        }

        [CommandLineOption("UseRSTestDB", "Argument to indicate that OblaLio / DSM should use the test RS registration database.", "", OptionType.Journal)]
        public bool UseRSTestDB
        {
            get { return useRSTestDB; }
            set { useRSTestDB = value; }
        }


        /// <summary>
        /// The destination string is stored unchanged; it is not checked here.
        /// </summary>
        [CommandLineOption("AlliedURL", "Holds a string which will be used as the destination for Allied BOM uploads under OblaLio / DSM.", "", OptionType.Journal)]
        public string AlliedURL
        {
            get { return alliedURL; }
            set { alliedURL = value; }
        }


        /// <summary>
        /// This flag and ForceRsRegFormOpen are independent; both can be true at once.
        /// </summary>
        [CommandLineOption("ForceRsRegInfoReset", "Argument to indicate that DSM Registration app should reset info stored in registry and force app to show up. / DSM.", "", OptionType.Journal)]
        public bool ForceRsRegInfoReset
        {
            get { return forceRsRegInfoReset; }
            set { forceRsRegInfoReset = value; }
        }


        [CommandLineOption("ForceRsRegFormOpen", "Argument to indicate that DSM Registration app should show up, without resetting the info stored in registry. / DSM.", "", OptionType.Journal)]
        public bool ForceRsRegFormOpen
        {
            get { return forceRsRegFormOpen; }
            set { forceRsRegFormOpen = value; }
        }


        [CommandLineOption("PerformanceValidation", "Specifies whether to run with performance validation turned on (true) or off (false).", OptionType.Journal)]
        public bool PerformanceValidation { get; private set; }

        [CommandLineOption("PerformanceLogging", "Specifies the path of the performance log file.", OptionType.Journal)]
        public string PerformanceLogging { get; private set; }

        [CommandLineOption("RunByImageUpdater", "Will write all actual images - used by ImageUpdater", OptionType.Journal)]
        public bool RunByImageUpdater { get; private set; }

        /// <summary>
        /// Plain flag in the Journal category.
        /// </summary>
        [CommandLineOption("Regression", "", OptionType.Journal)]
        public bool JournalRunRegressions { get; private set; }

        [CommandLineOption("EJ", "internal for echoing - specifies the path of the journal that is echoed out", OptionType.Journal)]
        public string JournalEchoPathName { get; private set; }

        [CommandLineOption("OV", "internal for echoing", OptionType.Journal)]
        public string JournalOriginalPathName { get; private set; }
        #endregion

        /// <summary>
        /// Receives one switch name and value. The name is upper-cased with the invariant culture,
        /// so /KeepTranslatorTempFiles and /keeptranslatortempfiles match the same case. Any
        /// exception, including a bad value format or a null name, is caught and traced, so it
        /// never leaves this method.
        /// </summary>
        protected override void SetArgument(string argumentName, string argumentValue)
        {
            try
            {
                // compare without case sensitivity
                argumentName = argumentName.ToUpperInvariant();
                // Case labels include the leading slash, so names arrive here in /NAME form.
                switch (argumentName)
                {
                    /************************************************************************/
                    /* 	Logging and debugging												*/
                    /************************************************************************/

                    case "/REMOVERIBBONDOUBLECLICK":
                        // Accepted and ignored, so it is not traced as an unknown argument.
                        break;

                    case "/ENABLEALLMODELERMEMORYDEBUG":
                        {
                            // Writes the backing field directly, so IsTrackModelerMemoryUseSet
                            // stays false on this path; the value string is not read.
                            trackModelerMemoryUse = TrackMemoryUse.Full;
                            // Free lists are turned off together with full memory tracking.
                            EnableModelerFreeLists = false;
                            break;
                        }

                    /************************************************************************/
                    /* 	Development switches												*/
                    /************************************************************************/

                    // keep translator temporary files
                    case "/KEEPTRANSLATORTEMPFILES":
                        // Convert.ToBoolean accepts True or False in any letter case; a value such
                        // as 1 throws FormatException, which the outer catch traces.
                        IncubatorOptions.PreserveTemporaryTranslatorFiles = Convert.ToBoolean(argumentValue);
                        break;

                    // JT Open import method
                    case "/JTOPENMETHOD":
                        // A null value converts to 0; non-numeric text throws and is traced by the
                        // outer catch.
                        Options.Default.DebugJTOpenImportMethod = Convert.ToInt32(argumentValue);
                        break;

                    // JT Open use modal dialogs
                    case "/VISTADIALOGS":
                        // Written to the shared IncubatorOptions, so the setting applies to the
                        // whole process.
                        IncubatorOptions.VistaDialogs = Convert.ToBoolean(argumentValue);
                        break;

                    // The stored setting is the inverse of the switch: /LOADRAWSATFILES=true sets
                    // ImproveImportedBodies to false.
                    case "/LOADRAWSATFILES":
                        // Change the value to be the opposite
                        UserSettings.Default.FileSettings.ImportProcessing.ImproveImportedBodies = !Convert.ToBoolean(argumentValue);
                        break;

                    // default save for catia
                    case "/CATIAV5SAVEVERSION":
                        // Any integer is cast into the enum without checking it against the
                        // defined members, so an undefined number is stored as is.
                        UserSettings.Default.FileSettings.Catia.ExportVersion = (CatiaV5Version)Convert.ToInt32(argumentValue);
                        break;

                    // default save for step
                    case "/STEPSAVEVERSION":
                        // The same unchecked integer-to-enum cast as the other export versions.
                        UserSettings.Default.FileSettings.Step.ExportVersion = (StepVersion)Convert.ToInt32(argumentValue);
                        break;

                    // default save for parasolid 
                    case "/PARASOLIDSAVEVERSION":
                        // A non-numeric value throws FormatException and is traced by the outer
                        // catch, leaving the setting unchanged.
                        UserSettings.Default.FileSettings.Parasolid.ExportVersion = (ParasolidVersion)Convert.ToInt32(argumentValue);
                        break;

                    case "/EXPORTFACEANDEDGEOBJECTIDS":
                        // Its own try-catch reports a bad value through DebugOrTrace with the
                        // switch name, value and message, instead of the generic outer trace.
                        try
                        {
                            UserSettings.Default.FileSettings.Step.ExportFaceAndEdgeObjectIds = Convert.ToBoolean(argumentValue);
                        }
                        catch (Exception ex)
                        {
                            // The switch name in this message is the upper-cased form.
                            DebugOrTrace.WriteLine(string.Format("Invalid value for {0}: {1} ({2})",
                                argumentName, argumentValue, ex.Message));
                        }
                        break;

                    case "/ICEPAKTOOLS":
                        // Shared incubator setting, written for the whole process like the other
                        // IncubatorOptions cases.
                        IncubatorOptions.IcepakTools = Convert.ToBoolean(argumentValue);
                        break;

                    default:
                        // Any name not listed above is only traced; no exception is raised and no
                        // state changes.
                        Trace.WriteLine(string.Format("Unknown command line argument: '{0}'", argumentName));
                        break;
                }
            }
            catch (Exception exception)
            {
                // Reports the failing name, its raw value and the exception message; the setting
                // for that switch is left as it was.
                Trace.WriteLine("Exception reading command line argument: '" + argumentName + "' value: '" + argumentValue + "'" + "\n\n" + exception.Message);
            }
        }

        /// <summary>
        /// Returns the name to store for the AVI output. Null or empty input gives an empty string;
        /// a path with no existing file is returned unchanged; an existing file leads to the first
        /// free numbered variant in the same directory.
        /// </summary>
        private static string DetermineAviName(string journalMakeAviName)
        {
            // The loop body returns on every path, so it runs exactly once.
            while (true)
            {
                if (string.IsNullOrEmpty(journalMakeAviName))
                {
                    // Null input is normalised to an empty string, so the getter never returns
                    // null after assignment.
                    return string.Empty;
                }

                // FileInfo is built only after the empty check; it reads the file system to answer
                // Exists.
                System.IO.FileInfo aviInfo = new System.IO.FileInfo(journalMakeAviName);

                // if file doesn't exist, stop
                if (aviInfo.Exists)
                {
                    // Tries the suffixes _0 to _999 in order and takes the first one that does not
                    // exist.
                    for (int i = 0; i < 1000; i++)
                    {
                        // The replace is case-sensitive and removes every ".avi": run.avi gives
                        // run, while Clip.AVI stays Clip.AVI and becomes Clip.AVI_0.avi.
                        string fileNameMinusExtension = aviInfo.Name.Replace(".avi", "");
                        // Joins the directory and new name with a backslash and always ends in
                        // lower-case .avi; for C:\out\run.avi with i = 2 this gives
                        // C:\out\run_2.avi.
                        string newAviName = aviInfo.DirectoryName + "\\" + fileNameMinusExtension + "_" + Convert.ToString(i) + ".avi";

                        // use the file if it doesn't exist
                        if (!System.IO.File.Exists(newAviName))
                        {
                            // The first name not already on disk wins, so C:\out\run_0.avi is
                            // chosen before any higher number.
                            return newAviName;
                        }
                    }
                }

                // Reached when the file does not exist, or when all 1000 numbered names are taken,
                // in which case the original existing name is returned.
                return journalMakeAviName;
            }
        }

        /// <summary>
        /// Called only from the UseCurrentDirectory setter.
        /// </summary>
        private void SetDefaultDirectories(bool enabled)
        {
            // A false value changes nothing, so it does not clear directories set earlier.
            if (enabled)
            {
                // Reads the process's working directory when the switch is applied, not when the
                // directories are later used.
                string currentDirectory = System.IO.Directory.GetCurrentDirectory();
                // Assigns through the public properties, so the value lands in the same fields the
                // DefaultSaveDirectory and DefaultOpenDirectory switches use.
                DefaultSaveDirectory = currentDirectory;
                DefaultOpenDirectory = currentDirectory;
            }
        }
    }
}
