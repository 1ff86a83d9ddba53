using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Commands;
using static OblaLio.Commands.ProjectToSketchHelper;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UICommands;

using IDesignEdge = OblaLio.IDesignEdge;

namespace OblaLio.UserInterface
{
  internal class ProjectToSketchTool : WindowTool, IHasToolOptions, ICustomSelection, ICustomSortSelectionPostFilter, ISelectionPostFilter, IComparer<SelectionHit>, IHasToolHints, ICustomizePickboxRadialMenu, IToolGuide, OblaLio.Commands.IProjectToSketchTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo
  {
    #region Private data

    internal const string DebugProjectToSketchKey = "DebugProjectToSketch";

    // Used for finding and caching the silhouette edges of faces.
    private readonly Dictionary <INominalFace, Pair< Direction, ICollection<ITrimmedCurve>>> cachedSilhouetteEdges;
    private readonly MultiValueDictionary<INominalFace, ITrimmedCurve> silhouetteEdges;
    private readonly List<INominalFace> preselectedFaces;

    private SelectionPoint singleClickProjectedCurve;
    private ICollection<ISketchCurve> previousResults;

    // used to check whether we start with the first item again when adding additional edges.
    private IEvaluation projectedLoopStart;
    private ICollection<IEvaluation> projectedLoop;

    private EdgeCategoryToProject wantEdgeCategory;
    private bool outlineOnly = false;

    private ProjectToSketchToolOptionsPanel optionsPanel;

    private readonly ProjectToSketchPickboxPlugin pickBoxPlugin;
    #endregion

    #region Constructor

    bool firstActivation = true;

    static readonly PickBoxFilter NormalModeFilter;
    const PickBoxFilter BodyModeFilter = PickBoxFilter.VisibleBodies;

    private ProjectToSketchHelper.ProjectToSketchSelectionMode selectionMode;

    static ProjectToSketchTool()
    {
      NormalModeFilter = (PickBox.DefaultFilter & ~PickBoxFilter.Components &
        ~PickBoxFilter.OccBodies & ~PickBoxFilter.VisibleBodies & ~PickBoxFilter.OccEdges &
        ~PickBoxFilter.OccFaces & ~PickBoxFilter.DisplayFaces) | PickBoxFilter.NominalVertices;

      ProjectionFunctions.AddExtension(typeof(ISegment), SegmentProjection);
      ProjectionFunctions.AddExtension(typeof(INominalFace), FaceProjection);
      ProjectionFunctions.AddExtension(typeof(ISegmentPoint), SegmentNodeProjection);
      ProjectionFunctions.AddExtension(typeof(Annotations.INote), NoteProjection);
      ProjectionFunctions.AddExtension(typeof(IDatumLine), DatumLineProjection);
      ProjectionFunctions.AddExtension(typeof(INominalBody), BodyProjection);
    }

    public ProjectToSketchTool(IInteractionWindow window)
      : base(window)
    {
      cachedSilhouetteEdges = new Dictionary<INominalFace, Pair<Direction, ICollection<ITrimmedCurve>>>();
      silhouetteEdges = new MultiValueDictionary<INominalFace, ITrimmedCurve>();
      preselectedFaces = new List<INominalFace>();
      projectToSketchAllBodyEdgesCommand = UICommandManager.Instance.GetUICommand("ProjectToSketchAllBodyEdges");
      projectToSketchVisibleBodyEdgesCommand = UICommandManager.Instance.GetUICommand("ProjectToSketchVisibleBodyEdges");
      projectToSketchBodyOutlineCommand = UICommandManager.Instance.GetUICommand("ProjectToSketchBodyOutline");
      pickBoxPlugin = new ProjectToSketchPickboxPlugin(this);
      RegisterPlugin(pickBoxPlugin);
    }

    protected override IContextFactory CurrentContextFactory
    {
      get { return NativeSketchingContextFactory.Instance; }
    }
    #endregion
    #region Projection Functions

    public static ICollection<ITrimmedCurve> ProjectDrawingView(GraphicsScene scene, IDrawingView view)
    {
      if (view == null || view.IsDeleted || scene == null)
        return EmptyCollection<ITrimmedCurve>.Default;

      IDrawingSheet sheet = view.Parent;
      if (sheet == null || sheet.IsDeleted)
        return EmptyCollection<ITrimmedCurve>.Default;

      IPlane plane = sheet.Plane;

      List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
      Matrix transformFromSketchToView = view.TransformToSheet * view.OrientationTransformation.Inverse;

      foreach (IRendering rendering in view.GetRendering(true,
        RenderingMode.HiddenDashed, scene as DrawingScene, true))
      {
        if (rendering == null || rendering.Sketch == null)
          continue;

        foreach (ISketchCurve curve in rendering.Sketch.GetChildren<ISketchCurve>())
        {
          ITrimmedCurve result = DoProjectTrimmedCurve(curve, transformFromSketchToView,
            plane, skipPoints: true);
          if (result != null)
            curves.Add(result);
        }
      }

      foreach (Pair<ISketchCurveContainer, IEnumerable<ISketchCurve>> pair in
        view.WalkVisibleSketchCurves(scene.HostWindow, new RenderListBuildData(view, scene.HostWindow), false))
      {
        foreach (ISketchCurve curve in pair.Second)
        {
          ITrimmedCurve result = DoProjectTrimmedCurve(curve, Matrix.Identity,
            plane, skipPoints: false);
          if (result != null)
            curves.Add(result);
        }
      }

      return curves;
    }

