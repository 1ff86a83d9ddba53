using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DxWrapper;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using Color = System.Drawing.Color;
using Matrix = OblaLio.Geometry.Matrix;
using Point3D = OblaLio.Geometry.Point3D;
using Box = OblaLio.Geometry.Box;
using Texture = DxWrapper.Texture;
using Vector2 = DxWrapper.Vector2;

namespace OblaLio.UserInterface
{
  using Mesh = DxWrapper.Mesh;

  public partial class GraphicsSceneContext : DisposableWithNotify, IGraphicsSceneContext, ISheetMetalTextEvent, IBodyFacetingProxy, IVisualDebug
  {

    /// <summary>
    /// Maps each evaluation context to topology info that is shared by the displays built from it.
    /// </summary>
    internal static Dictionary<IEvalContext, SharedTopoContextInfo> sharedTopologyContexts;

    #region Special Results
    public static ISpecialResultsModule SrModule;
    public static ISpecialResultsProxy specialResultsProxy;
    static BcShape[] bcShapes;
    static Dictionary<AnnotationDisplayType, BcShapeId> bcDisplayTypeToBcShapeId;
    /// <summary>
    /// Offset into MelteMexverlapFacets where the contact overlap facets begin; the facets index
    /// into MelteMexverlapVertices.
    /// </summary>
    static uint melteMexverlapFacetsOffset;

    public static List<DxWrapper.Vector3> MelteMexverlapVertices;
    public static List<uint> MelteMexverlapFacets;
    internal static long melteMexverlapDataTime;

    /// <summary>
    /// Per contact pair, the range of the shared overlap facet lists that belongs to that pair.
    /// </summary>
    internal static Dictionary<GraphicsSceneContext.ContactPairKey, GraphicsSceneContext.ContactPairRange> MelteMexverlapPerPair;

    public static bool ShowFlatTangentEdges;
    public static bool SuspendClippedBodyDisplays;

    public static bool IsCloudActive = false;
    public static bool DbgShowGraphicsDebugWindow = false;
    #endregion

    #region Magnifier and Gesture Keys
    private static ILoupe loupe;
    private static IScreenKeys screenKeys;
    private static IRadialMenu radialMenu;
    #endregion

    #region Textures Stuff
    public static Vector2 TextureBaseScale = new Vector2(1f, 1f);

    public static string StatusTextView = null;

    private static GraphicsScene activeScene;

    public static OnSelectedSceneChanged OnSelectedSceneChanged;
    private static GraphicsScene selectedScene;

    /// <summary>
    /// The selected view of the active window. Setting another scene raises
    /// OnSelectedSceneChanged with the old and the new scene.
    /// </summary>
    public static GraphicsScene SelectedScene
    {
      get { return selectedScene; }
      set
      {
        if (selectedScene == value)
          return;
        GraphicsScene oldScene = selectedScene;
        selectedScene = value;
        OnSelectedSceneChanged?.Invoke(oldScene, value);
      }
    }

    /// <summary>
    /// GraphicsScene currently being previewed, or null if no preview
    /// </summary>
    public static GraphicsScene ViewProjPreview;
    #endregion


    #region Print Variables

    /// <summary>
    /// Name to use of debug printer
    /// </summary>
    public static string DebugPrinterName = string.Empty;
    /// <summary>
    /// Debug print file path
    /// </summary>
    public static string DebugPrintNameImageFilePath = string.Empty;

    /// <summary>
    /// Default Document to use for printing
    /// </summary>
    private static System.Drawing.Printing.PrintDocument printDocument;

    /// <summary>
    /// Whether the print system is ready to print
    /// </summary>
    private static bool isPrintReady;

    /// <summary>
    /// Settings for the relevant printer
    /// </summary>
    private static System.Drawing.Printing.PrinterSettings printerSettings;
    /// <summary>
    /// Page settings for the relevant page
    /// </summary>
    private static System.Drawing.Printing.PageSettings pageSettings;

    /// <summary>
    /// Printer name
    /// </summary>
    private static string currentPrinterName;

    /// <summary>
    /// The orientation of the printout
    /// </summary>
    private static PrintOrientation printOrientation;

    /// <summary>
    /// Default margins to use when printing
    /// </summary>
    private static PrintMargins currentDefaultMargins = new PrintMargins(0, 0, 0, 0);

    /// <summary>
    /// Whether to show print margins in a GraphicsScene
    /// </summary>
    private static bool showPrintMargin;

    /// <summary>
    /// Whether to outline the printable area of the document being printed
    /// </summary>
    private static bool outlinePrintableArea;

    /// <summary>
    /// The info describing what is to be printed
    /// </summary>
    private static PrintAction printAction;
    /// <summary>
    /// The scene being printed
    /// </summary>
    private static GraphicsScene sceneToPrint;

    /// <summary>
    /// Print Amount Scale - for design
    /// </summary>
    private static PrintScale designPrintScale;

    /// <summary>
    /// Print Amount Scale - for drawing
    /// </summary>
    private static PrintScale drawingPrintScale;

    /// <summary>
    /// margins used when printing - for design
    /// </summary>
    private static PrintMargins designPrintMargins = new PrintMargins(0, 0, 0, 0);

    /// <summary>
    /// margins used when printing - for drawing
    /// </summary>
    private static PrintMargins drawingPrintMargins = new PrintMargins(0, 0, 0, 0);

    /// <summary>
    /// the design component of this print content
    /// </summary>
    private static PrintContent designPrintContent;

    /// <summary>
    /// the drawing component of this print content
    /// </summary>
    private static PrintContent drawingPrintContent;

    /// <summary>
    /// default paper size used when printing
    /// </summary>
    private static System.Drawing.Printing.PaperSize defaultPaperSize;

    /// <summary>
    /// paper sizes available
    /// </summary>
    private static Dictionary<string, System.Drawing.Printing.PaperSize> paperSizes;

    /// <summary>
    /// Drawing sheets to print
    /// </summary>
    private static PrintDrawingSheetRange printDrawingSheetRange;

    /// <summary>
    /// The set of things that need to be printed
    /// </summary>
    public static PrintAsImage PrintAsImage;

    /// <summary>
    /// The set of things that need to be printed
    /// </summary>
    private static PrintToPdf printToPdf;

    #endregion

    #region Print settings

    /// <summary>
    /// The scene being printed or previewed; null when nothing is.
    /// </summary>
    public static GraphicsScene SceneToPrint
    {
      get { return sceneToPrint; }
      set { sceneToPrint = value; }
    }

    /// <summary>
    /// Drawings and designs keep their own scale, margins and content: these read and set the
    /// drawing's when the scene to print is a drawing scene, else the design's.
    /// </summary>
    public static PrintScale PrintScale
    {
      get { return sceneToPrint is IDrawingScene ? drawingPrintScale : designPrintScale; }
    }

