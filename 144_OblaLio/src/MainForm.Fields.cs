using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using OblaLio.Components;
using OblaLio.Journal;
using OblaLio.UserInterface;
using OblaLio.Views;
using RalvoLio.ViewModels;

namespace OblaLio
{
    /// <summary>
    /// The state the pieces of the main window keep: the single instance, the panels and tools it
    /// creates on demand, and the flags, caches and names it reads.
    /// </summary>
    public partial class MainForm
    {
        // Names of the dock bars the panels are docked in.
        private const string UpperRightBarName = "UpperRightBar";
        private const string RightScriptBarName = "RightScriptBar";
        private const string RightConsoleBarName = "RightConsoleBar";
        private const string RightReplayBarName = "RightReplayBar";
        private const string RightReplayOutputBarName = "RightReplayOutputBar";
        private const string RightMeshDisplayBarName = "RightMeshDisplayBar";

        // The registry key under which Windows caches the names of the programs it has run.
        private const string MUICacheKey = @"Software\Classes\Local Settings\Software\Microsoft\Windows\Shell\MuiCache";

        // The key of the ribbon button colors that the special-results color table overrides.
        private const string buttonItemColorTableKey = "Orange";

        // How long, in milliseconds, a mouse gesture's name stays in the status bar.
        private const int MouseGestureStatusDisplayTime = 2000;

        // The delay, in milliseconds, before the ribbon popup opens; also the width of the
        // panels and popups sized from it.
        private const int ribbonPopupDelay = 300;

        private const int lineStyleComboWidth = 100;
        private const int lineWeightComboWidth = 100;

        // The tags that mark the RS stock number and the manufacturer part number in an IDF
        // part number.
        private const string idfRspnTag = "/RSPN:";
        private const string idfMpnTag = "/MPN:";

        // The parts data service that the bill of materials is looked up in.
        private const string pdlApiBaseUrl = "https://pdl.vendor.example/";
        private const string pdlApiVer = "v1/";

        private static MainForm instance;
        private static IMainFormManager mainFormManager;
        private static bool isClosing;
        private static CoreCommandContainer commandContainer;

        private static ApplicationOptionsForm aof;
        private static bool optionsFormCreated;
        private System.Windows.Forms.Timer optionsTimer;

        private static Bitmap directxImage;
        private static Bitmap directx11Image;
        private static Bitmap openGlImage;
        private static Bitmap warpImage;
        private static Bitmap noRendererImage;
        private string rendererText;

        private static string locale;
        private static string countryCode;
        private static string languageCode;
        private static string dsmLocale;
        private static List<LocaleMapping> LocaleMap;

        private static Dictionary<string, PartInfo> BomTable;
        private static Dictionary<string, string> pdlManufacturers;
        private static string[] AlliedPartNumberStrings;
        private static string[] RSPartNumberStrings;
        private static string[] ManufacturerPartNumberStrings;
        private static string[] ManufacturerStrings;
        private static string RSUrl;

        private static System.Diagnostics.Process helpViewerServer;
        private static System.Net.Sockets.TcpClient helpServerClient;
        private static string previousCultureName;
        private static string helpUrlRoot;
        private static string gardaTraHelpUrlRoot;
        private static string gardaTraVersion;
        private static string helpPathBase;
        private static string[] helpLanguages;
        private static Form helpForm;
        private HelpVideoManager helpVideoManager;
        private Image tooltipHelpImage;

        private static bool statusZoomToFit;
        private static Dictionary<string, string> gestureToCommand;
        private static string[] windowSpecificCommandNames;
        private static bool anyDocBeenSavedOrOpened;
        private static bool showingGALVONIXDialog;
        private static bool showingWellariaDialog;
        private static bool showingMetalCAMDialog;
        private static bool showingDSMMessage;
        private static bool showingSMTDialog;
        private static bool viStarted;
        private static bool egressSent;
        private static int idleCtr;
        private static int SMTCounter;