    static ITrimmedCurve DoProjectTrimmedCurve(ISketchCurve sketchCurve, Matrix trans,
      IPlane projectionPlane, bool skipPoints)
    {
      if (sketchCurve == null)
        return null;

      ITrimmedCurve curve = sketchCurve.TrimmedCurve;
      if (curve == null)
        return null;

      if (curve.GetCurve<IPointCurve>() != null)
      {
        if (skipPoints) return null;
      }
      else if (TrimmedCurve.IsTiny(curve, Accuracy.LengthAccuracy))
        return null;

      return OblaLio.Modeler.ProjectionHelper.ProjectTrimmedCurve(TrimmedCurve.Create(curve, trans), projectionPlane);
    }

    static ICollection<ITrimmedCurve> SegmentProjection(IProjectToSketchTool tool,
       GraphicsScene activeGraphics, Matrix transformToContext, IEvaluation selectionPoint,
       IDictionary<IPart, IList<BodyWithTransformation>> hlrCache,
       out ICollection<ITrimmedCurve> constructionCurves,
       out IDictionary<ITrimmedCurve, IEdge> curveSourceInHLR)
    {
      curveSourceInHLR = null;
      constructionCurves = EmptyCollection<ITrimmedCurve>.Default;

      ISegment segment = selectionPoint as ISegment;
      if (segment != null)
      {
        ITrimmedCurve curve;
        bool hasCurve = segment.TryGetTrimmedCurve(out curve);

        INominalEdge nominalEdge = segment as INominalEdge;
        if (nominalEdge != null)
        {
          return CollectionHelper.Create<ITrimmedCurve>(nominalEdge.ModelerEdge.GetTransformedEdge(transformToContext));
        }

        if (hasCurve)
          return CollectionHelper.Create(curve.Create(transformToContext));
      }

      return EmptyCollection<ITrimmedCurve>.Default;
    }

    static ICollection<ITrimmedCurve> FaceProjection(IProjectToSketchTool tool,
       GraphicsScene activeGraphics, Matrix transformToContext, IEvaluation selectionPoint,
       IDictionary<IPart, IList<BodyWithTransformation>> hlrCache,
       out ICollection<ITrimmedCurve> constructionCurves,
       out IDictionary<ITrimmedCurve, IEdge> curveSourceInHLR)
    {
      curveSourceInHLR = null;
      constructionCurves = EmptyCollection<ITrimmedCurve>.Default;

      INominalFace face = selectionPoint as INominalFace;
      if (face != null)
      {
        return SelectionHelper.GetCrossSectionCurves(activeGraphics.HostWindow.RootContext, face).ConvertAll(
          trimmedCurve => trimmedCurve.Create(transformToContext));
      }

      return EmptyCollection<ITrimmedCurve>.Default;
    }

    static ICollection<ITrimmedCurve> SegmentNodeProjection(IProjectToSketchTool tool,
       GraphicsScene activeGraphics, Matrix transformToContext, IEvaluation selectionPoint,
       IDictionary<IPart, IList<BodyWithTransformation>> hlrCache,
       out ICollection<ITrimmedCurve> constructionCurves,
       out IDictionary<ITrimmedCurve, IEdge> curveSourceInHLR)
    {
      curveSourceInHLR = null;
      constructionCurves = EmptyCollection<ITrimmedCurve>.Default;

      ISegmentPoint segmentPoint = selectionPoint as ISegmentPoint;
      if (segmentPoint != null)
        return CollectionHelper.Create(TrimmedCurve.Create(new PointGeometryCurve(transformToContext * segmentPoint.Point)));

      return EmptyCollection<ITrimmedCurve>.Default;
    }

    static ICollection<ITrimmedCurve> NoteProjection(IProjectToSketchTool tool,
       GraphicsScene activeGraphics, Matrix transformToContext, IEvaluation selectionPoint,
       IDictionary<IPart, IList<BodyWithTransformation>> hlrCache,
       out ICollection<ITrimmedCurve> constructionCurves,
       out IDictionary<ITrimmedCurve, IEdge> curveSourceInHLR)
    {
      curveSourceInHLR = null;
      constructionCurves = EmptyCollection<ITrimmedCurve>.Default;

      var note = selectionPoint as Annotations.INote;
      if (note != null)
      {
        var handler = new NoteOutlineHandler();
        RenderTextHelper.GetNoteOutline(note, handler);
        return handler;
      }

      return EmptyCollection<ITrimmedCurve>.Default;
    }

    static ICollection<ITrimmedCurve> DatumLineProjection(IProjectToSketchTool tool,
       GraphicsScene activeGraphics, Matrix transformToContext, IEvaluation selectionPoint,
       IDictionary<IPart, IList<BodyWithTransformation>> hlrCache,
       out ICollection<ITrimmedCurve> constructionCurves,
       out IDictionary<ITrimmedCurve, IEdge> curveSourceInHLR)
    {
      curveSourceInHLR = null;
      constructionCurves = EmptyCollection<ITrimmedCurve>.Default;

      var datumLine = selectionPoint as IDatumLine;
      if (datumLine != null)
      {
        DatumLineDisplay display = activeGraphics.DemandDatumDisplay(datumLine);
        if (display != null)
        {
          ITrimmedCurve result = display.TrimmedCurve.Create(transformToContext);
          constructionCurves = CollectionHelper.Create(result);
        }
      }

      return EmptyCollection<ITrimmedCurve>.Default;
    }