    public static PrintMargins PrintMargins
    {
      get { return sceneToPrint is IDrawingScene ? drawingPrintMargins : designPrintMargins; }
      set
      {
        if (sceneToPrint is IDrawingScene)
          drawingPrintMargins = value;
        else
          designPrintMargins = value;
      }
    }

    public static PrintContent PrintContent
    {
      get { return sceneToPrint is IDrawingScene ? drawingPrintContent : designPrintContent; }
      set
      {
        if (sceneToPrint is IDrawingScene)
          drawingPrintContent = value;
        else
          designPrintContent = value;
      }
    }

    /// <summary>
    /// The smallest margins the printer allows.
    /// </summary>
    public static PrintMargins CurrentDefaultMargins
    {
      get { return currentDefaultMargins; }
    }

    public static System.Drawing.Printing.PageSettings PageSettings
    {
      get { return pageSettings; }
    }

    public static Dictionary<string, System.Drawing.Printing.PaperSize> PaperSizes
    {
      get { return paperSizes; }
    }

    public static PrintOrientation PrintOrientation
    {
      get { return printOrientation; }
      set { printOrientation = value; }
    }

    public static bool ShowPrintMargin
    {
      get { return showPrintMargin; }
      set { showPrintMargin = value; }
    }

    public static bool OutlinePrintableArea
    {
      get { return outlinePrintableArea; }
      set { outlinePrintableArea = value; }
    }

    public static System.Drawing.Printing.PrintDocument PrintDocument
    {
      get { return printDocument; }
    }

    public static System.Drawing.Printing.PrinterSettings PrinterSettings
    {
      get { return printerSettings; }
    }

    public static string CurrentPrinterName
    {
      get { return currentPrinterName; }
    }

    /// <summary>
    /// The paper size used when printing.
    /// </summary>
    public static System.Drawing.Printing.PaperSize PaperSize
    {
      get { return defaultPaperSize; }
      set { defaultPaperSize = value; }
    }

    public static PrintDrawingSheetRange PrintDrawingSheetRange
    {
      get { return printDrawingSheetRange; }
      set { printDrawingSheetRange = value; }
    }

    public static PrintToPdf PrintToPdf
    {
      get { return printToPdf; }
      set { printToPdf = value; }
    }

    #endregion

    #region State accessors

    /// <summary>
    /// The scene that last became active.
    /// </summary>
    public static GraphicsScene ActiveScene
    {
      get { return activeScene; }
      set { activeScene = value; }
    }

    /// <summary>
    /// True while a render list is being built (the build may nest).
    /// </summary>
    public static bool BuildingRenderList
    {
      get { return buildingRenderList > 0; }
    }

    /// <summary>
    /// Marks the start and the end of a render list build for the view; builds nest, so the
    /// state lasts until the outermost build ends.
    /// </summary>
    internal static void StartBuildingRenderListInternal(IAbstractView view)
    {
      buildingRenderList++;
    }

    internal static void EndBuildingRenderListInternal(IAbstractView view)
    {
      buildingRenderList--;
    }

    /// <summary>
    /// True while the scenes are painted (a PaintingInternal is alive).
    /// </summary>
    public static bool Painting
    {
      get { return paintInternal; }
    }

    /// <summary>
    /// The painting flag as a scene sets and clears it around its own off-screen render.
    /// </summary>
    internal static bool PaintInternal
    {
      get { return paintInternal; }
      set { paintInternal = value; }
    }

    /// <summary>
    /// Marks the scenes as painting until the returned object is disposed.
    /// </summary>
    internal static IDisposable BeginPaintInternal()
    {
      return new PaintingInternal();
    }

    /// <summary>
    /// Set by the meshing integration when it is loaded; the meshing displays are drawn only then.
    /// </summary>
    public static bool AmiIntegration { get; set; }

    internal static IndexBuffer BoxIndices
    {
      get { return boxIndices; }
    }

    public static Texture WeldPoint16
    {
      get { return weldPoint16; }
    }

    internal static bool TryGetRefImageDisplay(IRefImage refImage, out RefImageDisplay display)
    {
      return refImageToDisplay.TryGetValue(refImage, out display);
    }

    public static OblaLio.Collections.UndoableDictionary<TargetId<PersistentId>, RenderListIncomplete> RenderListsIncomplete
    {
      get { return renderListsIncomplete; }
    }

    public static Dictionary<TargetId<PersistentId>, HiddenLineContext> HiddenLines
    {
      get { return viewToHiddenLine; }
    }

    public static Dictionary<TargetId<PersistentId>, HiddenLineData> IncompleteHiddenLines
    {
      get { return viewToIncompleteHiddenLine; }
    }

    public static Dictionary<TargetId<PersistentId>, IPostProcessingRenderingContext> PostProcessing
    {
      get { return viewToPostProcessing; }
    }

    public static Dictionary<TargetId<PersistentId>, WireFrameContext> WireFrames
    {
      get { return viewToWireFrame; }
    }

    /// <summary>
    /// The facet count of the display of the mesh's master; false while the master has no display.
    /// </summary>
    public static bool TryGetMeshFacetCountForSelectionValidation(IMesh mesh, out int facetCount)
    {
      MeshDisplay display;
      IMesh master = mesh.GetMaster();
      if (master != null && meshToDisplay.TryGetValue(master, out display))
      {
        facetCount = display.FacetCount;
        return true;
      }
      facetCount = 0;
      return false;
    }

    /// <summary>
    /// True while sheet metal texts have changed and their bodies' text is not yet updated.
    /// </summary>
    public static bool IsSheetMetalTextUpdatePending
    {
      get { return sheetMetalTexts != null && sheetMetalTexts.Count > 0; }
    }

    /// <summary>
    /// Ends a suspension taken by a <see cref="GraphicsSuspendedInternal"/>; when asked to, and no
    /// suspension is left, the scenes are redrawn at once.
    /// </summary>
    internal static void PopGraphicsSuspended(bool updateNow)
    {
      if (updateNow && !Session.Current.GraphicsSuspended)
        UpdateAllScenes(UpdateSceneType.RedrawAll, false, true);
    }

    IGraphicsSuspended IGraphicsSceneContext.SuspendGraphics()
    {
      return Session.Current.SuspendGraphics();
    }

    bool IGraphicsSceneContext.GraphicsSuspended
    {
      get { return Session.Current.GraphicsSuspended; }
    }

    bool IGraphicsSceneContext.TryGetMeshFacetCountForSelectionValidation(IMesh mesh, out int facetCount)
    {
      return TryGetMeshFacetCountForSelectionValidation(mesh, out facetCount);
    }

    bool IGraphicsSceneContext.IsSheetMetalTextUpdatePending
    {
      get { return IsSheetMetalTextUpdatePending; }
    }

    public static Dictionary<IPart, PartDisplay> PartDisplays
    {
      get { return partDisplays; }
    }

    public static bool IsMultiTouchEnabled
    {
      get { return isMultiTouchEnabled; }
    }

