/*
 * Provides a design view that draws, hit-tests and measures a single root part, using render lists
 * supplied by the owning design window. The scene is usable only after Complete supplies the root
 * part. Until then, rendering stops after the body pass and selection returns an empty list.
 * Rendering, selection and scene-box code walk from the root part with an empty component path and
 * an identity transform, and the body and reference-image passes are wrapped in cut-plane setup
 * and reset. Grid and ruler colours are static, and hidden-line and wireframe contexts live in a
 * shared table keyed by document and persistent id. Zoom-extents code picks a box to frame from
 * the selection, the scene box, the render-list bounds or the clip view, and then journals the
 * resulting projection.
 */
namespace OblaLio.UserInterface
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Drawing;
  using OblaLio.Collections;
  using OblaLio.Display;
  using static OblaLio.Document;
  using OblaLio.Geometry;
  using OblaLio.Journal;
  using OblaLio.Modeler;
  using OblaLio.SessionCore;
  using OblaLio.Sketch;

  public partial class DesignScene : GraphicsScene, IDesignScene, IAbstractView, OblaLio.IDeleteStateProvider, OblaLio.IHasVisualOverrideProvider
  {
    /// <summary>
    /// The interaction window passed to the constructor, cast to DesignWindow. Render lists, the
    /// snap manager, section state and the selection context are all read from it.
    /// </summary>
    private readonly DesignWindow designWindow;
    
    /// <summary>
    /// Assigned only in Complete. IsComplete is simply a null test on this field.
    /// </summary>
    private OblaLio.IPart rootPart;
    /// <summary>
    /// The part being edited. It starts equal to the root part, changes through SetCurrentPart and
    /// is the reference IsPartDimmed compares component paths against.
    /// </summary>
    private OblaLio.IPart currentPart;
    /// <summary>
    /// The stored fill colour. The BackgroundColor getter masks it while printing, and
    /// SetBackgroundColorInternal replaces it without rerunning the setter's fallback and
    /// brightness logic.
    /// </summary>
    private Color backgroundFillColor;
    /// <summary>
    /// True when the background brightness is below 0.45. The public AdjustSketchColor property
    /// forces it to false while printing.
    /// </summary>
    private bool adjustSketchColor;

    /// <summary>
    /// These colours are shared by every design scene. The static constructor loads them once and
    /// the settings-change handlers overwrite them, so a settings change reaches all instances at
    /// once.
    /// </summary>
    private static Color gridLineColor;
    private static Color gridXLineColor;
    private static Color gridYLineColor;
    private static Color rulerDimensionColor;

    /// <summary>
    /// The session update state captured together with lastAnnotationSceneBox. The cached box is
    /// reused only while the current session state still equals this value.
    /// </summary>
    private OblaLio.SessionCore.SessionUpdateState lastAnnotationSceneBoxUpdateState;
    /// <summary>
    /// Null until the first successful annotation box computation. After that it holds the box
    /// computed under lastAnnotationTrans.
    /// </summary>
    private Box? lastAnnotationSceneBox;

    /// <summary>
    /// Each query path gets its own cache so they do not overwrite each other. This one serves the
    /// grid box, and the next serves scene boxes, but only for identity transforms, because
    /// GetSceneBoxCore passes null for other transforms.
    /// </summary>
    private RenderListBoundingBoxCache getGridSceneBoxCache = new RenderListBoundingBoxCache();
    private RenderListBoundingBoxCache getSceneBoxCoreCache = new RenderListBoundingBoxCache();

    /// <summary>
    /// The transform the cached annotation box was computed under. A later transform that is an
    /// axial permutation of this one can reuse the cache by re-mapping the box.
    /// </summary>
    private Matrix lastAnnotationTrans = Matrix.Identity;

    /// <summary>
    /// The interaction window must be a DesignWindow, or the cast throws InvalidCastException.
    /// Assigning BackgroundColor runs its setter, so background brightness, sketch-colour
    /// adjustment and axes colours are also initialised here.
    /// </summary>
    public DesignScene(IInteractionWindow interactionWindow, IGraphicsSceneHost host, int sceneIndex) : base(host, sceneIndex, (IHostWindow)interactionWindow)
    {
      this.datumInflation = 32;

      this.designWindow = (DesignWindow)interactionWindow;

      this.showEnvironment = UserSettings.Default.ShowDesignEnvironment;
      this.BackgroundColor = UserSettings.Default.DesignBackGroundColor;
    }

    /// <summary>
    /// Runs once per application domain, before the first scene is created. The handlers are
    /// static, so one subscription serves every instance.
    /// </summary>
    static DesignScene()
    {
      DesignScene.gridLineColor = UserSettings.Default.DesignGridLineColor;
      DesignScene.gridXLineColor = UserSettings.Default.DesignGridXAxisColor;
      DesignScene.gridYLineColor = UserSettings.Default.DesignGridYAxisColor;
      DesignScene.rulerDimensionColor = UserSettings.Default.DesignRulerDimensionColor;

      UserSettings.OnDesignGridLineColorChanged += DesignScene.OnDesignGridLineColorChanged;
      UserSettings.OnDesignGridXAxisColorChanged += DesignScene.OnDesignGridXAxisColorChanged;
      UserSettings.OnDesignGridYAxisColorChanged += DesignScene.OnDesignGridYAxisColorChanged;
      UserSettings.OnDesignRulerDimensionColorChanged += DesignScene.OnDesignRulerDimensionColorChanged;
    }

    /// <summary>
    /// Builds the hidden-line plane through the scene centre, spanned by the X and Y directions of
    /// the inverse projection. That is the current screen plane expressed in model space, so it
    /// follows any change of projection.
    /// </summary>
    public override IPlane GetHiddenLinePlane(IAbstractView view)
    {
      // just in case designers decide to change the default projection
      var inv = this.Projection.Inverse;
      return new Plane(this.SceneCenter, inv.DirX, inv.DirY);
    }

    public virtual DesignWindow DesignWindow
    {
      get { return this.designWindow; }
    }

    /// <summary>
    /// Centre lines are not drawn by this scene, so the override does nothing.
    /// </summary>
    public override void DrawCenterLine(OblaLio.IEvaluation subject, SelectionStyle selectionStyle, Color color)
    {
    }

    /// <summary>
    /// Always reports that no centre line exists: a null evaluation, an identity transform, isCross
    /// false and a false return value.
    /// </summary>
    public override bool TryGetCenterLineEvalForGeometric(OblaLio.IGeometric geometric, out OblaLio.IEvaluation centerLine, out Matrix transform, out bool isCross)
    {
      centerLine = null;
      transform = Matrix.Identity;
      isCross = false;
      return false;
    }

    public void ClearRenderList()
    {
      this.DesignWindow.ClearRenderList();
    }

    /// <summary>
    /// While the graphics context is flagged as being in an exception state, an empty render list
    /// is returned and the window is not asked for one.
    /// </summary>
    public RenderList GetRenderList(RenderListBuildData data)
    {
      if (GraphicsSceneContext.IsException)
        return RenderList.Empty;

      return this.DesignWindow.GetRenderList(data);
    }

    /// <summary>
    /// Builds the render list for this scene in its current host window.
    /// </summary>
    protected internal override RenderList GetRenderList()
    {
      return GetRenderList(new RenderListBuildData(this, HostWindow));
    }

    /// <summary>
    /// Lazily creates one context per document and persistent id in the shared HiddenLines table,
    /// so repeated reads of this property return the same instance.
    /// </summary>
    public HiddenLineContext HiddenLineContext
    {
      get
      {
        var key = new OblaLio.TargetId<OblaLio.PersistentId>(this.Document, this.PersistentId);
        HiddenLineContext context;
        if (!GraphicsSceneContext.HiddenLines.TryGetValue(key, out context))
        {
          context = new DesignHiddenLineContext(this);

          HiddenLineData incompleteData;
          // A partial result already waiting under the same key is handed to the new context. It
          // is then removed from the incomplete table so that it is consumed only once.
          if (GraphicsSceneContext.IncompleteHiddenLines.TryGetValue(key, out incompleteData))
          {
            context.SetHiddenLineData(incompleteData);
            GraphicsSceneContext.IncompleteHiddenLines.Remove(key);
          }

          GraphicsSceneContext.HiddenLines[key] = context;
        }
        return context;
      }
    }

    /// <summary>
    /// Always null: this scene supplies no post-processing context, whatever the rotation flag.
    /// </summary>
    public IPostProcessingRenderingContext GetPostProcessingContext(bool has3drotation)
    {
      return null;
    }

    /// <summary>
    /// Cached per document and persistent id like HiddenLineContext, but there is no
    /// incomplete-data hand-off here.
    /// </summary>
    public WireFrameContext WireFrameContext
    {
      get
      {
        var key = new OblaLio.TargetId<OblaLio.PersistentId>(this.Document, this.PersistentId);
        WireFrameContext context;
        if (!GraphicsSceneContext.WireFrames.TryGetValue(key, out context))
        {
          context = new DesignWireFrameContext(this);
          GraphicsSceneContext.WireFrames[key] = context;
        }
        return context;
      }
    }

    /// <summary>
    /// Invalidates the hidden-line result after a DXF export so that the next rendering rebuilds
    /// it.
    /// </summary>
    public override void CleanupAfterDXFExport()
    {
      HiddenLineContext context = this.HiddenLineContext;
      if (context == null)
        return;

      context.Invalidate(true);
    }

    /// <summary>
    /// Returns nothing unless body renderings are requested. The window's rendering mode is tried
    /// first. If that mode is below Wireframe and a default mode is supplied, a second attempt uses
    /// the default. For example, a window mode below Wireframe with defaultMode Shaded falls
    /// through the first attempt and yields the visible and hidden hidden-line renderings on the
    /// second. If the default is also below Wireframe, the loop ends after two attempts with an
    /// empty list.
    /// </summary>
    public override IList<IRendering> GetRendering(bool includeHidden, bool checkUpdate, RenderingMode? defaultMode, bool includeBodyRendering)
    {
      if (!includeBodyRendering)
        return EmptyList<IRendering>.Default;

      List<IRendering> renderings = new List<IRendering>();
      RenderingMode mode = (RenderingMode)this.HostWindow.RenderingMode;

      // try the window's mode first, then the default mode
      for (int attempt = 0; attempt < 2; attempt++)
      {
        // This test relies on the enum ordering, where Shaded and higher modes rank above
        // Wireframe. Those modes take the hidden-line branch.
        if (mode >= RenderingMode.Shaded)
        {
          HiddenLineContext hiddenLineContext = this.HiddenLineContext;
          RenderList renderList = GetRenderList(new RenderListBuildData(this, HostWindow));
          // Invalidating before Update forces a full recompute from the freshly built render list
          // on every call, instead of reusing a cached hidden-line result.
          hiddenLineContext.Invalidate(true);
          hiddenLineContext.Update(renderList, OblaLio.Modeler.RenderingModeQualityFlags.None, this, true);
          renderings.Add(hiddenLineContext.GetRendering(OblaLio.Modeler.Visibility.AllVisible));
          // The AllHidden rendering is added only when the mode equals Shaded exactly.
          if (mode == RenderingMode.Shaded)
            renderings.Add(hiddenLineContext.GetRendering(OblaLio.Modeler.Visibility.AllHidden));
          break;
        }

        if (mode >= RenderingMode.Wireframe)
        {
          WireFrameContext wireFrameContext = this.WireFrameContext;
          // Without checkUpdate, the existing wireframe rendering is returned even if the context
          // reports that it is out of date.
          if (checkUpdate && !wireFrameContext.IsValid())
          {
            RenderList renderList = GetRenderList(new RenderListBuildData(this, HostWindow));
            wireFrameContext.Update(renderList, this.Projection, this.ScreenPlane);
          }
          renderings.Add(wireFrameContext.GetRendering(OblaLio.Modeler.Visibility.AllVisible));
          break;
        }

        // A null default mode ends the search after the first attempt, leaving the list empty.
        if (!defaultMode.HasValue)
          break;

        mode = defaultMode.Value;
      }

      return renderings;
    }

    /// <summary>
    /// For example, scene index 2 with scene id 7 produces "DesignScene-2:7".
    /// </summary>
    public override string NameToJournal
    {
      get { return string.Format("DesignScene-{0}:{1}", this.SceneIndex, this.SceneId); }
    }

    public OblaLio.IPart RootPart
    {
      get { return this.rootPart; }
    }

    /// <summary>
    /// True once Complete has supplied a non-null root part.
    /// </summary>
    protected internal override bool IsComplete
    {
      get { return this.rootPart != null; }
    }

    /// <summary>
    /// The root part is assigned before base.Complete runs, so IsComplete is already true during
    /// base completion. Passing null leaves the scene incomplete.
    /// </summary>
    public void Complete(OblaLio.IPart rootPart)
    {
      this.rootPart = rootPart;
      this.currentPart = rootPart;

      // OblaLio.Environment::ToMM() called from IRedlinePart::get_Writeup() crashes.
      if (rootPart is OblaLio.IRedlinePart)
        this.DimView = false;

      base.Complete();
    }

    public virtual OblaLio.IPart CurrentPart
    {
      get { return this.currentPart; }
    }

    /// <summary>
    /// Returns the previous current part in all cases. A full redraw happens only when the new part
    /// is a different reference, so setting the same part again costs nothing.
    /// </summary>
    public virtual OblaLio.IPart SetCurrentPart(OblaLio.IPart part)
    {
      OblaLio.IPart oldCurrentPart = this.currentPart;
      if (this.currentPart != part)
      {
        this.currentPart = part;
        UpdateScene(UpdateSceneType.RedrawAll);
      }
      return oldCurrentPart;
    }

    /// <summary>
    /// The private setter lets the settings handler update the shared field through the property.
    /// </summary>
    public static Color DesignGridLineColor
    {
      get { return DesignScene.gridLineColor; }
      private set { DesignScene.gridLineColor = value; }
    }

    /// <summary>
    /// Re-reads the user setting, because the plain EventArgs carry no colour value.
    /// </summary>
    private static void OnDesignGridLineColorChanged(object sender, EventArgs e)
    {
      DesignScene.DesignGridLineColor = UserSettings.Default.DesignGridLineColor;
    }

    public static Color DesignGridXAxisColor
    {
      get { return DesignScene.gridXLineColor; }
      private set { DesignScene.gridXLineColor = value; }
    }

    private static void OnDesignGridXAxisColorChanged(object sender, EventArgs e)
    {
      DesignScene.DesignGridXAxisColor = UserSettings.Default.DesignGridXAxisColor;
    }

    public static Color DesignGridYAxisColor
    {
      get { return DesignScene.gridYLineColor; }
      private set { DesignScene.gridYLineColor = value; }
    }

    private static void OnDesignGridYAxisColorChanged(object sender, EventArgs e)
    {
      DesignScene.DesignGridYAxisColor = UserSettings.Default.DesignGridYAxisColor;
    }

    public static Color DesignRulerDimensionColor
    {
      get { return DesignScene.rulerDimensionColor; }
      private set { DesignScene.rulerDimensionColor = value; }
    }

    private static void OnDesignRulerDimensionColorChanged(object sender, EventArgs e)
    {
      DesignScene.DesignRulerDimensionColor = UserSettings.Default.DesignRulerDimensionColor;
    }

    /// <summary>
    /// Printing overrides the stored colour on read. Writing it also recomputes the brightness, the
    /// sketch-colour adjustment and the axes colours.
    /// </summary>
    public override Color BackgroundColor
    {
      get
      {
        // White with alpha 0, so printed output gets no background fill.
        if (this.IsPrinting) return Color.FromArgb(0, 255, 255, 255); // transparent
        return this.backgroundFillColor;
      }
      set
      {
        this.backgroundFillColor = value;
        // An empty Color, meaning one never assigned, falls back to the user's design background
        // setting.
        if (this.backgroundFillColor.IsEmpty)
          this.backgroundFillColor = UserSettings.Default.DesignBackGroundColor;

        // Color.GetBrightness is the HSL lightness, from 0 to 1. For example, navy (0, 0, 128)
        // gives about 0.25, which turns sketch adjustment on, while pure red (255, 0, 0) gives
        // 0.5, which leaves it off.
        this.backgroundFillColorBrightness = this.backgroundFillColor.GetBrightness();

        // Change highlight and dim colors of sketches to black/gray from above trigger point brightness if background is not black/gray.
        if (this.backgroundFillColorBrightness < 0.45f)
          this.adjustSketchColor = true;
        else
          this.adjustSketchColor = false;

        // Axes colours are refreshed only after the new brightness has been stored.
        base.SetAxesColor();
      }
    }

    /// <summary>
    /// Swaps the stored colour and returns the old one, skipping the empty fallback, the brightness
    /// update and the axes refresh that the setter performs. Passing the returned value back
    /// restores the previous fill.
    /// </summary>
    public override Color SetBackgroundColorInternal(Color color)
    {
      Color oldColor = this.backgroundFillColor;
      this.backgroundFillColor = color;
      return oldColor;
    }

    /// <summary>
    /// Printing forces this to false, matching the transparent print background.
    /// </summary>
    public override bool AdjustSketchColor
    {
      get { return (this.IsPrinting ? false : this.adjustSketchColor); }
    }

    /// <summary>
    /// The instance overrides expose the static, settings-driven colours, so every design scene
    /// reports the same values.
    /// </summary>
    public override Color GridLineColor
    {
      get { return DesignScene.gridLineColor; }
    }

    public override Color GridXLineColor
    {
      get { return DesignScene.gridXLineColor; }
    }

    public override Color GridYLineColor
    {
      get { return DesignScene.gridYLineColor; }
    }

    public override Color RulerDimensionColor
    {
      get { return DesignScene.rulerDimensionColor; }
    }

    /// <summary>
    /// In area-section mode, bodies are processed with rendering mode None inside a cut-plane setup
    /// and reset. Datums, sketches and custom objects are then processed after the cut planes are
    /// removed, so they are not clipped. All other section modes use the base behaviour.
    /// </summary>
    protected override void RunClosestPointVisible()
    {
      if (this.HostWindow.SectionMode == SectionMode.Area)
      {
        // [NOTE] Area section view will call GetClippings() instead of CloserPointToVisible().
        // 1) compute the clipping planes that relate to the part
        IList<ClipDatumPlane> cutPlanes;
        // The flag is true only when a section is shown and full-body display is off. The returned
        // value alone decides whether cut planes are set and later reset.
        bool needClip = this.HostWindow.GetCutPlanes(this.HostWindow.ShowSection && !this.ShowFullBody, out cutPlanes);

        // 2) if any of the clipping planes relate to this part we will set them up and assume they are set up until dtor
        if (needClip)
          this.SetCutPlanes(this.SceneBox, cutPlanes, false);

        RenderBodies(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity, RenderingMode.None);

        // 3) remove the cut planes
        if (needClip)
          this.ResetCutPlane();

        // These calls come after ResetCutPlane, so datums, sketches and custom objects are handled
        // without section clipping.
        this.RenderRootPartDatums(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity, false, null, null, false, true);
        this.RenderRootPartSketches(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity, null, true);
        this.RenderCustomObjects(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);
        if (this.HostWindow.ImplicitCustomObjects.Count > 0)
          this.DrawImplicitCustomObjectSceneGraph();
      }
      else
      {
        base.RunClosestPointVisible();
      }
    }

    /// <summary>
    /// The walk starts at RootPart with an empty component path and an identity transform.
    /// </summary>
    protected override IEnumerable<RenderBodyItem> WalkVisibleMeshes(OblaLio.IPart part)
    {
      return base.WalkVisibleMeshes(part, this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);
    }

    /// <summary>
    /// Each pass is a bit flag tested against passes, and each requested pass draws its items
    /// starting from the root part. The active passes are stored before any drawing begins.
    /// </summary>
    protected override void Render(RenderPasses passes)
    {
      this.CurrentRenderPasses = passes;

      // The body pass runs before the IsComplete check. Every clipped pass pairs SetCutPlanes with
      // ResetCutPlane, so clipping does not leak into later passes.
      if ((passes & RenderPasses.Bodies) == RenderPasses.Bodies)
      {
        // 1) compute the clipping planes that relate to the part
        IList<ClipDatumPlane> cutPlanes;
        bool needClip = this.HostWindow.GetCutPlanes(this.HostWindow.ShowSection && !this.ShowFullBody, out cutPlanes);

        // 2) if any of the clipping planes relate to this part we will set them up and assume they are set up until dtor
        if (needClip)
          this.SetCutPlanes(this.SceneBox, cutPlanes, false);

        // The body pass uses the window's rendering mode. The extra Polygonal pass below runs only
        // when printing with mode None and vector-edge overlay enabled.
        this.RenderBodies(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity, (RenderingMode)this.HostWindow.RenderingMode);

        // Workaround Win2k issue when printing shaded mesh again to see vector edges.
        if ((this.IsPrinting) && (this.HostWindow.RenderingMode == RenderingMode.None) && (UserSettings.Default.OverlayVectorEdges))
          this.RenderBodies(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity, RenderingMode.Polygonal);
        // 3) remove the cut planes
        if (needClip)
          this.ResetCutPlane();
      }

      // Every pass from here on needs the root part, so an incomplete scene stops after the body
      // pass.
      if (!this.IsComplete)
        return;

      // Reference images use the same cut-plane setup and reset as bodies.
      if ((passes & RenderPasses.RefImages) == RenderPasses.RefImages)
      {
        // 1) compute the clipping planes that relate to the part
        IList<ClipDatumPlane> cutPlanes;
        bool needClip = this.HostWindow.GetCutPlanes(this.HostWindow.ShowSection && !this.ShowFullBody, out cutPlanes);

        // 2) if any of the clipping planes relate to this part we will set them up and assume they are set up until dtor
        if (needClip)
          this.SetCutPlanes(this.SceneBox, cutPlanes, false);

        this.RenderRefImages(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);

        // 3) remove the cut planes
        if (needClip)
          this.ResetCutPlane();
      }

      // these can't be properly clipped
      if ((passes & RenderPasses.SharedTopo) == RenderPasses.SharedTopo)
        this.RenderSharedTopo();

      // The window cross section is drawn without cut planes, like the shared topology above it.
      if ((passes & RenderPasses.WindowCrossSection) == RenderPasses.WindowCrossSection)
        this.RenderRootPartWindowCrossSection(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);

      // This is always shown, when interrogating an explicit model with cross section available.
      if ((passes & RenderPasses.ExplicitCrossSection) == RenderPasses.ExplicitCrossSection)
        this.RenderRootPartExplicitCrossSection(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);

      // Sketches receive the window's section plane only while a section is shown, and null
      // otherwise.
      if ((passes & RenderPasses.Sketches) == RenderPasses.Sketches)
        this.RenderRootPartSketches(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity,
          this.designWindow.ShowSection ? this.designWindow.SectionPlane : null, true);

      // things above this turn off ZWrite things below here turn it on
      if ((passes & RenderPasses.Annotations) == RenderPasses.Annotations)
      {
        // The annotation pass draws tracelines, the dynamic datum axes, curve centres and face
        // points, datums with the section plane, welds, sheet-metal markers, datum targets,
        // reference frames and features, in that order.
        this.RenderRootPartTracelines(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);
        this.RenderDynamicDatumAxes();
        this.RenderDynamicCurveCenters();
        this.RenderDynamicFacePoints();
        this.RenderRootPartDatums(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity, true, null,
          this.designWindow.ShowSection ? this.designWindow.SectionPlane : null, true, false);
        this.RenderRootPartSpotWelds(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);
        this.RenderRootPartWeldObjects(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);
        this.RenderRootPartSheetMetalMarkers(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);
        this.RenderRootPartDatumTargets(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);
        this.RenderRootPartDatumReferenceFrames(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);
        this.RenderRootPartFeatures(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);
      }

      if ((passes & RenderPasses.Miscs) == RenderPasses.Miscs)
      {
        this.RenderRootPartMiscs(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);
        this.RenderCustomObjects(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);
        this.RenderExtensionObjects(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);

        // Blocking objects are drawn only when the context flags that integration as active.
        if (GraphicsSceneContext.AmiIntegration)
        {
          this.RenderBlockingObjects(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);
        }

        // Boundary conditions, calculations and proxy items are drawn only while special results
        // are active.
        if (GraphicsSceneContext.SpecialResultsActive)
        {
          this.RenderBoundaryConditions(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);
          this.RenderSpecialResultsCalculation(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);
          this.RenderSrVisualizationProxyItems(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);
        }
      }

      // Coordinate systems need both the CoordinateSystems pass and the internal show-datums flag.
      if (((passes & RenderPasses.CoordinateSystems) == RenderPasses.CoordinateSystems) && this.showDatumsInternal)
        this.RenderCoordSys(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);

      if (((passes & RenderPasses.Rulers) != 0))
      {
        // Physics markers need the internal flag and an active physics root. Constraint tips need
        // the internal flag and the window's ShowSketchConstraintTips setting.
        if (this.drawPhysicsMarkersInternal && this.HostWindow.ActivePhysicsRoot != null)
          this.DrawPhysicsMarkers();
        if (drawSketchConstraintTipsInternal && hostWindow.ShowSketchConstraintTips)
          this.RenderSketchConstraintTips(this, EmptyArray<OblaLio.IComponent>.Default, this.RootPart, Matrix.Identity);
      }
    }

    protected override bool ShowCrossSectionsFaces
    {
      get { return Session.ShowCrossSectionsFaces; }
    }

    /// <summary>
    /// Does nothing when the root part has no bodies, components or meshes. needClip is true when a
    /// section is shown and either no cut planes exist or full-body display is off. When planes are
    /// returned, one cross-cut is drawn with them. If planes exist while the section is shown with
    /// full body, a second cross-cut is drawn with every plane, passing true as the last argument.
    /// Planes and flags are reset once, after both draws.
    /// </summary>
    protected override void DrawCrossCut()
    {
      if (this.RootPart.Bodies.Count > 0 ||
          this.RootPart.Components.Count > 0 ||
          this.RootPart.GetChildren<IMesh>().Count > 0)
      {
        IHostWindow window = this.HostWindow;
        bool noClippings = window.IsCutPlanesListEmpty(false);
  
        bool needClip = window.ShowSection && (noClippings || !this.ShowFullBody);
        IList<ClipDatumPlane> cutPlanes;
        if (window.GetCutPlanes(needClip, out cutPlanes))
        {
          // The flags returned here are passed back to ResetCutPlaneFlags at the end, restoring
          // the state that existed before the cross-cut.
          CutPlaneFlags flags = this.SetCutPlaneFlags();
  
          Box box = this.SceneBox;
          this.SetCutPlanes(box, cutPlanes, false);
  
          this.DrawCrossCutInternal(this, EmptyArray<OblaLio.IComponent>.Default, this.rootPart, Matrix.Identity, RenderingMode.None, false);
  
          // This second draw needs existing cut planes, a shown section and full-body display all
          // at once.
          if (!noClippings && window.ShowSection && this.ShowFullBody)
          {
            IList<ClipDatumPlane> cutPlaneAll;
            window.GetCutPlanes(true, out cutPlaneAll);
            this.SetCutPlanes(box, cutPlaneAll, true);
            this.DrawCrossCutInternal(this, EmptyArray<OblaLio.IComponent>.Default, this.rootPart, Matrix.Identity, RenderingMode.None, true);
          }
  
          this.ResetCutPlane();
          this.ResetCutPlaneFlags(flags);
        }
      }
    }

    protected override void DrawBodyInterference()
    {
      this.DrawBodyInterferenceInternal(this, EmptyArray<OblaLio.IComponent>.Default, this.rootPart, Matrix.Identity);
    }

    /// <summary>
    /// Finds the render item for the curve's container, trying the render list first and then the
    /// base lookup. It returns SelectionHit.Empty when no item exists. Without a shown section, the
    /// plane passed on is null.
    /// </summary>
    protected override SelectionHit UpdateSketchHit(OblaLio.Sketch.ISketchCurve windowSpaceSketchCurve, SelectionHit masterHit, ICursorRay masterRay, Matrix transToMaster)
    {
      ISketchCurveContainer masterSketchContainer = windowSpaceSketchCurve.Parent;

      if (this.TryGetSketchItem(masterSketchContainer, out var sketchItem))
      {
        // We use masterTrans to transform section plane as well. This somewhat improves the performance
        // so we don't have transform sketch items to wsp encountered along the way.
        var transSectionPlane = this.HostWindow.ShowSection ? this.HostWindow.SectionPlane.CreateTransformedCopy(transToMaster) : null;
        return sketchItem.UpdateHit(this, masterHit, masterRay, transSectionPlane, this);
      }
      return SelectionHit.Empty;
    }

    /// <summary>
    /// The whole pipeline runs under a read traversal lock. Hits are first taken from the render
    /// list, ignoring clipping, and sweep sketch hits are added. Cut-plane, clip-view, enclosure
    /// and hidden-face filters follow, then unloaded parts, fly-through refinement and the window
    /// filter. An incomplete scene returns an empty list.
    /// </summary>
    protected override SelectionHitList GetSelectionHitListCore(ICursorRay cursorRay, SelectionHitListParams param)
    {
      using (new TraversalLock(LockType.Read))
      {
        if (!this.IsComplete)
          return new SelectionHitList();

        RenderList renderList = GetRenderList(new RenderListBuildData(this, HostWindow));

        // do not allow selecting triangle when edgeDisplayOptions.ShowMeshEdges is false
        RenderingMode renderingMode = (RenderingMode)this.HostWindow.RenderingMode;
        // Meshes cannot be picked in Shaded or higher modes, or in Wireframe while mesh edges are
        // hidden. For example, in Wireframe with ShowMeshEdges on, meshes remain selectable.
        if (renderingMode >= RenderingMode.Shaded || 
            (renderingMode >= RenderingMode.Wireframe && !this.HostWindow.EdgeDisplayOptions.ShowMeshEdges))
        {
          param.CanSelectMeshes = false;
        }

        // ignore clippings so we select ghosted items
        SelectionHitList hitList = this.SelectPart(renderList, Matrix.Identity, cursorRay, param,
          null, designWindow.ShowSection ? designWindow.SectionPlane : null, true);
        
        // select items that depend on showing crossection
        this.SelectSweepSketchesAndControlPoints(hitList, cursorRay);

        // The four filters run only if at least one hit, including sweep-sketch hits, exists.
        if (hitList.Count > 0)
        {
          IList<ClipDatumPlane> cutPlanes;
          if (this.HostWindow.GetCutPlanes(this.HostWindow.ShowSection && !this.ShowFullBody, out cutPlanes))
            hitList = ClipSelectionByPlane(cursorRay, hitList, cutPlanes);

          if (this.HostWindow.IsClipViewSet)
            hitList = this.ClipSelectionByClipView(cursorRay, hitList);

          if (!this.HostWindow.AllowSpecialResultsEnclosureSelection)
            hitList = FilterSpecialResultsEnclosure(hitList);

          // Hidden faces are stored per host window. The outer Count test skips the dictionary
          // lookup when no window has any hidden faces.
          if (GraphicsSceneContext.HiddenFacesInternal.Count > 0)
          {
            Dictionary<INominalBody, HashSet<INominalFace>> hiddenFaces;
            if (GraphicsSceneContext.HiddenFacesInternal.TryGetValue(this.HostWindow, out hiddenFaces))
              hitList = this.FilterSelectionByHiddenFaces(cursorRay, hiddenFaces, hitList);
          }
        }

        // Unloaded parts are never considered members of the render list so add them manually
        if (param.CanSelect3DGeometry && this.HostWindow.ShowLightweight && this.HostWindow.EnableHitTestForUnloadedParts)
        {
          // These hits are added after filtering, so cut planes, clip view and hidden faces never
          // remove unloaded-part hits.
          var unloadedListHit = GetUnloadedPartsHitList(this, cursorRay);
          hitList.AddRange(unloadedListHit);
        }

        // The refinement applies only in fly-through mode with a perspective view, and it sees the
        // unloaded-part hits as well.
        if (this.FlyThrough && this.IsPerspectiveView)
        {
          // pick the closest to the ray without regards to depth
          hitList = RefineHitList(cursorRay, hitList);
        }

        // If we have a window filter record them now!
        ApplyWindowSelectionFilter(hitList);

        return hitList;
      }
    }

    /// <summary>
    /// Keeps hits whose refined point lies within the cursor's pixel radius of the ray, converted
    /// to model units at that point and with depth ignored. The first empty hit is kept as a
    /// placeholder. Hits without a refined point are dropped, and any later empty hit faces the
    /// same tests as other hits. Squared lengths are compared. For example, a pixel size of 0.5
    /// with a radius of 4 pixels allows 2 units, so a point 1.5 units off the ray stays.
    /// </summary>
    private SelectionHitList RefineHitList(ICursorRay cursorRay, SelectionHitList hitList)
    {
      bool first = true;
      SelectionHitList result = new SelectionHitList();

      ILine ray = cursorRay.Ray;
      double rayRadius = cursorRay.PixelRadius;

      foreach (SelectionHit hit in hitList)
      {
        if (hit.IsEmpty && first)
        {
          result.Add(hit);
          first = false;
          continue;
        }

        Point3D pt;
        if (!hit.TryGetRefinedPoint(out pt))
          continue;

        double radius = this.GetPixelSize(pt) * rayRadius;
        double distSq = radius * radius;

        Point3D proj = ray.ProjectPoint(pt).Point;
        Vector delta = proj - pt;
        if (delta.MagnitudeSquared <= distSq)
        {
          result.Add(hit);
        }
      }

      return result;
    }

    /// <summary>
    /// Drops hits whose owning body has exactly one enclosure aspect. The body is the target
    /// itself, the parent of an edge or face, or the grandparent of a loop proxy. Hits on other
    /// target types, or on bodies with no aspect or several aspects, are kept.
    /// </summary>
    private SelectionHitList FilterSpecialResultsEnclosure(IEnumerable<SelectionHit> hitList)
    {
      SelectionHitList entities = new SelectionHitList();
      foreach (SelectionHit hit in hitList)
      {
        bool isEnclosure = false;
        var body = hit.TargetEvaluation as INominalBody;
        var edge = hit.TargetEvaluation as INominalEdge;
        var face = hit.TargetEvaluation as INominalFace;
        var loop = hit.TargetEvaluation as LoopEdgesProxy;
        var loopOcc = hit.TargetEvaluation as LoopEdgesProxyOcc;

        if (edge != null)
          body = edge.Parent;
        else if (face != null)
          body = face.Parent;
        else if (loop != null)
          body = loop.Parent.Parent;
        else if (loopOcc != null)
          body = loopOcc.Parent.Parent;

        if (body != null 
          && body.GetChildren<IEnclosureBodyAspect>().Count == 1)
        {
          isEnclosure = true;
        }

        if (!isEnclosure)
          entities.Add(hit);

      }
      return entities;
    }

    private SelectionHitList ClipSelectionByPlane(ICursorRay cursorRay, SelectionHitList hitList, IList<ClipDatumPlane> cutPlanes)
    {
      // Edges and faces are judged by their parent body, and bodies by their skip-clip appearance
      // setting. Any other evaluation is clipped.
      Func<IEvaluation, bool> tryClip = eval =>
      {
        if (eval is INominalEdge || eval is INominalFace)
          eval = eval.Parent;
        else if (!(eval is INominalBody))
          return true; // clip these types by default (CPI assemblies, only set for them now)
        return !AppearanceHelper.GetSkipClip(eval);
      };

      // clip to section planes.        
      SelectionHitList filterHitList = new SelectionHitList();
      // Hits on targets that are not IClip, or that tryClip exempts, are kept without testing any
      // plane.
      foreach (SelectionHit hit in hitList)
      {
        // Dropping MeshEdges may yield SelectionHit.Empty which
        // doesn't have a valid TargetEvaluation and should be 
        // kept.
        bool isHit = true;

        if (!hit.IsEmpty)
        {
          IEvaluation eval = hit.TargetEvaluation;
          if ((eval is IClip) && tryClip(eval))
          {
            // pad is true only for the first plane. A non-union plane the hit lies outside rejects
            // it at once. A union plane the hit lies inside accepts it. Otherwise, the first plane
            // sets the result and later planes keep it. For example, with union planes A and B, a
            // hit outside A but inside B is kept, while a hit outside both is dropped.
            bool pad = true;

            for (int i = 0, e = cutPlanes.Count; i < e; ++i)
            {
              ClipDatumPlane item = cutPlanes[i];
              IPlane plane = item.Plane;
              Direction direction = plane.DirZ;
              // With Autoflip, the normal is reversed whenever its dot product with the ray
              // direction is negative, so it points along the view ray. Inverse is consulted only
              // when Autoflip is off.
              if (item.Autoflip)
              {
                if (Accuracy.LengthIsNegative(Vector.Dot(direction, cursorRay.Ray.Direction)))
                  direction = -direction;
              }
              else if (item.Inverse)
                direction = -direction;

              if (!hit.InsidePlane(plane.Origin, direction))
              {
                if (!item.Union)
                  {
                    isHit = false;
                    break;
                  }

                isHit = pad ? false : isHit;
              }
              else
              {
                if (item.Union)
                  isHit = true;
                else
                  isHit = pad ? true : isHit;
              }

              pad = false;
            }
          }
        }

        if (isHit)
          filterHitList.Add(hit);
      }

      return filterHitList;
    }

    private static bool IsValidForClipByView(object obj)
    {
      // In principle the other object types wouldn't be drawn, so no need to clip them.
      return obj is IClip;
    }

    /// <summary>
    /// Hits on targets that are not IClip are always kept. IClip hits are kept only if their
    /// refined point lies inside the clip shape: within ClipViewRadius of the frame origin for a
    /// sphere, or inside a ClipBox built from the frame and radius otherwise. The list is walked
    /// from the end, so the result is in reverse input order.
    /// </summary>
    private SelectionHitList ClipSelectionByClipView(ICursorRay cursorRay, SelectionHitList hitList)
    {
      SelectionHitList result = new SelectionHitList();

      IFrame clipFrame = this.HostWindow.ClipViewFrame;
      double clipRadius = this.HostWindow.ClipViewRadius;

      if (this.HostWindow.ClipViewShape == ClipViewShape.Sphere)
      {
        // Redefine the clip frame as a point since we don't care about direction
        Point3D clipCenter = clipFrame.Origin;

        for (int i = hitList.Count - 1; i >= 0; i--)
        {
          SelectionHit hit = hitList[i];
          Point3D hitPt = hit.RefinedPoint;

          if (IsValidForClipByView(hit.Target))
          {
            // The comparison is inclusive, so a point exactly at the radius counts as inside.
            if ((hitPt - clipCenter).Magnitude <= clipRadius)
              result.Add(hit);
          }
          else
          {
            result.Add(hit);
          }
        }
      }
      else
      {
        var clipBox = new ClipBox(clipFrame, clipRadius);

        for (int i = hitList.Count - 1; i >= 0; i--)
        {
          SelectionHit hit = hitList[i];
          Point3D hitPt = hit.RefinedPoint;

          if (IsValidForClipByView(hit.Target))
          {
            if (clipBox.IsInside(hitPt))
              result.Add(hit);
          }
          else
          {
            result.Add(hit);
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Drops face hits whose face appears in the hidden set registered for its parent body. Bodies
    /// missing from the dictionary keep all their faces, and hits that are not faces are kept. The
    /// reverse walk reverses the order of the result.
    /// </summary>
    private SelectionHitList FilterSelectionByHiddenFaces(ICursorRay cursorRay,
      Dictionary<INominalBody, HashSet<INominalFace>> hiddenFaces, SelectionHitList hitList)
    {
      SelectionHitList result = new SelectionHitList();

      for (int i = hitList.Count - 1; i >= 0; i--)
      {
        SelectionHit hit = hitList[i];

        INominalFace face = hit.Target as INominalFace;
        if (face != null)
        {
          HashSet<INominalFace> faces;
          if (hiddenFaces.TryGetValue(face.Parent, out faces) && faces.Contains(face))
            continue;
        }
        result.Add(hit);
      }

      return result;
    }

    /// <summary>
    /// graphicsBox is written by GetSceneBoxCore, and EnsureSceneBoxAndMatrices is called before
    /// reading it. The result unites the base graphics box with that entire-extent box.
    /// </summary>
    public override Box GraphicsBox
    {
      get
      {
        this.EnsureSceneBoxAndMatrices();
        return base.GraphicsBox + this.graphicsBox;
      }
    }

    /// <summary>
    /// Only identity-transform queries use the cache. Any other transform passes null and is
    /// measured afresh.
    /// </summary>
    protected override Box GetSceneBoxCore(Matrix trans)
    {
      var cache = trans.IsIdentity ? this.getSceneBoxCoreCache : null;
      return GetSceneBoxCore(trans, cache);
    }
    
    /// <summary>
    /// Returns the visible extent and, as a side effect, stores the entire extent in graphicsBox.
    /// An incomplete scene takes both from base. A complete scene measures its render list, then
    /// adds the annotation and implicit custom object boxes to both extents. Parallel-import
    /// graphics and boxes from the OnUpdateSceneBox handlers are added afterwards, whether or not
    /// the scene is complete.
    /// </summary>
    protected override Box GetSceneBoxCore(Matrix trans, RenderListBoundingBoxCache cache)
    {
      Box box;

      if (!this.IsComplete)
      {
        this.graphicsBox = box = base.GetSceneBoxCore(trans, cache);
      }
      else
      {      
        DesignScene.GetRenderListSceneBox(this.GetRenderList(new RenderListBuildData(this, HostWindow)),
          this.HostWindow, trans, cache, out box, out this.graphicsBox);

        // Account for annotated 
        Box anBox = this.GetAnnotationSceneBox(trans);
        this.graphicsBox += anBox;
        box = Box.Unite(box, anBox);

        Box loBox = this.GetLightweightCustomObjectSceneBox();
        this.graphicsBox += loBox;
        box = Box.Unite(box, loBox);

        // An empty or insane entire box is replaced by a point box at the origin, so graphicsBox
        // is never empty here. An insane visible box becomes empty instead.
        if (this.graphicsBox.IsEmpty || !this.graphicsBox.IsSane)
          this.graphicsBox = new Box(Point3D.Origin);
        if (!box.IsSane)
          box = Box.Empty;
      }

      // Always include the parallel import graphics.
      if (GraphicsSceneContext.IsParallelImporting)
      {
        var importData = GraphicsSceneContext.ParallelImportGraphics;
        // Only the window receiving the parallel import adds its bounding box.
        if (importData != null && this.HostWindow == importData.Window)
        {
          box += importData.BoundingBox;
          this.graphicsBox += importData.BoundingBox;
        }
      }

      if (GraphicsScene.OnUpdateSceneBox != null)
      {
        var e = new UpdateSceneBoxEventArgs(trans);
        // Each handler is invoked separately, and its ExtraBox is taken and cleared before the
        // next handler runs, so no box is added twice. DynamicInvoke wraps a handler exception in
        // TargetInvocationException, which stops the remaining handlers.
        foreach (Delegate d in GraphicsScene.OnUpdateSceneBox.GetInvocationList())
        {
          d.DynamicInvoke(this, e);
          // Note: don't break here, these if some extension data update is performed then other events
          // are not fired.
          if (!e.ExtraBox.IsEmpty)
          {
            box += e.ExtraBox;
            e.ExtraBox = Box.Empty;
          }
        }
      }

      return box;
    }

    /// <summary>
    /// Unites the boxes of implicit custom objects that have a rendering, measured at the identity
    /// transform. Objects without a rendering are skipped.
    /// </summary>
    private Box GetLightweightCustomObjectSceneBox()
    {
      var bb = Box.Empty;
      
      foreach (var loItem in this.HostWindow.ImplicitCustomObjects)
      {
        var loSg = loItem.Rendering;
        if (loSg == null)
        {
          continue;
        }

        bb = Box.Unite(bb, loSg.GetBoundingBox(Matrix.Identity));
      }

      return bb;
    }

    /// <summary>
    /// Body and non-body boxes are accumulated separately, each with a visible and an entire
    /// extent. Body boxes come from the cache when it holds them for this render list and
    /// transform; otherwise they are measured and written back. Non-body boxes are measured on
    /// every call. Each box is the union of the body and non-body results.
    /// </summary>
    static void GetRenderListSceneBox(RenderList renderList, IHostWindow window, Matrix trans,
      RenderListBoundingBoxCache cache,
      out Box visibleBox, out Box entireBox)
    {
      Box visibleBodyBox = Box.Empty;
      Box entireBodyBox = Box.Empty;
      Box visibleNonBodyBox = Box.Empty;
      Box entireNonBodyBox = Box.Empty;

      bool useCachedBodyBoxes = RenderListBoundingBoxCache.TryDecacheBodyBoxes(cache, renderList, trans, out visibleBodyBox, out entireBodyBox);
      bool hideNonBodySceneBox = false;
      DebugKeys.ContainsKey(DebugKeys.GetDebugKeyName(typeof(RenderListBoundingBoxCache)));

      foreach (RenderPartItem partItem in renderList.Parts)
      {
        Matrix totalTrans = trans * partItem.Transform;

        // Fast path for axial permutations
        if (totalTrans.IsAxialPermutationOf(Matrix.Identity) && !ReferenceEquals(totalTrans, Matrix.Identity))
        {
          if (!useCachedBodyBoxes)
          {
            Box slowVisBodyBox = Box.Empty;
            Box slowEntBodyBox = Box.Empty;
            DesignScene.GetPartSceneBodyBox(partItem, Matrix.Identity, ref slowVisBodyBox, ref slowEntBodyBox);

            if (!slowVisBodyBox.IsEmpty)
              visibleBodyBox = Box.Unite(visibleBodyBox, totalTrans * slowVisBodyBox);

            if (!slowEntBodyBox.IsEmpty)
              entireBodyBox = Box.Unite(entireBodyBox, totalTrans * slowEntBodyBox);
          }

          if (!hideNonBodySceneBox)
          {
            Box slowVisNonBodyBox = Box.Empty;
            Box slowEntNonBodyBox = Box.Empty;
            DesignScene.GetPartSceneNonBodyBox(partItem, Matrix.Identity, window, ref slowVisNonBodyBox, ref slowEntNonBodyBox);

            if (!slowVisNonBodyBox.IsEmpty)
              visibleNonBodyBox = Box.Unite(visibleNonBodyBox, totalTrans * slowVisNonBodyBox);

            if (!slowEntNonBodyBox.IsEmpty)
              entireNonBodyBox = Box.Unite(entireNonBodyBox, totalTrans * slowEntNonBodyBox);
          }
        }
        else
        {
          if (!useCachedBodyBoxes)
          {
            DesignScene.GetPartSceneBodyBox(partItem, totalTrans, ref visibleBodyBox, ref entireBodyBox);
          }

          if (!hideNonBodySceneBox)
          {
            DesignScene.GetPartSceneNonBodyBox(partItem, totalTrans, window, ref visibleNonBodyBox, ref entireNonBodyBox);
          }
        }
      }

      // The body boxes are written back even when they came from the cache, tagged with this
      // render list and transform.
      RenderListBoundingBoxCache.Cache(cache, renderList, trans, visibleBodyBox, entireBodyBox);

      visibleBox = Box.Unite(visibleBodyBox, visibleNonBodyBox);
      entireBox = Box.Unite(entireBodyBox, entireNonBodyBox);

      // Include all boxes if definded explicitly
      if (!renderList.EntireBoundBox.IsEmpty)
      {
        // When the render list declares an explicit entire box, both explicit boxes are
        // transformed and added. The visible one is added only under that same test.
        entireBox += (trans * renderList.EntireBoundBox);
        visibleBox += (trans * renderList.VisibleBoundBox);
      }
    }

    /// <summary>
    /// Items without a body are skipped. Every body counts toward the entire box, and only visible
    /// ones count toward the visible box.
    /// </summary>
    static void GetPartSceneBodyBox(RenderPartItem partItem, Matrix totalTrans, ref Box visibleBox, ref Box entireBox)
    {
      foreach (RenderBodyItem item in partItem.Bodies)
      {
        if (item.Body != null)
        {
          var sceneBox = item.BodyDisplay.GetBoundingBox(totalTrans);
          entireBox = Box.Unite(entireBox, sceneBox);
          if (item.IsVisible)
            visibleBox = Box.Unite(visibleBox, sceneBox);
        }
      }
    }

    /// <summary>
    /// Conditional("DEBUG") strips calls to this method from non-debug builds. In debug builds, it
    /// asserts whenever the named debug key is set.
    /// </summary>
    [Conditional("DEBUG")]
    private static void DebugAssertOnGetPartSceneBodyBoxIfRequired()
    {
      if (DebugKeys.ContainsKey(DebugKeys.DebugAssertOnGetPartSceneBodyBox))
        Debug.Assert(false);
    }

    /// <summary>
    /// Every item kind counts toward the entire box and, when visible, toward the visible box.
    /// Kind-specific skips apply: meshes without a display, datums with empty boxes, null welds,
    /// spot welds or datum targets, wrapped reference images, deleted custom objects or those
    /// without a rendering, and sheet-metal markers that are no longer alive.
    /// </summary>
    static void GetPartSceneNonBodyBox(RenderPartItem partItem, Matrix totalTrans, IHostWindow window, ref Box visibleBox, ref Box entireBox)
    {
      foreach (RenderBodyItem item in partItem.Meshes)
      {
        if (item.BodyDisplay != null)
        {
          // The evaluation is cast to IMesh and throws if it is anything else. The mesh's own
          // master transform is applied inside the part transform.
          Matrix meshTrans = ((IMesh)item.Evaluation).MasterTransform;
          Box sceneBox = item.BodyDisplay.GetBoundingBox(totalTrans * meshTrans);
          entireBox = Box.Unite(entireBox, sceneBox);
          if (item.IsVisible)
            visibleBox = Box.Unite(visibleBox, sceneBox);
        }
      }

      foreach (RenderBlockingItem item in partItem.Blocking)
      {
        Box sceneBox = item.GetBoundingBox(totalTrans);
        entireBox = Box.Unite(entireBox, sceneBox);
        if (item.IsVisible)
          visibleBox = Box.Unite(visibleBox, sceneBox);
      }

      foreach (RenderDatumItem item in partItem.Datums)
      {
        Box sceneBox = item.GetBox(window, totalTrans);
        if (!sceneBox.IsEmpty)
        {
          entireBox = Box.Unite(entireBox, sceneBox);
          if (item.IsVisible)
            visibleBox = Box.Unite(visibleBox, sceneBox);
        }
      }

      foreach (RenderSpotWeldItem item in partItem.SpotWelds)
      {
        if (item != null)
        {
          ISpotWeld spotWeld = item.SpotWeld;
          if (spotWeld != null)
          {
            Box sceneBox = spotWeld.GetBoundingBox(totalTrans);
            entireBox = Box.Unite(entireBox, sceneBox);
            if (item.IsVisible)
              visibleBox = Box.Unite(visibleBox, sceneBox);
          }
        }
      }

      foreach (RenderDatumTargetItem item in partItem.DatumTargets)
      {
        if (item != null)
        {
          IDatumTarget datumTarget = item.DatumTarget;
          if (datumTarget != null)
          {
            Box sceneBox = datumTarget.GetBoundingBox(totalTrans);
            entireBox = Box.Unite(entireBox, sceneBox);
            if (item.IsVisible)
              visibleBox = Box.Unite(visibleBox, sceneBox);
          }
        }
      }

      foreach (ARenderWeldItem item in partItem.Welds)
      {
        if (item != null)
        {
          IWeldObject weld = item.Weld;
          if (weld != null)
          {
            Box sceneBox = weld.GetBoundingBox(totalTrans);
            entireBox = Box.Unite(entireBox, sceneBox);
            if (item.IsVisible)
              visibleBox = Box.Unite(visibleBox, sceneBox);
          }
        }
      }

      foreach (RenderRefImageItem item in partItem.RefImages)
      {
        IRefImage refImage = item.Item;
        if (refImage.WrapData == null)
        {
          Box sceneBox = refImage.GetBoundingBox(totalTrans);
          entireBox = Box.Unite(entireBox, sceneBox);
          if (item.IsVisible)
            visibleBox = Box.Unite(visibleBox, sceneBox);
        }
      }

      foreach (RenderSketchItem item in partItem.Sketches)
      {
        // Sketches count toward the visible box without an IsVisible test. The window's
        // ShowLayoutCurves flag is passed to the measurement.
        Box sceneBox = item.GetVisibleBoundingBox(window.ShowLayoutCurves, totalTrans);
        entireBox = Box.Unite(entireBox, sceneBox);

        visibleBox = Box.Unite(visibleBox, sceneBox);
      }

      foreach (RenderCustomObjectItem item in partItem.CustomObjects)
      {
        ICustomObject customObject = item.CustomObject;
        if (!customObject.IsDeleted)
        {
          var customObjectGraph = customObject.Rendering;
          if (customObjectGraph != null)
          {
            Box sceneBox = customObjectGraph.GetBoundingBox(totalTrans);
            entireBox = Box.Unite(entireBox, sceneBox);
            if (item.IsVisible)
              visibleBox = Box.Unite(visibleBox, sceneBox);
          }
        }
      }

      foreach (RenderSheetMetalMarkerItem item in partItem.SheetMetalMarkers)
      {
        OblaLio.SheetMetal.ISheetMetalMarker marker = item.SheetMetalMarker;
        if (NominalHelper.IsAlive(marker))
        {
          // A sheet-metal marker contributes only its transformed point, so its box has zero size.
          Box sceneBox = new Box(totalTrans * marker.Point);
          entireBox = Box.Unite(entireBox, sceneBox);
          if (item.IsVisible)
            visibleBox = Box.Unite(visibleBox, sceneBox);
        }
      }

      // In Profile mode, beams use their body box. Otherwise they use their wire box, and beams
      // that are sketch curves are skipped.
      if (window.BeamGraphics == BeamGraphics.Profile)
      {
        foreach (RenderBeamItem item in partItem.Beams)
        {
          Box sceneBox = totalTrans * item.Display.BodyBox;
          entireBox = Box.Unite(entireBox, sceneBox);
          if (item.IsVisible)
            visibleBox = Box.Unite(visibleBox, sceneBox);
        }
      }
      else
      {
        foreach (RenderBeamItem item in partItem.Beams)
        {
          if (!item.IsSketchCurve)
          {
            Box sceneBox = totalTrans * item.Display.WireBox;
            entireBox = Box.Unite(entireBox, sceneBox);
            if (item.IsVisible)
              visibleBox = Box.Unite(visibleBox, sceneBox);
          }
        }
      }

      // Thick shells contribute their preview box only when shells are shown thick.
      if (window.ShellGraphics == ShellGraphics.Thick)
      {
        foreach (RenderThickShellItem item in partItem.ThickShells)
        {
          Box sceneBox = totalTrans * item.Display.PreviewBox;
          entireBox = Box.Unite(entireBox, sceneBox);
          if (item.IsVisible)
            visibleBox = Box.Unite(visibleBox, sceneBox);
        }
      }

      // Axis systems and default coordinate systems are skipped. Other systems add their origin
      // point to both boxes, regardless of visibility.
      foreach (IEvaluation eval in partItem.CoordSys)
      {
        var coordSys = eval as ICoordinateSystem;
        if (coordSys != null && !(coordSys is ICoordinateSystemAxis) && !coordSys.IsDefault)
        {
          Point3D point = totalTrans * coordSys.Origin;
          entireBox = entireBox + point;
          visibleBox = visibleBox + point;
        }
      }

    }

    /// <summary>
    /// The cache holds while the session update state is unchanged. A cached empty box is returned
    /// for any transform. A non-empty box is re-mapped when trans is an axial permutation of the
    /// stored transform: the inverse of the stored transform undoes the old one before trans is
    /// applied. Any other case recomputes and refreshes the cache. An exception returns an empty
    /// box and leaves the cache untouched.
    /// </summary>
    private Box GetAnnotationSceneBox(Matrix trans)
    {
      try
      {
        // Cache reusable visible annotation bounding box.
        if ((lastAnnotationSceneBox != null) && (lastAnnotationSceneBoxUpdateState == Session.Current.CurrentSessionUpdateState))
        {
          if (lastAnnotationSceneBox.Value.IsEmpty)
          {
            return lastAnnotationSceneBox.Value;
          }
          else if (trans.IsAxialPermutationOf(this.lastAnnotationTrans))
          {
            return (trans * this.lastAnnotationTrans.Inverse) * lastAnnotationSceneBox.Value;
          }
        }

        this.lastAnnotationSceneBox = GetSinglePartAnnotationBoundingBox(this.RootPart, trans);
        this.lastAnnotationSceneBoxUpdateState = Session.Current.CurrentSessionUpdateState;
        this.lastAnnotationTrans = trans;
        return lastAnnotationSceneBox.Value;
      }
      catch (Exception)
      {
        // don't worry about scene box if can't find annotation - will be taken care of when the scene 
        // is actually updated.
      }

      return Box.Empty;
    }

    /// <summary>
    /// Traverses the root part and each component part with its accumulated transform, uniting each
    /// part's sketch box into one result.
    /// </summary>
    public static Box GetPartSketchBoundingBox(OblaLio.IPart rootPart, Matrix rootTrans, bool includeDatumSketches, IHasVisualOverride overrides, IEvaluation evalForDetailSettings)
    {
      Box box = default(Box);

      LazyList<OblaLio.IComponent> path = default(LazyList<OblaLio.IComponent>);
      OblaLio.TraversalHelper.DoTraverseParts(rootPart, ref path, rootTrans, rootPart,
        delegate(OblaLio.IPart componentPart, Matrix componentTrans, IList<OblaLio.IComponent> path1, OblaLio.IPart rootPartAgain)
        {
          box = Box.Unite(box,
            DesignScene.GetSinglePartSketchBoundingBox(componentPart, componentTrans, includeDatumSketches, overrides, evalForDetailSettings));
        });

      return box;
    }

    /// <summary>
    /// Sketch items from the current render list take precedence over any item the base lookup
    /// would find.
    /// </summary>
    protected internal override bool TryGetSketchItem(ISketchCurveContainer parent, out RenderSketchItem sketchItem)
    {
      RenderList renderList = GetRenderList(new RenderListBuildData(this, HostWindow));
      sketchItem = renderList.GetSketchItem(parent);
      if (sketchItem != null)
        return true;

      return base.TryGetSketchItem(parent, out sketchItem);
    }

    /// <summary>
    /// A null part yields an empty box. Otherwise, the boxes of all the part's sketches are summed,
    /// including datum sketches when requested.
    /// </summary>
    public static Box GetSinglePartSketchBoundingBox(
      OblaLio.IPart part, Matrix trans, bool includeDatumSketches, IHasVisualOverride overrides, IEvaluation evalForDetailSettings)
    {
      Box box = Box.Empty;
      if (part == null)
        return box;

      foreach (ISketchCurveContainer sketchContainer in SketchHelper.WalkPartSketches(part, includeDatumSketches))
      {
        box += RenderSketchItem.GetSingleSketchBoundingBox(sketchContainer, trans, overrides, evalForDetailSettings);
      }

      return box;
    }

    // compute the extents required to optimally fill the given plane
    protected override BoxUV GetGridSceneExtentsCore(IEvalSpace space, IPlane plane)
    {
      // smallValue is 0.001 only under small-units modeling with a small document length scale,
      // and 1.0 otherwise. The margin is 2·sqrt(smallValue × pixel size at the origin). For
      // example, a pixel size of 0.04 with smallValue 1 gives sqrt(0.04) × 2 = 0.4.
      double smallValue = (IncubatorOptions.SmallUnitsModeling && DocumentUnitHelper.GetUnits(space.Context).IsLengthScaleSmall) ? 0.001 : 1.0;
      double pixMinSize = System.Math.Sqrt(smallValue*GetPixelSize(Point3D.Origin))*2;

      // The default extents are ±minSize in both directions, used when the grid box is empty or
      // has zero diameter.
      double minSize = base.GetEmptyGridExtent();
      double smallSize = -minSize;
      double bigSize = minSize;
      double smallSize2 = -minSize;
      double bigSize2 = minSize;

      // The scene is measured under the inverse of the plane's frame transform. The box's first
      // two coordinates then become the U and V ranges, each widened by the margin.
      Box box = GetGridSceneBox(space, Matrix.CreateTransformToFrame(plane.Frame).Inverse);
      if (!box.IsEmpty && !Accuracy.LengthIsZero(box.Diameter))
      {
        smallSize = box.Minimum[0] - pixMinSize;
        bigSize = box.Maximum[0] + pixMinSize;
        smallSize2 = box.Minimum[1] - pixMinSize;
        bigSize2 = box.Maximum[1] + pixMinSize;
      }

      return new BoxUV(new Interval(smallSize, bigSize), new Interval(smallSize2, bigSize2));
    }

    /// <summary>
    /// Measures the scene with the dedicated grid cache, so grid queries never evict the identity
    /// scene-box cache.
    /// </summary>
    protected override Box GetGridSceneBox(IEvalSpace space, Matrix trans)
    {
      return base.GetSceneBox(trans, this.getGridSceneBoxCache);
    }

    protected override bool ShouldDrawGridBackground
    {
      get { return true; }
    }

    /// <summary>
    /// The scene itself is the spinnable item for every evaluation.
    /// </summary>
    public override ISpinnable TryGetSpinnableItemToSnap(OblaLio.IEvaluation eval)
    {
      return this;
    }

    /// <summary>
    /// Design evaluations are returned unchanged, because view space and selection space coincide
    /// here.
    /// </summary>
    public override IEvaluation GetSelectionInViewSpace(IEvaluation eval)
    {
      return eval;
    }

    public override Matrix GetZoomExtentsProjection(Matrix trans, bool useSelection, bool addMargin)
    {
      bool? unused;
      return GetZoomExtentsProjection(trans, useSelection, addMargin, out unused);
    }

    /// <summary>
    /// Only the rotation of the given transform, or of the current projection when null, is kept,
    /// so translation and scale are rebuilt from the box. isSelectionBoxEmpty stays null unless the
    /// selection box was used. In that case it is true for an empty box or for a zero-diameter box
    /// centred at the origin.
    /// </summary>
    public override Matrix GetZoomExtentsProjection(Matrix trans, bool useSelection, bool addMargin, out bool? isSelectionBoxEmpty)
    {
      if (trans == null)
        trans = this.Projection.RotationElement;
      else
        trans = trans.RotationElement;

      isSelectionBoxEmpty = null;
      Matrix translationMatrix = Matrix.Identity;

      // Under this legacy behaviour, the projection scales by the obsolete zoom factor, translates
      // the box centre to the origin and applies the rotation. The selection is ignored.
      if (LegacyBehavior.IsLegacy(1.119))
      {
        Box box = this.GetSceneBox(trans);
        if (box.IsEmpty)
          box = new Box(Point3D.Origin);

        translationMatrix
          = Matrix.CreateScale(GetZoomExtentsProjectionObsolete(box, trans, addMargin))
          * Matrix.CreateTranslation(Point3D.Origin - box.Center)
          * trans;
      }
      else
      {
        IHasSelection window = 
        this.DesignWindow.WindowContext;
        Box box;
        // The selection is framed only when requested, non-empty and not a single camera proxy.
        if (useSelection && window.Selection.Count > 0 && !(window.SingleSelection is ICameraProxy))
        {
          box = GetSelectionBoundingBox(window, Matrix.Identity);
          isSelectionBoxEmpty = box.IsEmpty || (!box.IsEmpty && (Accuracy.EqualDoubles(box.Diameter, 0.0) && box.Center == Point3D.Origin));
        }
        else if (this.SceneBox.IsEmpty || (!this.SceneBox.IsEmpty && Accuracy.EqualDoubles(this.SceneBox.Diameter, 0.0)))
        {
          // A degenerate scene box falls back to the render list's explicit entire box, when one
          // is declared.
          var list = this.GetRenderList(new RenderListBuildData(this, HostWindow));
          box = !list.EntireBoundBox.IsEmpty
            ? list.EntireBoundBox : this.SceneBox;
        }
        else
        {
          box = this.SceneBox;
        }
        translationMatrix = base.GetZoomExtentsProjection(box, trans, addMargin);
      }
      return translationMatrix;
    }

    /// <summary>
    /// Returns the zoom factor 1 / max(size X, size Y), scaled by 0.9 when a margin is wanted. For
    /// example, a box 20 × 50 gives 1/50 = 0.02, or 0.018 with margin. A zero size falls back to
    /// six major grid cells passed through trans.
    /// </summary>
    protected double GetZoomExtentsProjectionObsolete(Box box, Matrix trans, bool addMargin)
    {
      double size = System.Math.Max(box.Size.X, box.Size.Y);

      // in case of zero size we will return the rotation matrix that was passed in
      if (Accuracy.LengthIsZero(size))
        size = trans * (6 * this.MajorGridSizeInUserUnits);

      double zoomFact = 1 / size;

      if (addMargin)
        zoomFact *= 0.9;

      return zoomFact;
    }

    /// <summary>
    /// In fly-through mode, the wider of the two fields of view is kept and the camera is reset
    /// before any box is measured. The candidates are tried in order: the visual-debug box, then,
    /// outside this legacy behaviour, the render list's explicit box for a degenerate scene box,
    /// and then either the normal selection or scene path or the clip-view box.
    /// </summary>
    public override void ZoomExtents(bool animate, bool useSelection, bool record)
    {
      Matrix projTrans = null;
      bool? selectionBoxNullity = null;

      double fov = -1;
      if (this.FlyThrough)
      {
        fov = this.VerticalFieldOfView;
        double hfov = this.HorizontalFieldOfView;
        if (fov < hfov)
          fov = hfov;
        ResetCameraInternal();
      }
      if (GraphicsSceneContext.InVisualDebug && !GraphicsSceneContext.VisualDebugSceneBox.IsEmpty)
      {
        projTrans = GetZoomExtentsProjection(GraphicsSceneContext.VisualDebugSceneBox, this.Projection, true);
      }
      else if (!LegacyBehavior.IsLegacy(1.149))
      {
        if (this.SceneBox.IsEmpty || Accuracy.EqualDoubles(this.SceneBox.Diameter, 0.0))
        {
          var list = this.GetRenderList(new RenderListBuildData(this, HostWindow));
          if (!list.EntireBoundBox.IsEmpty)
            projTrans = GetZoomExtentsProjection(list.EntireBoundBox, this.Projection, true);
        }
      }

      if (projTrans == null)
      {
        // Because && binds tighter than ||, the clip-view box is used only when a clip view is set
        // and either ClipViewClipSelection is on or nothing is selected.
        if (!this.HostWindow.IsClipViewSet || !UserSettings.Default.ClipViewClipSelection && this.DesignWindow.WindowContext.Selection.Count > 0)
        {
          projTrans = GetZoomExtentsProjection(null, useSelection, true, out selectionBoxNullity);
        }
        else
        {
          Box clipBox = HostWindow.GetClipViewBoundingBox(Matrix.Identity);
          projTrans = GetZoomExtentsProjection(clipBox, this.Projection, true);
        }
      }

      // Avoid triggering the "decent relative to selection" case in RecordAutoScaleInfo and automation.
      if (useSelection && selectionBoxNullity.HasValue)
      {
        // When selection framing found an empty box while items are selected, the method returns
        // without changing the projection or recording anything.
        if (selectionBoxNullity.Value && (this.DesignWindow.WindowContext.Selection.Count > 0))
          return;
      }
    
      if (animate)
        StartViewProjectionAnimation(projTrans, false);
      else
        this.Projection = projTrans;
      // The field of view is adjusted after the projection is applied, and that may produce a
      // second animation or assignment.
      if (fov != -1 && this.TryAdjustFlyThroughFoV(fov, out projTrans))
      {
        if (animate)
          StartViewProjectionAnimation(projTrans, false);
        else
          this.Projection = projTrans;
      }

      // KeepSelectedZoomExtents is set only after a successful, non-empty selection zoom.
      if (selectionBoxNullity.HasValue)
      {
        if (!selectionBoxNullity.Value)
          this.KeepSelectedZoomExtents = true;
      }

      // Recording requires an active window and the record flag. Animated zooms are also recorded
      // from OnStopAnimateProjection when the animation ends.
      if (InteractionWindow.ActiveWindow != null && record)
        RecordAutoScaleInfo();
    }

    /// <summary>
    /// Auto-scale always frames the whole scene, never the selection.
    /// </summary>
    public override Matrix GetAutoScaleMatrix(Matrix trans, bool addMargin)
    {
      return this.GetZoomExtentsProjection(trans, false, addMargin);
    }

    public override void OnStopAnimateProjection()
    {
      base.OnStopAnimateProjection();
      RecordAutoScaleInfo();
    }

    /// <summary>
    /// Skipped while journal chapters are being written, or when the identity scene box is empty or
    /// has zero size on all three axes. This scene becomes the validate class while a validate
    /// entry naming ValidateAutoScaleInfo is written. Both previous validate classes are restored
    /// in finally, even when writing throws.
    /// </summary>
    public void RecordAutoScaleInfo()
    {
      if (Session.WritingChapters)
        return;
      Box boxAtIdentity = GetSceneBox(Matrix.Identity);
      if (boxAtIdentity.IsEmpty || (boxAtIdentity.Size.X == 0 && boxAtIdentity.Size.Y == 0 && boxAtIdentity.Size.Z == 0))
        return;

      object outerActiveJournal = JournalManager.Instance.JournalValidateClass;
      object outerMPActiveJournal = JournalManager.Instance.JournalMassPropertiesValidateClass;
      try
      {
        JournalManager.Instance.JournalValidateClass = this;
        string validateString = JournalManager.Instance.BuildJournalValidateHeader(this.GetType().Name);
        validateString = JournalManager.BuildJournalValidateContents(this, validateString, nameof(ValidateAutoScaleInfo));
        JournalManager.Instance.WriteToJournal(validateString, null);
      }
      finally
      {
        JournalManager.Instance.JournalValidateClass = outerActiveJournal;
        JournalManager.Instance.JournalMassPropertiesValidateClass = outerMPActiveJournal;
      }
    }

    /// <summary>
    /// Snapshots the scene id, the completeness flag and the current projection for the journal
    /// validation entry.
    /// </summary>
    public JournalAutoScaleInfo ValidateAutoScaleInfo()
    {
      return new JournalAutoScaleInfo(this.SceneId, this.IsComplete, this.Projection);
    }

    protected override void OnProjectionChanged(ValueChangedEventArgs<Matrix> e)
    {
      base.OnProjectionChanged(e);
    }

    public override Image GetThumbNail(System.Drawing.Size size, Matrix viewProjection, ref CreateThumbNailOptions opts)
    {
      return this.CreateThumbNail(size, viewProjection, ref opts);
    }

    /// <summary>
    /// Returns the face unchanged with an identity transform.
    /// </summary>
    protected override TDesignFace GetFaceInSectionSpace<TDesignFace>(TDesignFace desFace, out Matrix transFromSectionSpace)
    {
      transFromSectionSpace = Matrix.Identity;
      return desFace;
    }

    /// <summary>
    /// Nothing is dimmed while the root part is being edited. Otherwise, a path is dimmed when it
    /// is shorter than the edit context's path, or when it differs from it at any leading position.
    /// For example, with context [A, B], the path [A, B, C] is not dimmed, while [A] and [A, D, C]
    /// are dimmed. Components are compared by reference.
    /// </summary>
    public bool IsPartDimmed(OblaLio.IPart part, OblaLio.IComponent[] path, OblaLio.IPart rootPart)
    {
      var editPart = this.CurrentPart;

      // Fast path, we're editing the root part.
      if (ReferenceEquals(editPart, rootPart))
      {
        return false;
      }

      var editContext = Occurrence.GetPathToMaster(editPart);
      var contextComponentCount = editContext.Count;

      // Context is to shallow.
      if (path.Length < contextComponentCount)
      {
        return true;
      }

      // Sample the path up to the context range.
      for (var i = 0; i < contextComponentCount; i++)
      {
        if (!ReferenceEquals(path[i], editContext[i]))
        {
          // Context is off.
          return true;
        }
      }

      return false;
    }

    public override IAbstractView GetAppropriateView(IEvaluation eval)
    {
      return this;
    }

    /// <summary>
    /// Delegates to the window's snap manager, passing this scene as the view to draw in.
    /// </summary>
    public override void DrawSnapManager()
    {
      this.DesignWindow.SnapManager.Render(this);
    }

    /// <summary>
    /// Fixed answers for this view follow: no skip-cross-cut provider, full rendering rather than
    /// bodies only, view-space annotations rendered and a line-style scale of 1.
    /// </summary>
    public IsSkipCrossCutProvider IsSkipCrossCutProvider
    {
      get { return null; }
    }

    public bool IsAreaSectionView(out IPlane planeInRootPartMasterSpace)
    {
      return TryGetHelper.Failed(out planeInRootPartMasterSpace);
    }

    public bool RenderBodiesOnly
    {
      get { return false; }
    }

    public bool RenderViewSpaceAnnotations
    {
      get { return true; }
    }

    public double LineStyleScale
    {
      get { return 1.0; }
    }

    /// <summary>
    /// Uses the window's root part and returns early when that part is deleted. It then traverses
    /// the root and every component part from an identity transform. Each part's sketches, datum
    /// sketches included, are checked against the shared cleaner and key sets using this scene's
    /// visual overrides.
    /// </summary>
    public override void CheckSketchDisplayGraphics(IEvaluation evalForDetailSettings, Set<Action<Set<LineStyleRenderingKey>>> displayCleaners,
      Set<LineStyleRenderingKey> keysInUse)
    {
      OblaLio.IPart rootPart = CurrentPartHelper.GetRootPart(this.HostWindow);
      if (rootPart.IsDeleted)
        return;

      Matrix rootTrans = Matrix.Identity;
      TraversalHelper.TraverseParts(rootPart, rootTrans,
        (masterPart, transFromMaster, path, rootPart1) =>
        {
          foreach (ISketchCurveContainer sketchContainer in SketchHelper.WalkPartSketches(masterPart, true))
            CheckSketchDisplayGraphics(sketchContainer, this, evalForDetailSettings, VisualOverrides, displayCleaners, keysInUse, false);
        });
    }
  }
}
