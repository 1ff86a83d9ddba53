/*
 * Declares the state and contract of an abstract 3D scene viewer: settings shared by every scene
 * (colors, alpha levels, GPU buffers, debug flags), per-instance camera and transform values,
 * mouse, touch and pen tracking, and off-screen rendering surfaces. The class itself declares only
 * abstract members with no bodies, so derived classes must supply rendering, zoom extents,
 * thumbnails, selection hit lists, grid extents and sketch handling before a scene can be created.
 * Static fields are shared by all scene instances, so assigning one changes behavior for every
 * viewer at once. Instance fields keep each viewer's own camera, input and legend state apart.
 */
namespace OblaLio.UserInterface
{
  //===========================================================================
  /// <summary>
  /// Provides a viewer for 3D design data or other visible data.
  /// </summary>
  //===========================================================================
  public abstract partial class GraphicsScene : System.IDisposable, OblaLio.IGraphics, OblaLio.IHasCursorRay, OblaLio.IHasVisualOverrideProvider, ISpinnable, ICustomSelection, OblaLio.WpfInterop, OblaLio.INotifyDisposed
  {
    #region Public Static Fields
    /// <summary>
    /// Each of these switches is public static, so it acts across the whole process rather than on
    /// one scene. Like any unassigned bool field, each starts as false.
    /// </summary>
    public static bool PhysHighlightContactPairsFromTree;
    public static bool PhysHighlightContactPairsFromMarker;
    public static bool PhysGlowContactPairsFromTree;
    public static bool PhysGlowContactPairsFromMarker;
    public static bool PhysEdgeContactPairsFromTree;
    public static bool PhysEdgeContactPairsFromMarker;
    public static bool PhysHighlightShowObscuredEdges;
    /// <summary>
    /// Static, so every scene reads the same highlight color; changing it affects all open viewers.
    /// </summary>
    public static OblaLio.ColorValue HighlightContactFacePairsColor;
    public static OblaLio.ColorValue PcFrntColor;
    public static OblaLio.ColorValue PcBackColor;
    public static double PcRadius;
    #endregion

    #region Internal Fields
    /// <summary>
    /// Each IEvaluation key maps to at most one AnchorLocation. Dictionary.Add throws on a
    /// duplicate key, while the indexer silently replaces the stored value.
    /// </summary>
    internal System.Collections.Generic.Dictionary<OblaLio.IEvaluation, GraphicsScene.AnchorLocation> screenPhysicsConditions;
    /// <summary>
    /// Stays null until assigned, so code reading it must allow for a null array as well as an
    /// empty one.
    /// </summary>
    internal PhysicsSpringItem[] screenPhysicsSprings;

    #endregion

    #region Private Static Fields
    /// <summary>
    /// Private static, so one value is shared by every scene instance.
    /// </summary>
    private static bool adjustspringSize;

    internal static float hvScale;
    internal static float huScale;


    internal static float hsDiam;

    internal static OblaLio.ColorValue sColor;
    internal static OblaLio.ColorValue sColor2;
    private static int edgeA1;
    private static int edgeA2;
    private static int edgeA3;
    private static int a1;
    private static int a2;
    private static int a3;
    private static int a4;
    private static int a5;

    // Zoom legend related
    private static GraphicsScene.ZoomLegendFormat[] sizeLegendFormatMetric;
    /// <summary>
    /// The metric and imperial format tables are held as separate static arrays shared by all
    /// scenes. A table is null until assigned.
    /// </summary>
    private static GraphicsScene.ZoomLegendFormat[] sizeLegendFormatImperial;
    /// <summary>
    /// These legend position, width and text fields are per instance, so each scene keeps its own
    /// legend layout. The show-circle flags below are static and apply to all scenes together.
    /// </summary>
    private float sizeLegendX;
    private float sizeLegendStartX;
    private float sizeLegendY;
    private float sizeLegendStartY;
    private float sizeLegendWidth;
    private string sizeLegendText;
    private System.Drawing.Rectangle sizeLegendTextRect;
    /// <summary>
    /// Public static and lower-case but still shared; setting it on one scene affects every scene.
    /// </summary>
    public static bool sizeLegendShowCircle;
    public static bool sizeLegendShowCircleText;
    #endregion

    #region Sketch Constraint Fields
    internal int sketchConstraintsUpdate;
    internal SketchConstraintItemRef[] visibleSketchConstraints;
    /// <summary>
    /// Keys are matched by SketchConstraintItem's own equality, and each item has at most one
    /// SketchConstraintItemRef. The separate array holds its own set of references apart from this
    /// map.
    /// </summary>
    internal System.Collections.Generic.Dictionary<SketchConstraintItem, SketchConstraintItemRef> sketchConstraints;
    internal SketchConstraintItemRef sketchConstraintItemOpen;
    internal OblaLio.Geometry.BoxUV sketchConstraintBox;


    #endregion

    #region Private Fields
    private int meshPaintSelectFacetCount;
    private bool initPaintSelectData;

    /// <summary>
    /// These public static tuning values are shared by every scene. The misspelled names
    /// ShareGhostAlpaLight and ShareGhostAlpaDark are the real identifiers and must be used exactly
    /// as written.
    /// </summary>
    public static float ShareTopoSaturationInternal;
    public static float ShareTopoLightInternal;
    public static float ShareTopoLightInternal2;
    public static int ShareUnselectedFaceAlpha;
    public static int ShareSelectedFaceAlpha;
    public static int ShareUnselectedVisibleEdgeAlpha;
    public static int ShareUnselectedHiddenEdgeAlpha;
    public static int ShareSelectedGlowScale;
    public static int ShareGhostAlpaLight;
    public static int ShareGhostAlpaDark;
    #endregion