    public static Texture Sphere16
    {
      get { return sphere16; }
    }

    public static Texture Circle16
    {
      get { return circle16; }
    }

    public static Texture CircleWithDot16
    {
      get { return circleWithDot16; }
    }

    public static Texture Circle32
    {
      get { return circle32; }
    }

    /// <summary>
    /// Which mesh states are shown (meshed, defeatured, not meshed, dirty, failed) and whether
    /// connectivity edges and faces are drawn.
    /// </summary>
    public static bool AmiShowMeshed
    {
      get { return amiShowMeshed; }
      set { amiShowMeshed = value; }
    }

    public static bool AmiShowDefeatured
    {
      get { return amiShowDefeatured; }
      set { amiShowDefeatured = value; }
    }

    public static bool AmiShowNotMeshed
    {
      get { return amiShowNotMeshed; }
      set { amiShowNotMeshed = value; }
    }

    public static bool AmiShowDirty
    {
      get { return melmedexMeshShowDirty; }
      set { melmedexMeshShowDirty = value; }
    }

    public static bool AmiShowFailed
    {
      get { return melmedexMeshShowFailed; }
      set { melmedexMeshShowFailed = value; }
    }

    public static bool AmiShowConnectivityEdges
    {
      get { return amiShowConnectivityEdges; }
      set { amiShowConnectivityEdges = value; }
    }

    public static bool AmiShowConnectivityFaces
    {
      get { return amiShowConnectivityFaces; }
      set { amiShowConnectivityFaces = value; }
    }

    #endregion

    #region 3d design view preview settings

    private static ShadedQuality shadedQuality;

    /// <summary>
    /// The shaded quality of the 3d design view preview; until one is set, the default quality
    /// (dpi 0, IsDefault).
    /// </summary>
    public static ShadedQuality ShadedQuality
    {
      get { return shadedQuality ?? (shadedQuality = new ShadedQuality(0)); }
    }
    #endregion

    private static GraphicsSceneContext graphicsSceneContext;
    private static IRenderListSerializer renderListSerializer;
    private static IDrawingProxy drawingProxy;

    private static Texture sketchPoint;
    private static Texture sphere16;
    private static Texture weldPoint16;
    private static Texture circle16;
    private static Texture circleWithDot16;
    private static Texture circle32;
    private static Texture surface16;
    private static Texture srHandleOptions16;

    // Special Results textures
    private static Texture srFixedSupport;

    private static Texture srDisplacement;

    private static Texture srConvection;
    private static Texture srConvectionRadiation;
    private static Texture srHeatFlow;
    private static Texture srHeatFlux;
    private static Texture srInsulatedFace;
    private static Texture srTemperature;
    private static Texture srSymmetry;
    private static Texture srFrictionlessSupport;
    private static Texture srRotatingWall;
    private static Texture srMass;

    private static Texture srVoltage;
    private static Texture srCurrent;

    internal static Texture constraints;
    internal static Texture bcAnnotation;
    internal static Texture physicsMarkersDark;
    internal static Texture physicsMarkersLight;
    internal static Texture physicsMarkersMedium;
    internal static Texture physicsMinMaxMarkers;
    internal static Bitmap physicsMinMaxMarkersImage;
    internal static Bitmap bcAnnotationImage;

    public static Texture LabelX;
    public static Texture LabelY;
    public static Texture LabelZ;
    public static Texture LabelE;
    public static Texture LabelS;
    public static Texture LabelC;
    public static Texture LabelH;
    public static Texture LabelL;
    public static Texture LabelV1;
    public static Texture LabelV2;

    internal static Texture cursor32;

    /// <summary>
    /// Source image of the close button image
    /// </summary>
    public static Bitmap Close24x11ImageSource;
    /// <summary>
    /// Cached graphics addin texture for close button
    /// </summary>
    internal static Texture close24x11ImageTexture;
    /// <summary>
    /// Source image of the close button image
    /// </summary>
    public static Bitmap ConnectedButtonImage;
    /// <summary>
    /// Cached graphics addin texture for close button
    /// </summary>
    internal static Texture connectedButtonTexture;

    /// <summary>
    /// Source image of the delete button image
    /// </summary>
    public static Bitmap MinDeleteImageSource;
    /// <summary>
    /// Cached graphics addin texture for delete button
    /// </summary>
    internal static Texture minDeleteImageTexture;

    /// <summary>
    /// Source image of the play button image
    /// </summary>
    public static Bitmap Play24x11ImageSource;
    /// <summary>
    /// Cached graphics addin texture for play button
    /// </summary>
    internal static Texture play24x11ImageTexture;

    /// <summary>
    /// Source image of the pause button image
    /// </summary>
    public static Bitmap Pause24x11ImageSource;
    /// <summary>
    /// Cached graphics addin texture for pause button
    /// </summary>
    internal static Texture pause24x11ImageTexture;

    /// <summary>
    /// Source image of the mesher play button image
    /// </summary>
    public static Bitmap MesherPlayButtonImage;
    /// <summary>
    /// Cached graphics addin texture for mesher play button
    /// </summary>
    internal static Texture mesherPlayButtonTexture;

    /// <summary>
    /// Source image of the mesher pause button image
    /// </summary>
    public static Bitmap MesherPauseButtonImage;
    /// <summary>
    /// Cached graphics addin texture for mesher pause button
    /// </summary>
    internal static Texture mesherPauseButtonTexture;

    /// <summary>
    /// Source image of the check button image
    /// </summary>
    public static Bitmap Check24x11ImageSource;
    /// <summary>
    /// Cached graphics addin texture for check button
    /// </summary>
    internal static Texture check24x11ImageTexture;

    /// <summary>
    /// Source image of the edit geometry button image
    /// </summary>
    public static Bitmap EditGeometryButtonImage;
    /// <summary>
    /// Cached graphics addin texture for edit geometry button
    /// </summary>
    internal static Texture editGeometryButtonTexture;

    /// <summary>
    /// Copy of the clockwise arrow image
    /// </summary>
    internal static Texture xyzRotateArrowCw;
    /// <summary>
    /// Copy of the counter-clockwise arrow image
    /// </summary>
    internal static Texture xyzRotateArrowCcw;

    /// <summary>
    /// Copy of the clockwise arrow image
    /// </summary>
    internal static Texture xyzRotateArrowSelCw;
    /// <summary>
    /// Copy of the counter-clockwise arrow image
    /// </summary>
    internal static Texture xyzRotateArrowSelCcw;

    /// <summary>
    /// Source image for Ami quality texture
    /// </summary>
    internal static System.Drawing.Bitmap AmiQualityImage;
    internal static Texture AmiQualityTexture;

    /// <summary>
    /// Source image for Ami quality texture 2
    /// </summary>
    internal static System.Drawing.Bitmap AmiQualityImage2;
    internal static Texture AmiQualityTexture2;

