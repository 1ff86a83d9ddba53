/*
 * Turns selection strings from the connect web socket client into selectable evaluations and
 * handles that client's open, stop and event callbacks; it also holds most of the display,
 * split-view, section, physics and mouse state of the abstract graphics window, along with the
 * abstract members subclasses must supply. A selection string goes through GetSelection, which
 * splits it into primary and secondary items, then GetSelectedEval, which resolves each item to a
 * component path, an evaluation and, where marked, a mesh hit point. SetSelection then writes the
 * resulting lists into the root context. Socket callbacks are forwarded with BeginInvoke, so their
 * work runs later on the window's UI thread. The static markupFonts list is shared by all windows,
 * while the connect markup and the points-of-interest dictionary belong to each window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using OblaLio.Collections;
using OblaLio.Connect;
using OblaLio.Display;
using OblaLio.Fonts;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface.DxUI;
using OblaLio.UserInterface.Snap;
using Point = System.Drawing.Point;

#nullable disable
namespace OblaLio.UserInterface
{
  public abstract partial class GraphicsWindow : 
    AbstractControl,
    IAnalysisFaceCurvatureOptions,
    IAnalysisGridOptions,
    IAnalysisEdgeCurvatureOptions,
    IInteractionWindow,
    IHasSectionSite,
    IHasSectionSiteReadOnly,
    IEditBlend,
    IInternalRound,
    IHasBeamProfileManager,
    IHasBlockManager,
    IHasSheetMetalManager,
    IHostWindow,
    IImplicitCustomObjectContainer,
    INotifyDisposed,
    IDisposable,
    IHasSelectionPostFilters,
    IHasVisualOverrideProvider,
    IHasRootContext,
    IDocHolder,
    ICustomRender,
    IPersistComponentSettings,
    ICloneable<GraphicsWindow>,
    ICloneable
  {
    /// <summary>
    /// Static, so the markup fonts are loaded once for all windows; each entry keeps its font's
    /// unmanaged buffer referenced after it is registered with FontCache.
    /// </summary>
    private static List<FontResourceProxy> markupFonts;
    private ConnectMarkUp connectMarkup;
    /// <summary>
    /// Created on first read of ConnectCursors rather than at construction.
    /// </summary>
    private Dictionary<string, ConnectCursor> connectCursors;
    private Timer connectCursorsTimer;
    private ConnectTextBox connectTextBox;
    private bool connectOverTextingFrame;
    private bool connectTexting;
    private bool connectPoiTexting;
    private bool connectPoiDragging;
    private double connectTextAnchorDx;
    private double connectTextAnchorDy;
    private Point3D connectTextAnchor;
    /// <summary>
    /// Physics condition arrows and anchors start out shown.
    /// </summary>
    private bool showPhysicsConditionsArrows = true;
    private bool showPhysicsConditionsAnchors = true;
    private IInteractionTool activePhysicsTool;
    private IPhysicsOperation activePhysicsOperation;
    private bool isDiscoSetupAutomaticContact;
    private bool isDiscoSetupConditions;
    private bool isDiscoSetupMaterial;
    private bool isDiscoQuickScope;
    private bool isDiscoSharedTopoTool;
    private bool isDiscoUnhareTopoTool;
    private PhysicsRootItem physicsRootItem;
    private SharedTopoWindowInfo sharedTopoWindowInfo;
    private bool isDiscosSharedTopoReviewOperation;
    private bool shareTopoShowConnectivity;
    private bool shareTopoObscuredEdgeDisplay;
    private bool shareTopoDimShaded;
    private bool shareTopoFaceDisplay;
    private bool shareTopoVertexDisplay;
    private SliderPopup facetsSelectSliderPopup;
    private double? initialMeshConnectionAngleTol;
    private IMeshPoint facetsSelSliderSeedMeshPoint;
    private ICollection<SelectionPoint> facetsSelSliderSelectionPointBackup;
    private ISelectionInfo facetsSelSliderSelectionInfo;
    private bool facetsSelSliderIsSecondarySelection;
    private MeshPoint.MergeType addRemove;
    private SheetMetalManager sheetMetalManager;
    private SheetMetalHighlighter sheetMetalHighlighter;

    /// <summary>
    /// Brings the window's sheet metal highlight in step with the settings: the highlighter is made
    /// the first time (it draws itself), after that it is updated and the scenes redrawn.
    /// </summary>
    internal void UpdateSheetMetalHighlighter()
    {
      if (sheetMetalHighlighter == null)
      {
        sheetMetalHighlighter = new SheetMetalHighlighter(this);
        // A new highlighter draws itself, so the update and scene refresh below are skipped on
        // this first call.
        return;
      }
      // The highlighter is updated before the scenes are rebuilt, so the redraw uses its new
      // state.
      sheetMetalHighlighter.Update();
      UpdateScenes();
    }

    private SheetMetalUpselector sheetMetalUpselector;
    private bool isBodySectionUpdatePending = false;
    private ViewProjection viewProjection;
    private bool isMouseInSRHandle;
    private bool allowPreselectionInSrHandle = true;
    /// <summary>
    /// With this flag the user may click outside model bounding box and enclosure is being checked.
    /// </summary>
    private bool allowSpecialResultsEnclosureSelection;
    /// <summary>
    /// Component responsible for showing Mechanical body overlay, <see cref="M:OblaLio.Bodies.Enclosure.Enclosure.Create(OblaLio.Geometry.BoundingBox,System.Double)" />.
    /// </summary>
    private SpecialResultsBodyOverlayManager specialResultsBodyOverlayManager;
    public Action<IEvaluation, IEvaluation> ReplaceCachedBodyAction;
    private bool showPhysicsMinMaxMarkers;
    private PhysicsMinMax physicsMinMaxInternal;
    private bool isMinimumFeatureSizeVisible;
    private double minimumFeatureSize = -1.0;
    private Dictionary<IEvaluation, TopOptPreviewItem> topoOptPreview;
    private GraphicsScene preDummyWindowActiveView;
    private bool showCurvature;
    private AnalysisFacesCurvatureDrawInfo analysisCurvature;
    private bool showGrid;
    private Color gridColor;
    /// <summary>
    /// Created eagerly and nested body → face → grid draw info, so lookups never meet a null outer
    /// dictionary.
    /// </summary>
    private Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisGridFaceDrawInfo>> faces = new Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisGridFaceDrawInfo>>();
    private bool showEdgeCurvature;
    private IObjectContextMenu selectedObjectContextMenu;
    /// <summary>
    /// Readonly and made with the window, so the timer instance lives as long as the window does.
    /// </summary>
    private readonly Timer contextMenuTimer = new Timer();
    private int tryPreselectTimerCnt;
    private Point tryPreselectMousePos;
    private bool showSection;
    private IPlane sectionPlaneInSectionSpace;
    protected LazyList<Pair<ISectionPlane, bool>> previousSectionPlanes;
    private SectionDialog sectionDialog;
    private MirrorDatumDialog mirrorDatumDialog;
    private CoordSysDialog xyzGizmoDialog;
    private ZoomLegendDialog zoomLegendDialog;
      private SizeLegendDialog sizeLegendDialog;
      private ShowConnectedDialog showConnectedDialog;
      private ShowMesherDialog showMesherDialog;
      private MeshMetricsLegendDialog meshMetricsLegendDialog;
    private bool showHatching;
    private readonly GraphicsWindow.DatumAxisCache datumAxisCache;
    private readonly GraphicsWindow.CenterPointCache centerPointCache;
    private readonly GraphicsWindow.FacePointCache facePointCache;
    private bool gestureTracking;
    /// <summary>
    /// Eight compass steps from east: E, SE, S, SW, W, NW, N, NE, which is clockwise with north up;
    /// forwardsCircle holds the same eight in the opposite turning order.
    /// </summary>
    private static readonly MouseGestureMovement[] backwardsCircle = new MouseGestureMovement[8]
    {
      MouseGestureMovement.E,
      MouseGestureMovement.SE,
      MouseGestureMovement.S,
      MouseGestureMovement.SW,
      MouseGestureMovement.W,
      MouseGestureMovement.NW,
      MouseGestureMovement.N,
      MouseGestureMovement.NE
    };
    /// <summary>
    /// Counter-clockwise with north up: E, NE, N, NW, W, SW, S, SE.
    /// </summary>
    private static readonly MouseGestureMovement[] forwardsCircle = new MouseGestureMovement[8]
    {
      MouseGestureMovement.E,
      MouseGestureMovement.NE,
      MouseGestureMovement.N,
      MouseGestureMovement.NW,
      MouseGestureMovement.W,
      MouseGestureMovement.SW,
      MouseGestureMovement.S,
      MouseGestureMovement.SE
    };
    /// <summary>
    /// The colors used for this window when there are on components.
    /// </summary>
    private ComponentsFacesColors faceColors;
    private WaterMark waterMark;
    private GraphicsScene selectedScene;
    private bool skipUpdateVScroll;
    private bool skipUpdateHScroll;
    private bool scrolling;
    private bool updateScrollBars;
    private static Cursor splitHorizontalCursor;
    private static Cursor splitVerticalCursor;
    private static Cursor splitCursor;
    private bool showScrollBars;
    private bool showSplitButtons;
    private bool enableSplitButtons;
    private int visibleCnt;
    private float hSplit = 0.5f;
    private GraphicsWindow.MouseDownState mouseDownState;
    private int vSplitterStripeTop;
    private int hSplitterStripeLeft;
    private bool checkSplitter;
    private Rectangle vSplitterStripe;
    private Rectangle hSplitterStripe;
    private Rectangle splitterBox;
    private Rectangle vStripe;
    private Rectangle hStripe;
    private Rectangle vSplitterButtonBox;
    private Rectangle hSplitterButtonBox;
    private Point mouseDownPoint;
    private int frameThickness;
    private int vOffset;
    private int vOffset2;
    private int hOffset;
    private int hOffset2;
    private bool showVSplitterButton;
    private bool showHSplitterButton;
    private bool visibleTop;
    private bool visibleBot;
    private bool visibleLeft;
    private bool visibleRigt;
    private int clientWidth;
    private int clientHeight;
    private int leftPaneWidth;
    private int rigtPaneWidth;
    private int topPaneHeight;
    private int botPaneHeight;
    private System.Windows.Forms.Panel[] panels;
    private Rectangle[] viewHostBox;
    private bool[] viewHostVisible;
    private int vScrollWidth;
    private int hScrollHeight;
    private static Form vStrip;
    private static Form hStrip;
    private bool initDone;
    private readonly WindowContext windowContext;
    private bool suspended;
    private bool preselectionPending;
    private bool selectionPending;
    private bool highlightPending;
    private Point lmbDownScreenPos;
    private Point rmbDownScreenPos;
    private Point mmbDownScreenPos;
    private bool manyMouseButtonsDown;
    private MouseButtons firstMouseButtonDown;

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Panel panel4;
    private HScrollBar hScrollBarLeft;
    private HScrollBar hScrollBarRight;
    private VScrollBar vScrollBarTop;
    private VScrollBar vScrollBarBottom;
    private IContainer components;
    private ConnectMarkupPoi targetPoi;
    private ConnectMarkupPoi editingPoi;
    private Point poiMouseOffset;
    private ViewManipulation? savedViewManipulation;
    private bool contextMenuDisplayed;
    private bool dragStarted;
    private bool dragCanceled;
    private IMouseHandler mouseHandler;
    private bool isStoredSelectionHighlighted;
    private SelectionHit currentHitOnMouseLeave;
    private SelectionHitWithPath handleHit = SelectionHitWithPath.None;
    private bool nextSelectionAlt;
    private bool controlSelection;
    private SubDivProportionalDistancesInfo subDivProportionalDistancesInfo;
    private IEvaluation preselection;
    private Type preselectionType;
    private SelectionType preselectionSelectionType;
    internal SelectionStyle preSelectionStyleOverride = SelectionStyle.Default;
    private FilterSettings filterSettings;
    private SelectionUpdateState currentHitSelectionUpdateState;
    private bool multiTouchIgnoreHandleSelection;
    private IDerivedValue currentDerivedValue;
    private Cursor lastCursor;
    private WatchCurrentPart watchCurrentPartForDatum;
    private NominalHoleUpselector nomHoleUpselector;
    private PatternMemberUpselector patternMemberUpselector;
    private bool showErrorGeometry;
    private bool connected;
    /// <summary>
    /// Defaults for the three frame color pairs (normal, connected, active); each instance pair
    /// below starts from these static values.
    /// </summary>
    private static Color initialFrameColor1 = Color.FromArgb((int) byte.MaxValue, 128, 128);
    private static Color initialFrameColor2 = Color.FromArgb(128, 0, 64);
    private static Color initialConnectedFrameColor1 = Color.FromArgb(40, 232, 40);
    private static Color initialConnectedFrameColor2 = Color.FromArgb(21, 68, 21);
    private static Color initialActiveFrameColor1 = Color.FromArgb(224, 224, 224);
    private static Color initialActiveFrameColor2 = Color.FromArgb(32, 32, 32);
    private Color frameColor1 = GraphicsWindow.initialFrameColor1;
    private Color frameColor2 = GraphicsWindow.initialFrameColor2;
    private Color connectedFrameColor1 = GraphicsWindow.initialConnectedFrameColor1;
    private Color connectedFrameColor2 = GraphicsWindow.initialConnectedFrameColor2;
    private Color activeFrameColor1 = GraphicsWindow.initialActiveFrameColor1;
    private Color activeFrameColor2 = GraphicsWindow.initialActiveFrameColor2;
    private MirrorDatumDisplay mirrorDatumDisplay;
    private bool inMirrorTool;
    public static OnViewArrangementChanged OnViewArrangementChanged;
    private CompositeRelationshipDisplay compositeRelationshipDisplay;
    private readonly IEvalContext context;
    private PersistentId persistentId;
    private readonly ISession session;
    private GraphicsScene activeScene;
    private double minorGridSize = 0.0127;
    private int minorsInMajor = 5;
    private GridStyle gridStyle;
    private bool overrideNavigation;
    private static bool ignoreJournalResize;

    /// <summary>
    /// NOTE: This value is only temporarily used in the method ResizeWindow
    /// to force the window to retain the same scale when resizing.
    /// New windows should denote the same scale as existing windows.
    /// </summary>
    private static Flag journalReplayResizingWindow = new Flag(false);

    /// <summary>
    /// Set while a journal replay resizes the window (JournalRunner), so the resize keeps the scale.
    /// </summary>
    public static Flag JournalReplayResizingWindow
    {
      // Returns the single static Flag instance, so callers set or clear it and the change is seen
      // by every window.
      get { return journalReplayResizingWindow; }
    }

    private MesherState mesherState;
    private MiniToolbarBase miniToolbarForm;
    private IDatum activeDatum;
    private IImplicitSectionDatum _implicitSuperSketchDatum;
    private IDatum activeDatumForSketching;
    public static int ClipDatumsMaxCount = 5;
    /// <summary>
    /// ClipDatumsMaxCount only sets the list's starting capacity; a List grows past its capacity,
    /// so this line does not cap the count.
    /// </summary>
    internal IList<ClipDatumInfo> clipDatumsIncomplete = (IList<ClipDatumInfo>) new List<ClipDatumInfo>(GraphicsWindow.ClipDatumsMaxCount);
    private BeamProfileManager beamProfileManager;
    private BlockManager blockManager;
    private IFrame massPrincipalFrame;
    private bool showMassPrincipalFrame;
    private IViewHandler viewHandler;
    private bool isLineWeightEnabled;
    private bool isShowBodyInterference;
    private bool enableShallowRenderingMode;
    protected bool showAmbientOcclusionOnly;
    protected bool preferShadedEnhanced;
    protected bool isShadedEnhanced;
    protected ExtensibleEnum<RenderingMode> renderingMode = OblaLio.RenderingMode.Default;
    private BeamGraphics beamGraphics;
    private ShellGraphics shellGraphics;
    private ISnapManager snapManager;
    protected RenderList renderList;
    private readonly CommandLine _commandLine;
    private bool deleting;
    private RootUIObject persistentRootUIObject;
    private RootUIObject rootUIObject;
    private bool dimEncodedSymbols;
    private bool dimEncodedFaces;
    private bool identifyViewPort;
    private bool showMetrics;
    private bool extendConstructionLines;
    private bool deferSection;
    private bool canHitTestDatumInterior;
    private static int nextId;
    private static readonly List<GraphicsWindow> windows = new List<GraphicsWindow>();
    private int id;
    private IClipView clipViewInstance;
    private ClipViewShape clipViewShape;
    private IFrame clipViewFrame;
    private double clipViewRadius;
    private bool isClipViewSet;
    private Dictionary<IEvaluation, IMeshPoint> meshHitTable;
    private bool showVertices;
    private bool showPeriscope;
    private SceneGraph rendering;
    protected bool containsRefImage;
    private bool isComplete;
    protected string nameToJournal;
    private Image image;
    private string displayName;
    private bool isViewProjectionLockeed;
    private bool showZoomLegend;
    private bool showSketchConstraintTips;

    /// <summary>
    /// The abstract members below are supplied by each concrete window type and are used here
    /// through the base class.
    /// </summary>
    protected internal abstract IDesignSection[] BodySectionsCore { get; }

    protected internal abstract IDesignSection DesignSectionCore { get; }

    protected abstract void DestroyBodySections();

    protected abstract void DoUpdateBodySectionsCore();

    [Browsable(false)]
    public abstract Matrix SectionSiteToSceneTransform { get; }

    [Browsable(false)]
    protected abstract bool HasSectionSiteToSceneTransform { get; }

    public abstract void SetSectionSite(ISectionPlane sectionPlane);

    public abstract ISectionPlane GetSectionSite();

    public abstract IEnumerable<IDesignBody> WalkVisibleBodies(IPart rootPart);

    public abstract IEnumerable<Pair<ISketchCurveContainer, IEnumerable<ISketchCurve>>> WalkVisibleSketchCurves();

    public abstract IRootContext RootContext { get; }

    public abstract IDictionary<IEvaluation, IInteractionContext> Contexts { get; }

    public abstract IEnumerable<IEvaluation> GetHintedViews(ICursorRay ray);

    public abstract GraphicsWindow Clone();

    protected abstract Matrix[] GetDefaultProjections();

    public abstract void LoadSettings();

    public abstract bool ObjectIsDeleted { get; }

    public abstract IEvalSpace Object { get; }

    public abstract IHasVisualOverride VisualOverrides { get; }

    protected abstract GraphicsScene NewGraphicsScene(IGraphicsSceneHost host, int sceneIndex);

    public abstract string NameToJournal { get; }

    protected abstract string DefaultDisplayName { get; }

    public abstract IEvaluation EvalForDetailSettings { get; }

    public abstract ViewArrangement DefaultViewArrangement { get; }

    public abstract ViewArrangement ViewArrangement { get; set; }

    public abstract MultiViewProjection MultiViewProjection { get; }

    public abstract void SetMultiViewProjection(MultiViewProjection proj, bool animate);

    public abstract Matrix SelectedViewProjection { get; }

    public abstract Matrix GetHomeProjection(GraphicsScene view, out bool autoScale);

    public abstract void SetHomeProjection(GraphicsScene view, Matrix projection);

    public abstract void ResetHomeProjection(GraphicsScene view);

    public abstract bool IsHomeProjection(GraphicsScene view, HomeViewType homeViewType);

    public abstract bool IsShowAdjacentEnabled { get; }

    public abstract void EnableShowAdjacent(bool enable, bool updateScenes);

    public abstract IDatum GetLayoutDatumOnSectionPlane();

    public abstract bool ShowAllAnnotations { get; }

    public abstract void SetShowAllAnnotations(bool show, bool updateScenes);

    public abstract ISectionSketchList SectionSketches { get; }

    public abstract IBodyDisplay GetBodyDisplay(IDesignBody nomBody, IDesignBody nomBodyOcc, IComponent[] path);

    public abstract IBodyDisplay GetBodyDisplay(IDesignBody nomBody, IDesignBody nomBodyOcc, IComponent[] path, IBodyDisplay oldBodyDisplay);

    public abstract IPart GetRenderListRootPart(IAbstractView view);

    public abstract IComponent[] GetRenderListRootPath(IAbstractView view);

    public abstract Matrix GetRenderListRootTransform(IAbstractView view);

    public abstract double? DWGOutputUniformScale { get; }

    public abstract Color BackgroundColor { get; set; }

    public abstract Color GetBackgroundColor();

    public abstract GradientType BackgroundGradientType { get; set; }

    public abstract GradientType GetBackgroundGradientType();

    public abstract Color BackgroundGradientColor1 { get; set; }

    public abstract Color GetBackgroundGradientColor1();

    public abstract Color BackgroundGradientColor2 { get; set; }

    public abstract Color GetBackgroundGradientColor2();

    internal IEvaluation GetSelectedEval(string selectionString, string[] args)
    {
      IEvaluation evaluation = null;
      // Same as selectionString == "": an empty string resolves to null.
      if (!(selectionString != ""))
        return evaluation;
      // Each ';'-separated segment holds id pairs "a:b"; all segments before the last form the
      // component path, and the last is the target. Example: "3:7;12:5" gives path id (3,7) and
      // target id (12,5).
      string[] segments = selectionString.Split(';');
      // A string without ';' has one segment and resolves to null, since a target alone is not
      // looked up.
      if (segments.Length > 1)
      {
        int targetIndex = segments.Length - 1;
        bool isMeshPoint = false;
        List<ObjectId> objectIdList = new List<ObjectId>();
        for (int segmentIndex = 0; segmentIndex < segments.Length - 1; ++segmentIndex)
        {
          if (!string.IsNullOrEmpty(segments[segmentIndex]))
          {
            string[] idParts = segments[segmentIndex].Split(':');
            // Reads the parts two at a time, so one segment may hold several ids ("1:2:3:4" gives
            // (1,2) and (3,4)); an odd trailing part is ignored.
            for (int partIndex = 0; partIndex + 1 < idParts.Length; )
            {
              int firstValue = Convert.ToInt32(idParts[partIndex++]);
              int secondValue = Convert.ToInt32(idParts[partIndex++]);
              // A pair whose second value is 0 marks a mesh point. The segment before it becomes
              // the target, the outer loop ends and later segments are not read as ids. Example:
              // "3:7;40:2;5:0;9" stops at "5:0", target index 1 ("40:2"), face index from segment
              // 3 ("9").
              if (secondValue == 0)
              {
                // If the zero pair is in the first segment this gives -1, and the check below
                // returns null.
                targetIndex = segmentIndex - 1;
                segmentIndex = segments.Length;
                isMeshPoint = true;
                break;
              }
              ObjectId objectId = new ObjectId(firstValue, secondValue);
              objectIdList.Add(objectId);
            }
          }
        }
        // Ids are resolved one after another: each component found changes the context the next id
        // is looked up in, so ids must be ordered from the outermost component inward.
        IEvalContext boundingContext = this.context;
        IComponent[] path = null;
        if (objectIdList.Count > 0)
        {
          IList<IComponent> source = new List<IComponent>();
          for (int index = 0; index < objectIdList.Count; ++index)
          {
            // An id that does not resolve to a component is skipped and leaves the lookup context
            // as it was.
            if (boundingContext.GetEvaluation(objectIdList[index]) is IComponent component)
            {
              source.Add(component);
              boundingContext = ((IEvaluation) component.Source).Context;
            }
          }
          if (source.Count > 0)
            path = source.ToArray<IComponent>();
        }
        // Only the mesh-point case can make targetIndex negative; ordinary strings keep the last
        // segment as target.
        if (targetIndex < 0)
          return evaluation;
        string[] targetParts = segments[targetIndex].Split(':');
        // The target needs both parts and a first part that is neither empty nor "null"; otherwise
        // evaluation stays null and only the path mapping below applies.
        if (targetParts.Length > 1 && targetParts[0] != "" && targetParts[0] != "null")
        {
          ObjectId id = new ObjectId(Convert.ToInt32(targetParts[0]), Convert.ToInt32(targetParts[1]));
          // The target id is looked up in the innermost component's context, not the window's own
          // context, when a path was found.
          evaluation = boundingContext.GetEvaluation(id);
          if (isMeshPoint)
          {
            // Mesh points need args holding X, Y, Z and the hit parameter (XmlConvert,
            // culture-neutral text), plus a face-index segment two places after the target;
            // without them the whole result is null.
            if (args == null || args.Length < 4 || targetIndex + 2 >= segments.Length)
              return (IEvaluation) null;
            Point3D hitPoint = new Point3D()
            {
              X = XmlConvert.ToDouble(args[0]),
              Y = XmlConvert.ToDouble(args[1]),
              Z = XmlConvert.ToDouble(args[2])
            };
            double hitParameter = XmlConvert.ToDouble(args[3]);
            // The face index sits in the segment after the zero-marker pair.
            int faceIndex = Convert.ToInt32(segments[targetIndex + 2]);
            ConnectedMesh connectedMesh = ((BodyDisplay) GraphicsSceneContext.GetMeshDisplay((IMesh) evaluation)).ConnectedMesh;
            // A face index outside 0 … face count − 1 returns null instead of indexing past the
            // mesh.
            if (faceIndex < 0 || faceIndex >= connectedMesh.Faces.Count<ConnectedMeshFace>())
              return (IEvaluation) null;
            ConnectedMesh.VerticesPositions verticesPositions = connectedMesh.GetVerticesPositions();
            ConnectedMeshFace face = connectedMesh.Faces[faceIndex];
            Point3D v0 = verticesPositions[face.V0];
            Point3D v1 = verticesPositions[face.V1];
            Point3D v2 = verticesPositions[face.V2];
            Direction normal = face.Normal;
            // The face's own normal fills all three normal arguments, and the recorded hit point
            // is kept as the hit position.
            MeshHitInfoInternal meshHitInfoInternal = new MeshHitInfoInternal(hitPoint, faceIndex, v0, v1, v2, normal, normal, normal, default (MeshPointCode), hitParameter, (Point3D[]) null, (HashSet<int>) null, (int[]) null);
            // The mesh evaluation is replaced by a point on it; the point curve carries the hit
            // position.
            evaluation = MeshPoint.Create(evaluation, meshHitInfoInternal, TrimmedCurve.Create((ICurve) new PointGeometryCurve(hitPoint)));
          }
        }
        // With a path, the target is mapped to its occurrence under that component path, so the
        // result refers to the instance shown and not only to the nominal object.
        if (path != null)
          evaluation = Occurrence.GetEquivalentOccurrence<IEvaluation, IComponent>((IList<IComponent>) path, evaluation);
      }
      return evaluation;
    }

    internal void GetSelection(
      string selection,
      string[] args,
      out List<IEvaluation> primarySelection,
      out List<IEvaluation> secondarySelection)
    {
      // Both outputs start null; an empty string returns with both still null.
      primarySelection = (List<IEvaluation>) null;
      secondarySelection = (List<IEvaluation>) null;
      if (selection == "")
        return;
      // The text before the first '-' is the primary group and the text after it is the secondary
      // group; any further groups are ignored. Example: "1:2;3:4,+5:6;7:8-9:1;2:3" gives two
      // primary items and one secondary item.
      string[] groups = selection.Split('-');
      if (groups[0] != "")
      {
        string[] primaryItems = groups[0].Split('+');
        foreach (string item in primaryItems)
        {
          // The list is created on the first item only, so it stays null when the primary group is
          // empty.
          if (primarySelection == null)
            primarySelection = new List<IEvaluation>(primaryItems.Length);
          string selectionString = "";
          // A trailing comma on a primary item is removed before resolving.
          if (item.Last<char>() == ',')
            selectionString = item.Substring(0, item.Length - 1);
          else
            selectionString = item;
          // Items that do not resolve (null) are dropped, so the list can be shorter than the item
          // count.
          IEvaluation evalToSelect = this.GetSelectedEval(selectionString, args);
          if (evalToSelect != null)
            primarySelection.Add(evalToSelect);
        }
      }
      string[] secondaryItems = null;
      if (groups.Length > 1)
        secondaryItems = groups[1].Split('+');
      // Unlike primary items, secondary items keep any trailing comma.
      if (secondaryItems != null && secondaryItems.Length != 0 && secondaryItems[0] != "")
      {
        foreach (string item in secondaryItems)
        {
          if (secondarySelection == null)
            secondarySelection = new List<IEvaluation>(secondaryItems.Length);
          IEvaluation selectedEval = this.GetSelectedEval(item, args);
          if (selectedEval != null)
            secondarySelection.Add(selectedEval);
        }
      }
      else
        secondarySelection = new List<IEvaluation>();
    }

    private void SetSelection(
      ICollection<IEvaluation> primarySelection,
      ICollection<IEvaluation> secondarySelection)
    {
      ((IHasSelection) RootContext).Selection = primarySelection == null ? (ICollection<IEvaluation>) new List<IEvaluation>() : primarySelection;
      ((IHasSelection) RootContext).SecondarySelection = secondarySelection == null ? (ICollection<IEvaluation>) new List<IEvaluation>() : secondarySelection;
    }

    public Dictionary<string, ConnectCursor> ConnectCursors
    {
      get
      {
        // Lazily created on first access, so the property never returns null.
        if (this.connectCursors == null)
          this.connectCursors = new Dictionary<string, ConnectCursor>();
        return this.connectCursors;
      }
    }

    /// <summary>
    /// Hands out the dictionary instance itself, so changes made through it affect this window's
    /// points of interest.
    /// </summary>
    public Dictionary<Guid, ConnectMarkupPoi> ConnectPOIs => this.pointsOfInterest;

    public ConnectMarkUp ConnectMarkUp => this.connectMarkup;

    /// <summary>
    /// BeginInvoke queues the handler on the control's UI thread and returns without waiting, so
    /// the handler may run after the socket event has finished.
    /// </summary>
    private void BaseWebSocketClient_OnWebSocketClientOpened(object sender, EventArgs e) => this.BeginInvoke((Delegate) new MethodInvoker(() => this.OnWebSocketClientOpened()));

    private void BaseWebSocketClient_OnWebSocketClientStop(object sender, EventArgs e) => this.BeginInvoke((Delegate) new MethodInvoker(() => this.OnWebSocketClientStop()));

    private void OnWebSocketClientOpened()
    {
      // Only the first open in the process loads fonts; later opens, from any window, reuse the
      // static list.
      if (GraphicsWindow.markupFonts == null)
      {
        GraphicsWindow.markupFonts = new List<FontResourceProxy>();
        foreach (KeyValuePair<string, ConnectFontInfo> font in OblaLioWebSocketClient.Fonts)
        {
          // Each font is copied from its stream into an unmanaged buffer of the same length, then
          // registered with FontCache by that buffer's handle; fonts with no stream are skipped.
          using (Stream fontStream = OblaLioWebSocketClient.GetFontStream(font.Value.FontName))
          {
            if (fontStream != null)
            {
              // The stream length is cast to int; the buffer is sized to it, and the copy fills
              // it.
              int length = (int) fontStream.Length;
              FontResourceProxy fontResourceProxy = new FontResourceProxy(length);
              using (UnmanagedMemoryStream destination = new UnmanagedMemoryStream((SafeBuffer) fontResourceProxy, 0L, (long) length, FileAccess.ReadWrite))
              {
                fontStream.CopyTo((Stream) destination);
                FontCache.TryAddFont(fontResourceProxy.DangerousGetHandle(), length);
              }
              // Keeping the proxy in the static list keeps its buffer referenced after the copy
              // stream is disposed.
              GraphicsWindow.markupFonts.Add(fontResourceProxy);
            }
          }
        }
      }
      // After fonts are ready the window offers its graphics to the connection and repaints.
      this.TryBroadcastGraphics();
      this.Invalidate();
    }

    private void OnWebSocketClientStop()
    {
      // Leaves any connect-specific tool by switching to the select tool, unless a selection tool
      // is already active.
      if (!(this.ActiveTool is ISelectionTool))
        ApplicationHelper.Instance.IMainForm.ExecuteSetSelectTool();
      this.connectMarkup = (ConnectMarkUp) null;
      // Each point of interest is disposed before the dictionary is cleared, so no disposed
      // entries stay in it.
      foreach (KeyValuePair<Guid, ConnectMarkupPoi> pointsOfInterest in this.pointsOfInterest)
        pointsOfInterest.Value.Dispose();
      this.pointsOfInterest.Clear();
      // Scenes are rebuilt and the window repainted so the removed markup no longer shows.
      this.UpdateScenes();
      this.Invalidate();
    }

    private void OblaLioWebSocketClient_ConnectEventChanged(OblaLioWebSocketClientData data)
    {
      // The lambda captures data, and ProcessConnectEvent receives it on the UI thread.
      this.BeginInvoke((Delegate) new MethodInvoker(() => this.ProcessConnectEvent(data)));
    }

    private void OblaLioWebSocketClient_EvaluationEventChanged(
      string selectionString,
      out List<IEvaluation> primarySelection,
      out List<IEvaluation> secondarySelection)
    {
      // No args are passed, so any mesh-point item resolves to null and is left out of both lists.
      this.GetSelection(selectionString, (string[]) null, out primarySelection, out secondarySelection);
    }
  }
}