    static ICollection<ITrimmedCurve> BodyProjection(IProjectToSketchTool tool,
       GraphicsScene activeGraphics, Matrix transformToContext, IEvaluation selectionPoint,
       IDictionary<IPart, IList<BodyWithTransformation>> hlrCache,
       out ICollection<ITrimmedCurve> constructionCurves,
       out IDictionary<ITrimmedCurve, IEdge> curveSourceInHLR)
    {
      curveSourceInHLR = null;
      constructionCurves = EmptyCollection<ITrimmedCurve>.Default;

      INominalBody nomBody = selectionPoint as INominalBody;
      if (nomBody == null)
        return EmptyCollection<ITrimmedCurve>.Default;

      IPlane curPlane = tool.CurrentContext.SketchingPlane;
      IGraphics g = tool.CurrentContext.ActiveGraphics;

      EdgeCategoryToProject wantEdgeCategory = tool.WantEdgeCategory;
      if (tool.OutlineOnly && wantEdgeCategory != EdgeCategoryToProject.Outline)
        tool.OutlineOnly = false;

      IList<ITrimmedCurve> candidates;
      if (!GetTrimmedCurvesFromCacheIfPossible(wantEdgeCategory, nomBody,
        transformToContext, curPlane, out candidates))
      {
        candidates = new List<ITrimmedCurve>();
        if (wantEdgeCategory == EdgeCategoryToProject.AllEdges)
        {
          foreach (INominalEdge nomEdge in nomBody.Edges)
          {
            candidates.Add(nomEdge.ModelerEdge.GetTransformedEdge(transformToContext));
          }

          foreach (KeyValuePair<INominalFace, ITrimmedCurve> pair in
            ProjectToSketchHelper.GetSilhouetteEdgesForFaces(nomBody.Faces, null))
          {
            if (Session.Current.Interrupted)
              break;

            candidates.Add(pair.Value.Create(transformToContext));
          }
        }
        else if (wantEdgeCategory == EdgeCategoryToProject.Outline)
        {
          if (!ApplicationHelper.Instance.IsDisco)
          {
            MainForm.Instance.SetStatusText(
              Resources.CalculatingHiddenLinesStatus, true);
          }

          BodyWithTransformation bodyAndTransformation = null;

          // Determine the view direction.
          if (Vector.Dot(-g.ScreenDirZ, curPlane.Direction) < 0.0)
            curPlane = curPlane.Reverse();

          Matrix planeOffset = Matrix.CreateTransformToFrame(
            curPlane.Origin, curPlane.DirX, curPlane.DirY).Inverse;

          IHasVisualOverride visualOverrides = tool.Window.VisualOverrides;

          IPart contextPart = null; // Only used as a cache key.
          if (!(tool.Window is DrawingWindow))
          {
            contextPart = tool.Window.GetActiveContext<IDesignContext>().RootPart;
          }
          else
          {
            IDrawingView view = DrawingViewHelper.TryGetView(nomBody);
            if (view != null)
              contextPart = view.RootPart;
            if (contextPart == null)
              return candidates;
          }
          
          IList<BodyWithTransformation> scene;
          if (!hlrCache.TryGetValue(contextPart, out scene))
          {
            // Cache scene setup
            scene = new List<BodyWithTransformation>();
            foreach (INominalBody body in contextPart.WalkAllBodies)
            {
              if (AppearanceHelper.IsVisible(body, visualOverrides))
              {
                var d = new BodyWithTransformation(
                  body.Form.Body,
                  transformToContext * TransformOcc.GetTransformFromMaster(body));
                scene.Add(d);
                if (body == nomBody) bodyAndTransformation = d;
              }
            }

            RenderingModeQualityFlags flags;
            DefaultModeler.Modeler.CreateWire(RenderingMode.Hidden,
              RenderingModeQualityFlags.None, planeOffset, false, true,
              true, SkipHiddenEdges, scene, out flags);
            hlrCache[contextPart] = scene;
          }
          else
          {
            // Find the target body.
            int i = 0;
            foreach (INominalBody body in contextPart.WalkAllBodies)
            {
              if (AppearanceHelper.IsVisible(body, visualOverrides))
              {
                if (body == nomBody)
                {
                  bodyAndTransformation = scene[i];
                  break;
                }

                ++i;
              }
            }
          }
          
          if (bodyAndTransformation != null)
          {
            curveSourceInHLR = new Dictionary<ITrimmedCurve, IEdge>();

            ICollection<ExtendedWireRendering> dl = bodyAndTransformation.WireRendering != null ?
              bodyAndTransformation.WireRendering.ExtendedWireRenderings : null;
            if (dl != null)
            {
              foreach (ExtendedWireRendering wireRendering in dl)
              {
                ITrimmedCurve curve = wireRendering.Segment;
                if (curve != null)
                {
                  IEdge modelerEdge = wireRendering.Topology as IEdge;
                  if (modelerEdge != null)
                    curveSourceInHLR.Add(curve, modelerEdge);

                  candidates.Add(curve);
                }
              }
            }
          }

          DebugOnBodyProjectionDone(nomBody, candidates);
        }
      }

      return candidates;
    }

    [Conditional("DEBUG")]
    private static void DebugOnCreateWireInHlrModeDone(RenderingMode renderingMode,
      RenderingModeQualityFlags qualityFlags, Matrix projection, bool flagInteriorAndExterior,
      Predicate<Visibility> filter, IList<BodyWithTransformation> scene, 
      RenderingModeQualityFlags obtainedQuality, BodyWithTransformation wanted)
    {
      try
      {
        if (!DebugKeys.ContainsKey(DebugProjectToSketchKey))
          return;

        Trace.Indent();
        try
        {
          if (wanted != null)
          {
            INominalBody nomBody = NominalBody.GetNominalBody(wanted.Body);
            IWireRendering wireRendering = wanted.WireRendering;
            if (wireRendering != null)
            {
              ICollection<KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>> wrp =
                wireRendering.WireRenderingAndVisibility;
              if (wrp != null)
              {
                if (wrp.Count > 0)
                {
                  LittleDictionary<Type, int> keyCounts = new LittleDictionary<Type, int>();
                  int nullCurves = 0;
                  foreach (KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility> pair in wrp)
                  {
                    ITrimmedCurve curve = pair.Key.Value;
                    if (curve == null)
                      nullCurves++;
                    else
                    {
                      ICurve actualCurve = curve.Curve;
                      int count;
                      if (keyCounts.TryGetValue(actualCurve.GetType(), out count))
                        ++count;
                      else
                        count = 1;
                      keyCounts[actualCurve.GetType()] = count;
                    }
                  }

                  Trace.Indent();
                  try
                  {
                    foreach (var pair in keyCounts)
                    {
                    }
                  }
                  finally
                  {
                    Trace.Unindent();
                  }
                }
              }
            }
          }
        }
        finally
        {
          Trace.Unindent();
        }
      }
      catch (Exception)
      {
        // too late to do anything... swallowed
#if DEBUG
        throw;
#endif
      }
    }