    #region - Skybox texture and shape data
    static CubeTexture designEnvironmentTexture;
    static string designEnvironmentPath;
    static Dictionary<string, OblaLio.Collections.Pair<int, CubeTexture>> environmentTextures = new Dictionary<string, OblaLio.Collections.Pair<int, CubeTexture>>();

    // indices for m_environmentBoxMesh, same for all m_environmentTextures
    static IndexBuffer boxIndices;

    /// <summary>
    /// The full form of an environment image's path, the form the windows keep; true when the
    /// device can read the file as a cube texture.
    /// </summary>
    public static bool VerifyDesignEnvironment(string path, out string nativePath)
    {
      if (string.IsNullOrEmpty(path))
      {
        nativePath = string.Empty;
        return false;
      }
      nativePath = System.IO.Path.GetFullPath(path);
      return System.IO.File.Exists(nativePath) && Gx.Device != null && Gx.Device.IsCubeTextureValidFormat(nativePath);
    }

    /// <summary>
    /// The environment image of design windows that have no environment of their own.
    /// </summary>
    public static string GetDesignEnvironmentPath()
    {
      return designEnvironmentPath ?? string.Empty;
    }

    /// <summary>
    /// Changes the design environment; its texture is read again when next asked for.
    /// </summary>
    public static void SetDesignEnvironment(string path)
    {
      if (designEnvironmentPath == path)
        return;
      designEnvironmentPath = path;
      if (designEnvironmentTexture != null)
      {
        designEnvironmentTexture.Dispose();
        designEnvironmentTexture = null;
      }
    }

    /// <summary>
    /// The texture of a window's environment, added with AddEnvironment; with no environment of
    /// its own, the design environment's. Null when there is none or the device could not read it.
    /// </summary>
    public static CubeTexture GetDesignEnvironmentTexture(string environment)
    {
      OblaLio.Collections.Pair<int, CubeTexture> entry;
      if (!string.IsNullOrEmpty(environment) && environmentTextures.TryGetValue(environment, out entry))
        return entry.Second;
      if (designEnvironmentTexture == null && !string.IsNullOrEmpty(designEnvironmentPath) && System.IO.File.Exists(designEnvironmentPath))
        designEnvironmentTexture = Gx.Device.CreateCubeTexture(designEnvironmentPath);
      return designEnvironmentTexture;
    }

    /// <summary>
    /// Takes a reference to a window's environment, reading its texture on the first one; false
    /// when the texture cannot be read.
    /// </summary>
    public static bool AddEnvironment(string environment)
    {
      OblaLio.Collections.Pair<int, CubeTexture> entry;
      if (environmentTextures.TryGetValue(environment, out entry))
      {
        environmentTextures[environment] = new OblaLio.Collections.Pair<int, CubeTexture>(entry.First + 1, entry.Second);
        return true;
      }
      if (!System.IO.File.Exists(environment))
        return false;
      CubeTexture texture = Gx.Device.CreateCubeTexture(environment);
      if (texture == null)
        return false;
      environmentTextures.Add(environment, new OblaLio.Collections.Pair<int, CubeTexture>(1, texture));
      return true;
    }

    /// <summary>
    /// Lets go of a reference that AddEnvironment took; the last one disposes the texture.
    /// </summary>
    public static void RemoveEnvironment(string environment)
    {
      OblaLio.Collections.Pair<int, CubeTexture> entry;
      if (string.IsNullOrEmpty(environment) || !environmentTextures.TryGetValue(environment, out entry))
        return;
      if (entry.First > 1)
      {
        environmentTextures[environment] = new OblaLio.Collections.Pair<int, CubeTexture>(entry.First - 1, entry.Second);
        return;
      }
      environmentTextures.Remove(environment);
      if (entry.Second != null)
        entry.Second.Dispose();
    }
    #endregion

    /// <summary>
    /// Form for the document
    /// </summary>
    private static Control mainForm;

    /// <summary>
    /// Used for "status/mode bar"
    /// </summary>
    public static OblaLio.IStatusText StatusText;

    /// <summary>
    /// To work around API Mouse Click move error where it immediately calls mouse move with old event data
    /// </summary>
    public static bool NoHitTestOnMouseMove = false;

    internal static bool ReorderSceneGraph = false;

    /// <summary>
    /// Keep track of the DirectX device and interface objects
    /// </summary>
    static D3DHelper d3dHelper;

    /// <summary>
    /// Whether Ami is currently in the process of updating the mesh
    /// </summary>
    /// <remarks>Ami shall check this boolean before GraphicsSceneContext's DisplayRefreshNeeded, as it could cause a heavy SR update in 3d based SR. See SRD:741420</remarks>
    internal static bool amiUseBodyGraphics = false;

    /// <summary>
    /// Ami preview clipping state: 0 = inactive, 1 = show preview bodies, 2 = show geometry
    /// </summary>
    /// <remarks>Ami shall set this to 1 when they have body level preview meshing state and 2 to show the pre-meshed but defeatured body</remarks>
    internal static int amiPreviewClip = 0;

    /// <summary>
    /// Bodies which Ami wishes to preview
    /// </summary>
    /// <remarks>Ami shall populate this when wanting a body level meshing preview before the body is committed to Melmedex Core.</remarks>
    internal static HashSet<BodyDisplay> amiPreviewBodyClip = new HashSet<BodyDisplay>();

    /// <summary>
    /// Tells Ami when they should be updating their meshing state
    /// </summary>
    internal static bool amiMeshingAutoUpdate = false;

    /// <summary>
    /// The meshing module's auto-update switch: while on, the displays update their meshing state
    /// as the model changes; while off, a changed mesh stays pending.
    /// </summary>
    public static void SetMelmedexMeshingAutoUpdate(bool autoUpdate)
    {
        amiMeshingAutoUpdate = autoUpdate;
    }

    #region - Measure Command Support

    // This should be moved to a seprate class if the rest of this gets any larger
    public static bool IsTestPerformanceAsync;
    public static int TestPerformanceRunCount;
    public static int TestPerformanceStyle;
    public static int TestPerformanceSpinCnt;
    public static int TestPerformanceMoveCnt;
    public static bool DebugPerformanceUpdateHudLocation;

    #endregion


    #region - Port Statistics support

    /// <summary>
    /// Read once at type initialization; later changes to the underlying setting are not picked up
    /// by this field.
    /// </summary>
    private static bool showPerformanceReport = GetPerformanceReportState();
    internal static long meshingTime = 0;
    internal static long meshingGraphicsTime = 0;
    internal static AutoResetEvent testSpeed = new AutoResetEvent(false);

    #endregion

    #region - Printer Status

    /// <summary>
    /// Printer query period; the value is 10000, which would be milliseconds if it drives the
    /// printer status timer.
    /// </summary>
    private static uint timePeriod = 10000;
    /// <summary>
    /// Guards queryPrinterValid, queryPrinterRunning and the queryPrinter thread, which are shared
    /// between the UI thread and the query thread.
    /// </summary>
    private static object queryPrinterLock = new object();
    private static bool queryPrinterValid = true;
    private static bool queryPrinterRunning;
    private static Thread queryPrinter;