    #region Scene State Fields
    /// <summary>
    /// Three independent flags. Nothing in their declarations keeps them consistent with one
    /// another.
    /// </summary>
    private bool drawSpecialResults;
    private bool drawSpecialResultsOpaque;
    private bool drawSpecialResultsTransparent;
    public static OblaLio.ColorValue DebugBcFrntColor;
    public static OblaLio.ColorValue DebugBcBackColor;
    public static double DebugBcRadius;
    public static int DebugBcShowAnnotations;
    private IGraphicsSceneHost host;
    internal int sceneWidth;
    internal int sceneHeight;
    internal System.Drawing.Size clientSize;
    internal System.Drawing.Rectangle clientRectangle;
    private bool visible;
    /// <summary>
    /// As a uint it cannot go below zero. Incrementing past its maximum wraps to zero in an
    /// unchecked context.
    /// </summary>
    public static uint ComputeUVGridCnt;
    /// <summary>
    /// Each static vertex buffer here is paired with an index buffer of the same prefix. Being
    /// static, one set of buffers is shared by all scenes rather than built per scene.
    /// </summary>
    private static DxWrapper.VertexBuffer arrowVb;
    private static DxWrapper.IndexBuffer arrowIb;
    private static DxWrapper.VertexBuffer arcArrowVb;
    private static DxWrapper.IndexBuffer arcArrowIb;
    private static DxWrapper.VertexBuffer rotateAlongDirectionArrowVb;
    private static DxWrapper.IndexBuffer rotateAlongDirectionArrowIb;
    private static DxWrapper.VertexBuffer zoomArrowVb;
    private static DxWrapper.IndexBuffer zoomArrowIb;
    /// <summary>
    /// The members take default values Left = 0, Center = 1 and Right = 2, so
    /// default(HorizontalAlignment) is Left.
    /// </summary>
    public enum HorizontalAlignment
    {
      Left,
      Center,
      Right,
    }
    /// <summary>
    /// Top = 0, Center = 1 and Bottom = 2; an unassigned field of this type reads as Top.
    /// </summary>
    public enum VerticalAlignment
    {
      Top,
      Center,
      Bottom,
    }
    /// <summary>
    /// Until assigned, these two fields hold Top and Left, the zero values of their enums.
    /// </summary>
    private GraphicsScene.VerticalAlignment coordSysDlgValign;
    private GraphicsScene.HorizontalAlignment coordSysDlgHalign;
    /// <summary>
    /// These integer layout values all start at zero until set, so any size derived from them is
    /// zero before initialization.
    /// </summary>
    private int coordSysDlgLmargin;
    private int coordSysDlgRmargin;
    private int coordSysDlgTmargin;
    private int coordSysDlgBmargin;
    private int coordSysDlgRadius;
    private int coordSysDlgRimRadius;
    private int coordSysDlgTestRadius;
    private int coordSysDlgDiscRadius;
    private int coordSysDlgAxisDiam;
    private int coordSysDlgAxisDiamHot;
    private int coordSysDlgAxisSize;
    private int coordSysDlgCubeSize;
    private int coordSysDlgLabelOffset;
    private int coordSysDlgConeOffset;
    private int coordSysDlgCylOffset;
    private int coordSysDlgCylOffset2;
    private int coordSysDlgConeDiam;
    private int coordSysDlgCylDiam;
    private int coordSysDlgConeHotDiam;
    private int coordSysDlgCylHotDiam;
    private int coordSysDlgLabelSize;
    private int coordSysDlgLabelHotSize;
    /// <summary>
    /// Per-axis start and count integers are kept next to a single disc vertex buffer. They are
    /// plain ints with no range check in their declarations.
    /// </summary>
    private DxWrapper.VertexBuffer coordSysDlgDiscs;
    private int xDiskStart;
    private int xDiskCount;
    private int yDiskStart;
    private int yDiskCount;
    private int zDiskStart;
    private int zDiskCount;
    /// <summary>
    /// The array of circle buffers and the three rendering runs are separate fields; replacing one
    /// does not update the others.
    /// </summary>
    private DxWrapper.VertexBuffer[] coordSysDlgCircles;
    private DxWrapper.RenderingRun xCircleRun;
    private DxWrapper.RenderingRun yCircleRun;
    private DxWrapper.RenderingRun zCircleRun;
    private DxWrapper.Vector2[] coordSysDlgRimPoly;
    /// <summary>
    /// These static line arrays are shared by all scenes. Changing an element in place is visible
    /// to every scene that reads it.
    /// </summary>
    private static DxWrapper.Vector3[] axisLines;
    private static DxWrapper.Vector3[] upToLines;
    private static DxWrapper.Vector3[] rulerLines;
    private static DxWrapper.Vector3[] rulerLines2;
    private static DxWrapper.Vector3[] mirrorLines;
    private static DxWrapper.Vector3[] mirrorLines2;
    private static DxWrapper.Vector3[] circleLines;
    private static MoveGizmoRing ring;
    /// <summary>
    /// CylindersRadius1 and cylindersRadius1 are different fields that differ only in letter case.
    /// C# is case-sensitive, so assigning the public one leaves the private one unchanged, and the
    /// same holds for the second radius.
    /// </summary>
    public static bool TryCylinders;
    public static DxWrapper.Vector4[] cylinders;
    public static float CylindersRadius1;
    public static float CylindersRadius2;
    public static int CylindersSlices;
    private static float cylindersRadius1;
    private static float cylindersRadius2;
    public static bool TestFacetOverlapEnabled;
    public static double TestFacetOverlapTol;
    public static bool TestFaceOverlap;
    private GraphicsScene.FacetOverlapTest facetOverlapTest;
    public static bool gltfPretty;
    public static bool gltfAaddEdges;
    public static bool gltfBin;
    /// <summary>
    /// Each entry bundles a mesh, its display and a mesh point as one Triple. The list allows
    /// duplicate entries and keeps insertion order.
    /// </summary>
    private System.Collections.Generic.List<OblaLio.Collections.Triple<OblaLio.IMesh, MeshDisplay, OblaLio.IMeshPoint>> meshPaintSelectTable;
    private DxWrapper.Vector4 meshSelectionBox;
    /// <summary>
    /// Internal static, so one value serves every scene in the assembly.
    /// </summary>
    internal static int touchInputSize;
    private static double A30;
    private static double A150;
    private IViewHandler viewHandler;
    /// <summary>
    /// The Windows Forms timers below raise Tick through the UI thread's message loop, not on a
    /// thread-pool thread. Each timer is IDisposable, which the class's IDisposable implementation
    /// can use to release it.
    /// </summary>
    private int gestureDownTime;
    private OblaLio.Win32.TouchInput pen;
    private bool mtIsTimerTouchDown;
    private bool mtIsTimerTouchMove;
    private bool mtIsTimerTouchUp;
    private bool mtIsTimerTouchHold;
    private bool mtIsTimerActiveTouch;
    private bool mtIsTimerActivePen;
    private bool mtIsTimerTouchTap;
    private bool mtIsTimerPenDown;
    private bool mtIsTimerPenUp;
    private bool mtIsTimerPenTap;
    private bool touchDownFlag;
    private bool mtUseTimerTouchMove;
    /// <summary>
    /// Static, so this pen state is shared across all scenes rather than tracked per viewer.
    /// </summary>
    private static bool isPenActive;
    private System.Windows.Forms.Timer mtTimerDown;
    private System.Windows.Forms.Timer mtTimerMove;
    private System.Windows.Forms.Timer mtTimerTouchUp;
    private System.Windows.Forms.Timer mtTimerHold;
    private System.Windows.Forms.Timer mtTimerActiveTouch;
    private System.Windows.Forms.Timer mtTimerActivePen;
    private System.Windows.Forms.Timer mtTimerTouchTap;
    private System.Windows.Forms.Timer mtTimerPenDown;
    private System.Windows.Forms.Timer mtTimerPenUp;
    private System.Windows.Forms.Timer mtTimerPenTap;
    private int timerHoldAngle;
    private int timerHoldTickCount;
    private static int moveThresholdSquared;
    /// <summary>
    /// Protected, so derived scene classes can read and replace both touch state snapshots
    /// directly.
    /// </summary>
    protected TouchState oldTouchState;
    protected TouchState newTouchState;
    private bool secondarySelection;
    private System.Drawing.Point mtTouchDownPoint;
    private System.Drawing.Point spinDownPoint;
    private System.Drawing.Point spinDownMidOffset;
    private System.Drawing.Point centerPoint;
    private double zoomDelta;
    private OblaLio.Geometry.Matrix oldProjection;
    private System.Drawing.Point cursorDownPoint;
    private OblaLio.Geometry.Line rotationLine;
    private OblaLio.Geometry.Vector spin2dDownVector;
    /// <summary>
    /// Static, so one zoom factor value is shared by all scenes.
    /// </summary>
    private static double zoomFactor;
    private bool skipTouchEvent;
    private static OblaLio.Geometry.Vector[] queryNextDirection;
    internal bool isTouchActive;
    internal bool isTouchValid;
    public static bool DebugSaveGetPixelCountImage;
    private CustomPrintLine customPrintLine;
    public static bool ImagePreviewReduceDPI;
    /// <summary>
    /// These static readonly colors can be assigned only during type initialization. Since
    /// System.Drawing.Color is a struct, the stored values cannot change afterwards.
    /// </summary>
    internal static readonly System.Drawing.Color AxisXMainColor;
    internal static readonly System.Drawing.Color AxisXSecondaryColor;
    internal static readonly System.Drawing.Color AxisXBlendColor;
    internal static readonly System.Drawing.Color AxisXLabelColor;
    internal static readonly System.Drawing.Color AxisYMainColor;
    internal static readonly System.Drawing.Color AxisYSecondaryColor;
    internal static readonly System.Drawing.Color AxisYBlendColor;
    internal static readonly System.Drawing.Color AxisYLabelColor;
    internal static readonly System.Drawing.Color AxisZMainColor;
    internal static readonly System.Drawing.Color AxisZSecondaryColor;
    internal static readonly System.Drawing.Color AxisZBlendColor;
    internal static readonly System.Drawing.Color AxisZLabelColor;
    internal static readonly System.Drawing.Color AxisXMainColorLight;
    internal static readonly System.Drawing.Color AxisXSecondaryColorLight;
    internal static readonly System.Drawing.Color AxisXBlendColorLight;
    internal static readonly System.Drawing.Color AxisXLabelColorLight;
    internal static readonly System.Drawing.Color AxisYMainColorLight;
    internal static readonly System.Drawing.Color AxisYSecondaryColorLight;
    internal static readonly System.Drawing.Color AxisYBlendColorLight;
    internal static readonly System.Drawing.Color AxisYLabelColorLight;
    internal static readonly System.Drawing.Color AxisZMainColorLight;
    internal static readonly System.Drawing.Color AxisZSecondaryColorLight;
    internal static readonly System.Drawing.Color AxisZBlendColorLight;
    internal static readonly System.Drawing.Color AxisZLabelColorLight;
    /// <summary>
    /// Unlike the readonly Color fields above, these AxisColor fields are not readonly and can be
    /// reassigned at runtime for all scenes at once.
    /// </summary>
    internal static OblaLio.AxisColor AxisXColorDark;
    internal static OblaLio.AxisColor AxisYColorDark;
    internal static OblaLio.AxisColor AxisZColorDark;
    internal static OblaLio.AxisColor AxisXColorLight;
    internal static OblaLio.AxisColor AxisYColorLight;
    internal static OblaLio.AxisColor AxisZColorLight;
    private System.Drawing.Point lastJournalPoint;
    private int lastDelta;
    private int lastClicks;
    private System.Windows.Forms.MouseButtons lastMouseButton;
    private long lastJournalStepNumber;
    protected string nameToJournal;
    /// <summary>
    /// Invoking this static delegate while it is null throws NullReferenceException, so it must be
    /// checked or assigned first.
    /// </summary>
    private static System.Action<bool> updateMeshingMode;
    private System.Collections.Generic.List<OblaLio.IEvaluation> applyCommandHighlightList;
    private bool isTransientGeometryDimmed;
    /// <summary>
    /// A single static set of types shared by every scene; each type appears in it at most once.
    /// </summary>
    private static OblaLio.Collections.Set<System.Type> drawSelectionFirstPass;
    /// <summary>
    /// Each body maps to one HashSet of faces. Adding a face already in its set has no effect.
    /// </summary>
    private System.Collections.Generic.Dictionary<OblaLio.INominalBody, System.Collections.Generic.HashSet<OblaLio.INominalFace>> hiddenFaces;
    private bool drawHardwareHiddenLine;
    private bool hardwareHiddenLine;
    internal bool useHardwareHiddenLine;
    private DxWrapper.Texture lastBodyTexture;
    private OblaLio.FinishStyle lastFinishStyle;
    private DxWrapper.Technique lastTech;
    private bool useClipFaceColor;
    private bool drawOffScreen;
    /// <summary>
    /// These static alpha values are shared, so a change alters line drawing in every scene.
    /// </summary>
    private static int invisibleLineAlpha;
    private static int visibleLineAlpha;
    private static int thinLineAlpha;
    internal static float desaturate;
    private DxWrapper.Vector4 backColor;
    private DxWrapper.Vector4 frontColor;
    public static bool DebugTryOldAppearanceProperties;
    internal bool drawCrossSection;
    private int texUnit;
    /// <summary>
    /// Public static default shared by all scenes, not a per-scene setting.
    /// </summary>
    public static int DefaultTransparentBodyAlpha;
    private DxWrapper.CubeTexture environment;
    private bool showReflection;
    protected bool showEnvironment;
    private bool clearGradient;
    private OblaLio.Geometry.Point3D spinCenterWorld;
    private bool spinAroundCam;
    private bool showSpinCenter;
    private bool isSpinCenterSet;
    private bool isClipping;
    private bool extraPlane;
    private bool isLastCutPlaneSection;
    /// <summary>
    /// A plain int count kept next to the vertex array; nothing in the declarations ties the count
    /// to the array length.
    /// </summary>
    internal int clipPlaneCount;
    internal DxWrapper.CustomVertex.PositionNormal[] clipPlaneRendering;
    /// <summary>
    /// Static, so this setting applies across all scenes.
    /// </summary>
    private static OblaLio.Flag repaintEvenWhenOccluded;
    private bool skipPaint;
    internal bool wpfInterop;
    /// <summary>
    /// The global:: qualifier makes WpfImage resolve from the global namespace, not from OblaLio or
    /// its sub-namespaces.
    /// </summary>
    internal global::WpfImage wpfImage;
    private long timeRenderingStartTime;
    private uint timeRenderingStartFrameCnt;
    /// <summary>
    /// A uint counter that wraps to zero after its maximum in an unchecked context.
    /// </summary>
    private uint paintInternalCnt;
    private bool isSceneDimmed;
    private bool isOffScreenDimmed;
    private RenderPasses currentRenderPasses;
    private SelectionByType selected;
    private bool showCamInfo;
    /// <summary>
    /// Protected internal fields can be reached by derived classes and by any code in the same
    /// assembly.
    /// </summary>
    protected internal bool showDatumsInternal;
    protected internal bool drawPhysicsMarkersInternal;
    protected internal bool drawSketchConstraintTipsInternal;
    /// <summary>
    /// Public static, so one frustum alpha applies to all scenes.
    /// </summary>
    public static int CameraFrustumAlpha;
    private bool showNearPlane;
    private bool showCursorRay;
    private static GraphicsScene.ZoomLegendFormat[] zoomLegendFormatMetric;
    private static GraphicsScene.ZoomLegendFormat[] zoomLegendFormatImperial;
    /// <summary>
    /// Two SnapZoomLegend fields are kept side by side, one current and one default, so the current
    /// one can be changed without losing the default.
    /// </summary>
    private GraphicsScene.SnapZoomLegend snapZoomLegend;
    private GraphicsScene.SnapZoomLegend snapZoomLegendDefault;
    /// <summary>
    /// Each legend edge has both a limit field and a current field, so the current position can be
    /// checked against its limit.
    /// </summary>
    private float zoomLegendTopLimit;
    private float zoomLegendTop;
    private float zoomLegendLeftLimit;
    private float zoomLegendLeft;
    private float zoomLegendRightLimit;
    private float zoomLegendRight;
    private float zoomLegendBottomLimit;
    private float zoomLegendBottom;
    private float zoomLegendX;
    private float zoomLegendStartX;
    private float zoomLegendY;
    private float zoomLegendStartY;
    private float zoomLegendWidth;
    private string zoomLegendText;
    private System.Drawing.Rectangle zoomLegendTextRect;
    /// <summary>
    /// Public static, so these legend flags are shared by every scene.
    /// </summary>
    public static bool zoomLegendShowCircle;
    public static bool zoomLegendShowCircleText;
    private static bool debugSectionSurface;
    private bool occShading;
    private bool debugAmbientOcc;
    /// <summary>
    /// Public static sampling radius shared across all scenes.
    /// </summary>
    public static int OcclusionSamplingRadius;
    internal bool showOcclusionOnly;
    protected double datumInflation;
    private static double lineWidth;
    private static int lineFrontAlpha;
    private static int lineFrontAlpha2;
    public static double bodyVertexSizeDebug;
    internal static double vertexSize;
    private static bool debugBlur;
    /// <summary>
    /// A const, so it is fixed at compile time and copied into each place that uses it; it cannot
    /// be changed while running.
    /// </summary>
    private const int blurCnt = 21;
    /// <summary>
    /// These static highlight and select colors are shared by all scenes and are not readonly, so
    /// they can be reassigned at runtime.
    /// </summary>
    internal static System.Drawing.Color facePrimaryHighlightColor;
    internal static System.Drawing.Color facePrimarySelectColor;
    internal static System.Drawing.Color facePrimaryHighlightSelected;
    internal static System.Drawing.Color faceSecondaryHighlightColor;
    internal static System.Drawing.Color faceSecondarySelectColor;
    internal static System.Drawing.Color faceSecondaryHighlightSelected;
    internal static System.Drawing.Color facePrimarySecondarySelectColor;
    /// <summary>
    /// A static scheme and its mesh colors shared by every scene.
    /// </summary>
    private static OblaLio.HighlightColorScheme meshHighlightColorScheme;
    private static System.Drawing.Color meshPrimaryHighlightColor;
    private static System.Drawing.Color meshPrimarySelectColor;
    private static System.Drawing.Color meshPrimaryHighlightSelected;
    private static System.Drawing.Color meshSecondaryHighlightColor;
    private static System.Drawing.Color meshSecondarySelectColor;
    private static System.Drawing.Color meshSecondaryHighlightSelected;
    private static bool saveThumbNailPng;
    public static int ImageTileSizeInternal;
    /// <summary>
    /// A static HashSet, so each handler is held at most once for all scenes. HashSet is not
    /// thread-safe, so concurrent changes need outside locking.
    /// </summary>
    internal static System.Collections.Generic.HashSet<ISnapshotOverlayHandler> snapshotOverlayHandlers;
    /// <summary>
    /// Public static scale shared by all scenes.
    /// </summary>
    public static double SnapshotImageSizeScaleInternal;
    private OblaLio.Annotations.RegularTextRun textRun;
    private static bool debugClosestPoint;
    internal OblaLio.LightingScheme lightingScheme;
    private int viewProjPreviewStep;
    private string oldStatusText;
    private System.Windows.Forms.Timer viewProjPreviewTimer;
    private static float vScale;
    private static float uScale;
    private static float sDiam;
    private CoordSysDlgHitTest hitTestXYZGizmo;
    private ZoomLegendDlgHitTest hitTestZoomLegend;
    private SizeLegendDlgHitTest hitTestSizeLegend;
    /// <summary>
    /// Each scene holds its own camera, camera target and camera position proxy instances.
    /// </summary>
    internal CameraProxy cameraProxyInstance;
    internal CameraTargetProxy cameraTargetProxyInstance;
    internal CameraPositionProxy cameraPositionProxyInstance;
    private GraphicsScene.ConnectedButtonDialogHitTest connectedButtonDialogHitTest;
    private GraphicsScene.MesherButtonDialogHitTest mesherButtonDialogHitTest;
    private GraphicsScene.EditGeometryButtonDialogHitTest editGeometryButtonDialogHitTest;
    private bool normalizeViewSizeDone;
    internal double normalizedWidth;
    internal double normalizedHeight;
    /// <summary>
    /// Perspective flag, camera position, target and direction are separate per-instance fields
    /// describing the current camera.
    /// </summary>
    private bool perspectiveView;
    private OblaLio.Geometry.Point3D cameraPosition;
    private OblaLio.Geometry.Point3D cameraTarget;
    private OblaLio.Geometry.Direction cameraDirection;
    internal double screenMinZ;
    internal double nearPlaneW;
    /// <summary>
    /// Public instance fields with no property wrapper, so any outside code can change these clip
    /// distances directly.
    /// </summary>
    public float nearPlane;
    public float farPlane;
    /// <summary>
    /// The static near and far values are shared by all scenes, unlike the instance nearPlane and
    /// farPlane above.
    /// </summary>
    internal static float screenPlaneZ;
    public static float oNearPlane;
    public static float oFarPlane;
    public static float pNearPlane;
    public static float pFarPlane;
    /// <summary>
    /// Each transform is its own internal field. Assigning one does not recompute any of the
    /// others.
    /// </summary>
    internal DxWrapper.Transform4 transWorldInit;
    internal DxWrapper.Transform4 transWorld;
    internal DxWrapper.Transform4 transWorldInv;
    internal DxWrapper.Transform4 transCam;
    internal DxWrapper.Transform4 transCamInv;
    internal DxWrapper.Transform4 transView;
    internal DxWrapper.Transform4 transProj;
    internal DxWrapper.Transform4 transProjInv;
    internal DxWrapper.Transform4 transViewProj;
    internal DxWrapper.Transform4 transViewProjInv;
    internal DxWrapper.Transform4 transViewProjScreen;
    private double canvasWidth;
    private double canvasHeight;
    private double canvasOffsetX;
    private double canvasOffsetY;
    /// <summary>
    /// A compile-time constant of 64 kept next to an int counter; the declarations alone do not
    /// enforce the limit on the counter.
    /// </summary>
    private const int projectionSavedStackSize = 64;
    private int projectionSavedStack;
    private bool popCamera;
    /// <summary>
    /// Each of these Stack-suffixed fields holds a single value, not a collection, so they keep
    /// only one saved camera state at a time.
    /// </summary>
    private bool perspectiveViewStack;
    private OblaLio.Geometry.Matrix projectionStack;
    private OblaLio.Geometry.Point3D cameraPositionStack;
    private OblaLio.Geometry.Point3D cameraTargetStack;
    private OblaLio.Geometry.Direction cameraDirectionStack;
    private float nearPlaneStack;
    private float farPlaneStack;
    /// <summary>
    /// Public static default shared by all scenes.
    /// </summary>
    public static double DefaultFoV;
    /// <summary>
    /// The field has the same name as its element type. It is a public static list shared by all
    /// scenes, and List&lt;T&gt; is not thread-safe.
    /// </summary>
    public static System.Collections.Generic.List<InputEventWatch> InputEventWatch;
    private System.Drawing.Point lastPoint;
    private System.Windows.Forms.MouseButtons downMouseButtons;
    private bool isMouseDoubleClick;
    private bool isMouseTripleClick;
    /// <summary>
    /// The timer and the click flags are per instance, so each scene tracks its own click sequence.
    /// </summary>
    private System.Windows.Forms.Timer tripleClickTimer;
    private System.Windows.Forms.MouseEventArgs mouseEventArgs;
    private System.Windows.Forms.Timer mouseMoveTimer;
    private bool tripleClick;
    private System.Drawing.Point tripleClickLocation;
    /// <summary>
    /// Static, so this count is shared across every scene.
    /// </summary>
    private static int numSame;
    private CursorRay savedCursorRay;
    private System.Drawing.Font textFont;
    private long mouseMoveTimerCount;
    private bool delayMouseMove;
    private System.Windows.Forms.Timer delayMouseMoveTimer;
    private bool mouseIn;
    /// <summary>
    /// The List keeps key order and allows repeats, while the HashSet holds each key at most once.
    /// Both are static and shared by all scenes.
    /// </summary>
    private static System.Collections.Generic.List<System.Windows.Forms.Keys> flyThroughKeyStack;
    private static System.Collections.Generic.HashSet<System.Windows.Forms.Keys> flyThroughKeys;
    private System.Windows.Forms.Timer flyThrougTimer;
    private uint projectionHistoryWheelZoomState;
    private ICustomCursor customCursor;
    private ICustomBackgroundRender customBackgroundRenderer;
    private ICustomRender customRenderer;
    private ICustomRenderAfterSelection customRendererAfterSelection;
    private bool isPlaneProjection;
    protected OblaLio.Geometry.Box sceneBox;
    private static System.Drawing.Color secondarySelectionColor;
    private static System.Drawing.Color secondarySelectionColorLight;
    private static System.Drawing.Color secondarySelectionColorDark;
    private static System.Drawing.Color primarySecondarySelectionColorLight;
    private static System.Drawing.Color highlightColor;
    private static System.Drawing.Font messageFont;
    /// <summary>
    /// Compile-time constant of 5, copied into each place that uses it.
    /// </summary>
    private const int cursorWarpProximity = 5;
    private OblaLio.Geometry.Matrix worldProjection;
    private OblaLio.Geometry.Matrix projection;
    private OblaLio.Geometry.Matrix projectionInverse;
    /// <summary>
    /// Static readonly, so it is set only during type initialization and then stays the same for
    /// all scenes.
    /// </summary>
    private static readonly int projectionHistoryMaxSize;
    private uint projectionHistoryState;
    private OblaLio.IGraphics2D printGraphics;
    private PrintPass printPass;
    internal PaintNature paintNature;
    /// <summary>
    /// A single public static Stopwatch shared by all scenes. Stopwatch is not thread-safe.
    /// </summary>
    public static System.Diagnostics.Stopwatch Stopwatch;
    /// <summary>
    /// One static graphics device shared by all scenes.
    /// </summary>
    internal static GraphicsDevice graphicsDevice;
    private CustomLine customLine;
    public static OblaLio.ColorValue InnerMix;
    public static bool FlyThroughWithKeyboard;
    /// <summary>
    /// Typed as GraphicsScene, so it may refer to another scene instance or to this one.
    /// </summary>
    internal GraphicsScene cameraScene;
    private bool keepZoomExtents;
    private bool keepSelectedZoomExtents;
    internal DxWrapper.Material material;
    private bool setupMatricesDone;
    private bool deleteGxResources;
    private bool sceneFrameReady;
    /// <summary>
    /// The static surfaces and textures here are shared by all scenes, while the non-static ones
    /// belong to a single scene.
    /// </summary>
    private static DxWrapper.Texture logoTexture;
    private DxWrapper.Surface deviceSurface;
    private DxWrapper.Surface offscreenSurface;
    private DxWrapper.Surface offscreenSurface2;
    private DxWrapper.Surface mainDepthBuffer;
    private DxWrapper.Surface mainDepthBuffer1;
    private DxWrapper.Surface tempDepthBuffer;
    private DxWrapper.Surface etcSurface;
    private DxWrapper.Texture etcTexture;
    private static DxWrapper.Surface tmpSurface;
    private static DxWrapper.Texture tmpTexture;
    private static DxWrapper.Surface tmpSurface2;
    private static DxWrapper.Texture tmpTexture2;
    private static DxWrapper.Surface[] nearTestSurface;
    private static DxWrapper.Texture[] nearTestTexture;
    private static DxWrapper.Surface hitTestZBuffer;
    private static DxWrapper.Texture randomTexture;
    private DxWrapper.Vector4 aoKernelParam;
    private static DxWrapper.Vector4[] aoKernel;
    private static DxWrapper.Vector4[] aoBlur;
    private static Rendertarget paintSelectData;
    private static Rendertarget[] overlapData;
    private DxWrapper.Viewport viewPort;
    private System.Drawing.Rectangle viewRect;
    private OblaLio.DepthBuffer depthBuffer;
    /// <summary>
    /// Readonly instance fields can be assigned only in a constructor or initializer, so each
    /// scene's id and index stay fixed for its lifetime.
    /// </summary>
    public readonly uint SceneId;
    public readonly int SceneIndex;
    private UpdateStatus sectionPlaneUpdateStatus;
    internal double pixelSize;
    internal double hitPointPixelSize;
    internal int renderedBodyCnt;
    internal int renderedFacetCnt;
    private OblaLio.ViewProjectionAnimation viewAnimation;
    private static OblaLio.Journal.JournalAction jaMouse;
    /// <summary>
    /// The static counter and stack are shared by all scenes. Stack&lt;uint&gt; is last-in
    /// first-out, and Pop on an empty stack throws InvalidOperationException.
    /// </summary>
    private static uint sceneCount;
    private static System.Collections.Generic.Stack<uint> sceneCountStack;
    private int debugOldWidth;
    private int debugOldHeight;
    protected IHostWindow hostWindow;
    /// <summary>
    /// A List&lt;T&gt; throws InvalidOperationException if it is changed while a foreach is
    /// enumerating it. The flag beside it is a plain bool per scene.
    /// </summary>
    private System.Collections.Generic.List<System.Windows.Forms.IMessageFilter> embeddedWindowMessageFilters;
    private bool iteratingMessageFilters;
    private OblaLio.Geometry.Box prevRubberBandingBoundBox;
    private bool updateNow;
    private static DxWrapper.Format hitTestFormat;
    /// <summary>
    /// These static uint trace counters wrap to zero after their maximum in an unchecked context.
    /// </summary>
    private static uint traceLostDeviceUpdatingGxCnt;
    private static uint traceStartDeviceRecoveryUpdatingGxCnt;
    private static uint traceExceptionUpdatingGxCnt;
    private static uint traceNoDeviceSurfaceUpdatingGxCnt;
    internal bool updateSceneBox;
    private bool ensureSceneBoxAndMatrices;
    /// <summary>
    /// A public field of delegate type rather than an event, so outside code can invoke it or
    /// replace every handler with a plain assignment.
    /// </summary>
    public OnSceneBoxChangedEvent SceneBoxChanged;
    /// <summary>
    /// A public static delegate field, not an event. Assigning it with = replaces the handlers for
    /// all scenes.
    /// </summary>
    public static System.EventHandler<UpdateSceneBoxEventArgs> OnUpdateSceneBox;
    internal OblaLio.Geometry.Point3D Eye;
    private OblaLio.Geometry.Vector maskOffsetDelta;
    /// <summary>
    /// Also a public static delegate field, so any caller can invoke or overwrite it.
    /// </summary>
    public static OnStopAnimateProjectionEvent AnimateProjectionEnded;
    private DxWrapper.LightInfo[] lights;
    /// <summary>
    /// Public static index shared by all scenes; its declaration gives no range check.
    /// </summary>
    public static int SelectedLight;
    public static OblaLio.Geometry.Direction[] ClassicLight;
    public static OblaLio.Geometry.Direction[] DefaultLight;
    /// <summary>
    /// Static set of characters, each held at most once and shared by every scene.
    /// </summary>
    private static System.Collections.Generic.HashSet<char> ignoreMnemonicInFlyThrough;
    private bool resizePending;
    private bool repaintPending;
    private static bool debugZoom;
    private static OblaLio.Geometry.Matrix pdfTrans;
    #endregion