    [Conditional("DEBUG")]
    private static void DebugOnBodyProjectionDone(INominalBody nomBody, IList<ITrimmedCurve> candidates)
    {
      try
      {
        if (!DebugKeys.ContainsKey(DebugProjectToSketchKey))
          return;
      }
      catch (Exception)
      {
        // swallow
#if DEBUG
        throw;
#endif
      }
    }

    static bool SkipHiddenEdges(Visibility visibility)
    {
      // Ignore hiddenness and tangency-hiddenness.
      return (visibility & (Visibility.Hidden | Visibility.TangentHidden))
        != 0;
    }

    private static bool GetTrimmedCurvesFromCacheIfPossible(EdgeCategoryToProject option, 
      INominalBody nomBody, Matrix transformToContext, IPlane sketchPlane,
      out IList<ITrimmedCurve> curvesToProject)
    {
      curvesToProject = EmptyList<ITrimmedCurve>.Default;

      Matrix transformFromInstance = TransformOcc.GetTransformFromMaster(nomBody);
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      DesignWindow newWindow = window as DesignWindow;
      DrawingWindow drawingWindow = window as DrawingWindow;
      if (newWindow != null)
      {
        DesignScene scene = newWindow.ActiveView;
        if (option == EdgeCategoryToProject.Outline)
        {
          if (window.RenderingMode == RenderingMode.Hidden)
          {
            Direction dir = sketchPlane.Frame.DirZ;
            if (dir.IsParallelTo(scene.Projection.DirZ))
            {
              //tool projecting into same direction as viewing direction in a hidden line
              // render scene. Use cached context.
              HiddenLineContext context = scene.HiddenLineContext;
              if (context.IsValid())
              {
                curvesToProject = new List<ITrimmedCurve>();
                foreach (var trimmedCurve in context.GetVisibleCurves(nomBody))
                  curvesToProject.Add(trimmedCurve);
                return true;
              }
            }
          }
        }

      }
      else if (drawingWindow != null)
      {
        IDrawingView view = DrawingViewHelper.TryGetView(nomBody);
        if (view == null)
          return false;

        if (option == EdgeCategoryToProject.Outline)
        {
          if (window.RenderingMode == RenderingMode.Hidden)
          {
            Direction dir = sketchPlane.Frame.DirZ;
            if (dir.IsParallelTo(drawingWindow.ActiveView.Projection.DirZ))
            {
              //tool projecting into same direction as viewing direction in a hidden line
              // render scene. Use cached context.
              HiddenLineContext context = view.HiddenLineContext;
              if (!context.IsValid())
                return false;

              curvesToProject = new List<ITrimmedCurve>();
              foreach (var trimmedCurve in context.GetVisibleCurves(nomBody))
                curvesToProject.Add(trimmedCurve);
              return true;
            }
          }
        }
        {
          IBodySection section;
          if (view.HasTotalSections &&
            view.CrossSectionInfoTable.Values.GetFirstMember().TryGetBodySection(nomBody,
            out section))
          {
            curvesToProject = new List<ITrimmedCurve>();
            foreach (ITrimmedCurve curve in section.GetCrossSection())
              curvesToProject.Add(curve.Create(transformToContext * transformFromInstance));
            return true;
          }
        }
      }

      return false;
    }
    #endregion

    #region IProjectToSketchTool implementation

    private ICollection<IEvaluation> PreviousResults
    {
      get { return new CollectionConverter<ISketchCurve, IEvaluation>(previousResults); }
    }
    public bool SkipEdgesThatProjectAsPoints
    {
      get { return IsProjectToSketchBodySelectionMode; }
    }

    public bool IsProjectToSketchBodySelectionMode
    {
      get
      {
        try
        {
          IInteractionWindow window = InteractionWindow.ActiveWindow;
          if (window == null)
            return false;

          ProjectToSketchTool tool = window.ActiveTool as ProjectToSketchTool;
          if (tool == null)
            return false;

          return tool.SelectionMode == ProjectToSketchSelectionMode.Body;
        }
        catch (Exception)
        {
          return false;
        }
      }
    }
    #endregion

    #region Rendering and Mouse Overrides
    public override bool Render(IGraphics render, double pixelSize, bool highLight)
    {
      base.Render(render, pixelSize, highLight);

      foreach (KeyValuePair<INominalFace, ICollection<ITrimmedCurve>> pair in silhouetteEdges)
      {
        foreach (ITrimmedCurve curve in pair.Value)
        {
          Color color = pair.Key.Parent.GetColor(render as IHasVisualOverride);

          if (this.CurrentContext.TransformToWindow.IsIdentity)
          {
            render.HighLightLine(curve.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality), color,
              RenderingType.Planar);
          }
          else
          {
            ITrimmedCurve transformed = curve.Create(this.CurrentContext.TransformToWindow);
            render.HighLightLine(transformed.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality), color,
              RenderingType.Planar);
          }
        }
      }

