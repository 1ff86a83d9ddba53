/*
 * Models a dimension that measures a sketch curve's offset from a base point and, when its value
 * is edited, drags the curve so the distance matches. UpdateDimensionFromEval finds the base
 * point, the start anchor, the measuring direction and the target point on the curve, and sets
 * Geometry, StartAnchorSelection and TargetPoint. MoveCurve turns a new value into a snap curve
 * through GetSnapCurve and runs drag commands that move the curve onto it. While MoveCurve runs,
 * desiredValue holds the requested value, and Snap reads it to offer that snap curve.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;

#endregion

namespace OblaLio.UserInterface
{
  /// <summary>
  /// The measurement is a DirectedDistanceUIDimensionGeometry from the base point, along the
  /// in-plane normal of the curve, to TargetPoint on the curve.
  /// </summary>
  internal class SketchCurveOffsetDimension : SketchModificationDimension
  {
    /// <summary>
    /// The sketch curve being dimensioned, fixed at construction.
    /// </summary>
    private readonly ISketchCurve curve;
    /// <summary>
    /// Supplies the sketch plane, the connected curves and relationships, and the drag cache that
    /// MoveCurve clears.
    /// </summary>
    private readonly SketchDragContext dragContext;
    /// <summary>
    /// Non-null only inside MoveCurve, from the new value being stored until the drag finishes or
    /// no snap curve is found.
    /// </summary>
    private double? desiredValue;

    public override ISketchCurve Curve
    {
      get { return curve; }
    }

    /// <summary>
    /// The fields are assigned before OnSessionUpdated so that the refresh it triggers can use
    /// curve and dragContext.
    /// </summary>
    protected SketchCurveOffsetDimension(UIObject parent, ISketchCurve curve, SketchDragContext dragContext) : base(parent, curve, null, null, false)
    {
      this.curve = curve;
      this.dragContext = dragContext;
      OnSessionUpdated(null, null);
    }

    /// <summary>
    /// Returns null without adding anything when the drag context has no plane, or when
    /// rectangleOnly is set and no start anchor was found; otherwise the dimension is added to the
    /// root and its text gets focus.
    /// </summary>
    public static UIDimension SetupOffsetDimension (IInteractionWindow window, ISketchCurve curve, SketchDragContext dragContext, bool rectangleOnly)
    {
      if (dragContext.Plane == null)
        return null;

      UIDimension dimension = new SketchCurveOffsetDimension(window.RootUIObject, curve, dragContext);

      if (rectangleOnly == true && dimension.StartAnchorSelection == null)
        return null;

      window.RootUIObject.Add(dimension);
      window.RootUIObject.SetFocus(dimension.DimensionText);

      return dimension;
    }

    /// <summary>
    /// Unlike the other overload, this always keeps the dimension, and it prefers
    /// preferredBasePoint when several connected lines offer a base point.
    /// </summary>
    public static UIDimension SetupOffsetDimension(IInteractionWindow window, ISketchCurve curve, Point3D preferredBasePoint, SketchDragContext dragContext)
    {
      if (dragContext.Plane == null)
        return null;

      SketchCurveOffsetDimension dimension = new SketchCurveOffsetDimension(window.RootUIObject, curve, dragContext);

      // Clearing Geometry forces the base-point search in UpdateDimensionFromEval to run again,
      // this time with the preferred point.
      dimension.Geometry = null;
      dimension.UpdateDimensionFromEval(preferredBasePoint);

      window.RootUIObject.Add(dimension);
      window.RootUIObject.SetFocus(dimension.DimensionText);

      return dimension;
    }

    protected override void UpdateDimensionFromEval()
    {
      UpdateDimensionFromEval(null);
    }

    /// <summary>
    /// The base point defaults to the 75% point of the curve and is replaced only while Geometry is
    /// null; the measuring direction and TargetPoint are recomputed on every call.
    /// </summary>
    protected void UpdateDimensionFromEval(Point3D? preferredBasePoint)
    {
      // use a 75% point to prevent us from trying to find a base point for a tangent relationship
      Point3D point = curve.TrimmedCurve.EvalProportion(.75).Point;
      // Projecting the point gives the curve parameter whose tangent later sets the measuring
      // direction.
      ParamPoint paramPoint = new ParamPoint(curve.TrimmedCurve, curve.TrimmedCurve.ProjectPoint(point).Param);
      ICurveEvaluation tangentEval;
      TangencyHelper.GetPerpendicularPosition(point, paramPoint, out tangentEval);

      IEvaluation startAnchorSelection = StartAnchorSelection;

      Direction direction;
      // Base-point search: for a rectangle side, the two adjacent sides are parallel to the normal
      // and touch this side, so their far ends are candidates, and the dimension then measures the
      // rectangle's width.
      if (Geometry == null)
      {
        direction = (point - tangentEval.Point).Direction;
        // A zero direction means the point and the evaluated point coincide; for a line, the
        // in-plane normal (line direction × plane Z) is used instead.
        if (direction.IsZero)
        {
          ILine curveLine = curve.TrimmedCurve.GetCurve<ILine>();
          if (curveLine != null)
            direction = Vector.Cross(curveLine.Direction, dragContext.Plane.DirZ).Direction;
        }
        if (!direction.IsZero)
        {
          ICollection<IEvaluation> selection = CurrentContext.Selection;
          // Each qualifying line overwrites the previous candidate, so the last match wins unless
          // one ends at preferredBasePoint, which stops the loop.
          foreach (ISketchCurve other in dragContext.GetIntersectingSketchCurveConnections(curve))
          {
            if (other.IsDeleted)
              continue;
            ILine line = other.TrimmedCurve.GetCurve<ILine>();
            if (line == null)
              continue;
            bool otherIsSelected = false;
            // A connected line is skipped when any of its own connections other than this curve is
            // selected.
            foreach (ISketchCurve otherOther in dragContext.GetIntersectingSketchCurveConnections(other))
            {
              if (otherOther != curve && selection.Contains(otherOther))
              {
                otherIsSelected = true;
                break;
              }
            }
            if (otherIsSelected)
              continue;

            if (line.Direction.IsParallelTo(direction))
            {
              // Whichever endpoint of the connected line lies on this curve, the opposite endpoint
              // becomes the base point and its curve point becomes the anchor.
              if (curve.TrimmedCurve.ContainsPoint(other.EndPoint))
              {
                point = other.StartPoint;
                startAnchorSelection = other.GetCurvePoint(other.StartPoint);
                if (preferredBasePoint.HasValue && preferredBasePoint == other.StartPoint)
                  break;
              }
              else if (curve.TrimmedCurve.ContainsPoint(other.StartPoint))
              {
                point = other.EndPoint;
                startAnchorSelection = other.GetCurvePoint(other.EndPoint);
                if (preferredBasePoint.HasValue && preferredBasePoint == other.EndPoint)
                  break;
              }
            }
          }
        }

        if (startAnchorSelection != null)
        {
          // When the curve comes from a section curve on a cylindrical face, the anchor is moved
          // to the first related curve point whose curve lies on the same face.
          ISectionCurve curveMaster = curve.GetMaster<ISketchCurve>() as ISectionCurve;
          if (curveMaster != null && curveMaster.Face.ModelerFace.GetSurface<ICylinder>() != null)
          {
            foreach (ICurveRelationship relationship in dragContext.GetRelationships((ICurvePoint) startAnchorSelection))
            {
              // Related curves without a section-curve master are skipped.
              ISectionCurve secondMaster = relationship.SecondCurve.GetMaster<ISketchCurve>() as ISectionCurve;
              if (secondMaster != null && secondMaster.Face == curveMaster.Face &&
                  relationship.SecondCurvePoint != null)
              {
                startAnchorSelection = Occurrence.GetEquivalentOccurrence<ICurvePoint>(curve, relationship.SecondCurvePoint);
                break;
              }
            }
          }
        }
      }

      direction = Vector.Cross(paramPoint.Tangent, dragContext.Plane.DirZ).Direction;
      // The geometry is rebuilt when there is none or the anchor changed; otherwise a curve-point
      // anchor rebuilds it at the anchor's current position, and any other anchor keeps the old
      // geometry.
      if (Geometry == null || startAnchorSelection != StartAnchorSelection)
      {
        Geometry = new DirectedDistanceUIDimensionGeometry(point, direction);
        StartAnchorSelection = startAnchorSelection;
      }
      else if (StartAnchorSelection != null)
      {
        ICurvePoint curvePoint = StartAnchorSelection as ICurvePoint;
        if (curvePoint != null)
          Geometry = new DirectedDistanceUIDimensionGeometry(curvePoint.Point, direction);
      }
      TargetPoint = tangentEval.Point;
    }

    /// <summary>
    /// Returns a line through BasePoint, perpendicular to the dimension, shifted by desiredValue
    /// along dir; cylinder and mirror cases instead shift the curve itself by half the change, e.g.
    /// Value 10 and desired 14 move it by 2.
    /// </summary>
    protected override ITrimmedCurve GetSnapCurve(Point3D point, SnapInfo info, double desiredValue)
    {
      DirectedDistanceUIDimensionGeometry cGeometry = (DirectedDistanceUIDimensionGeometry) Geometry;
      ITrimmedCurve baseTangentLine = TrimmedCurve.Create(new Line(BasePoint, Vector.Cross(cGeometry.Direction, dragContext.Plane.DirZ).Direction));
      Direction dir;
      // With a zero current value there is no measured direction yet, so the dimension direction
      // is flipped to the side of the base tangent line where point lies.
      if (Accuracy.LengthIsZero(Value))
      {
        dir = cGeometry.Direction;
        if (Accuracy.LengthIsNegative(Vector.Dot(point - baseTangentLine.ProjectPoint(point).Point, cGeometry.Direction)))
          dir = -dir;
      }
      else
        dir = (cGeometry.GetEndPoint(TargetPoint) - cGeometry.Evaluate(TargetPoint).StartPoint).Direction;

      if (IsCylinderDimension() || IsMirrorDimension(dir))
        return TrimmedCurve.Create(curve.TrimmedCurve, Matrix.CreateTranslation(dir * (desiredValue - Value) / 2));

      return TrimmedCurve.Create(baseTangentLine, Matrix.CreateTranslation(dir * desiredValue));
    }

    /// <summary>
    /// True only when the anchor's parent sketch curve and this curve both have section-curve
    /// masters on the same face and that face is cylindrical.
    /// </summary>
    private bool IsCylinderDimension()
    {
      if (StartAnchorSelection == null)
        return false;
      ISketchCurve startAnchorLine = StartAnchorSelection.GetParentOrSelf<ISketchCurve>();
      if (startAnchorLine == null)
        return false;
      ISectionCurve startAnchorSectionLine = startAnchorLine.GetMaster<ISketchCurve>() as ISectionCurve;
      if (startAnchorSectionLine == null)
        return false;
      ISectionCurve curveLine = curve.GetMaster<ISketchCurve>() as ISectionCurve;
      if (curveLine == null)
        return false;

      return
        (curveLine.Face == startAnchorSectionLine.Face &&
         curveLine.Face.ModelerFace.GetSurface<ICylinder>() != null);
    }

    /// <summary>
    /// True when a non-identity mirror transform maps BasePoint to a point whose offset from
    /// TargetPoint has no component along dir; a missing mirror bucket counts as an empty
    /// selection.
    /// </summary>
    private bool IsMirrorDimension(Direction dir)
    {
      ICollection<IEvaluation> mirrorSelection;
      if (!CurrentContext.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out mirrorSelection))
        mirrorSelection = EmptyCollection<IEvaluation>.Default;
      foreach (Matrix mirrorMatrix in SketchMirrorHelper.GetMirrorTransforms(mirrorSelection, CurrentContext.SketchingPlane, null))
      {
        if (mirrorMatrix.IsIdentity)
          continue;
        if (Accuracy.LengthIsZero(Vector.Dot(TargetPoint - mirrorMatrix*BasePoint, dir)))
          return true;
      }
      return false;
    }

    public override bool AllowChangingReferenceDirection
    {
      get { return false; }
    }

    protected override void MoveCurve(object sender, ValueChangedEventArgs<double> e)
    {
      // If the user used vector handles to set the desired value we need to abort the
      // mouseoperation to avoid the dimension being hidden because the mouse was dragging
      // it.  Additionally we need to hijack the mouse location when the drag was aborted
      // because it returns the mouse location to where the drag started.
      Point3D? hijackedPoint = null;
      Selection2DHandler handler = ((IHandleSite) ((IHostWindow) this.Window).ActiveTool).InteractionHandler as Selection2DHandler;
      if (handler != null && handler.IsDragging)
      {
        if (handler.Coordinates.HasValue)
          hijackedPoint = CurrentContext.TransformToContext*handler.Coordinates.Value;
        handler.AbortMouseOperation();
      }

      Point3D point;
      // If the cursor ray misses the sketch plane, nothing moves and desiredValue stays unset.
      if (!dragContext.Plane.TryGetPointInPlane(CurrentContext.ActiveGraphics.CursorRay.Ray, out point))
        return;

      desiredValue = e.NewValue;
      if (hijackedPoint != null)
        point = hijackedPoint.Value;

      ITrimmedCurve snapCurve = GetSnapCurve(point, new SnapInfo(), e.NewValue);
      if (snapCurve == null)
      {
        desiredValue = null;
        return;
      }

      // The delta runs from the dimension's current end point to its projection on the snap curve.
      Point3D dragStartPoint = GetDragStartPoint();
      Point3D snapPoint = snapCurve.ProjectPoint(dragStartPoint).Point;

      // Section mode is switched off for the drag only when it was SectionExisting and the curve
      // is a section curve, and only then restored afterwards.
      bool sectionModeOn = Window.SectionMode == SectionMode.SectionExisting && curve is ISectionCurve;
      if (sectionModeOn)
        Window.SectionMode = SectionMode.None;

      ISketchCurveGroup curveGroup = null;
      if (IncubatorOptions.CurveGroups)
        curveGroup = SketchCurveGroup.GetSketchCurveGroup(curve);
      Vector delta = snapPoint - dragStartPoint;
      // A rectangle measured from the start point of its last side is resized symmetrically: this
      // side and the selection move by half the delta, and the opposite side moves by minus half.
      if (curveGroup != null && curveGroup.Type == SketchCurveGroupType.Rectangle &&
          BasePoint == curveGroup.SketchCurves.Last().StartPoint)
      {
        ICollection<ISketchCurve> preferredSelection =
          new Set<ISketchCurve>(CurrentContext.Selection.Filter<ISketchCurve>());
        // Copied before this curve is added, so the second drag moves the selection and the
        // opposite side but never this curve.
        ICollection<ISketchCurve> otherSelection = new Set<ISketchCurve>(preferredSelection);
        ICollection<ICurvePoint> curvePoints = new Set<ICurvePoint>();

        preferredSelection.Add(curve);
        DragCurvesCommand preferredDrag = new DragCurvesCommand(Window.RootContext, CurrentContext, dragContext, preferredSelection, curvePoints, curve, null, false, null, false, false, false);
        preferredDrag.Update(false, Matrix.CreateTranslation(delta/2), EmptyList<SketchCurveSnapRequestData>.Default, null, false);

        // The group is treated as four sides in order, so the opposite side sits two places on,
        // e.g. index 3 gives (3+2)%4 = 1.
        int baseTangentCurveIndex = curveGroup.SketchCurves.TakeWhile(c => c != curve).Count();
        otherSelection.Add(curveGroup.SketchCurves.ElementAt((baseTangentCurveIndex + 2)%4));
        DragCurvesCommand otherTangentDrag = new DragCurvesCommand(Window.RootContext, CurrentContext, dragContext, otherSelection, curvePoints, curve, null, false, null, false, false, false);
        otherTangentDrag.Update(false, Matrix.CreateTranslation(-delta / 2), EmptyList<SketchCurveSnapRequestData>.Default, null, false);

        // Both drags run as one command under the first drag's name.
        CommandArrayCommand.Execute(new List<ICommand> { preferredDrag, otherTangentDrag }, preferredDrag.Name);
      }
      else
      {
        // Otherwise one drag moves the selected curves, the selected curve points and this curve
        // by the full delta.
        ICollection<ICurvePoint> preferredCurvePoints =
          new Set<ICurvePoint>(CurrentContext.Selection.Filter<ICurvePoint>());
        ICollection<ISketchCurve> preferredSelection =
          new Set<ISketchCurve>(CurrentContext.Selection.Filter<ISketchCurve>());
        preferredSelection.Add(curve);
        DragCurvesCommand.Execute(Window.RootContext, CurrentContext,
                                  false, dragContext, preferredSelection, preferredCurvePoints,
                                  curve, null, delta, false, false);

      }

      if (sectionModeOn)
        Window.SectionMode = SectionMode.SectionExisting;

      // The drag context cache is cleared because the drags moved the geometry it was built from.
      dragContext.ClearCache();

      this.desiredValue = null;
    }

    /// <summary>
    /// The end of the current measurement at TargetPoint, which is where MoveCurve measures the
    /// drag from.
    /// </summary>
    protected Point3D GetDragStartPoint()
    {
      DirectedDistanceUIDimensionGeometry cGeometry = (DirectedDistanceUIDimensionGeometry) Geometry;
      return cGeometry.GetEndPoint(TargetPoint);
    }

    /// <summary>
    /// Yields nothing unless MoveCurve is running; otherwise yields one snap on the snap curve at
    /// the cursor's projection, clamped to the curve's interval.
    /// </summary>
    public override IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
    {
      if (this.desiredValue != null)
      {
        ITrimmedCurve dragStartSnapCurve = GetSnapCurve(cursorPoint, snapInfo, this.desiredValue.Value);
        if (dragStartSnapCurve == null)
          yield break;
        double param = dragStartSnapCurve.ProjectPoint(cursorPoint).Param;
        if (param > dragStartSnapCurve.Interval.High)
          param = dragStartSnapCurve.Interval.High;
        else if (param < dragStartSnapCurve.Interval.Low)
          param = dragStartSnapCurve.Interval.Low;
        yield return new SnapCurveIncidentInstance(dragStartSnapCurve, dragStartSnapCurve.Evaluate(param).Point, false, Category);
      }
    }
  }
}