    #region Protected Abstract Methods
    /// <summary>
    /// Returns an IEnumerable, so an implementation may produce items lazily. Enumerating the
    /// result twice may run the walk twice.
    /// </summary>
    protected abstract System.Collections.Generic.IEnumerable<RenderBodyItem> WalkVisibleMeshes(OblaLio.IPart part);

    protected abstract OblaLio.Geometry.Box GetGridSceneBox(OblaLio.IEvalSpace space, OblaLio.Geometry.Matrix trans);
    protected abstract bool ShouldDrawGridBackground { get; }
    protected abstract OblaLio.Geometry.BoxUV GetGridSceneExtentsCore(OblaLio.IEvalSpace space, OblaLio.Geometry.IPlane plane);
    #endregion

    #region Public Abstract Methods
    /// <summary>
    /// Tries to find Spinnable to snap to.
    /// </summary>
    /// <param name="eval">selection</param>
    public abstract ISpinnable TryGetSpinnableItemToSnap(OblaLio.IEvaluation eval);

    #endregion

    #region OblaLio.IGraphics Implementation
    /// <summary>
    /// Abstract with both get and set, so every derived scene must implement both accessors.
    /// </summary>
    public abstract System.Drawing.Color BackgroundColor
    {
      get;
      set;
    }

    /// <summary>
    /// Returns a Color, so an implementation can hand back a value along with setting the
    /// background color.
    /// </summary>
    public abstract System.Drawing.Color SetBackgroundColorInternal(System.Drawing.Color color);