        private static ICommandViewModel PartCoolingTemplate;
        private static ICommandViewModel WindTunnelTemplate;
        private static ICommandViewModel InternalFlowTemplate;
        private static ICommandViewModel StructuralTemplate;
        private static ICommandViewModel TopoOptTemplate;
        private static ICommandViewModel ModalTemplate;
        private static ICommandViewModel SampleModel1;
        private static ICommandViewModel SampleModel2;
        private static ICommandViewModel SampleModel3;
        private static ICommandViewModel SampleModel4;
        private static ICommandViewModel SampleModel5;
        private static ICommandViewModel SampleModel6;

        private static PropertiesDockItem propertiesDockItem;
        private static NamedGroupDockItem namedGroupDockItem;
        private static SelectionDockItem selectionDockItem;
        private static StructureDockItem structureDockItem;
        private static PreviewDockBar previewDockBar;
        private static bool previewDockBarWasDocked;
        private static bool previewDockBarWasHidden;
        private LayerDockItem layerDockItem;
        private NamedViewsDockItem namedViewsDockItem;
        private ToolOptionsDockItem toolOptionsDockItem;
        private AppearanceDockItem appearanceDockItem;
        private CameraOptionsDockItem cameraOptionsDockItem;
        private bool cameraOptionsDockItemVisibleEmbedded;
        private BoundaryConditionsDockItem boundaryConditionsDockItem;
        private ConnectDockItem connectDockItem;
        private ConnectChatDockItem connectChatDockItem;
        private PanelDockItem helpDockItem;
        private MeshMetricOptionsDockItem meshMetricOptionsDockItem;
        private bool meshMetricOptionsWhenEmbedded;
        private PanelDockItem meshVisibilityDockItem;
        private bool meshVisibilityWhenEmbedded;
        private PanelDockItem snippetDockItem;
        private static ScriptEditorDockItem scriptEditorDockItem;
        private PanelDockItem scriptIDEDockItem;
        private PanelDockItem scriptConsoleDockItem;
        private static ReplayEditorDockItem replayEditorDockItem;
        private static PanelDockItem replayOutputDockItem;
        private static PanelDockItem replayParametersDockItem;
        private static PanelDockItem replayToolboxDockItem;
        private Bar floatingToolOptionsBar;
        private bool floatingToolOptionsBarInitialized;
        private Bar srAdditionalPanelsBar;
        private static DocumentDockUIManager _leftDockManager;
        private static DocumentDockUIManager _rightDockManager;
        private static int? _outputHeight;
        private static int? _parameterHeight;
        private List<DockContainerItem> tabHistory = new List<DockContainerItem>();
        private DockingManager dockingManager;

        private bool _scriptInitialized;
        private static bool _replayInitialized;
        private bool _meshDisplayQualityInitialized;

        private IViews _views;
        private IRibbonPresentation _ribbonPresentation;
        private IDotNetBarColorGeneratorFactory _dnbColorGeneratorFactory;
        private IRecentDocumentsViewModel _recentDocuments;
        private IModuleManager moduleManager;
        private SpecialResultsModule srModule;
        private SrPanelManager srPanelManager;
        private Office2007ColorTable srCustomColorTable;
        private int specialResultsLastError;
        private bool trySpecialResults;
        private bool suppressForPhysicsPopupShownOnce;
        private ObservableCollection<ICommandViewModel> resultsPanelVMs = new ObservableCollection<ICommandViewModel>();

        private bool updateLayerButtons;
        private string activeDocLengthType;
        private ColorButton colorButton;
        private LayerComboBox layerComboBox;
        private LineStyleCombo lineStyleCombo;
        private LineWeightCombo lineWeightCombo;
        private ButtonItem smallUnitsButton;
        private Color materialPanelBackColor;
        private int gridScale;
        private int combScale;
        private int combDensity;
        private bool gridColorPickerDropDownPopupOpen;
        private bool curvatureMinColorPickerDropDownPopupOpen;
        private bool curvatureMaxColorPickerDropDownPopupOpen;