    private static System.Windows.Forms.Timer queryPrinterTimer;
    private static int queryPrinterTimerTickCount;

    #endregion


    #region - MultiTouch

    static private bool isMultiTouchPresent = false;
    static private bool isMultiTouchEnabled = false;
    static private bool isMultiTouchInitialized = false;
    static private MultiTouchStyle multiTouchStyle;
    #endregion

    /// <summary>
    /// Only one pending update at a time can be queued on the OblaLio invoke call stack
    /// </summary>
    static OblaLio.InvokeHelper.PendingState sessionUpdatePendingState;

    internal static Dictionary<IMeshPoint, MeshPointDisplay> meshPointToDisplay = new Dictionary<IMeshPoint, MeshPointDisplay>();

    static Dictionary<IMesh, MeshDisplay> meshToDisplay = new Dictionary<IMesh, MeshDisplay>();
    internal static Dictionary<INominalBody, IBodyDisplay> nominalBodyToDisplay = new Dictionary<INominalBody, IBodyDisplay>();
    static NotificationDictionaryWrapper<INominalBody, IBodyDisplay> nominalBodyToDisplayTrackingWrapper;
    static DefinitionGlobalUpdateState lastNominalBodyGlobalUpdateState;
    static Dictionary<IDesignBody, IBodyDisplay> bodyToAlternativeDisplay = new Dictionary<IDesignBody, IBodyDisplay>();
    static NotificationDictionaryWrapper<IDesignBody, IBodyDisplay> bodyToAlternativeDisplayTrackingWrapper;
    static readonly Dictionary<IDatumPlanarBase, DatumPlaneDisplay> datumToDisplay = new Dictionary<IDatumPlanarBase, DatumPlaneDisplay>();
    static readonly Dictionary<IDatumLine, DatumLineDisplay> datumLineToDisplay = new Dictionary<IDatumLine, DatumLineDisplay>();
    static readonly Dictionary<IDatumPoint, DatumPointDisplay> datumPointToDisplay = new Dictionary<IDatumPoint, DatumPointDisplay>();
    static Dictionary<IPart, AnnotationDisplay> annotationDisplays = new Dictionary<IPart, AnnotationDisplay>();

    /// <summary>
    /// Map from generic view to display only geometry (without lines) to build lines
    /// </summary>
    static Dictionary<TargetId<PersistentId>, HiddenLineData> viewToIncompleteHiddenLine =
      new Dictionary<TargetId<PersistentId>, HiddenLineData>();

    static Dictionary<TargetId<PersistentId>, HiddenLineContext> viewToHiddenLine =
      new Dictionary<TargetId<PersistentId>, HiddenLineContext>();

    /// <summary>
    /// map from generic view to IPostProcessingRenderingContext
    /// </summary>
    static Dictionary<TargetId<PersistentId>, IPostProcessingRenderingContext> viewToPostProcessing =
      new Dictionary<TargetId<PersistentId>, IPostProcessingRenderingContext>();

    static Dictionary<TargetId<PersistentId>, WireFrameContext> viewToWireFrame =
      new Dictionary<TargetId<PersistentId>, WireFrameContext>();

    static Dictionary<IRefImage, RefImageDisplay> refImageToDisplay = new Dictionary<IRefImage, RefImageDisplay>();
    static Dictionary<IBeam, BeamDisplay> beamToDisplay = new Dictionary<IBeam, BeamDisplay>();
    static Set<IBeam> previewBeams = new Set<IBeam>();
    static Dictionary<INominalMidsurfaceBody, ThickShellDisplay> thickShellToDisplay = new Dictionary<INominalMidsurfaceBody, ThickShellDisplay>();
    static Dictionary<IBlocking, BlockingDisplay> blockingToDisplay = new Dictionary<IBlocking, BlockingDisplay>();
    static Dictionary<string, ColorMaterialAndTexture> colorMaterialToTexture = new Dictionary<string, ColorMaterialAndTexture>();
    internal static Dictionary<INominalEdge, MeshEdgeSizeCtrlDisplay> meshEdgeSizeCtrlToDisplay = new Dictionary<INominalEdge, MeshEdgeSizeCtrlDisplay>();
    internal static Dictionary<IAnalysisMeshEdgeControl, Dictionary<INominalBody, HashSet<INominalEdge>>> meshEdgeSizeCtrlEdges = new Dictionary<IAnalysisMeshEdgeControl, Dictionary<INominalBody, HashSet<INominalEdge>>>();
    internal static Dictionary<INominalBoundaryCondition, BcGraphics> boundaryConditionGraphics = new Dictionary<INominalBoundaryCondition, BcGraphics>();
    internal static Dictionary<IPhysicsConditionDisplay, PcGraphics> physicsConditionGraphics = new Dictionary<IPhysicsConditionDisplay, PcGraphics>();

    #region Labels

    private static Bitmap ResourcesLabelX;
    private static Bitmap ResourcesLabelY;
    private static Bitmap ResourcesLabelZ;
    private static Bitmap ResourcesLabelE;
    private static Bitmap ResourcesLabelC;
    private static Bitmap ResourcesLabelS;
    private static Bitmap ResourcesLabelH;
    private static Bitmap ResourcesLabelL;
    private static Bitmap ResourcesLabelV1;
    private static Bitmap ResourcesLabelV2;

    #endregion

    WatchSettingsProperty watchShowFlatBendExtents;

    static Dictionary<IPart, PartDisplay> partDisplays = new Dictionary<IPart, PartDisplay>();
    static readonly OblaLio.Collections.UndoableDictionary<TargetId<PersistentId>, RenderListIncomplete> renderListsIncomplete = new OblaLio.Collections.UndoableDictionary<TargetId<PersistentId>, RenderListIncomplete>();
    static bool showBuildFacetingProgress = true;

    // Environment meshes, which are created at first use
    static Mesh environmentSphere;
    static Dictionary<BoxKey, Mesh> boxes = new Dictionary<BoxKey, Mesh>();
    static Dictionary<int, Mesh> spheres;
    public static Mesh segmentInstance = null;
    internal static Mesh spring = null;
    public static Mesh cylinder = null;
    static Dictionary<double, Mesh> cylinders;
    static Dictionary<ConeKey, Mesh> cones;
    static Dictionary<TorusKey, Mesh> toruses;
    static Dictionary<HelixKey, Mesh> helixes;

    /// <summary>
    /// Tracing of loading is turned on by passing /trace anywhere on the command line, including
    /// inside another argument.
    /// </summary>
    private static bool traceLoading = System.Environment.CommandLine.Contains("/trace");

    //  AMF reader & tracker stuff

    /// <summary>
    /// [SRD 1642928] Port of amf plugin from mfs bug fix
    /// </summary>
    static DirectShow.DirectShow directShow;