    #endregion

    #region Public Instance Methods
    /// <summary>
    /// Returns a matrix that shows the entire rendering data in the viewing volume.
    /// </summary>
    public abstract OblaLio.Geometry.Matrix GetZoomExtentsProjection(OblaLio.Geometry.Matrix trans, System.Boolean useSelection, System.Boolean addMargin);
    /// <summary>
    /// Returns a matrix that shows the entire rendering data in the viewing volume.
    /// </summary>
    public abstract OblaLio.Geometry.Matrix GetZoomExtentsProjection(OblaLio.Geometry.Matrix trans, System.Boolean useSelection, System.Boolean addMargin, out System.Nullable<System.Boolean> isSelectionBoxEmpty);
    /// <summary>
    /// Sets the viewing parameters to show the entire rendering data in the viewing volume.
    /// </summary>
    public abstract void ZoomExtents(System.Boolean animate, System.Boolean useSelection, System.Boolean record);
    /// <summary>
    /// Creates a thumbnail view of the entire scene
    /// </summary>
    public abstract System.Drawing.Image GetThumbNail(System.Drawing.Size size, OblaLio.Geometry.Matrix viewProjection, ref CreateThumbNailOptions opts);

    #endregion

    #region Public Abstract Members
    /// <summary>
    /// Follows the try pattern with out parameters, so an implementation must assign centerLine,
    /// transform and isCross on every return path, including when it returns false.
    /// </summary>
    public abstract bool TryGetCenterLineEvalForGeometric(OblaLio.IGeometric geometric, out OblaLio.IEvaluation centerLine, out OblaLio.Geometry.Matrix transform, out bool isCross);
    public abstract void DrawCenterLine(OblaLio.IEvaluation subject, SelectionStyle selectionStyle, System.Drawing.Color color);
    public abstract OblaLio.IEvaluation GetSelectionInViewSpace(OblaLio.IEvaluation eval);
    public abstract OblaLio.Geometry.Matrix GetAutoScaleMatrix(OblaLio.Geometry.Matrix trans, System.Boolean addMargin);
    public abstract OblaLio.Geometry.IPlane GetHiddenLinePlane(IAbstractView view);
    public abstract IAbstractView GetAppropriateView(OblaLio.IEvaluation eval);
    /// <summary>
    /// A null defaultMode means no default rendering mode is supplied.
    /// </summary>
    public abstract System.Collections.Generic.IList<IRendering> GetRendering(System.Boolean includeHidden, System.Boolean checkUpdate, System.Nullable<OblaLio.RenderingMode> defaultMode, System.Boolean includeBodyRendering);
    public abstract void CleanupAfterDXFExport();