        private static bool ignoreGtTolerance1_1TextBoxItemTextChanged;
        private static bool ignoreGtTolerance2_1TextBoxItemTextChanged;
        private static bool ignoreGtPrimary1TextBoxItemTextChanged;
        private static bool ignoreGtSecondary1TextBoxItemTextChanged;
        private static bool ignoreGtTertiary1TextBoxItemTextChanged;

        private JournalExecutableAction journalAction;
        private JournalExecutableAction setColorJournalAction;
        private JournalExecutableAction setColorTexturedJournalAction;
        private JournalExecutableAction setOpacityJournalAction;
        private JournalExecutableAction setLineStyleJournalAction;
        private JournalExecutableAction setLineWeightJournalAction;
        private JournalExecutableAction removeFaceColorOverrideJournalAction;
        private JournalExecutableAction removeEdgeColorOverrideJournalAction;
        private Dictionary<string, AddInJournalHookInfo> addInJournalHooks = new Dictionary<string, AddInJournalHookInfo>();

        private MruList mruFiles;
        private bool mruFilesChanged;
        private List<AutosaveItem> autoSaveFiles = new List<AutosaveItem>();
        private static System.IO.FileSystemWatcher fileSystemWatcher;
        private static System.Version fileVersion;
        private static Queue<string> responseFileNames;
        private static IList<string> trackingFileNames;
        private static HashSet<IDocument> promptedDocuments;
        private static string defaultAppTitle;

        private StatusPopupForm statusPopupForm;
        private static ListView statusListView;
        private LabelItem statusLabel;
        private FlashTimer statusTimer;
        private static FlashTimer flashObjectTimer;
        private int lastCommandStatusCommandId;
        private Balloon balloonInfo;
        private static Dictionary<int, List<ListViewItemData>> windowStatus = new Dictionary<int, List<ListViewItemData>>();
        private SuperTooltipEventArgs tooltipEventArgs;

        private ProgressForm progressForm;
        private InterruptButtonForm interruptForm;
        private Thread interruptThread;
        private Point cachedLocation;
        private Size cachedSize;
        private Color cachedColor1;
        private Color cachedColor2;
        private Point cachedViewLocation;
        private Size cachedViewSize;
        private bool headless;
        private Flag headlessValueSet = new Flag();

        private bool fullScreen;
        private FormBorderStyle previousBorderStyle;
        private FormWindowState previousState;
        private bool overrideGetMaximumSize;
        private Size graphicsMaxSize;
        private IntPtr previousForegroundWnd;

        private RibbonPopupForm ribbonPopupForm;
        private OneShotTimer ribbonPopupTimer;
        private System.Windows.Forms.Timer ribbonEventsTimer;
        private BaseItem lastViewButtonItem;
        private List<BaseItem> viewItems = new List<BaseItem>();
        private WindowSpecificCommandStateList windowSpecificCommandStates = new WindowSpecificCommandStateList();

        private Loupe loupe;
        private ScreenKeys screenKeys;
        private MessageFilter messageFilter;
        private DragTimer _dragAndDropTimer;
        internal static SmartSelectionFilterPanel smartSelectionFilterPanel;
        private ModelerStarter modelerStarter;
        private static IDebugDump debugDump;
        private string systemEventsThreadString;
        private static bool logCallTraceForSystemEventsCallback;

        private WatchSelection watchSelection;
        private WatchActiveTool watchTool;
        private WatchSelection newHudWatchSelection;
        private WatchActiveTool newHudWatchTool;
        private IHasToolHints toolWithHints;
        private IHasHudViewModelInfo toolWithHudInfo;
        private BoundaryConditionsFloating boundaryConditions;

        /// <summary>
        /// Raised when the user settings are saved.
        /// </summary>
        public static event EventHandler OnSaveUserSettings;
    }
}