    /// <summary>
    /// SRD 825039 - preserve last exception for diagnostic purposes
    /// </summary>
    public static Exception Exception;

    /// <summary>
    /// The graphics device being used for rendering
    /// </summary>
    private static GraphicsDevice graphicsDevice;
    #region Tessellation options support

    /// <summary>
    /// how fine the tessellation is
    /// </summary>
    /// <remarks>
    /// Everywhere it's set the value could be changed if it was out side allowable bounds. It wasn't done
    /// programatically because the bounds were inclusive.
    /// </remarks>
    private static int tessellationQuality = UserSettings.UserTessellationQuality;

    /// <summary>
    /// Tessellate sketch only features (which seems to be what "incremental" means)
    /// </summary>
    private static bool incrementalTessellation = false;

    /// <summary>
    /// Force retessellation (when tessellation options are dirty but should not cause tessellation)
    /// </summary>
    private static bool forceRetessellation = false;

    /// <summary>
    /// Use the same tessellation quality for all bodies in the scene
    /// </summary>
    private static bool oneTessellationQuality =
      (FacetsQualitySettingsProperty.SingleValue &
       OperationFacetingSettingsGroup.FacetsQualitySetting) != 0;

    /// <summary>
    /// Use the same surface deviation for all bodies in the scene
    /// </summary>
    private static bool oneSurfaceDeviation =
      (FacetsQualitySettingsProperty.SingleValue & OperationFacetingSettingsGroup.SurfaceDeviationSetting) != 0;

    /// <summary>
    /// Use the same normal deviation for all bodies in the scene
    /// </summary>
    private static bool oneNormalDeviation =
      (FacetsQualitySettingsProperty.SingleValue & OperationFacetingSettingsGroup.QualityNormalSetting) != 0;

    /// <summary>
    /// Use the same max edge length for all bodies in the scene
    /// </summary>
    private static bool oneMaxEdgeLength =
      (FacetsQualitySettingsProperty.SingleValue & OperationFacetingSettingsGroup.MaxEdgeLengthSetting) != 0;
    #endregion
    #region - 3D Host support
    /// <summary>
    /// Host windows registered with the GraphicsSceneContext
    /// </summary>
    private static readonly Dictionary<IHostWindow, short> hostWindows = new Dictionary<IHostWindow, short>();

    #region - Graphics scene support
    /// <summary>
    /// Graphics scenes
    /// </summary>
    private static readonly Dictionary<uint, GraphicsScene> graphicsScenes = new Dictionary<uint, GraphicsScene>();

    /// <summary>
    /// 3D view being painted
    /// </summary>
    internal static GraphicsScene paintScene;
    #endregion
    #endregion

    #region - Facets.cs data stream IDs and version
    // facets.bin steam id and version changes
    private static Pair<int, int> FacetsBinStreamId = new Pair<int, int>(102, 8);
    /// <summary>
    /// Stream version thresholds for facets.bin; readers branch on these, so existing values must
    /// not change once files have been written with them.
    /// </summary>
    private static int FacetsBinStreamVersion1 = 8;
    private static int FacetsBinStreamVersion2 = 26;
    private static int FacetsBinStreamVersion3 = 31;
    private static int FacetsBinStreamVersion4 = 36;
    #endregion

    private static double xamlStreamVersion = 5;

    internal static IncompleteBodyToDisplay IncompleteBodyDisplays = new IncompleteBodyToDisplay();
    internal static IResultsGlbHandler snapshotGlbHandler;

    /// <summary>
    /// Whether to override the transparency for a specific set of ref images
    /// </summary>
    private static HashSet<IRefImage> refImagesToOverrideTransparencyForPreview;
    /// <summary>
    /// The transparency to use for the above functionality
    /// </summary>
    private static float overrideTransparencyForPreview;

    public static OnResumeGraphicsDelegate OnResumeGraphics;

    /// <summary>
    /// Lock object for graphicsSuspendedCnt; suspensions nest, and graphics only resume when the
    /// count returns to zero.
    /// </summary>
    private static object graphicsSuspended = new object();
    private static int graphicsSuspendedCnt = 0;

    private static Dictionary<IRefImage, DirectShow.PlayBack> playBacks;

    /// <summary>
    /// We need to keep track of body displays where the MELMEDEX mesh has not yet been updated
    /// (in case it is currently being created in mesh's worker thread)
    /// </summary>
    /// <remarks>value is whether mesh is dirty</remarks>
    internal static Dictionary<BodyDisplay, bool> bodyDisplayWithPendingMelmedexMesh;

    /// <summary>
    /// Contains the set of body displays which should be displaying RenderText
    /// </summary>
    private static Set<BodyDisplay> bodyDisplayWithText;

    /// <summary>
    /// One single instance of each sheet metal texts
    /// </summary>
    private static Set<ISheetMetalText> sheetMetalTexts;

    /// <summary>
    /// Returns null when no registered host window has the given id; with duplicate ids, the first
    /// one in dictionary order wins.
    /// </summary>
    public static Func<int, IHostWindow> GetHostWindowFromId =
      hwid => hostWindows.Keys.FirstOrDefault(hw => hw.Id == hwid);

    #region Caret support
    private static System.Windows.Forms.Timer caretBlinkTimer;
    private static bool showCaret;
    private static bool isCaretActive;
    private static bool ignoreBlink;
    private static System.Drawing.Point caretPosition;
    private static System.Drawing.Point caretStartPoint;
    private static System.Drawing.Point caretEndPoint;
    private static double caretBlinkTime;

    /// <summary>
    /// Render control which owns the caret
    /// </summary>
    private static GraphicsScene caretScene;

    /// <summary>
    /// Used to temporarily hide the cursor for Ambient Ortho views
    /// </summary>
    private static System.Windows.Forms.Cursor oldCursor = null;

    #endregion

    private int currentSceneToPrint = 0;
    private List<GraphicsScene> scenesToPrint;
    private long printTime = 0;

    /// <summary>
    /// Whether we are in the middle of DoPaintInternal
    /// </summary>
    private static bool paintInternal = false;

    /// <summary>
    /// Set to non-zero while BuildRenderList is in be called (may be called recursively)
    /// </summary>
    private static int buildingRenderList = 0;
    public static bool ShowAllBodyVertices = false;

    /// <summary>
    /// Bounding box around the scene to assist in performance improvement of debug drawing
    /// </summary>
    private static Box visualDebugSceneBox;

    /// <summary>
    /// True while the visual debugger shows its scene: status text and escape are then ignored and zoom
    /// extents use <see cref="VisualDebugSceneBox"/>.
    /// </summary>
    public static bool InVisualDebug
    {
      get { return Session.InVisualDebug; }
      set { Session.InVisualDebug = value; }
    }

    public static Box VisualDebugSceneBox
    {
      get { return visualDebugSceneBox; }
    }