    public abstract System.Drawing.Color GridLineColor { get; }
    public abstract System.Drawing.Color GridXLineColor { get; }
    public abstract System.Drawing.Color GridYLineColor { get; }
    public abstract System.Drawing.Color RulerDimensionColor { get; }
    public abstract bool AdjustSketchColor { get; }

    /// <summary>
    /// Renders the scene graphics according to what is passed in.
    /// </summary>
    protected abstract void Render(RenderPasses passes);

    /// <summary>
    /// Draws the cross cut geometry.
    /// </summary>
    protected abstract void DrawCrossCut();
    protected abstract void DrawBodyInterference();
    protected abstract bool ShowCrossSectionsFaces { get; }
    /// <summary>
    /// TDesignFace must be a reference type that implements IDesignFace. An implementation must
    /// assign transFromSectionSpace before returning.
    /// </summary>
    protected abstract TDesignFace GetFaceInSectionSpace<TDesignFace>(TDesignFace desFace, out OblaLio.Geometry.Matrix transFromSectionSpace) where TDesignFace : class, OblaLio.IDesignFace;
    public abstract void DrawSnapManager();
    public abstract void CheckSketchDisplayGraphics(OblaLio.IEvaluation evalForDetailSettings, OblaLio.Collections.Set<System.Action<OblaLio.Collections.Set<LineStyleRenderingKey>>> displayCleaners, OblaLio.Collections.Set<LineStyleRenderingKey> keysInUse);

    /// <summary>
    /// Protected abstract, so only derived classes can call or implement this core hit-list lookup.
    /// </summary>
    protected abstract SelectionHitList GetSelectionHitListCore(ICursorRay cursorRay, OblaLio.SelectionHitListParams param);
    /// <summary>
    /// Adjusts the sketch hit.
    /// </summary>
    protected abstract SelectionHit UpdateSketchHit(OblaLio.Sketch.ISketchCurve windowSpaceSketchCurve, SelectionHit masterHit, ICursorRay masterRay, OblaLio.Geometry.Matrix transToMaster);
    public abstract string NameToJournal { get; }
    /// <summary>
    /// Protected internal abstract, so it is reachable from derived classes and from code in the
    /// same assembly, and each derived scene must implement it.
    /// </summary>
    protected internal abstract System.Boolean IsComplete { get; }
    #endregion
  }
}
