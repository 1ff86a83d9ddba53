/*
 * Builds and runs drag operations for sketch curves and curve points. The static GetSketchDraggers
 * groups the selected entities by native interaction context, sorts each group into dragged curves
 * and points, picks a guide plane through GetPlane, and creates at most one dragger per context.
 * Each dragger turns later mouse rays into a translation on the guide plane and feeds it to a
 * single reused DragCurvesCommand. Render draws angle indicators, drag boundaries, relationships
 * and the original curve outlines, placing the boundaries with the same translation. Every ray is
 * converted into the native context's space before it is intersected with the plane, so the stored
 * start ray and each new ray share one frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;
using ILine = OblaLio.Geometry.ILine;
using Matrix = OblaLio.Geometry.Matrix;
using IPlane = OblaLio.Geometry.IPlane;
using Point3D = OblaLio.Geometry.Point3D;
using OblaLio.UserInterface;
using Vector = OblaLio.Geometry.Vector;

namespace OblaLio.UserInterface {
  internal partial class SketchMultiDragger : IDragger, ICustomRender {
    private readonly ICollection<ISketchCurve> sketchCurves;
    private readonly ICollection<ICurvePoint> curvePoints;
    private readonly IList<SketchCurveSnapRequestData> snapPoints;
    private readonly bool shiftDimensionsOk;
    private readonly IPlane guidePlane;
    /// <summary>
    /// Held in native context space; the constructor converts it once, so Drag must convert only
    /// the incoming ray.
    /// </summary>
    private readonly ILine startRay;
    /// <summary>
    /// Latest translation built by Drag, measured from the start ray rather than from the previous
    /// call. Render reads its Translation to offset the drag boundaries.
    /// </summary>
    private Matrix transform;
    /// <summary>
    /// Extra offset folded into the next Drag only. Drag resets it to zero straight after use, so
    /// it is never applied twice.
    /// </summary>
    private Vector initialTranslation;
    private readonly ICollection<ICurveRelationship> relationshipsToDisplay;
    private readonly IInteractionWindow window;
    private readonly IInteractionContext nativeContext;
    private readonly SketchDragContext dragContext;
    private readonly bool rescaleMode;
    /// <summary>
    /// Dragged curves plus the parents of dragged points, with no duplicates. These are hidden from
    /// the snap manager and get original-shape snap providers.
    /// </summary>
    private readonly List<ISketchCurve> snapIgnoreList;
    private readonly IEvaluation preselected;    
    private LazyList<ISnapProvider> snapProviders;
    /// <summary>
    /// Created on the first Drag that hits the guide plane, then reused and updated on every later
    /// Drag.
    /// </summary>
    private DragCurvesCommand command;
    public void ClearSnapProviders() {
      snapProviders.Clear();
    }

    /// <summary>
    /// The window's current preselection is walked toward its master, and instances are kept until
    /// the first one equal to the head of the curve point's own path. The ray is then moved back
    /// through the inverse of that prefix transform. If the curve point's path is empty, the whole
    /// preselection path is used. With no preselection the ray is returned unchanged.
    /// </summary>
    public static ILine GetRealStartLocationForPreselectedCurvePoint(IInteractionWindow window, IEvaluation preselectedCurvePoint, ILine startRay)
    {
      while (true)
      {
        IEvaluation evaluation = window.RootContext.Preselection;
        if (evaluation == null)
        {
          return startRay;
        }
        
        IList<IInstance> pathTo= Occurrence.GetPathToMaster(evaluation);
        IList<IInstance> path2 = Occurrence.GetPathToMaster(preselectedCurvePoint);
        List<IInstance> path3= new List<IInstance>();
        for (int i = 0; i < pathTo.Count; i++)
        {
          if (path2.Count > 0 && (pathTo[i]==path2[0]))
          {
            break;
          }
          path3.Add(pathTo[i]);
        }

        Matrix matrix = TransformInstance.GetInstancePathTransform(path3).Inverse;
        return startRay.CreateTransformedCopy(matrix);
      }
    }
    #region Properties

    /// <summary>
    /// Gets a list of any snap providers used while dragging.
    /// </summary>
    public IList<ISnapProvider> SnapProviders
    {
      get { return snapProviders.List; }
    }

    public SketchDragContext DragContext
    {
      get { return dragContext; }
    } 


    /// <summary>
    /// Returns the empty list unless the point is the preselected one. A line end point pairs with
    /// its line's other end, and an ellipse origin adds its cardinal points. Connected end points
    /// count toward an expected total. If any connected curve is not a line, the list falls back to
    /// a single entry for the point itself. Example: a line end joined to an arc end gives count 2
    /// but one snap, so it falls back. Joined to another line it gives 2 and 2, so both are kept.
    /// </summary>
    private IList<SketchCurveSnapRequestData> GetSnapPoints(ICurvePoint curvePoint) {
      while (true) {
        if (this.preselected == curvePoint) {
          List<SketchCurveSnapRequestData> snaps = new List<SketchCurveSnapRequestData>();
          int count = 1;

          if (curvePoint.Evaluation is EndPoint && curvePoint.Parent.TrimmedCurve.IsGeometry<ILine>()) {
            snaps.Add(new SketchCurveSnapRequestData(curvePoint.Evaluation, curvePoint.Parent, ((EndPoint) curvePoint.Evaluation).OtherEndPoint.Point));
          } else if (curvePoint.Evaluation is OriginPoint && curvePoint.Parent.TrimmedCurve.IsGeometry<IEllipse>()) {
            snaps.Add(new SketchCurveSnapRequestData(curvePoint.Evaluation, curvePoint.Parent, null));
            foreach (CardinalPoint cp in CardinalPoint.GetCurvePoints(curvePoint.Parent.TrimmedCurve)) {
              snaps.Add(new SketchCurveSnapRequestData(cp, curvePoint.Parent, null));
            }
          }

          // Connections are filtered to end points, which makes the EndPoint cast below valid.
          foreach (ICurvePoint connectedPoint in dragContext.GetCurvePointConnections<EndPoint>(curvePoint)) {
            count++;
            if (connectedPoint.Parent.TrimmedCurve.IsGeometry<ILine>()) {
              snaps.Add(new SketchCurveSnapRequestData(connectedPoint.Evaluation, connectedPoint.Parent,
                  ((EndPoint) connectedPoint.Evaluation).
                      OtherEndPoint.Point));
            }
          }

          // This also covers a point that is neither a line end nor an ellipse origin and has no
          // connected lines, which would otherwise yield no snaps.
          if (snaps.Count < count || snaps.Count == 0) {
            snaps = new List<SketchCurveSnapRequestData>();
            snaps.Add(new SketchCurveSnapRequestData(curvePoint.Evaluation, curvePoint.Parent, null));
          }
          return snaps;
        }

        return EmptyList<SketchCurveSnapRequestData>.Default;
      }
    }

    #endregion

    /// <summary>
    /// Read on every Drag, so pressing or releasing Control during the drag switches between copy
    /// and move.
    /// </summary>
    protected static bool CopyMode
    {
      get { return ModifierKeyHelper.IsPressed(Keys.Control); }
    }
    #region Construction

    /// <summary>
    /// The start ray is kept in context space, as Drag converts each later ray. The drag context
    /// holds every curve of the sketches the dragged curves and points lie in, on the guide plane.
    /// Snapping ignores what moves; the original shapes of the moving curves stay snap targets.
    /// </summary>
    private SketchMultiDragger(IInteractionWindow window, ICollection<ISketchCurve> sketchCurves, ICollection<ICurvePoint> curvePoints, IEvaluation preselected, ILine startRay, bool rescaleMode, IPlane guidePlane) {
      this.window = window;
      this.sketchCurves = sketchCurves;
      this.curvePoints = curvePoints;
      this.preselected = preselected;
      this.rescaleMode = rescaleMode;
      this.guidePlane = guidePlane;
      // Must come before GetAllCurves runs, because that method reads nativeContext's sketching
      // plane and active sketches.
      nativeContext = GetNativeContext(sketchCurves, curvePoints, window);
      this.startRay = startRay.CreateTransformedCopy(nativeContext.TransformToContext);
      transform = Matrix.Identity;
      initialTranslation = Vector.Zero;
      UsesSnapManager = true;
      // Shift dimensions are offered only when exactly one curve or one point is dragged. Drag
      // uses the same test to decide whether drag boundaries apply.
      shiftDimensionsOk = sketchCurves.Count + curvePoints.Count == 1;

      snapIgnoreList = new List<ISketchCurve>(sketchCurves);
      foreach (ICurvePoint curvePoint in curvePoints) {
        if (curvePoint.Parent != null && !snapIgnoreList.Contains(curvePoint.Parent))
          snapIgnoreList.Add(curvePoint.Parent);
      }

      dragContext = new SketchDragContext(GetAllCurves(snapIgnoreList, rescaleMode), guidePlane);
      // The set drops relationships that several dragged curves share, so each one is displayed
      // once.
      Set<ICurveRelationship> relationships = new Set<ICurveRelationship>();
      relationships.AddRange(dragContext.GetRelationships(snapIgnoreList, null));
      relationshipsToDisplay = relationships;

      ICurvePoint preselectedPoint = preselected as ICurvePoint;
      // Null when the preselection is not a curve point. Drag then substitutes an empty list.
      snapPoints = preselectedPoint != null ? GetSnapPoints(preselectedPoint) : null;

      snapProviders = new LazyList<ISnapProvider>();
      foreach (ISketchCurve curve in snapIgnoreList) {
        OblaLio.Geometry.ICurve geometry = curve.TrimmedCurve.Curve;
        // Splines, polygons and point curves get no original-shape snap provider.
        if (!(geometry is ISpline) && !(geometry is IPolygon) && !(geometry is IPointCurve))
          snapProviders.Add(new SnapOriginalCurveShape(nativeContext, curve.TrimmedCurve, false) { SnapObject = curve });
      }
    }

    /// <summary>
    /// The dragged curves decide the context. The curve points are consulted only when there are no
    /// curves or when the curves yield no context.
    /// </summary>
    private static IInteractionContext GetNativeContext(ICollection<ISketchCurve> sketchCurves, ICollection<ICurvePoint> curvePoints, IInteractionWindow window) {
      while (true) {
        IInteractionContext native = null;
        if (sketchCurves.Count > 0) {
          native = NativeContextHelper.GetContext<INativeSpaceInteractionContext, ISketchCurve>((IInteractionContext) window.RootContext,
                                                                                               sketchCurves);
        }
        if (curvePoints.Count > 0 && native == null) {
          native = NativeContextHelper.GetContext<INativeSpaceInteractionContext, ICurvePoint>((IInteractionContext) window.RootContext,
                                                                                           curvePoints);
        }
        return native;
      }
    }


    /// <summary>
    /// At most one dragged curve adds the native context's active sketches. It must lie in the
    /// native sketching plane, must not be generated, and doModify3D must be set. Any edit-blend
    /// curve in the input disables that step entirely. Each curve's own container is always added,
    /// except for DCM containers under the super sketcher license, which instead add every DCM
    /// container of their datum. The Set removes duplicate containers.
    /// </summary>
    private IList<ISketchCurve> GetAllCurves(IEnumerable<ISketchCurve> draggedCurves, bool doModify3D) {
      while (true) {
        Set<ISketchCurveContainer> containers = new Set<ISketchCurveContainer>();
        bool skipNativeContext = false;
        IPlane nativeContextSketchingPlane = nativeContext.SketchingPlane;

        bool hasEditBlendCurve = false;

        foreach (IEditBlendSketchCurve q in Walk.Filter<IEditBlendSketchCurve>(draggedCurves)) {
          hasEditBlendCurve = true;
          break;
        }

        foreach (ISketchCurve sketchCurve in draggedCurves) {
          if (License.Instance.IsSuperSketcherEnabled && sketchCurve.Parent is IDCMSketchCurveContainer) {
            IDatum datum = (IDatum) sketchCurve.Parent.Parent;
            containers.AddRange(datum.GetChildren<IDCMSketchCurveContainer>());
          } else { 
            if (!hasEditBlendCurve) {
              if (!skipNativeContext &&
                  nativeContextSketchingPlane != null &&
                  nativeContextSketchingPlane.ContainsCurve(sketchCurve.TrimmedCurve) && doModify3D &&
                  !sketchCurve.IsGeneratedCurve) {
                containers.AddRange(nativeContext.ActiveSketches);
                skipNativeContext = true;
              }
            }

            containers.Add(sketchCurve.Parent);
          }
        }

        IList<ISketchCurve>[] curveLists = new IList<ISketchCurve>[containers.Count];
        int index = 0;
        foreach (ISketchCurveContainer container in containers) {
          curveLists[index++] = container.SketchCurves;

          if (container is IOccurrence) {
            // Occurrence containers have their curve list copied into an array here, so the
            // compound list holds that copy rather than the container's list.
            curveLists[index - 1] = curveLists[index - 1].ToArray<ISketchCurve>();
          }
        }

        return CompoundList<ISketchCurve>.Create(curveLists);
      }
    }

    #endregion

    #region DragImplementation

    public bool NoMultiDrag
    {
      get { return false; }
    }

    public bool UsesSnapManager { get; set; }

    /// <summary>
    /// Deleted points and curves are skipped. Each live curve contributes its window-space curve
    /// and all of its curve points, and each live point contributes its window-space form.
    /// </summary>
    public ICollection<IEvaluation> HandledEntities
    {
      get {
        while (true) {
          List<IEvaluation> handled = new List<IEvaluation>();
          foreach (ICurvePoint curvePoint in curvePoints) {
            if (!curvePoint.IsDeleted) {
              handled.Add(nativeContext.ConvertToWindow(curvePoint));
            }
          }
          foreach (ISketchCurve sketchCurve in sketchCurves) {
            if (!sketchCurve.IsDeleted) {
              ISketchCurve windowSketchCurve = nativeContext.ConvertToWindow(sketchCurve);
              handled.AddRange(new CollectionConverter<ICurvePoint, IEvaluation>(windowSketchCurve.GetChildren<ICurvePoint>()));
              handled.Add(windowSketchCurve);
            }
          }

          return handled;
        }
      }
    }

    public bool IsValidForShiftDimensions
    {
      get { return shiftDimensionsOk; }
    }

    /// <summary>
    /// Both rays are intersected with the guide plane, and null is returned if either misses. The
    /// translation always runs from the start point to the current point, not from the last call.
    /// Example: a start hit at (0,0,0) and a ray hit at (5,2,0) give (5,2,0). A next hit at (6,2,0)
    /// gives (6,2,0), not (1,0,0).
    /// </summary>
    public ICommand Drag(ILine ray) {
      while (true) {
        ray = ray.CreateTransformedCopy(nativeContext.TransformToContext);
        Point3D point;
        Point3D endPoint;
        if (guidePlane.TryGetPointInPlane(startRay, out point) &&
            guidePlane.TryGetPointInPlane(ray, out endPoint)) {
          IList<SketchCurveSnapRequestData> snaps;
          Matrix matrix = Matrix.CreateTranslation(endPoint - point);
          matrix = matrix*Matrix.CreateTranslation(initialTranslation);
          initialTranslation = Vector.Zero;

          // Re-added on each Drag so the snap manager keeps skipping the moving curves and the
          // parents of moving points.
          foreach (ISketchCurve curve in snapIgnoreList)
            nativeContext.SnapManager.IgnoreObjects.Add(curve);

          DragBoundarySet boundaries = new DragBoundarySet();
          // Drag boundaries are collected only for a single dragged item. With several items the
          // boundary set stays empty.
          if (sketchCurves.Count + curvePoints.Count == 1) {
            foreach (DragBoundarySet set in dragContext.DragBoundarySets.Values) {
              boundaries.AddRange(set);
            }
          }
          Converter<Vector, Vector> constraint = boundaries.Evaluate;

          if (command == null) {
            command = new DragCurvesCommand(window.RootContext, nativeContext, dragContext, sketchCurves, curvePoints,
                                            preselected, startRay, rescaleMode, null, UsesSnapManager, false, false) {};
          }
          this.transform = matrix;
          snaps = (this.snapPoints ?? EmptyList<SketchCurveSnapRequestData>.Default);

          // The final flag is true only when there are no snap points and the context's
          // preselection is still the one the drag started from.
          command.Update(CopyMode, transform, snaps, constraint, snaps.Count == 0 && nativeContext.Preselection == preselected);
          return command;
        }

        return null;
      }
    }

    #endregion

    /// <summary>
    /// Indicators are drawn only in primary views of each transformed graphics context. Existing
    /// relationships are shown only when beta options are off, while new relationships are always
    /// shown. The snap manager and the original curve outlines appear only during a mouse
    /// operation.
    /// </summary>
    public bool Render(IGraphics render, double pixelSize, bool highLight) {
      while (true) {
        if (window.MouseOperation != MouseOperation.None) {
          render.DrawSnapManager();
        }

        foreach (Pair<IList<IInstance>, IGraphics> pair in NativeContextHelper.GetTransformedGraphics(nativeContext, render)) {
          if(pair.Second.IsPrimaryView)
          {
            foreach (ICurvePoint curvePoint in curvePoints)
            {
              RenderCurvePointStuff(pair.Second, curvePoint);
            }
            foreach (DragBoundarySet set in dragContext.DragBoundarySets.Values) {
              pair.Second.DrawLines(set.GetPolyline(GraphicsSceneContext.TessellationQuality, transform.Translation),
                                LineAppearance.DragRegionBoundary);
            }
            if (!UserSettings.Default.BetaOptions) {
              foreach (ICurveRelationship relationship in relationshipsToDisplay) {
                IndicatorHelper.DrawRelationship(pair.Second, relationship);
              }
            }
            foreach (ICurveRelationship relationship in dragContext.NewRelationships) {
              IndicatorHelper.DrawRelationship(pair.Second, relationship);
            }
            if (window.MouseOperation != MouseOperation.None) {
              foreach (SnapOriginalCurveShape shape in snapProviders.OfType<SnapOriginalCurveShape>()) {
                pair.Second.DrawLine(shape.Curve.Curve.GetPolyline(shape.Curve.Parameterization.Range), LineAppearance.DragRegionBoundary);
              }
            }
          }
        }

        return true;
      }
    }

    /// <summary>
    /// Draws vertex angle indicators around the drag plane normal, in the window's units. The
    /// point's own evaluation is included together with each connected point that is not deleted.
    /// </summary>
    private void RenderCurvePointStuff(IGraphics render, ICurvePoint curvePoint) {
      while (true) {
        if (curvePoint.IsDeleted) {
          return;
        }
        ICollection<ICurvePoint> connected = dragContext.GetCurvePointConnections(curvePoint);
        List<ITrimmedCurveEvaluation> curves = new List<ITrimmedCurveEvaluation>();
        curves.Add(curvePoint.Evaluation);
        foreach (ICurvePoint connectedPoint in connected) {
          if (!connectedPoint.IsDeleted) {
            curves.Add(connectedPoint.Evaluation);
          }
        }
        IndicatorHelper.DrawVertexAngleIndicators(render, SetUnitsCommand.GetUnits(window), dragContext.Plane.DirZ, curves);
        return;
      }
    }

    #region Plane fetching

    /// <summary>
    /// Planes are tried in order: a drawing sheet, then a drawing view's sheet plane, then a DCM
    /// container's plane. After those come the context's sketching plane, when the native sketch is
    /// absent or coincident with it, and then the plane of a planar sketch curve. A drawing-view
    /// plane is used only if the window sketch is absent or parallel to it, and it is moved into
    /// context space.
    /// </summary>
    public static IPlane GetPlane(IInteractionContext nativeContext, IEvaluation evaluation, IEvaluation nativeEval) {
      while (true) {
        ISketchCurveContainer windowContainer = evaluation.GetParent<ISketchCurveContainer>();
        ISketchCurveContainer nativeContainer = nativeEval.GetParent<ISketchCurveContainer>();

        // No container likely means grid lines
        if (nativeContainer == null) {
          return null;
        }

        ISketch windowSketch = windowContainer as ISketch;
        ISketch nativeSketch = nativeContainer as ISketch;

        IOccurrence occurrence = evaluation as IOccurrence;
        IDrawingView drawView = null;
        if (occurrence != null)
          drawView = occurrence.RootInstance as IDrawingView;

        IPlane sketchingPlane = nativeContext.SketchingPlane;

        if (nativeSketch is IDrawingSheet) {
          return nativeSketch.Plane;
        } else if (drawView != null) {
          if (windowSketch == null ||
              drawView.Parent.Plane.DirZ.IsParallelTo(windowSketch.Plane.DirZ)) {
            return drawView.Parent.Plane.CreateTransformedCopy(nativeContext.TransformToContext);
          }
        }

        if (windowSketch != null && windowSketch is IDCMSketchCurveContainer) {
          return windowSketch.Plane;
        }

        if (sketchingPlane != null) {
          if (nativeSketch == null ||
              Plane.Coincident(sketchingPlane, nativeSketch.Plane)) {
            return sketchingPlane;
          }
        }
        ISketchCurve sketchCurve = nativeEval.GetParentOrSelf<ISketchCurve>();
        if (sketchCurve != null &&
            TrimmedCurve.IsPlanarTrimmedCurve(sketchCurve.TrimmedCurve, out sketchingPlane)) {
          return sketchingPlane;
        }

        return null;
      }
    }

    #endregion

    /// <summary>
    /// Builds one dragger per native context and leaves out contexts that produce none, so the
    /// result can be empty.
    /// </summary>
    public static ICollection<IDragger> GetSketchDraggers(IInteractionWindow window, ICollection<IEvaluation> evals, ILine startRay) {
      while (true) {
        List<IDragger> results = new List<IDragger>();
        foreach (KeyValuePair<IInteractionContext, List<Pair<IEvaluation, IEvaluation>>> pair in
            NativeContextHelper.GroupEvalsByNativeContext(window.RootContext, evals)) {
          IDragger dragger = GetSketchDraggers(window, pair.Key, pair.Value, startRay);
          if (dragger != null) {
            results.Add(dragger);
          }
        }
        return results;
      }
    }

    /// <summary>
    /// Each pair holds the window-space evaluation and its native counterpart. Entries are dropped
    /// when the section mode forbids them or when no plane is found for them.
    /// </summary>
    private static IDragger GetSketchDraggers(IInteractionWindow window, IInteractionContext context, IList<Pair<IEvaluation, IEvaluation>> evals, ILine startRay) {
      while (true) {
        List<ISketchCurve> eligibleSketchCurves = new List<ISketchCurve>();
        List<ICurvePoint> eligibleCurvePoints = new List<ICurvePoint>();
        IEvaluation preselectedCurvePoint = null;
        IPlane plane = null;

        bool hasToolCurve = false;

        foreach (Pair<IEvaluation, IEvaluation> pair in evals) {
          IEvaluation eval = pair.First;
          IEvaluation nativeEval = pair.Second;

            if (!LegacyHelper.NewSectionModes || ToolHelper.CanSelectSectionSketchObject(eval, window.SectionMode)) {

              if (!hasToolCurve) {
                // Stays true once any evaluation belongs to a DCM container. A tool curve in the
                // selection turns rescale mode off for the whole dragger.
                hasToolCurve = eval.GetParentOrSelf<ISketchCurve>()?.Parent is IDCMSketchCurveContainer;
              }

                IPlane evalPlane = GetPlane(context, eval, nativeEval);


                if (evalPlane != null) {
                  IEvaluation choppedEval = nativeEval;

                  ISketchCurve curve = nativeEval as ISketchCurve;
                  if (curve != null) {
                    // A point curve is dragged through its origin point rather than as a curve.
                    IPointCurve pointCurve = curve.TrimmedCurve.GetGeometry<IPointCurve>();
                    if (pointCurve != null) {
                      choppedEval = curve.GetCurvePoint(pointCurve.Origin);
                    }
                  }

                  ICurvePoint curvePoint = nativeEval as ICurvePoint;
                  // A midpoint drags its whole parent curve, so the entry is stored as a sketch
                  // curve and the preselected value may also be a curve.
                  if (curvePoint != null && curvePoint.Evaluation is MidPoint) {
                    choppedEval = curvePoint.Parent;
                  }

                  if (choppedEval is ICurvePoint) {
                    eligibleCurvePoints.Add((ICurvePoint)choppedEval);
                  } else if (choppedEval is ISketchCurve) {
                    eligibleSketchCurves.Add((ISketchCurve)choppedEval);
                  }

                  if (nativeEval == context.Preselection) {
                    preselectedCurvePoint = choppedEval;
                    plane = evalPlane;
                  } else {

                    // When a curve group is preselected, the plane comes from the last evaluation
                    // that had one.
                    if (context.Preselection is ISketchCurveGroup) {
                      plane = evalPlane;
                    }

                  }
                }
              
            }
        }

        // This fallback applies only when no preselected item and no group plane were found.
        if (preselectedCurvePoint == null && plane == null) {
          plane = ToolPlaneFactory.GetRawSectionPlane(context.Preselection, null);
        }

        if (plane == null) {
          return null;
        }

        if (eligibleCurvePoints.Count == 0 && eligibleSketchCurves.Count == 0) {
          return null;
        }

        // Rescale mode is on only while a section mode is active and no tool curve was selected.
        return new SketchMultiDragger(window, eligibleSketchCurves, eligibleCurvePoints, preselectedCurvePoint, startRay, window.SectionMode != SectionMode.None && !hasToolCurve, plane);

      }
    }

    /// <summary>
    /// Offers a dragged curve's shape as a snap target, tagged with SnapObject so a snap can be
    /// traced back to its curve.
    /// </summary>
    public class SnapOriginalCurveShape : ISnapProvider, IRaySnapProvider  {
      private readonly IInteractionContext context;
      private readonly ITrimmedCurve curve;
      private IBounded snapObject;
      private readonly bool snapEndTangent;

      public SnapOriginalCurveShape(IInteractionContext context, ITrimmedCurve curve, bool snapEndTangent) {
        this.context = context;
        this.curve = curve;
        this.snapObject = null;
        this.snapEndTangent = snapEndTangent;
      }

      public ITrimmedCurve Curve
      {
        get { return curve; }
      }


      public IBounded SnapObject
      {
        get { return snapObject; }
        set { snapObject = value; }
      }


      /// <summary>
      /// The snap geometry is the full underlying curve, while the snap point is the cursor
      /// projected onto the stored trimmed curve. Endpoint-tangent snaps follow only when
      /// snapEndTangent was requested.
      /// </summary>
      public IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo) {
        SnapCurveIncidentInstance snap = new SnapCurveIncidentInstance(TrimmedCurve.Create(this.curve.Curve),
                                                                       this.curve.ProjectPointToCurve(cursorPoint).Point,
                                                                       false, false, this.Category);
        snap.SnapObject = SnapObject;
        yield return snap;

        if (snapEndTangent) {
          foreach (SnapInstance instance in SnapEndpointTangent.CreateEndpointTangent(cursorPoint, this.curve, SnapCategory.SnapEndpointTangent)) {
            instance.SnapObject = SnapObject;
            yield return instance;
          }
        }
      }

      /// <summary>
      /// Finds the parameter on the untrimmed curve that best matches the ray, and yields nothing
      /// if there is none. That curve point is projected back onto the ray to form a cursor point.
      /// Point snapping then runs from there, and each result records the adjusted cursor.
      /// </summary>
      public IEnumerable<SnapInstance> Snap(ILine cursorRay, SnapInfo snapInfo)
      {
        double param, paramOnSnapLine;
        ITrimmedCurve trimmedCurve = TrimmedCurve.Create(curve.Curve);
        if (!TrimHelper.TryGetParamOnTrack(trimmedCurve, cursorRay, out param, out paramOnSnapLine, false))
        {
          yield break;
        }
        Point3D cursorPoint = cursorRay.ProjectPoint(trimmedCurve.Evaluate(param).Point).Point;

        foreach (SnapInstance instance in Snap(cursorPoint, snapInfo))
        {
          instance.AdjustCursoPoint = cursorPoint;
          yield return instance;
        }
      }
      public bool NeedsCurve
      {
        get
        {
          return false;
        }
      }

      public SnapCategory Category
      {
        get { return SnapCategory.SnapCurve; }
      }

      public void Reset() {
      }

      public IInteractionContext CurrentContext
      {
        get { return context; }
      }
    }

    /// <summary>
    /// Always yields one snap at the fixed target point, wherever the cursor is, reported as an
    /// endpoint snap.
    /// </summary>
    private class SnapArcClosedProvider : ISnapProvider {
      private readonly ITrimmedCurve curve;
      private readonly Point3D targetPoint;
      private readonly IInteractionContext context;

      public SnapArcClosedProvider(IInteractionContext context, ITrimmedCurve curve, Point3D targetPoint) {
        this.context = context;
        this.curve = curve;
        this.targetPoint = targetPoint;
      }

      public IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo) {
        yield return new SnapCurveIncidentInstance(curve, targetPoint, true, false, Category);
      }

      public bool NeedsCurve
      {
        get
        {
          return false;
        }
      }

      public SnapCategory Category
      {
        get { return SnapCategory.SnapEndpoint; }
      }

      public void Reset() {
      }

      public IInteractionContext CurrentContext
      {
        get { return context; }
      }
    }
  }
}