    #region IVisualDebug interface implementation
    /// <summary>
    /// List of temporary debug polylines and the color and width data associated with each
    /// </summary>
    /// <remarks>
    /// These are rendered as line lists.  Each polyline is a list of points (In global coordinates) rendered
    /// as individual line segments (point 0 to point 1, point 1 to point 2, and so on to complete the polyline)
    /// </remarks>
    internal static List<Triple<IList<Point3D>, Color, float>> debugPolyList =
      new List<Triple<IList<Point3D>, Color, float>>();

    /// <summary>
    /// List of temporary debug points and the point data associated with each
    /// </summary>
    internal static List<VisualDebugPoint> debugPointList =
      new List<VisualDebugPoint>();

    /// <summary>
    /// List of Vector4 points with Vertex Buffer, size, color to draw point cloud
    /// </summary>
    internal static List<Quadruple<Vector4f[] /*A list of points */, VertexBuffer, float /*size*/, ColorValue> >
      debugPointsList = new List<Quadruple<Vector4f[], VertexBuffer, float, ColorValue>>();

    /// <summary>
    /// List of facets and the data associated with each
    /// </summary>
    internal static List<VisualDebugFacet> debugFacetsList =
      new List<VisualDebugFacet>();
    #endregion

    /// <summary>
    /// Currently this gets around recursive behavior of INotification.IClearSelection until we figure out what's
    /// wrong with particleflow device
    /// </summary>
    private bool insideGraphicsDebugShow;

    /// <summary>
    /// DragTransform was calculated directly from DragInfo, while IsMouseDrag is indirect
    /// </summary>
    public static Matrix DragTransform;
    public static bool IsMouseDrag = false;

    public static MouseDragEventHandler OnStartMouseDrag;
    public static MouseDragEventHandler OnEndMouseDrag;

    /// <summary>
    /// Marks a mouse drag of the window's scene as begun (IsMouseDrag) and tells the listeners
    /// that hold back work while a drag runs.
    /// </summary>
    public static void StartMouseDrag(IInteractionWindow window)
    {
        IsMouseDrag = true;
        if (OnStartMouseDrag != null)
            OnStartMouseDrag();
    }

    /// <summary>
    /// Marks the mouse drag as ended and lets the listeners catch up.
    /// </summary>
    public static void EndMouseDrag()
    {
        IsMouseDrag = false;
        if (OnEndMouseDrag != null)
            OnEndMouseDrag();
    }

    #region - Parallel import support
    // Keep track of whether parallel import is actively in use
    public static bool IsParallelImporting = false;

    // Store data for imported parts, for batch update of graphics
    public static ParallelImportGraphicsData ParallelImportGraphics = new ParallelImportGraphicsData(null);
    #endregion

    #region -  Labels
    /// <summary>
    /// Alpha is zero, so these colours are fully transparent unless the alpha is replaced where
    /// they are used.
    /// </summary>
    private static System.Drawing.Color mesherLabelPlayBackgroundColor = System.Drawing.Color.FromArgb(0, 192, 255, 16);
    private static System.Drawing.Color mesherLabelPauseBackgroundColor = System.Drawing.Color.FromArgb(0, 255, 0, 100);
    #endregion
    #region Melmedex

    // Ami used to need Melmedex colors set before initializing Ami, but that's not the case anymore (AmiInitFacetsHasBeenCalled should not be triggered before setting the colors)
    internal static System.Drawing.Color meshBackFaceColor = UserSettings.Default.MeshBackFaceColor;
    internal static System.Drawing.Color MeshBackFaceColor;

    /// <summary>
    /// Components are alpha, red, green and blue in the range 0 to 1; only the deformed mesh face
    /// colour is half transparent.
    /// </summary>
    internal static ColorValue amiSectionedMeshFaceColor = new ColorValue(1f, .5f, .0f, .5f);
    internal static ColorValue amiGoodMeshFaceColor = new ColorValue(1f, .9f, .9f, .9f);
    internal static ColorValue amiGoodMeshEdgeColor = new ColorValue(1f, .1f, .8f, .1f);
    internal static ColorValue amiFailedMeshFaceColor = new ColorValue(1f, .9f, .9f, .9f);
    internal static ColorValue amiFailedMeshEdgeColor = new ColorValue(1f, 1f, .05f, .05f);
    internal static ColorValue amiOldMeshFaceColor = new ColorValue(1f, 1.0f, 0.82f, 0.45f);
    internal static ColorValue amiDefMeshFaceColor = new ColorValue(0.5f, 0.2f, 1f, 0.2f);

    #endregion


    #region Markup

    /// <summary>
    /// Default Color is Color.Empty with all channels zero, so markup draws invisibly until a
    /// colour is assigned.
    /// </summary>
    public static System.Drawing.Color MarkupPenColor = new System.Drawing.Color();
    public static float MarkupPenWidth = 0.0f;
    public static short MarkupStartArrow = 0;
    public static short MarkupEndArrow = 0;

    public static string MarkupFont;
    public static System.Drawing.Color MarkupFontColor = new System.Drawing.Color();
    public static float MarkupFontSize = 0.0f;
    #endregion

    #region Connect
    private static bool connectShowCursor = true;
    #endregion

    #region Melmedex

    public static bool AmiShowBodySpecifiMesh = false;
    public static bool AmiShowFaceSpecifiMesh = false;

    /// <summary>
    /// Visibility filters for mesh states; not-meshed bodies are hidden by default while meshed,
    /// defeatured, dirty and failed bodies are shown.
    /// </summary>
    static bool amiShowMeshed = true;
    static bool amiShowDefeatured = true;
    static bool amiShowNotMeshed = false;
    static bool melmedexMeshShowDirty = true;
    static bool melmedexMeshShowFailed = true;
    static bool amiShowConnectivityEdges = false;
    static bool amiShowConnectivityFaces = false;

    #endregion

    public static bool MinimalMoveWidget = false;
    public static bool MinimalMoveWidgetForSr = false;

    // Keep track of camera width/height text editing state so we know to commit or cancel
    internal static bool cameraWidthHasFocus;
    internal static bool cameraHeightHasFocus;

    /// <summary>
    /// Set when a face, body or component is deleted so that the views can be updated after the
    /// change.
    /// </summary>
    static bool faceDeleted;
    static bool bodyDeleted;
    static bool compDeleted;

    /// <summary>
    /// keep track of which Melmedex faces are hidden for visibility issues
    /// </summary>
    public static Dictionary<IHostWindow, Dictionary<INominalBody, HashSet<INominalFace>>> HiddenFacesInternal =
      new Dictionary<IHostWindow, Dictionary<INominalBody, HashSet<INominalFace>>>();
    #region - Remote graphics support
    /// <summary>
    /// Set when the session runs over remote graphics; rendering paths can branch on these flags.
    /// </summary>
    internal static bool isRemote;
    internal static bool isRemoteFX;
    internal static string osVersionDetails;
    #endregion
    /// <summary>
    /// Display the xaml type of graphics (with smooth tesselations)
    /// </summary>
    private static SubDivDisplayStyle subDivDisplayMode = SubDivDisplayStyle.Facets;