      return true;
    }

    public IsSelectPolylineDelegate IsSelectPolyline
    {
      get { return null; }
    }

    public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
    {
      base.OnMouseMove(eventArgs, cursorRay);

      if (!this.Window.ShowSection)
      {
        return;
      }

      int oldKeyCount = silhouetteEdges.KeyCount;
      silhouetteEdges.Clear();

      foreach (KeyValuePair<INominalFace, ITrimmedCurve> pair in
        ProjectToSketchHelper.GetSilhouetteEdgesForFaces(preselectedFaces,
          cachedSilhouetteEdges))
      {
        ITrimmedCurve curve = pair.Value.Create(this.CurrentContext.TransformToContext);

        // Determine if the cursor is near the line.
        Point3D p;
        if (CursorRay.IsSelectPolyline(cursorRay, pair.Value.GetPolyline(PolylineAccuracy.Default), out p))
        {
          silhouetteEdges.Add(pair.Key, curve);
        }
      }

      if (silhouetteEdges.KeyCount != oldKeyCount)
      {
        this.Window.UpdateScenes();
      }
    }

    public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
    {
      base.OnMouseUp(eventArgs, cursorRay);

      if (eventArgs.Cancel)
      {
        return;
      }

      if (silhouetteEdges.ValueCount > 0
        && this.Window.RootContext.Preselection == null)
      {
        if (Session.ApplicationContext.SuperSketchContext.IsSuperSketching(this.Window))
        {
          SetNewSketchCommand ns = new SetNewSketchCommand(this.Window);
          Session.Current.ExecuteCommand(ns);
        }

        ProjectToSketchHelper.DoProject(this, 
          silhouetteEdges.Values, EmptyCollection<ITrimmedCurve>.Default, null, EmptyCollection<ISketchCurve>.Default);
      }
    }

    public override bool UpdateSelectionFirst { get { return true; } }

    private void Window_SelectionChanging(object sender, SelectionChangingEventArgs selectionChangingEventArgs)
    {
      selectionChangingEventArgs.Cancel = true;

      if (selectionChangingEventArgs.SelectionMethod == UserInputSelectionMethod.Worksheet
        || selectionChangingEventArgs.SelectionMethod == UserInputSelectionMethod.Command)
      {
        Set<IEvaluation> selection
          = new Set<IEvaluation>(selectionChangingEventArgs.NewSelections.Evaluations);
        selection.RemoveRange(selectionChangingEventArgs.OldSelections.Evaluations);

        if (Session.ApplicationContext.SuperSketchContext.IsSuperSketching(this.Window))
        {
          SetNewSketchCommand ns = new SetNewSketchCommand(this.Window);
          Session.Current.ExecuteCommand(ns);
        }
        
        this.Options = new ProjectToSketchOptions(selection,
          EmptyCollection<ISketchCurve>.Default, WantEdgeCategory, OutlineOnly, SkipEdgesThatProjectAsPoints);
        ProjectToSketchCommand dp = new ProjectToSketchCommand(this.Window.RootContext,
          this.CurrentContext, this,
          selection, (ProjectToSketchOptions)this.Options, EmptyCollection<ISketchCurve>.Default);
        Session.Current.ExecuteCommand(dp);
      }
      else if (selectionChangingEventArgs.SelectionMethod == UserInputSelectionMethod.ClickOnLoop)
      {
        IEvaluation loopSelectionStart = this.Window.LoopSelectionState.CurrentLoopStart;

        List<ISketchCurve> options = new List<ISketchCurve>();

        // Only reuse the results if we preselected from the loop selection.
        if (!this.singleClickProjectedCurve.IsEmpty
          && this.singleClickProjectedCurve.Target == loopSelectionStart)
        {
          options.AddRange(this.previousResults);
        }

        // Only started cycling through the loop if the selection has been clicked on.
        if (loopSelectionStart == null)
          return;

        // We only reuse the results if we are just cycling through the projected loop
        // and not add further curves to the selection.
        if (this.projectedLoopStart == loopSelectionStart)
        {
          options.AddRange(this.previousResults.Where(x => !x.IsDeleted));
        }

        if (selectionChangingEventArgs.NewSelections.Evaluations.All(
          evaluation => this.projectedLoop.Contains(evaluation)))
          return;

        if (Session.ApplicationContext.SuperSketchContext.IsSuperSketching(this.Window))
        {
          SetNewSketchCommand ns = new SetNewSketchCommand(this.Window);
          Session.Current.ExecuteCommand(ns);
        }

        this.Options = new ProjectToSketchOptions(selectionChangingEventArgs.NewSelections.Evaluations.Copy(),
          options, WantEdgeCategory, OutlineOnly, SkipEdgesThatProjectAsPoints);
        ProjectToSketchCommand dp = new ProjectToSketchCommand(this.Window.RootContext,
          this.CurrentContext,
          this, selectionChangingEventArgs.NewSelections.Evaluations.Copy(), (ProjectToSketchOptions)this.Options, options);
        Session.Current.ExecuteCommand(dp);

        ICollection<ISketchCurve> results = dp.CreatedOrModifiedCurves;

        // Next time we call it, extend the same beast.
        this.projectedLoopStart = loopSelectionStart;
        this.projectedLoop = selectionChangingEventArgs.NewSelections.Evaluations;
        this.previousResults = results;
      }
      else
      {
        IEvaluation preselection = this.Window.RootContext.Preselection;
        if (preselection == null || this.projectedLoopStart != preselection
          && !this.projectedLoop.Contains(preselection))
        {
          // If we clicked somewhere, we can't reuse the previous result as well.
          this.projectedLoopStart = null;
          this.projectedLoop = EmptyCollection<IEvaluation>.Default;
          this.singleClickProjectedCurve = this.Window.RootContext.PreselectionPoint;

          // We use tool feedback interruption if we're in a selection mode that projects the silhouette edge
          // of multiple overlapping bodies
          SetInterruptibleCursor ifb = null;
          if (IsProjectToSketchBodySelectionMode)
          {
            ifb = new SetInterruptibleCursor(Session.Current);
          }

          using (ifb)
          {
            if (Session.ApplicationContext.SuperSketchContext.IsSuperSketching(this.Window))
            {
              SetNewSketchCommand ns = new SetNewSketchCommand(this.Window);
              Session.Current.ExecuteCommand(ns);
            }

            this.Options = new ProjectToSketchOptions(selectionChangingEventArgs.NewSelections.Evaluations.Copy(),
              EmptyCollection<ISketchCurve>.Default, 
              WantEdgeCategory, OutlineOnly, SkipEdgesThatProjectAsPoints);
            ProjectToSketchCommand dp = new ProjectToSketchCommand(this.Window.RootContext,
              this.CurrentContext,
              this, selectionChangingEventArgs.NewSelections.Evaluations.Copy(),
              (ProjectToSketchOptions)this.Options, EmptyCollection<ISketchCurve>.Default);
            Session.Current.ExecuteCommand(dp);

            this.previousResults = dp.CreatedOrModifiedCurves;
          }
        }
      }
    }
    #endregion

    #region IProjectToSketchTool Members

    public bool OutlineOnly
    {
      get { return outlineOnly; }
      set { outlineOnly = value; }
    }

    public EdgeCategoryToProject WantEdgeCategory
    {
      get { return wantEdgeCategory; }
      set { wantEdgeCategory = value; }
    }
    #endregion

    #region IHasToolOptions Members

    public System.Windows.Forms.UserControl OptionsPanel
    {
      get { return null; }
    }

    public string OptionsPanelName
    {
      get { return Resources.ProjectToSketchOptionsTitle; }
    }

    public event EventHandler PanelChanged;

    protected virtual void OnPanelChanged()
    {
      if (PanelChanged != null)
        PanelChanged(this, EventArgs.Empty);
    }
    #endregion

    #region IToolGuide members

    public void InitializeToolGuideDialog(IToolGuideDialog dialog)
    {
      dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideProjectToSketchNormalSelect"));
      dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideProjectToSketchBodySelect"));
    }

    #region ICustomizePickboxRadialMenu implementation

    AllowedPickboxSelectionModeFlags ICustomizePickboxRadialMenu.SupportedSelectionModes
    {
      get
      {
        return AllowedPickboxSelectionModeFlags.Vertex |
            AllowedPickboxSelectionModeFlags.Edge |
            AllowedPickboxSelectionModeFlags.Face;
      }
    }

    #endregion

    /// <summary>
    /// Just added to be compliant with the Tool Guide Interface.
    /// </summary>
    public bool Locked
    {
      get { return false; }
    }

    public event EventHandler Reset;

    public void ResetToolGuide()
    {
      if (Reset != null)
        Reset(this, EventArgs.Empty);
    }
    #endregion

    #region IHasToolHints Members

    string IHasToolHints.Hint
    {
      get
      {
        if (DynamicPlaneMode)
          return HintResources.DynamicSketchPlaneHunting;

        if (selectionMode == ProjectToSketchSelectionMode.Normal)
          return HintResources.ProjectToSketchNormal;

        return HintResources.ProjectToSketchSolid;
      }
    }
    #endregion

    #region Events

    private void SetCommandHandlers(bool add)
    {
      UICommandHelper.SetCommandHandlers("ToolGuideProjectToSketchNormalSelect",
      ToolGuideProjectToSketchNormalSelect_Execute,
        ToolGuideProjectToSketchNormalSelect_Update, add);

      UICommandHelper.SetCommandHandlers("ToolGuideProjectToSketchBodySelect",
        ToolGuideProjectToSketchBodySelect_Execute, ToolGuideProjectToSketchBodySelect, add);

      UICommandHelper.SetCommandHandlers("ProjectToSketchAllBodyEdges",
        ProjectToSketchAllBodyEdges_Execute, ProjectToSketchAllBodyEdges_Update, add);
      UICommandHelper.SetCommandHandlers("ProjectToSketchVisibleBodyEdges",
        ProjectToSketchVisibleBodyEdges_Execute, ProjectToSketchVisibleBodyEdges_Update, add);
      UICommandHelper.SetCommandHandlers("ProjectToSketchBodyOutline",
        ProjectToSketchBodyOutline_Execute, ProjectToSketchBodyOutline_Update, add);
    }

    private void ToolGuideProjectToSketchNormalSelect_Execute(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
      {
        return;
      }

      this.SelectionMode = ProjectToSketchSelectionMode.Normal;
    }

    private void ToolGuideProjectToSketchNormalSelect_Update(object sender, EventArgs e)
    {
      if (!this.IsActive)
      {
        return;
      }

      ((UICommand)sender).Checked = selectionMode == ProjectToSketchSelectionMode.Normal;
    }

    private void ToolGuideProjectToSketchBodySelect_Execute(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
      {
        return;
      }

      this.SelectionMode = ProjectToSketchSelectionMode.Body;
    }

    private void ToolGuideProjectToSketchBodySelect(object sender, EventArgs e)
    {
      if (!this.IsActive)
      {
        return;
      }

      ((UICommand) sender).Checked = selectionMode == ProjectToSketchSelectionMode.Body;
    }

    #region ExtendedHUD

    private readonly UICommand projectToSketchAllBodyEdgesCommand;
    private readonly UICommand projectToSketchVisibleBodyEdgesCommand;
    private readonly UICommand projectToSketchBodyOutlineCommand;

    private void ProjectToSketchAllBodyEdges_Execute(object sender, EventArgs e)
    {
      wantEdgeCategory = EdgeCategoryToProject.AllEdges;
      outlineOnly = false;
    }

    private void ProjectToSketchAllBodyEdges_Update(object sender, EventArgs e)
    {
      ((UICommand) sender).Checked = wantEdgeCategory == EdgeCategoryToProject.AllEdges;
    }

    private void ProjectToSketchVisibleBodyEdges_Execute(object sender, EventArgs e)
    {
      wantEdgeCategory = EdgeCategoryToProject.Outline;
      outlineOnly = false;
    }

    private void ProjectToSketchVisibleBodyEdges_Update(object sender, EventArgs e)
    {
      ((UICommand)sender).Checked = wantEdgeCategory == EdgeCategoryToProject.Outline && !outlineOnly;
    }

    private void ProjectToSketchBodyOutline_Execute(object sender, EventArgs e)
    {
      wantEdgeCategory = EdgeCategoryToProject.Outline;
      outlineOnly = true;
    }

    private void ProjectToSketchBodyOutline_Update(object sender, EventArgs e)
    {
      ((UICommand) sender).Checked = wantEdgeCategory == EdgeCategoryToProject.Outline
        && outlineOnly;
    }

    #endregion
    #endregion

    #region Selection properties
    public ProjectToSketchHelper.ProjectToSketchSelectionMode SelectionMode
    {
      get { return selectionMode; }
      private set
      {
        selectionMode = value;
        pickBoxPlugin.Filter = value == ProjectToSketchSelectionMode.Body ? BodyModeFilter : NormalModeFilter;
      }
    }
    #endregion

    #region IHasToolOptions Members
    public void InitializeToolOptions(IDynamicToolOptionsPanel panel, bool enable)
    {
      if (enable)
      {
        optionsPanel = new ProjectToSketchToolOptionsPanel(panel, this);
      }
      else
      {
        if (optionsPanel != null)
          optionsPanel.Dispose();

        optionsPanel = null;
      }
    }
    #endregion

    #region IProjectToSketchTool Members

    public ISketchCurveModifiedOptions Options { get; private set; }

    public override bool IsEnabled
    {
      get { return base.IsEnabled; }
      set
      {
        if (value == this.IsEnabled)
          return;

        base.IsEnabled = value;
        if (value)
          ((IHasSelectionPostFilters)this.Window).PushSelectionPostFilter(this, true);
        else
          ((IHasSelectionPostFilters)this.Window).PopSelectionPostFilter(this, true);
		
        if(value)
          this.Window.PreselectionHitListChanged += new OnPreselectionHitListChangedEventHandler(Window_PreselectionHitListChanged);
        else
          this.Window.PreselectionHitListChanged -= new OnPreselectionHitListChangedEventHandler(Window_PreselectionHitListChanged);

        if (value) this.Window.SelectionChanging += new SelectionChangingEventHandler(Window_SelectionChanging);
        else this.Window.SelectionChanging -= new SelectionChangingEventHandler(Window_SelectionChanging);

        if (value && firstActivation && this.Window != null && this.Window.RootContext != null)
        {
          this.Options = new ProjectToSketchOptions(this.Window.RootContext.Selection,
            EmptyCollection<ISketchCurve>.Default, 
            WantEdgeCategory, OutlineOnly, SkipEdgesThatProjectAsPoints);
          ProjectToSketchCommand dp = new ProjectToSketchCommand(this.Window.RootContext,
            this.CurrentContext, this, this.Window.RootContext.Selection,
            (ProjectToSketchOptions)this.Options, EmptyCollection<ISketchCurve>.Default);
          Session.Current.ExecuteCommand(dp);
          firstActivation = false;
        }

        SetCommandHandlers(value);
      }
    }

    private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
    {
      if (this.DynamicPlaneMode)
      {
        return;
      }

      preselectedFaces.Clear();

      if (selectionMode == ProjectToSketchSelectionMode.Normal)
      {
        for (int i = 0; i < e.Hitlist.Count; i++)
        {
          SelectionHit hit = e.Hitlist[i];

          if (hit.IsEmpty)
            continue;

          IEvaluation eval = hit.TargetEvaluation;
          if (eval == null)
            continue;

          INominalFace face = eval.GetParentOrSelf<INominalFace>();
          if (face != null)
          {
            if (eval is INominalFace)
            {
              e.Hitlist.RemoveAt(i);

              --i;
            }

            if (preselectedFaces.Count == 0)
              preselectedFaces.Add(face);
          }
        }
      }
      else
      {
        SelectionHitList newHitlist = new SelectionHitList();
        e.Hitlist.Sort();
        foreach (SelectionHit hit in e.Hitlist)
        {
          if (hit.TargetEvaluation != null)
          {
            INominalBody body = hit.TargetEvaluation.GetParentOrSelf<INominalBody>();
            if (body != null)
            {
              if (!newHitlist.Contains(body))
                newHitlist.Add(new SelectionHit(body, hit.ApproximatePoint, hit.DistanceAlong));
            }
          }
          else
          {
            newHitlist.Add(hit);
          }
        }
        e.Hitlist.Clear();
        e.Hitlist.AddRange(newHitlist);
        e.Hitlist.Sort();
      }
    }

    public override ToolSectionRequirement SectionRequirement
    {
      get { return ToolSectionRequirement.AllowDynamicSection; }
    }
    /// <summary>
    /// Supported modes.
    /// </summary>
    public override SectionMode SupportedModes
    {
      get
      {
        if (UserSettings.Default.EnableAutoExtrude)
          return SectionMode.Draw | SectionMode.Cut;

        return SectionMode.Draw;
      }
    }

    public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo)
    {
      if (!UserSettings.Default.EnableAutoExtrude)
        return base.GetInitialMode(sectionMode, changeInfo);

      if ((SupportedModes & sectionMode) == sectionMode)
        return sectionMode;

      foreach (SectionMode mode in Walk.Over(SectionMode.Draw,
        SectionMode.Intersect, SectionMode.Cut))
      {
        if ((SupportedModes & mode) == mode)
          return mode;
      }

      return SectionMode.Intersect;
    }

    public override SketchCurveContainerType SketchType
    {
      get
      {
        if (License.Instance.IsSuperSketcherEnabled && !(this.Window is IDrawingWindow)
          && (!Session.ApplicationContext.SuperSketchContext.ShouldCreateSheetMetalSketch)
          && (!Session.ApplicationContext.SuperSketchContext.ShouldAutoExtrudeInSectionHappen))
        {
          if (Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchCreateLayout)
            return SketchCurveContainerType.Layout;
          else
            return SketchCurveContainerType.Sketch;
        }
        else
          return SketchCurveContainerType.Detached;
      }
    }
    #endregion

    #region ISelectionPostFilter implementation

    bool ISelectionPostFilter.IsValid(IEvaluation eval, bool preselection)
    {
      if (DynamicPlaneMode)
      {
        return DynamicPlanePlugin.IsValid(eval);
      }

      if (selectionMode == ProjectToSketchSelectionMode.Body && eval is INominalBody)
        return true;

      if (PreviousResults.Contains(eval))
        return false;

      if (LegacyBehavior.IsLegacy(1.106))
      {
        if (this.Window.ShowSection && eval is INominalFace)
          return false;
      }

      if (eval != null && ProjectionFunctions.GetExtension(eval) == null)
        return false;

      if (LegacyBehavior.IsLegacy(1.117))
      {
        ISketchCurve sc = eval as ISketchCurve;
        if (sc != null)
          return !sc.IsGeneratedCurve;
      }

      return true;
    }

    public bool TryGetComparer(out IComparer<SelectionHit> comparer)
    {
      comparer = this;
      return true;
    }

    int IComparer<SelectionHit>.Compare(SelectionHit left, SelectionHit right)
    {
      if (Accuracy.EqualDoubles(left.DistanceAlong, right.DistanceAlong))
      {
        ISketchCurve sketchCurve = left.Target as ISketchCurve;
        INominalEdge edge = right.Target as INominalEdge;
        if (sketchCurve != null && sketchCurve.IsGeneratedCurve && edge != null)
          return 1;

        sketchCurve = right.Target as ISketchCurve;
        edge = left.Target as INominalEdge;
        if (sketchCurve != null && sketchCurve.IsGeneratedCurve && edge != null)
          return -1;
      }

      return 0;
    }
    #endregion

    #region Section stuff

    bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType)
    {
      if (DynamicPlaneMode)
      {
        return DynamicPlanePlugin.IsSelectionAllowed(customSelectionType);
      }

      if (customSelectionType == CustomSelectionType.Worksheet || customSelectionType == CustomSelectionType.Processor)
        return true;
      else
        return null;
    }
    #endregion

    public override bool? CreateLayout
    {
      get
      {
        if (License.Instance.IsSuperSketcherEnabled)
          return Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchCreateLayout;

        UICommand c = UICommandHelper.GetValidatedUICommand("CreateLayout");
        if (c != null)
        {
          c.OnUpdate(null, UICommandOnUpdateEventArgs.CreateFromAllUpdaters());
          return c.Checked;
        }

        return base.CreateLayout;
      }
    }

    private class ProjectToSketchPickboxPlugin : PickboxPlugin
    {
      public ProjectToSketchPickboxPlugin(ProjectToSketchTool tool)
        : base(tool, NormalModeFilter, null, true)
      {
      }

      protected override void ApplyPickbox(IPickBox pickBox)
      {
        if (!(pickBox is PickBox)) return;
        pickBox.OverrideIsSmart = false;
        base.ApplyPickbox(pickBox);
      }

      protected override void UpdatePreview(IPickBox pickBox)
      {
        if (!(pickBox is PickBox)) return;
        pickBox.OverrideIsSmart = false;
        base.UpdatePreview(pickBox);
      }
    }

    #region IHasHudViewModelInfo Members

    public string CommandName
    {
      get { return "ProjectToSketch"; }
    }

    public string ToolState
    {
      get { return String.Empty; }
    }

    public IList<UICommand> GestureHints
    {
      get { return EmptyList<UICommand>.Default; }
    }

    public bool IsExpanded { get; set; }

    public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
    {
      if (enable)
      {
        IDynamicToolOptionsPanelGroup group = extended.CreateGroup(true);

        Collection<UICommand> commands = new Collection<UICommand>
          {
            projectToSketchAllBodyEdgesCommand,
            projectToSketchVisibleBodyEdgesCommand
          };

        if (!ApplicationHelper.Instance.IsDisco)
        {
          commands.Add(projectToSketchBodyOutlineCommand);
        }

        IComboExtendedOption<UICommand> commandCollection
          = group.CreateCommandListInput(group.SubItems, () => String.Empty, commands, this, 0, 0, false);
        commandCollection.UpdateItems(commands);
        commandCollection.UpdateIndex(0);
      }
    }

    public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel,
                                          bool enable)
    {
      if (enable)
      {
        IDynamicToolOptionsPanelGroup group = expandedOptionsPanel.CreateGroup(true);
        if (License.Instance.IsSuperSketcherEnabled)
          group.SubItems.Add(
            group.CreateButton("LayoutSketch", OptionButtonStyle.CheckBox, null));
        else
          group.SubItems.Add(
            group.CreateButton("CreateLayout", OptionButtonStyle.CheckBox, null));
      }
    }

    public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel,
                                         bool enable)
    {
    }

    #endregion

    protected void OverrideLabel(string commandName, string newLabel)
    {
      UICommand command = UICommandManager.Instance.GetUICommand(commandName);
      if (command == null)
        return;

      command.Text = newLabel;
    }
  }
}
