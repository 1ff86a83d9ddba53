/*
 * Draws and hit-tests a single datum line, clipped to a finite segment sized from the surrounding
 * part, sketch and grid. DoUpdate runs through the base Update whenever the session state changes
 * and rebuilds trimmedCurve and its polyline. Draw, GetHitList and CanSelect all read that cached
 * pair, so each public entry calls Update first. Drawing layers four translucent passes, adds a
 * cross-hair where the line pierces the section plane, and adds another when the line points at
 * the viewer. Hit testing tests the section-plane point, the long super-sketch axis or the
 * polyline, depending on section and sketch state.
 */
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.SessionCore;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.UserInterface
{
  public class DatumLineDisplay : DatumDisplay
  {
    private readonly IDatumLine datumLine;
    /// <summary>
    /// Finite segment of the infinite datum line from GetBoundedDatumLine; polyline below is its
    /// vertex list, and DoUpdate replaces both together.
    /// </summary>
    private ITrimmedCurve trimmedCurve;
    private Point3D[] polyline;
    private readonly Color selectionColor;
    private readonly Color light;
    private readonly Color dark;
    private readonly Color red;
    private readonly Color green;
    private readonly Color lightPinned;
    private readonly Color darkPinned;

    /// <summary>
    /// The display of datumLine in scene: a white base under a dashed grey core (black when pinned), the X
    /// and Y axes of a sketch plane in red and green, a selection drawn as a datum point's halo.
    /// </summary>
    public DatumLineDisplay(IDatumLine datumLine, GraphicsScene scene) {
      Argument.IsNotNull("datumLine", datumLine);
      Argument.IsNotNull("scene", scene);

      this.datumLine = datumLine;
      this.light = Color.White;
      this.lightPinned = Color.White;
      this.dark = Color.Gray;
      this.darkPinned = Color.Black;
      this.red = Color.Red;
      this.green = Color.Green;
      this.selectionColor = Color.FromArgb(80, Color.Green);

      // Fills trimmedCurve and polyline through the base-class state check.
      Update(scene.HostWindow);
    }

    public override SelectionHit UpdateHit(
      GraphicsScene renderer,
      SelectionHit currentHit,
      SelectionHit masterHit,
      ICursorRay cursorRay,
      OblaLio.Geometry.Matrix transformFromMaster) {
      // Re-runs hit testing against this line; on a hit it returns a hit for masterHit carrying
      // the new point and distance along the ray, otherwise SelectionHit.Empty.
      SelectionHit firstHit = GetHitList(renderer, currentHit.TargetEvaluation as IDatumBase, cursorRay, transformFromMaster).GetFirstHit();
      if (firstHit.TargetEvaluation != null)
        return new SelectionHit(masterHit, firstHit.ApproximatePoint, firstHit.DistanceAlong);
      return SelectionHit.Empty;
    }

    /// <summary>
    /// Hit for the point where the line crosses the section plane; null when there is no crossing,
    /// when the crossing is an in-plane segment rather than a point curve, or when the cursor ray
    /// is not near that point.
    /// </summary>
    private SelectionHit GetIntersectionHit(GraphicsScene renderer, ICursorRay cursorRay, OblaLio.Geometry.Matrix transformFromMaster) {
      ITrimmedCurve curve = SectionPlaneIntersection(renderer, transformFromMaster);
      if (curve == null)
        return null;
      IPointCurve geometry = curve.GetGeometry<IPointCurve>();
      if (geometry == null)
        return null;
      Point3D origin = geometry.Origin;
      if (CursorRay.IsSelectPoint(cursorRay, origin))
        return new SelectionHit((object) this.datumLine, origin,
          ((IHasCurve) cursorRay.Ray).ProjectPoint(origin).Param);
      return null;
    }

    public override SelectionHitList GetHitList(
      GraphicsScene scene,
      IDatumBase datumOcc,
      ICursorRay cursorRay,
      OblaLio.Geometry.Matrix transformFromMaster) {
      // Refreshes the cached polyline before it is tested below.
      Update(scene.HostWindow);
      SelectionHitList hitList = new SelectionHitList();
      Point3D selectedPoint;
      // When a section is shown, edge and 3D selection are off and the line is not in the plane,
      // only its crossing point with the section plane can be picked.
      if (!CanSelect(scene, transformFromMaster)) {
        SelectionHit intersectionHit = GetIntersectionHit(scene, cursorRay, transformFromMaster);
        if (intersectionHit != null)
          hitList.Add(intersectionHit);
        return hitList;
      }

      if (Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxes &&
          (this.datumLine is IImplicitDatumLine || this.datumLine.Parent is IDCMSketchCurveContainer)) {
        BoxUV gridExtent = scene.GridExtent;
        // The axis becomes a practically unbounded segment: with a grid extent spanning 50 by 20
        // units it runs from parameter -50000 to 50000.
        double extent = 1000.0 * Math.Max(gridExtent.IntervalU.Span, gridExtent.IntervalV.Span);
        Point3D[] axisPolyline = new LineSegment(this.datumLine.Line.Evaluate(-extent).Point,
          this.datumLine.Line.Evaluate(extent).Point).GetPolyline(PolylineAccuracy.Undefined);
        if (CursorRay.IsSelectPolyline(cursorRay, axisPolyline, out selectedPoint)) {
          ICurveEvaluation axisEvaluation = ((IHasCurve) cursorRay.Ray).ProjectPoint(selectedPoint);
          // The last argument is the gap between the picked point and its projection on the ray, a
          // closeness measure for the hit.
          hitList.Add(new SelectionHit((object) this.datumLine, selectedPoint, axisEvaluation.Param,
            (selectedPoint - axisEvaluation.Point).Magnitude));
        }
        return hitList;
      }

      // Regular case: test the cached clipped polyline.
      if (CursorRay.IsSelectPolyline(cursorRay, this.polyline, out selectedPoint)) {
        ICurveEvaluation evaluation = ((IHasCurve) cursorRay.Ray).ProjectPoint(selectedPoint);
        hitList.Add(new SelectionHit((object) this.datumLine, selectedPoint, evaluation.Param,
          (selectedPoint - evaluation.Point).Magnitude));
      }
      return hitList;
    }

    /// <summary>
    /// True when no section is shown, when edge selection is allowed, when the scene allows 3D
    /// geometry selection, or when the polyline's first two points both lie in the section plane.
    /// </summary>
    private bool CanSelect(
      GraphicsScene view,
      OblaLio.Geometry.Matrix transformFromMaster) {
      IPlane sectionPlane = DatumDisplay.GetSectionPlane(view, transformFromMaster);
      if (sectionPlane == null)
        return true;
      if (view.HostWindow.CustomSelection.IsSelectionAllowed(CustomSelectionType.Edges) == true)
        return true;
      if (view.CanSelect3DGeometry)
        return true;
      return sectionPlane.ContainsPoint(this.polyline[0]) && sectionPlane.ContainsPoint(this.polyline[1]);
    }

    protected override void DoUpdate(IHostWindow window) {
      // Order matters: the polyline is taken from the freshly bounded curve.
      this.trimmedCurve = DatumLineDisplay.GetBoundedDatumLine(this.datumLine, window);
      this.polyline = this.trimmedCurve.GetPolyline(PolylineAccuracy.Undefined);
    }

    public void Draw(
      GraphicsScene view,
      IPlane sectionPlane,
      SelectionStyle selectionStyle) {
      // Refreshes cached geometry so every pass below uses the current segment.
      Update(view.HostWindow);
      // Point where the line pierces sectionPlane, or null with no section or a line parallel to
      // it; it gets a cylinder-axis cross-hair.
      IPointCurve sectionPoint = GetSectionPlaneIntersection(this.datumLine, sectionPlane);
      IList<Point3D[]> crossHair = null;
      if (sectionPoint != null)
        crossHair = SketchRenderingHelper.GetCrossHairPolyline(view.GetCrossSize(), sectionPoint.Origin, sectionPlane.DirX, sectionPlane.DirY, 1.0);
      if (crossHair != null)
        view.DrawLines(crossHair, LineAppearance.CylinderAxis);

      if (view.HostWindow.CustomSelection.IsSelectionAllowed(CustomSelectionType.Axes) == true) {
        // Camera direction in world space, from the inverse view-projection and world transforms.
        Transform4 viewToWorld = view.transViewProjInv * view.transWorldInv;
        Direction viewDirection = viewToWorld.DirZ;
        bool isEndOn;
        // In perspective the line counts as end-on when its two ends project to within 0.5 of each
        // other in X and Y, with Z dropped; in parallel projection a direction check against the
        // view axis is enough.
        if (view.IsPerspectiveView) {
          Point3D start = this.trimmedCurve.StartPoint;
          Point3D end = this.trimmedCurve.EndPoint;
          view.Project(ref start);
          view.Project(ref end);
          start.Z = 0.0;
          end.Z = 0.0;
          isEndOn = (start - end).Magnitude <= 0.5;
        } else {
          isEndOn = this.datumLine.Line.Direction.IsParallelTo(viewDirection);
        }
        if (isEndOn) {
          // End-on the line would collapse to a dot, so a cross-hair aligned with the screen is
          // drawn at its origin instead, wide and tinted when highlighted.
          IList<Point3D[]> endOnCrossHair = SketchRenderingHelper.GetCrossHairPolyline(view.GetCrossSize(), this.datumLine.Line.Origin,
            viewToWorld * Direction.DirX, viewToWorld * Direction.DirY, 1.0);
          if (selectionStyle.IsHighlight)
            view.DrawLines(endOnCrossHair, 4f, this.selectionColor);
          else
            view.DrawLines(endOnCrossHair, LineAppearance.RubberbandLine);
        }
      }

      Color lightColor = this.datumLine.Pinned ? this.lightPinned : this.light;
      Color darkColor;
      IImplicitDatumLine implicitLine = this.datumLine as IImplicitDatumLine;
      IDatum parentDatum = this.datumLine.Parent.Parent as IDatum;
      IDCMSketchCurveContainer sketchContainer = this.datumLine.Parent as IDCMSketchCurveContainer;
      // && binds tighter than ||, so this is (parent datum and sketch container) or an implicit
      // line, the lines that get axis colouring.
      if (parentDatum != null && sketchContainer != null || implicitLine != null) {
        // Implicit lines carry their own AxisType; otherwise it comes from the definition of the
        // master occurrence.
        AxisType axisType = implicitLine != null
          ? implicitLine.AxisType
          : Occurrence.GetMaster<IDatumLine>(this.datumLine).Definition.AxisType;
        if (axisType == AxisType.X)
          darkColor = this.red;
        else if (axisType == AxisType.Y)
          darkColor = this.green;
        else
          darkColor = this.datumLine.Pinned ? this.darkPinned : this.dark;

        bool isActiveSketch = sketchContainer == null || sketchContainer.ActiveSketch;
        // Lines of an inactive sketch have every alpha divided by 4, e.g. 200 to 50 and 80 to 20;
        // active ones keep full alpha and draw their faint overlay pair as Hidden instead of
        // Normal.
        int fade = isActiveSketch ? 1 : 4;
        DisplayStyle overlayStyle = isActiveSketch ? DisplayStyle.Hidden : DisplayStyle.Normal;
        // Two Normal passes, a solid light base 3 wide and a dashed dark core 1 wide, then the
        // same pair thinner and fainter in overlayStyle.
        view.DrawLine(this.polyline, new LineAppearance(Color.FromArgb(200 / fade, lightColor), 3f, -1, 3f, DisplayStyle.Normal));
        view.DrawLine(this.polyline, new LineAppearance(Color.FromArgb(240 / fade, darkColor), 1f, 0x5F5F5F5F, 3f, DisplayStyle.Normal));
        view.DrawLine(this.polyline, new LineAppearance(Color.FromArgb(80 / fade, lightColor), 2f, -1, 3f, overlayStyle));
        view.DrawLine(this.polyline, new LineAppearance(Color.FromArgb(80 / fade, darkColor), 0.75f, 0x5F5F5F5F, 3f, overlayStyle));
      } else {
        darkColor = this.datumLine.Pinned ? this.darkPinned : this.dark;
        view.DrawLine(this.polyline, new LineAppearance(Color.FromArgb(200, lightColor), 3f, -1, 3f, DisplayStyle.Normal));
        view.DrawLine(this.polyline, new LineAppearance(Color.FromArgb(240, darkColor), 1f, 0x5F5F5F5F, 3f, DisplayStyle.Normal));
        // Same layering at full alpha; the faint pair uses the default display style of
        // LineAppearance.
        view.DrawLine(this.polyline, new LineAppearance(Color.FromArgb(80, lightColor), 2f, -1, 3f));
        view.DrawLine(this.polyline, new LineAppearance(Color.FromArgb(80, darkColor), 0.75f, 0x5F5F5F5F, 3f));
      }

      // Selection outline is 4 wide when highlighted, else 3, and blue for a secondary selection,
      // else translucent green; with a visible section crossing only the cross-hair is outlined,
      // otherwise the whole polyline.
      if (selectionStyle.Type != SelectionType.None) {
        float width = selectionStyle.IsHighlight ? 4f : 3f;
        Color color = selectionStyle.IsSecondary ? Color.FromArgb(150, Color.Blue) : this.selectionColor;
        if (sectionPoint != null && view.HostWindow.ShowSection) {
          if (crossHair != null)
            view.DrawLines(crossHair, width, color);
        } else {
          view.DrawLine(this.polyline, width, color, false);
        }
      }
    }

    public ITrimmedCurve TrimmedCurve
    {
      get { return this.trimmedCurve; }
    }

    /// <summary>
    /// Clips line to box: false for an empty box, no intersection or a zero-length overlap;
    /// otherwise the overlap is widened by its span times DatumPlaneDisplay.DefaultInflation and
    /// turned into a segment.
    /// </summary>
    public static bool TryIntersectWithBox(
      ILine line,
      Box box,
      out ITrimmedCurve trimmedCurve) {
      trimmedCurve = null;
      if (box.IsEmpty)
        return false;
      double start;
      double end;
      if (!box.Intersect(line, out start, out end))
        return false;
      Interval interval = new Interval(start, end);
      if (interval.IsZero)
        return false;
      interval = interval.Inflate(interval.Span * DatumPlaneDisplay.DefaultInflation);
      trimmedCurve = new LineSegment(line.Evaluate(interval.Start).Point, line.Evaluate(interval.End).Point);
      return true;
    }

    /// <summary>
    /// A line perpendicular to the plane's normal is parallel to the plane and has no single
    /// crossing point.
    /// </summary>
    private static IPointCurve GetSectionPlaneIntersection(IDatumLine datumLine, IPlane sectionPlane) {
      if (sectionPlane == null)
        return null;
      if (sectionPlane.DirZ.IsPerpendicularTo(datumLine.Line.Direction))
        return null;
      Point3D point;
      if (!sectionPlane.TryGetPointInPlane(datumLine.Line, out point))
        return null;
      else
        return new PointGeometryCurve(point);
    }

    /// <summary>
    /// Sizes the segment from what surrounds the line: part bodies and meshes, the sketch curves
    /// and plane origin of a parent datum, and either a grid-based span or the line's own box;
    /// TryIntersectWithBox then clips the line to the union.
    /// </summary>
    private static ITrimmedCurve GetBoundedDatumLine(
      IDatumLine datumLine,
      IHostWindow window) {
      Box box = Box.Empty;
      ITrimmedCurve boundedLine;
      IDatum parentDatum = datumLine.GetParent<IDatum>();
      bool isImplicit = datumLine is IImplicitDatumLine;
      // Non-implicit lines use their parent part; implicit lines do so only when part-adjusted
      // super-sketch axes are on.
      IPart part = !isImplicit || Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxesPartAdjusted
        ? datumLine.Parent as IPart
        : null;
      // Fallback under that setting: the master of the parent datum's parent, when it is a part.
      if (part == null && Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxesPartAdjusted)
        part = Occurrence.GetMaster<IEvaluation>(parentDatum != null ? parentDatum.Parent : null) as IPart;

      if (part != null) {
        foreach (INominalBody body in part.WalkAllBodies)
          box = Box.Unite(box, body.GetBoundingBox(OblaLio.Geometry.Matrix.Identity));
        foreach (IMesh mesh in part.WalkChildren<IMesh>((IPart) null)) {
          MeshDisplay meshDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
          if (meshDisplay != null)
            box = Box.Unite(box, meshDisplay.GetBoundingBox(mesh.MasterTransform));
        }
        // A plain part-level line is bounded by the part's bodies and meshes alone and returns
        // here.
        if (parentDatum == null && !isImplicit && TryIntersectWithBox(datumLine.Line, box, out boundedLine))
          return boundedLine;
      }

      if (parentDatum != null) {
        foreach (ISketchCurveContainer container in parentDatum.GetChildren<ISketchCurveContainer>()) {
          foreach (ISketchCurve sketchCurve in container.SketchCurves)
            box = Box.Unite(box, sketchCurve.GetBoundingBox(OblaLio.Geometry.Matrix.Identity));
        }
        // Adding the plane origin keeps the box from being empty for a datum without sketch
        // curves.
        box = Box.Unite(box, new Box(((IPlanarEvaluation) parentDatum).Plane.Origin));
      }

      Box lineBox;
      if (License.Instance.IsSuperSketcherEnabled &&
          Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxesUnitAdjusted &&
          parentDatum != null && window != null) {
        // Grid-scaled half length: with a minor grid of 2 units it is 60 times (1 -
        // DefaultInflation), offsetting the widening that TryIntersectWithBox applies later.
        double halfLength = 30.0 * window.MinorGridSizeInUserUnits * (1.0 - DatumPlaneDisplay.DefaultInflation);
        lineBox = new Box(new LineSegment(datumLine.Line.Evaluate(-halfLength).Point,
          datumLine.Line.Evaluate(halfLength).Point).GetPolyline(PolylineAccuracy.Coarse));
      } else {
        lineBox = datumLine.GetBoundingBox(OblaLio.Geometry.Matrix.Identity);
      }
      box = Box.Unite(box, lineBox);

      if (TryIntersectWithBox(datumLine.Line, box, out boundedLine))
        return boundedLine;
      // Last resort when nothing bounds the line: a short segment from parameter -0.02 to 0.02.
      return new LineSegment(datumLine.Line.Evaluate(-0.02).Point, datumLine.Line.Evaluate(0.02).Point);
    }

    public Box GetBoundingBox(OblaLio.Geometry.Matrix trans)
    {
      return this.trimmedCurve.GetBoundingBox(trans);
    }

    /// <summary>
    /// Point curve where the line crosses the section plane, the whole cached segment when both its
    /// ends lie in the plane, or null when no section is shown or neither case holds.
    /// </summary>
    public override ITrimmedCurve SectionPlaneIntersection(GraphicsScene view, OblaLio.Geometry.Matrix transformFromMaster) {
      var plane = DatumDisplay.GetSectionPlane(view, transformFromMaster);
      if (plane != null) {
        var pointCurve = GetSectionPlaneIntersection(this.datumLine, plane);
        if (pointCurve != null)
          return OblaLio.Geometry.TrimmedCurve.Create(pointCurve);
        else if (plane.ContainsPoint(this.trimmedCurve.StartPoint) &&
                 plane.ContainsPoint(this.trimmedCurve.EndPoint))
          return this.trimmedCurve;
      }

      return null;
    }
  }
}