    /// <summary>
    /// Chooses the AMF writer for one render item. With a nominal body it writes the body's actual
    /// display together with its name and effective material; without one it writes the item's own
    /// display as a mesh.
    /// </summary>
    public static IFacetsAmfWriter GetFacetsAmfWriter(
      AmfWriter amfWriter, RenderBodyItem bodyItem, INominalBody nomBody, Matrix transform,
      IDictionary<IRefImage, Quadruple<int, int, int, int>> refImages)
    {
      // Each writer takes the next id from the shared AmfWriter, so ids are only consumed when a
      // writer is actually created.
      IFacetsAmfWriter writer = null;
      // Returns null when the body has no registered display, or when that display cannot supply
      // an actual BodyDisplay; callers must handle a null writer.
      if (nomBody != null)
      {
        IBodyDisplay bodyDisplay;
        BodyDisplay derived;
        if (nominalBodyToDisplay.TryGetValue(nomBody, out bodyDisplay) &&
            bodyDisplay.TryGetActualBodyDisplay(out derived))
        {

          string bodyName;
          // The return value is ignored; if no name is found, bodyName is left as whatever
          // TryGetName assigned and the body is still written.
          CaptionHelper.TryGetName(nomBody, out bodyName);
          writer = new BodyAmfWriter(
            amfWriter, bodyItem, derived, transform, amfWriter.GetNextId(), bodyName,
            nomBody.EffectiveMaterial, refImages);
        }
      }
      else
      {
        // Items without a nominal body are written through the mesh writer with no name, using the
        // item's actual body display and the given transform unchanged.
        writer = new MeshAmfWriter(
          amfWriter, bodyItem, bodyItem.actualBodyDisplay, transform, amfWriter.GetNextId(), null);
      }
      return writer;
    }

    /// <summary>
    /// Chooses the AMF writer for a mesh render item. A known mesh uses its registered display and
    /// name; an item without a mesh falls back to the item's own display and transform.
    /// </summary>
    public static IFacetsAmfWriter GetFacetsAmfWriter(
      AmfWriter amfWriter, RenderBodyItem meshItem, IMesh mesh, Matrix transform)
    {
      IFacetsAmfWriter writer = null;
      if (mesh != null)
      {
        MeshDisplay meshDisplay;
        // An IMesh with no entry in meshToDisplay produces no writer, and null is returned.
        if (meshToDisplay.TryGetValue(mesh, out meshDisplay))
        {
          string name = null;
          CaptionHelper.TryGetName(mesh, out name);
          var t = mesh.MasterTransform;
          // The mesh's master transform is applied after the caller's transform (transform * t);
          // the identity check only skips a needless matrix product.
          if (!t.IsIdentity)
          {
            writer = new MeshAmfWriter(amfWriter, meshItem, meshDisplay, transform * t, amfWriter.GetNextId(), name);
          }
          else
          {
            writer = new MeshAmfWriter(amfWriter, meshItem, meshDisplay, transform, amfWriter.GetNextId(), name);
          }
        }
      }
      else if (meshItem.transform != null)
      {
        writer = new MeshAmfWriter(
          amfWriter, meshItem, meshItem.actualBodyDisplay, transform * meshItem.transform, amfWriter.GetNextId(),
          null);
      }
      else
      {
        writer = new MeshAmfWriter(
          amfWriter, meshItem, meshItem.actualBodyDisplay, transform, amfWriter.GetNextId(), null);
      }
      return writer;
    }

    /// <summary>
    /// Imports AMF bodies into the part, grouping them per target part from the reader; returns
    /// true only if the last part group with bodies loaded successfully, since each group's result
    /// overwrites the previous one.
    /// </summary>
    public static bool LoadAMF(AmfReader reader, IDocument document, IPart part, IDesignContext designContext,
                               bool visibility)
    {
      // Stays false when the read fails, when no part group yields any body, or when an exception
      // other than a command interruption aborts the load.
      var result = false;
      try
      {
        // The tracker has two steps: reading the file, then a subtask that counts one unit per
        // body reference across all parts.
        using (var task =
          new ProgressTrackerTask(OblaLio.Properties.Resources.LoadAmfProgressTracker,
                                  2,
                                  ProgressTrackerTask.Options.PopupNoDelay))
        {
          task.SetMessage(OblaLio.Properties.Resources.LoadObjReadingData);

          // Bodies are only counted and built when the reader reports a successful read; otherwise
          // the method returns false without touching the document.
          if (reader.Read(part, task))
          {
            // there is at least one body to load
            var nbBodies = 0;
            foreach (var entry in reader.partTobodies)
            {
              nbBodies += entry.Value.Count;
            }
            using (var reportTask = task.CreateSubTask(nbBodies, null))
            {
              foreach (var entry in reader.partTobodies)
              {
                // Collects the facet lists for one target part; each entry holds the face
                // vertices, a name and an optional colour taken from the reader.
                IList<Triple<IList<FaceVertex>, string, Color?>> bodies = new List<Triple<IList<FaceVertex>, string, System.Nullable<Color>>>();
                foreach (var entry2 in entry.Value)
                {
                  int body = entry2.First;
                  Matrix transform = entry2.Second;
                  // A body reference with no matching id in the reader's body table is skipped
                  // silently rather than failing the whole import.
                  if (reader.idToBodies.ContainsKey(body))
                  {
                    var rbody = reader.idToBodies[body];
                    // Instanced bodies are baked into global coordinates by transforming every
                    // vertex position and normal; an identity or null transform reuses the
                    // reader's list as is, so those entries are shared, not copied.
                    if (transform != null && !transform.IsIdentity)
                    {
                      IList<FaceVertex> points1 = new List<FaceVertex>();
                      foreach (var fv in rbody.First)
                      {
                        points1.Add(new FaceVertex(transform * fv.Position, transform * fv.Normal));
                      }
                      bodies.Add(new Triple<IList<FaceVertex>, string, System.Nullable<Color>>(points1, rbody.Second, rbody.Third));
                    }
                    else
                    {
                      bodies.Add(rbody);
                    }
                  }
                }
                // A part whose references all failed to resolve produces no call, so it cannot
                // reset the result of an earlier part.
                if (bodies.Count > 0)
                {
                  // The reader's length factor is passed through so that the loader can scale file
                  // units to model units.
                  result = LoadAmfBodies(bodies, document, entry.Key, designContext, visibility, reportTask,
                                         reader.LengthFactor);
                }
              }
            }
          }
        }
      }
      catch (CommandInterruptedException)
      {
        throw;
      }
      // on geometry issues, return what has been loaded so far
      catch (Exception)
      {
      }
      return result;
    }
  }
}
