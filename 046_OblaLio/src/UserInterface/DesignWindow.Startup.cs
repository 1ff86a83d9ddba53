/*
 * Runs the design window around one root part. The constructor resolves the part, wraps it in a
 * redline or ordinary design context, and hooks window disposal so that event subscriptions are
 * removed and the context is disposed. Initialize builds fixed default matrices and editable
 * per-scene home views for two drawing standards. Whichever of Initialize and Complete runs second
 * calls CompleteScenes, which wires every scene to the context. Rendering uses a render list that
 * is rebuilt when flagged for update, and the Broadcast methods forward graphics, rendering mode,
 * section and mouse events to the web socket client when one exists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Connect;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
  public partial class DesignWindow : GraphicsWindow
  {
    /// <summary>
    /// Opens a hidden window with no persistent id through the full constructor.
    /// </summary>
    public DesignWindow(IMoniker<IPart> rootPartMoniker, IEvalContext context, IToolContext toolContext)
      : this(rootPartMoniker, context, toolContext, null, false)
    {
    }

    /// <summary>
    /// If the root moniker does not resolve in the evaluation context, the constructor returns
    /// before any design context exists and before Complete runs, so designContext stays null.
    /// </summary>
    public DesignWindow(IMoniker<IPart> rootPartMoniker, IEvalContext context, IToolContext toolContext, PersistentId? pid, bool visible)

      : base(OblaLio.UserInterface.Session.Current, context, toolContext, pid, true, visible)
    {
      this.rootPartMoniker = rootPartMoniker;
      // Created before the part is resolved, so the sketch list exists and is disposed with the
      // window even when the constructor returns early.
      sectionSketches = new DesignSectionSketchList(this);
      Disposed += delegate
      {
        sectionSketches?.Dispose();
      };
      // Both the current and the preferred shaded-enhanced flags start from the user setting; a
      // null setting counts as false because of the == true comparison.
      isShadedEnhanced = (preferShadedEnhanced = (UserSettings.Default.PreferShadedEnhanced == true));
      GraphicsSceneContext.UpdateDisplays(true, false);
      IPart part = rootPartMoniker.Resolve(base.EvalContext);
      if (part == null)
      {
        return;
      }
      // A redline root part gets a RedlineContext and every other part gets a DesignContext; the
      // rest of the class reaches either one only through designContext.
      if (part is IRedlinePart redlineRoot)
      {
        designContext = new RedlineContext(this, redlineRoot);
      }
      else
      {
        designContext = new DesignContext(this, part);
      }
      // These subscriptions are made only when a design context exists; the Disposed handler below
      // removes them together with the context handlers that CompleteScenes adds.
      UserSettings.DesignBackGroundColorChanged += UserSettings_DesignBackgroundColorChanged;
      UserSettings.DesignBgGradientColor1Changed += UserSettings_DesignBgGradientColor1Changed;
      UserSettings.DesignBgGradientColor2Changed += UserSettings_DesignBgGradientColor2Changed;
      Disposed += delegate
      {
        UserSettings.DesignBackGroundColorChanged -= UserSettings_DesignBackgroundColorChanged;
        UserSettings.DesignBgGradientColor1Changed -= UserSettings_DesignBgGradientColor1Changed;
        UserSettings.DesignBgGradientColor2Changed -= UserSettings_DesignBgGradientColor2Changed;
        designContext.CurrentPartChanged -= OnCurrentPartChanged;
        designContext.CurrentLayerChanged -= OnCurrentLayerChanged;
        designContext.SelectedColorChanged -= OnSelectedColorChanged;
        // The context is disposed and cleared only after its handlers are detached.
        designContext.Dispose();
        designContext = null;
      };
      // Runs last, once designContext is set, because CompleteScenes and RootPart read it.
      Complete();
    }

    /// <summary>
    /// Sends the root part's live-review graphics for the active view to the web socket client, and
    /// does nothing while the document is incomplete.
    /// </summary>
    private void BroadcastGraphics(GetGraphicsType type)
    {
      IPart rootPart = designContext.RootPart;
      if (!rootPart.Context.Document.IsComplete)
      {
        return;
      }
      bool flag = false;
      bool noBackFaceData = true;
      // When this window is already the client's active window, flag is true and back-face data is
      // included; the first broadcast after switching to this window omits back-face data.
      if (this == OblaLioWebSocketClient.ActiveWindow)
      {
        flag = true;
        noBackFaceData = false;
      }
      // Assigned after the comparison, so the next call from this window finds itself active.
      OblaLioWebSocketClient.ActiveWindow = this;
      byte[] data = null;
      GraphicsScene activeView = ActiveView;
      // The list is built from the root part with an empty component path and identity transform,
      // matching GetRenderListRootPath and GetRenderListRootTransform.
      RenderListBuildData data2 = new RenderListBuildData(ActiveView, rootPart, Collections.EmptyArray<IComponent>.Default, Matrix.Identity, this);
      RenderList renderList = ActiveView.GetRenderList(data2);
      // Nothing is sent when the view yields no render list.
      if (renderList != null)
      {
        // Scene box and matrices are brought up to date before the graphics are taken from the
        // list.
        activeView.EnsureSceneBoxAndMatrices();
        data = renderList.GetLiveReviewGraphics(activeView, type, true, noBackFaceData, flag);
        OblaLioWebSocketClient instance = OblaLioWebSocketClient.GetInstance();
        instance?.BroadcastSceneUpdate(data);
      }
    }

    /// <summary>
    /// Sends the mode as its integer value. The active view's projection, converted to doubles,
    /// goes with it only when addProj is set; otherwise null is sent.
    /// </summary>
    private void BroadcastRenderingMode(RenderingMode mode, bool addProj)
    {
      OblaLioWebSocketClient instance = OblaLioWebSocketClient.GetInstance();
      if (instance != null)
      {
        double[] proj = null;
        if (addProj)
        {
          proj = ActiveView.Projection.ToDouble();
        }
        instance.BroadcastRenderingMode((int)mode, proj);
      }
    }

    /// <summary>
    /// The section plane is sent only when sectioning is shown and the user setting clips the scene
    /// with the grid; otherwise a null plane goes with the section mode.
    /// </summary>
    private void BroadcastShowSection()
    {
      IPlane section = null;
      if (ShowSection && UserSettings.Default.ClipSceneWithGrid)
      {
        section = base.SectionPlane;
      }
      OblaLioWebSocketClient instance = OblaLioWebSocketClient.GetInstance();
      instance?.BroadcastShowSection(section, (int)base.SectionMode);
    }

    /// <summary>
    /// Each mouse broadcast passes its arguments through unchanged and is dropped when there is no
    /// client instance.
    /// </summary>
    private void BroadcastMouseDown(string code, string param)
    {
      OblaLioWebSocketClient instance = OblaLioWebSocketClient.GetInstance();
      instance?.BroadcastMouseDown(code, param);
    }

    private void BroadcastMouseMove(string code, string param, bool share)
    {
      OblaLioWebSocketClient instance = OblaLioWebSocketClient.GetInstance();
      instance?.BroadcastMouseMove(code, param, share);
    }

    private void BroadcastMouseUp()
    {
      OblaLioWebSocketClient instance = OblaLioWebSocketClient.GetInstance();
      instance?.BroadcastMouseUp("");
    }

    /// <summary>
    /// Both default sets hold four matrices in scene order. First angle is top, trimetric, right,
    /// front; third angle uses front and left for the last two. They are filled before
    /// base.Initialize, so they are already set while it runs.
    /// </summary>
    public override void Initialize(bool incGraphics, bool showHatching, bool showSection)
    {
      firstAngleProjection = new Matrix[4]
      {
        base.ViewProjection.Top,
        base.ViewProjection.Trimetric,
        base.ViewProjection.Right,
        base.ViewProjection.Front
      };
      thirdAngleProjection = new Matrix[4]
      {
        base.ViewProjection.Top,
        base.ViewProjection.Trimetric,
        base.ViewProjection.Front,
        base.ViewProjection.Left
      };
      base.Initialize(incGraphics, showHatching, showSection);
      int viewIndex = 0;
      // Every home view starts as its default matrix with autoScale true; SetHomeProjection later
      // replaces entries with fixed ones.
      firstAngleViews = new Projection[firstAngleProjection.Length];
      foreach (Matrix start in firstAngleProjection)
      {
        firstAngleViews[viewIndex] = new Projection(start, autoScale: true);
        viewIndex++;
      }
      viewIndex = 0;
      thirdAngleViews = new Projection[thirdAngleProjection.Length];
      foreach (Matrix thirdAngleStart in thirdAngleProjection)
      {
        thirdAngleViews[viewIndex] = new Projection(thirdAngleStart, autoScale: true);
        viewIndex++;
      }
      // Complete calls CompleteScenes only if the window is already initialized, so the scenes are
      // wired by whichever of these two methods runs second.
      if (IsComplete)
      {
        CompleteScenes();
      }
    }

    /// <summary>
    /// A split counts as present only strictly between 0 and 1. For example, VSplit 0.5 with HSplit
    /// 1 gives TopAndBottom, both at 0.5 give FourViews, and neither gives SingleView. The field is
    /// written directly, so unlike the ViewArrangement setter nothing is saved and no re-split
    /// happens.
    /// </summary>
    protected override void OnViewSplitChanged()
    {
      float vSplit = base.VSplit;
      float hSplit = base.HSplit;
      if (vSplit > 0f && vSplit < 1f)
      {
        if (hSplit > 0f && hSplit < 1f)
        {
          viewArrangement = ViewArrangement.FourViews;
        }
        else
        {
          viewArrangement = ViewArrangement.TopAndBottom;
        }
      }
      else if (hSplit > 0f && hSplit < 1f)
      {
        viewArrangement = ViewArrangement.LeftAndRight;
      }
      else
      {
        viewArrangement = ViewArrangement.SingleView;
      }
    }

    /// <summary>
    /// Acts only once. Scenes are wired if Initialize already ran, then the base completes,
    /// listeners hear that the active context changed, and FinalizeComplete gets the root part if
    /// the moniker still resolves.
    /// </summary>
    protected override void Complete()
    {
      if (!IsComplete)
      {
        if (IsInitialized)
        {
          CompleteScenes();
        }
        base.Complete();
        OnActiveContextChanged(new EventArgs());
        IPart evalSpace = rootPartMoniker.Resolve(base.EvalContext);
        if (evalSpace != null)
        {
          FinalizeComplete(evalSpace);
        }
      }
    }

    /// <summary>
    /// Gives each scene the root and current part, flags the render list for rebuild, refreshes
    /// body sections, and then subscribes to the context's part, layer and colour changes. It needs
    /// designContext set; the constructor's Disposed handler removes these subscriptions.
    /// </summary>
    private void CompleteScenes()
    {
      foreach (DesignScene scene in base.Scenes)
      {
        scene.Complete(designContext.RootPart);
        scene.SetCurrentPart(designContext.CurrentPart);
      }
      ClearRenderList();
      UpdateBodySections();
      designContext.CurrentPartChanged += OnCurrentPartChanged;
      // Rubber bands start in the current layer's colour; OnSelectedColorChanged may later
      // override it.
      foreach (GraphicsScene scene2 in base.Scenes)
      {
        ((DesignScene)scene2).RubberBandColor = PresentationHelper.GetLayerColor(designContext);
      }
      designContext.CurrentLayerChanged += OnCurrentLayerChanged;
      designContext.SelectedColorChanged += OnSelectedColorChanged;
    }

    /// <summary>
    /// Moves every scene to the new current part and invalidates hidden lines. Live-review graphics
    /// are sent again only when this is the active interaction window and the web socket client is
    /// connected.
    /// </summary>
    private void OnCurrentPartChanged(object sender, ValueChangedEventArgs<IPart> e)
    {
      foreach (GraphicsScene scene in base.Scenes)
      {
        ((DesignScene)scene).SetCurrentPart(designContext.CurrentPart);
      }
      GraphicsSceneContext.InvalidateHiddenLines(this);
      if (this == InteractionWindow.ActiveWindow && OblaLioWebSocketClient.IsConnected())
      {
        BroadcastGraphics(GetGraphicsType.SetupLiveReview);
      }
    }

    /// <summary>
    /// A layer change resets rubber bands to the layer colour, even when a colour is selected.
    /// </summary>
    private void OnCurrentLayerChanged(object sender, EventArgs e)
    {
      foreach (GraphicsScene scene in base.Scenes)
      {
        ((DesignScene)scene).RubberBandColor = PresentationHelper.GetLayerColor(designContext);
      }
    }

    /// <summary>
    /// A selected colour overrides the layer colour for rubber bands; an empty selection falls back
    /// to the layer colour.
    /// </summary>
    private void OnSelectedColorChanged(object sender, EventArgs e)
    {
      Color color = (designContext.SelectedColor.IsEmpty ? PresentationHelper.GetLayerColor(designContext) : designContext.SelectedColor);
      foreach (DesignScene item in base.Scenes.OfType<DesignScene>())
      {
        item.RubberBandColor = color;
      }
    }

    protected override Matrix[] GetDefaultProjections()
    {
      MultiViewProjection proj = MultiViewProjection;
      return GetDefaultProjectionsByStandard(proj);
    }

    /// <summary>
    /// Every standard except third angle, including the parametric-icons variant and any other
    /// value, uses the first-angle matrices.
    /// </summary>
    private Matrix[] GetDefaultProjectionsByStandard(MultiViewProjection multiViewProjection)
    {
      switch (multiViewProjection)
      {
        case MultiViewProjection.FirstAngle:
          return firstAngleProjection;
        case MultiViewProjection.FirstAngleWithParametricIcons:
          return firstAngleProjection;
        case MultiViewProjection.ThirdAngle:
          return thirdAngleProjection;
        default:
          return firstAngleProjection;
      }
    }

    public override MultiViewProjection MultiViewProjection => multiViewProjection;

    /// <summary>
    /// Animates the selected view to the stored home view of the given standard at the selected
    /// scene's index, adding the projection to the view's history both before and after. The
    /// window's own standard field is not changed here.
    /// </summary>
    public override void SetMultiViewProjection(MultiViewProjection proj, bool animate)
    {
      Projection projection;
      int sceneIndex = base.SelectedView.SceneIndex;
      projection = proj switch
      {
        MultiViewProjection.FirstAngle => firstAngleViews[sceneIndex],
        MultiViewProjection.FirstAngleWithParametricIcons => firstAngleViews[sceneIndex],
        MultiViewProjection.ThirdAngle => thirdAngleViews[sceneIndex],
        _ => firstAngleViews[sceneIndex],
      };
      base.SelectedView.UpdateProjectionHistory(base.SelectedView.Projection);
      base.SelectedView.SetViewProjection(projection, projection.AutoScale, animate);
      base.SelectedView.UpdateProjectionHistory(base.SelectedView.Projection);
    }

    /// <summary>
    /// Returns the stored home view for the selected scene under the window's standard, not the
    /// default matrix; the Projection converts to a Matrix on return.
    /// </summary>
    public override Matrix SelectedViewProjection
    {
      get
      {
        int sceneIndex = base.SelectedView.SceneIndex;
        return multiViewProjection switch
        {
          MultiViewProjection.FirstAngle => firstAngleViews[sceneIndex],
          MultiViewProjection.FirstAngleWithParametricIcons => firstAngleViews[sceneIndex],
          MultiViewProjection.ThirdAngle => thirdAngleViews[sceneIndex],
          _ => firstAngleViews[sceneIndex],
        };
      }
    }

    /// <summary>
    /// The autoScale output tells the caller whether the returned matrix is meant to be fitted to
    /// the model.
    /// </summary>
    public override Matrix GetHomeProjection(GraphicsScene view, out bool autoScale)
    {
      int sceneIndex = view.SceneIndex;
      Projection projection = multiViewProjection switch
      {
        MultiViewProjection.FirstAngle => firstAngleViews[sceneIndex],
        MultiViewProjection.FirstAngleWithParametricIcons => firstAngleViews[sceneIndex],
        MultiViewProjection.ThirdAngle => thirdAngleViews[sceneIndex],
        _ => firstAngleViews[sceneIndex],
      };
      autoScale = projection.AutoScale;
      return projection;
    }

    /// <summary>
    /// A user-set home view is stored with autoScale false, so the exact matrix is kept rather
    /// than being fitted to the model.
    /// </summary>
    public override void SetHomeProjection(GraphicsScene view, Matrix projection)
    {
      int sceneIndex = view.SceneIndex;
      switch (multiViewProjection)
      {
        case MultiViewProjection.FirstAngle:
          firstAngleViews[sceneIndex] = new Projection(projection, autoScale: false);
          break;
        case MultiViewProjection.FirstAngleWithParametricIcons:
          firstAngleViews[sceneIndex] = new Projection(projection, autoScale: false);
          break;
        case MultiViewProjection.ThirdAngle:
          thirdAngleViews[sceneIndex] = new Projection(projection, autoScale: false);
          break;
        default:
          firstAngleViews[sceneIndex] = new Projection(projection, autoScale: false);
          break;
      }
    }

    /// <summary>
    /// The animation uses the matrix of the active standard; both standards' home views at this
    /// index are then restored to their defaults with autoScale on.
    /// </summary>
    public override void ResetHomeProjection(GraphicsScene view)
    {
      // The matrix is picked from the fixed defaults, not from the home views being reset.
      int sceneIndex = view.SceneIndex;
      Matrix projection = multiViewProjection switch
      {
        MultiViewProjection.FirstAngle => firstAngleProjection[sceneIndex],
        MultiViewProjection.FirstAngleWithParametricIcons => firstAngleProjection[sceneIndex],
        MultiViewProjection.ThirdAngle => thirdAngleProjection[sceneIndex],
        _ => firstAngleProjection[sceneIndex],
      };
      view.StartViewProjectionAnimation(projection, autoscale: true);
      firstAngleViews[sceneIndex] = new Projection(firstAngleProjection[sceneIndex], autoScale: true);
      thirdAngleViews[sceneIndex] = new Projection(thirdAngleProjection[sceneIndex], autoScale: true);
    }

    /// <summary>
    /// Before completion every view counts as home. For HomeViewType.Initial the check compares the
    /// stored home view with its default matrix, ignoring the current camera. Otherwise an
    /// auto-scaled home view is compared in its zoom-to-extents form for this view, and a fixed one
    /// is compared directly with the view's projection.
    /// </summary>
    public override bool IsHomeProjection(GraphicsScene view, HomeViewType homeViewType)
    {
      bool result = true;
      if (IsComplete)
      {
        int sceneIndex = view.SceneIndex;
        switch (multiViewProjection)
        {
          case MultiViewProjection.FirstAngle:
            if (homeViewType == HomeViewType.Initial)
            {
              result = (Matrix)firstAngleViews[sceneIndex] == firstAngleProjection[sceneIndex];
            }
            else if (firstAngleViews[sceneIndex].AutoScale)
            {
              result = view.GetZoomExtentsProjection(firstAngleViews[sceneIndex], false, true) == view.Projection;
            }
            else
            {
              result = (Matrix)firstAngleViews[sceneIndex] == view.Projection;
            }
            break;
          case MultiViewProjection.FirstAngleWithParametricIcons:
            if (homeViewType == HomeViewType.Initial)
            {
              result = (Matrix)firstAngleViews[sceneIndex] == firstAngleProjection[sceneIndex];
            }
            else if (firstAngleViews[sceneIndex].AutoScale)
            {
              result = view.GetZoomExtentsProjection(firstAngleViews[sceneIndex], false, true) == view.Projection;
            }
            else
            {
              result = (Matrix)firstAngleViews[sceneIndex] == view.Projection;
            }
            break;
          case MultiViewProjection.ThirdAngle:
            if (homeViewType == HomeViewType.Initial)
            {
              result = (Matrix)thirdAngleViews[sceneIndex] == thirdAngleProjection[sceneIndex];
            }
            else if (thirdAngleViews[sceneIndex].AutoScale)
            {
              result = view.GetZoomExtentsProjection(thirdAngleViews[sceneIndex], false, true) == view.Projection;
            }
            else
            {
              result = (Matrix)thirdAngleViews[sceneIndex] == view.Projection;
            }
            break;
          default:
            if (homeViewType == HomeViewType.Initial)
            {
              result = (Matrix)firstAngleViews[sceneIndex] == firstAngleProjection[sceneIndex];
            }
            else if (firstAngleViews[sceneIndex].AutoScale)
            {
              result = view.GetZoomExtentsProjection(firstAngleViews[sceneIndex], false, true) == view.Projection;
            }
            else
            {
              result = (Matrix)firstAngleViews[sceneIndex] == view.Projection;
            }
            break;
        }
      }
      return result;
    }

    public Projection[] FirstAngleViews => firstAngleViews;

    /// <summary>
    /// Copies by index, so the input must be no longer than the stored array, which Initialize
    /// sizes to four; a shorter input leaves the remaining home views unchanged. SetThirdAngleViews
    /// follows the same rule.
    /// </summary>
    public void SetFirstAngleViews(Projection[] matrices)
    {
      for (int i = 0; i < matrices.Length; i++)
      {
        firstAngleViews[i] = matrices[i];
      }
    }

    public Projection[] ThirdAngleViews => thirdAngleViews;

    public void SetThirdAngleViews(Projection[] matrices)
    {
      for (int i = 0; i < matrices.Length; i++)
      {
        thirdAngleViews[i] = matrices[i];
      }
    }

    /// <summary>
    /// Every scene of this window is a DesignScene, and the casts elsewhere in this class rely on
    /// that.
    /// </summary>
    protected override GraphicsScene NewGraphicsScene(IGraphicsSceneHost host, int sceneIndex)
    {
      return new DesignScene(this, host, sceneIndex);
    }

    public override void LoadSettings()
    {
    }

    /// <summary>
    /// Runs DoSaveSettings through RetryHelper with UserSettings.IsConfigException and a count of
    /// 5; if that reports failure, the error is only written to the trace.
    /// </summary>
    public override void SaveSettings()
    {
      if (!RetryHelper.TryExecute(UserSettings.IsConfigException, 5, DoSaveSettings))
      {
        Trace.WriteLine("Error saving settings.");
      }
    }

    private void DoSaveSettings()
    {
      base.SaveSettings();
      OblaLio.Settings.Default.Save();
    }

    /// <summary>
    /// Only a real change is acted on. The value is stored in settings, the views are split evenly
    /// at 0.5 both ways, listeners are notified, and when IsDisco is set the results proxy is given
    /// the camera again.
    /// </summary>
    public override ViewArrangement ViewArrangement
    {
      get
      {
        return viewArrangement;
      }
      set
      {
        if (viewArrangement != value)
        {
          viewArrangement = value;
          OblaLio.Settings.Default.ViewArrangement = value;
          Split(value, 0.5f, 0.5f);
          GraphicsWindow.OnViewArrangementChanged?.Invoke(viewArrangement);
          if (ApplicationHelper.Instance.IsDisco)
          {
            OnDiscoveryArrangementChanged();
          }
        }
      }
    }

    /// <summary>
    /// Reads back the setting that the ViewArrangement setter writes.
    /// </summary>
    public override ViewArrangement DefaultViewArrangement => OblaLio.Settings.Default.ViewArrangement;

    /// <summary>
    /// In Discovery the results graphics follow the active view's camera; a new arrangement resizes
    /// the views (and may change the active one), so the results proxy is given the camera again.
    /// </summary>
    private void OnDiscoveryArrangementChanged()
    {
      if (GraphicsSceneContext.SpecialResultsProxy != null && ActiveView != null)
      {
        GraphicsSceneContext.SpecialResultsProxy.OnCameraChanged(ActiveView);
      }
    }

    /// <summary>
    /// The redline menu items are added only while a redline context is active.
    /// </summary>
    protected override void AddViewContextMenuItems(MenuEventArgs e)
    {
      base.AddViewContextMenuItems(e);
      if (GetActiveContext<IRedlineContext>() != null)
      {
        e.AppendMenuItem("SelectChangedFaces");
        e.AppendMenuItem("RedlineShowChanges");
      }
    }

    public override IEvaluation EvalForDetailSettings => Object;

    /// <summary>
    /// After a session update the explicit-section cache is dropped and the redline face colours
    /// are recomputed, so both follow the changed model.
    /// </summary>
    protected override void SessionUpdatedCore(object sender, EventArgs args)
    {
      base.SessionUpdatedCore(sender, args);
      ClearCachedExplicitSections();
      UpdatedRedlineChangedFaceColors();
    }

    /// <summary>
    /// When the option is off, null face colours are applied.
    /// </summary>
    private void UpdatedRedlineChangedFaceColors()
    {
      ComponentsFacesColors colors = null;
      if (showRedlineChangedFaceColors)
      {
        colors = RedlineDiff.GetRedlineFaceColors(this);
      }
      SetFaceColors(colors);
    }

    /// <summary>
    /// Changing the value recomputes face colours and redraws all scenes; assigning the same value
    /// does nothing.
    /// </summary>
    public bool ShowRedlineChangedFaceColors
    {
      get
      {
        return showRedlineChangedFaceColors;
      }
      set
      {
        if (value != showRedlineChangedFaceColors)
        {
          showRedlineChangedFaceColors = value;
          UpdatedRedlineChangedFaceColors();
          UpdateScenes(UpdateSceneType.All, updateUI: true);
        }
      }
    }

    /// <summary>
    /// Null when no design context is active.
    /// </summary>
    private IPart CurrentPart
    {
      get
      {
        if (GetActiveContext<IDesignContext>() is IDesignContext designContext)
        {
          return designContext.CurrentPart;
        }
        return null;
      }
    }

    /// <summary>
    /// Null input is ignored. Under the legacy check, when MoveSketchPlane is unchecked, the plane
    /// is rebuilt through the origin's projection onto it, with an arbitrary perpendicular and its
    /// cross with the normal as axes. Only its position and normal are kept.
    /// </summary>
    public override void SetSectionSite(ISectionPlane sectionPlane)
    {
      if (sectionPlane == null)
      {
        return;
      }
      IPlane sectionPlane2 = base.SectionPlane;
      IPlane arg = sectionPlane.Plane;
      if (LegacyBehavior.IsLegacy(1.154) && !UICommandHelper.GetValidatedUICommand("MoveSketchPlane").Checked && arg != null)
      {
        Direction dirZ = arg.DirZ;
        Direction arbitraryPerpendicular = dirZ.ArbitraryPerpendicular;
        Direction direction = Vector.Cross(dirZ, arbitraryPerpendicular).Direction;
        arg = new Plane(arg.ProjectPoint(Point3D.Origin).Point, arbitraryPerpendicular, direction);
      }
      // Taken before the assignment below, so it describes the old section plane.
      ISectionPlane sectionSite = GetSectionSite();
      SectionPlaneInSectionSpace = arg;
      bool flag = false;
      // Entries are flagged true when sectioning is not deferred. While deferring, nothing is
      // added if the last entry is already a deferred one, so a run of deferred changes keeps only
      // the site from before the first of them.
      if (base.DeferSection && previousSectionPlanes.Count > 0)
      {
        flag = !CollectionHelper.GetLastMember(previousSectionPlanes).Second;
      }
      if (!flag)
      {
        previousSectionPlanes.Add(new Pair<ISectionPlane, bool>(sectionSite, !base.DeferSection));
      }
      // Setting SectionPlaneInSectionSpace above raised SectionPlaneChanged (from sectionPlane2 to arg).
    }

    public override ISectionPlane GetSectionSite()
    {
      return OblaLio.UserInterface.SectionPlane.Create(RootPart, base.SectionPlane);
    }

    /// <summary>
    /// With an identity transform, section space is scene space for this window.
    /// </summary>
    public override Matrix SectionSiteToSceneTransform => Matrix.Identity;

    protected override bool HasSectionSiteToSceneTransform => false;

    /// <summary>
    /// Returns null unless sectioning is shown, a design context supplies a current part, and a
    /// reference datum lies on the section plane; otherwise the first such datum is returned.
    /// </summary>
    public override IDatum GetLayoutDatumOnSectionPlane()
    {
      if (!ShowSection || CurrentPart == null)
      {
        return null;
      }
      if (!DatumHelper.TryGetFirstReferenceDatumOnAPlane(CurrentPart, base.SectionPlane, VisualOverrides, out var datum))
      {
        return null;
      }
      return datum;
    }

    public override ISectionSketchList SectionSketches => sectionSketches; 

    /// <summary>
    /// As an iterator, this check runs on first enumeration. Nothing is yielded until GetRenderList
    /// has cached build data, and after that the bodies come from the list built with that data.
    /// </summary>
    public override IEnumerable<IDesignBody> WalkVisibleBodies(IPart rootPart)
    {
      if (cachedRenderData == null)
      {
        yield break;
      }
      foreach (IDesignBody item in WalkVisibleBodies(rootPart, GetRenderList(cachedRenderData)))
      {
        yield return item;
      }
    }

    /// <summary>
    /// Unlike WalkVisibleBodies, this collects into a list at call time. Each visited sketch
    /// display adds its container and its visible curves, with layout curves following the window
    /// setting and the section plane passed only while sectioning is shown.
    /// </summary>
    public override IEnumerable<Pair<ISketchCurveContainer, IEnumerable<ISketchCurve>>> WalkVisibleSketchCurves()
    {
      if (cachedRenderData == null)
      {
        return Collections.EmptyCollection<Pair<ISketchCurveContainer, IEnumerable<ISketchCurve>>>.Default;
      }
      List<Pair<ISketchCurveContainer, IEnumerable<ISketchCurve>>> sketches = new List<Pair<ISketchCurveContainer, IEnumerable<ISketchCurve>>>();
      bool showLayoutCurves = base.ShowLayoutCurves;
      IPlane showSectionPlane = (ShowSection ? base.SectionPlane : null);
      GraphicsScene.VisitVisibleSketchDisplays(this, GetRenderList(cachedRenderData), true, true, false, null, showSectionPlane, delegate (RenderPartItem item, RenderSketchItem sketchItem, Matrix lastTransformToMaster, IPlane masterSectionalViewPlane, IPlane masterSketchPlane)
      {
        sketches.Add(new Pair<ISketchCurveContainer, IEnumerable<ISketchCurve>>(sketchItem.SketchCurveContainer, sketchItem.WalkVisibleSketchCurves(item.Path, showLayoutCurves, true, masterSketchPlane, false)));
      });
      return sketches;
    }

    /// <summary>
    /// With no list yet, one is seeded from the scene context's incomplete render lists, looked up
    /// first by this window's persistent id and then by the empty id. While BuildingRenderList is
    /// set, the list is returned as is and the build data is not cached. Otherwise a missing or
    /// stale list is rebuilt and the data is cached for the walk methods.
    /// </summary>
    public RenderList GetRenderList(RenderListBuildData data)
    {
      IPart rootPartOccurrence = data.RootPartOccurrence;
      if (rootPartOccurrence != null)
      {
        rootPartOccurrence.ConfigurableRoot = rootPartOccurrence;
      }
      if (renderList == null)
      {
        TargetId<PersistentId> key = new TargetId<PersistentId>(base.Document, base.PersistentId);
        if (!GraphicsSceneContext.RenderListsIncomplete.TryGetValue(key, out var value))
        {
          key = new TargetId<PersistentId>(base.Document, PersistentId.Empty);
          GraphicsSceneContext.RenderListsIncomplete.TryGetValue(key, out value);
        }
        if (value != null)
        {
          renderList = new RenderList(null);
          renderList.BuildRenderList(value, data);
        }
      }
      if (!GraphicsSceneContext.BuildingRenderList)
      {
        if (renderList == null || renderList.NeedUpdate)
        {
          using (new SetWaitCursor(true))
          {
            // The replacement is built with the old list passed in, and the old list is cleared
            // only after that build.
            RenderList renderList = new RenderList(this.renderList);
            renderList.BuildRenderList(data, false);
            if (this.renderList != null)
            {
              this.renderList.Clear();
            }
            this.renderList = renderList;
          }
        }
        cachedRenderData = data;
      }
      return renderList;
    }

    /// <summary>
    /// Keeps the list but flags it, so the next GetRenderList call rebuilds it.
    /// </summary>
    public override void ClearRenderList()
    {
      base.ClearRenderList();
      if (renderList != null)
      {
        renderList.NeedUpdate = true;
      }
    }

    /// <summary>
    /// Both overloads ignore the occurrence and the path, and ask the scene context for the body's
    /// display.
    /// </summary>
    public override IBodyDisplay GetBodyDisplay(IDesignBody nomBody, IDesignBody nomBodyOcc, IComponent[] path, IBodyDisplay oldBodyDisplay)
    {
      return GraphicsSceneContext.GetBodyDisplay(nomBody, oldBodyDisplay);
    }

    public override IBodyDisplay GetBodyDisplay(IDesignBody nomBody, IDesignBody nomBodyOcc, IComponent[] path)
    {
      return GraphicsSceneContext.GetBodyDisplay(nomBody);
    }

    /// <summary>
    /// The render list is rooted at the root part, with no path and an identity transform.
    /// </summary>
    public override IPart GetRenderListRootPart(IAbstractView view)
    {
      return RootPart;
    }

    public override IComponent[] GetRenderListRootPath(IAbstractView view)
    {
      return Collections.EmptyArray<IComponent>.Default;
    }

    public override Matrix GetRenderListRootTransform(IAbstractView view)
    {
      return Matrix.Identity;
    }

    public DesignScene ActiveView
    {
      get
      {
        return (DesignScene)base.ActiveView;
      }
      set
      {
        base.ActiveView = value;
      }
    }

    /// <summary>
    /// Builds a new array on each read, so the result does not follow later changes to the views.
    /// </summary>
    public IList<DesignScene> Views => base.Views.Cast<DesignScene>().ToArray();

    public override double? DWGOutputUniformScale => null;

    public override Color BackgroundColor
    {
      get
      {
        return backgroundColor;
      }
      set
      {
      }
    }

    /// <summary>
    /// An empty window colour defers to the user's design background setting.
    /// </summary>
    public override Color GetBackgroundColor()
    {
      if (!backgroundColor.IsEmpty)
      {
        return backgroundColor;
      }
      return UserSettings.Default.DesignBackGroundColor;
    }

    public override GradientType BackgroundGradientType
    {
      get
      {
        return gradientType;
      }
      set
      {
      }
    }

    /// <summary>
    /// The field's default value defers to the user's gradient setting.
    /// </summary>
    public override GradientType GetBackgroundGradientType()
    {
      if (gradientType != 0)
      {
        return gradientType;
      }
      return UserSettings.Default.DesignBackgroundGradient;
    }

    public override Color BackgroundGradientColor1
    {
      get
      {
        return backgroundGradientColor1;
      }
      set
      {
      }
    }

    /// <summary>
    /// Same fallback as GetBackgroundColor, using the first gradient setting.
    /// </summary>
    public override Color GetBackgroundGradientColor1()
    {
      if (!backgroundGradientColor1.IsEmpty)
      {
        return backgroundGradientColor1;
      }
      return UserSettings.Default.DesignBgGradientColor1;
    }

    public override Color BackgroundGradientColor2
    {
      get
      {
        return backgroundGradientColor2;
      }
      set
      {
      }
    }

    /// <summary>
    /// Same fallback, using the second gradient setting.
    /// </summary>
    public override Color GetBackgroundGradientColor2()
    {
      if (!backgroundGradientColor2.IsEmpty)
      {
        return backgroundGradientColor2;
      }
      return UserSettings.Default.DesignBgGradientColor2;
    }

    /// <summary>
    /// Stores the colour and applies it to every scene; Color.Empty makes GetBackgroundColor fall
    /// back to the user setting. Scenes are redrawn only when updateScenes is set.
    /// </summary>
    public override void ChangeBackgroundColor(Color backgroundColor, bool updateScenes)
    {
      this.backgroundColor = backgroundColor;
      foreach (GraphicsScene scene in Scenes)
      {
        scene.BackgroundColor = backgroundColor;
      }
      if (updateScenes)
      {
        UpdateScenes(UpdateSceneType.All);
      }
    }

    /// <summary>
    /// Reapplies the window's stored colour to every scene.
    /// </summary>
    private void UserSettings_DesignBackgroundColorChanged(object sender, EventArgs e)
    {
      foreach (GraphicsScene scene in Scenes)
      {
        scene.BackgroundColor = backgroundColor;
      }
    }

    private void UserSettings_DesignBgGradientColor1Changed(object sender, EventArgs e)
    {
    }

    private void UserSettings_DesignBgGradientColor2Changed(object sender, EventArgs e)
    {
    }

    public override bool ShowAllAnnotations => showAllAnnotations;

    /// <summary>
    /// Bodies are redrawn only for a real change with updateScenes set.
    /// </summary>
    public override void SetShowAllAnnotations(bool show, bool updateScenes)
    {
      if (showAllAnnotations != show)
      {
        showAllAnnotations = show;
        if (updateScenes)
        {
          UpdateScenes(UpdateSceneType.Bodies);
        }
      }
    }

    public bool CanSaveSceneAsGlb()
    {
      return GraphicsSceneContext.CanSaveSceneAsGlb(base.SelectedView);
    }

    public bool SaveSceneAsGlb(Stream stream, bool addEdges = false, bool embedTextures = true, bool addNamedViews = true, bool addCamera = true)
    {
      // When named views are not wanted, null is passed.
      IEnumerable<Pair<string, Matrix>> namedProjectionViews = (addNamedViews ? GetNamedProjectionViews() : null);
      return GraphicsSceneContext.SaveSceneAsGlb(stream, base.SelectedView, addEdges, embedTextures, namedProjectionViews, addCamera);
    }

    /// <summary>
    /// Skips the view named PlanView. The Home entry uses this window's home projection for the
    /// selected view, and every other view supplies its own projection for this window.
    /// </summary>
    private IEnumerable<Pair<string, Matrix>> GetNamedProjectionViews()
    {
      IList<NamedProjectionView> applicableViews = NamedProjectionView.GetOrCreateApplicableViews(Object, false);
      foreach (NamedProjectionView item in applicableViews)
      {
        string journalledName = item.JournalledName;
        if (!(journalledName == "PlanView"))
        {
          if (journalledName == "Home")
          {
            Matrix projection = GetHomeProjection(base.SelectedView, out var _);
            yield return new Pair<string, Matrix>(journalledName, projection);
          }
          else
          {
            yield return new Pair<string, Matrix>(journalledName, item.GetProjection(this));
          }
        }
      }
    }
  }
}
