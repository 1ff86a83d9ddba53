/*
 * A dimension for sketch tools turns a typed value into a concrete point for its owning sketch
 * handler, and offers snap tracks while the cursor moves. When a value is set, it intersects its
 * own solution set with that of a sibling dimension, or projects the target point onto its
 * solutions, then passes the candidate closest to the target point to the handler's
 * OnSetDimension. An accepted or cancelled entry locks the dimension with the entered value.
 * Focusing the text box, the IsLocked setter or a sibling's value entry releases the lock. After
 * an edit it can add a vertex or diameter dimension on the resulting curve.
 */
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
  // ==================================================================================================
  internal class SketchDimension : UIDimension
  {
    /// <summary>
    /// Supplies the section plane, vertices and last-point validity, and receives the resolved
    /// point; nulled on dispose.
    /// </summary>
    private SketchHandler handler;
    /// <summary>
    /// Set true only in NewSketchDimension_SetValue; cleared by ChangedFocus, the IsLocked setter,
    /// or a sibling dimension consuming this one's value.
    /// </summary>
    private bool isLocked;
    private double lockedValue;
    // ----------------------------------------------------------------------------------------------
    public SketchDimension(SketchHandler handler, UIObject parent) : base(parent, (IUIDimensionGeometry)null, true)
    {
      // Both constructors make the dimension unselectable and route entered values to
      // NewSketchDimension_SetValue.
      SelectableMode = SelectableModes.None;
      SetValue += new EventHandler<DimensionChangedEventArgs>(NewSketchDimension_SetValue);

      this.handler = handler;
    }

    public SketchDimension(SketchHandler handler, UIObject parent, ValueInfo specialValueInfo, bool initialize) : base(parent, (IUIDimensionGeometry)null, specialValueInfo, initialize)
    {
      SelectableMode = SelectableModes.None;
      SetValue += new EventHandler<DimensionChangedEventArgs>(NewSketchDimension_SetValue);

      this.handler = handler;
    }
    // ----------------------------------------------------------------------------------------------
    public override bool IsInformational
    {
      get
      {
        // While a dimension-changing gizmo is active in the window this reports true whatever the
        // base holds, so setting false does not guarantee reading false.
        return base.IsInformational || UIDimensionChangingGizmo.IsGizmoActive(Window);
      }
      set
      {
        base.IsInformational = value;
      }
    }
    // ----------------------------------------------------------------------------------------------
    protected override void Dispose(bool disposing)
    {
      // when this is removed from the Information Bar, destroy resources
      if (disposing)
      {
        this.handler = (SketchHandler)null;

        // A new delegate instance still unsubscribes, because delegate equality compares target
        // and method.
        SetValue -= new EventHandler<DimensionChangedEventArgs>(NewSketchDimension_SetValue);
      }
      base.Dispose(disposing);
    }
    // ----------------------------------------------------------------------------------------------
    public override void ChangedFocus(bool gotFocus)
    {
      // the user may start editing the text box, so release the lock if he switches focus to the text box
      if (isLocked && gotFocus)
        isLocked = false; // User will expect / use of the tool will expect the dimension to grow with the change
    }
    // ----------------------------------------------------------------------------------------------
    protected override bool IsValidTargetPoint
    {
      get
      {
        if (!base.IsValidTargetPoint)
          return false;
        if (!handler.LastPointWasValid)
          return false;
        if (((IHasSectionSite)Window).ShowSection)
          return true;
        // Outside a section view the target is invalid exactly when the parent holds two sketch
        // dimensions; one, three or more leave it valid.
        return Walk.Filter<SketchDimension>(Parent.UIObjects).Count<SketchDimension>() != 2;
      }
    }
    // ----------------------------------------------------------------------------------------------
    /// <summary>
    /// The user has entered a new value for this dimension.
    /// </summary>
    protected virtual void NewSketchDimension_SetValue(object sender, DimensionChangedEventArgs e)
    {
      List<Point3D> solution = new List<Point3D>();
      // All solving runs in the Display partition, which the using block restores afterwards.
      using (new SetPartition(Partition.Display))
      {
        ICollection<IHasCurve> geometry = (ICollection<IHasCurve>)null;
        bool tookLocked = false;
        // check if any dimension is locked
        foreach (SketchDimension dimension in Walk.Filter<SketchDimension>(this.Parent.UIObjects))
        {
          // Every eligible sibling overwrites the previous choice until a locked one is taken;
          // after that only another locked sibling can replace it. For siblings A (unlocked), B
          // (locked), C (unlocked), A is taken, B replaces it, C is skipped. Each taken sibling is
          // unlocked.
          if (dimension != this && !dimension.Geometry.CoincidentWith(this.Geometry) && (!tookLocked || dimension.IsLocked))
          {
            // The sibling's solutions at its current value, keeping only curves.
            geometry = ((IEnumerable<IHasGeometry>)dimension.Geometry.GetSolutionSet(this.handler.SectionPlane, dimension.Value)).   OfType<IHasCurve>().   ToArray<IHasCurve>();
            tookLocked = dimension.IsLocked;
            dimension.isLocked = false;
          }
        }
        IPlane sectionPlane = this.handler.SectionPlane;
        IEnumerable<IHasGeometry> sketcSolutions = this.Geometry.GetSolutionSet(sectionPlane, ((ValueChangedEventArgs<double>)e).NewValue);
        if (geometry != null)
        {
          // Intersecting both curve sets yields points that satisfy this value and the sibling's
          // value together.
          solution.AddRange((IEnumerable<Point3D>)UIDimensionHelper.GetSolutionIntersections((IEnumerable<IHasCurve>)geometry,
            (IEnumerable<IHasCurve>)sketcSolutions.OfType<IHasCurve>().ToArray<IHasCurve>()));
          // With exactly two handler vertices, the first candidate equal to the first vertex is
          // dropped from the list.
          if (this.handler.Vertices.Count == 2)
          {
            solution.Remove(this.handler.Vertices[0]);
          }
        }
        else
        {
          // With no sibling, each solution is projected from the target point: trimmed surfaces
          // use their own projection, other surfaces ProjectPointToSurface, and anything else its
          // geometry's ProjectPoint.
          foreach (IHasGeometry g in sketcSolutions)
          {
            if (g is IHasSurface hasSurface)
            {
              if (g is ITrimmedSurface trimmedSurface)
                solution.Add(trimmedSurface.ProjectPoint(this.TargetPoint).Point);
              else
                solution.Add(hasSurface.ProjectPointToSurface(this.TargetPoint).Point);
            }
            else
              solution.Add(g.Geometry.ProjectPoint(this.TargetPoint));
          }
        }
      }
      // Ascending by distance from the target point; with the target at the origin, (1,0,0) sorts
      // before (3,0,0).
      solution.Sort((Comparison<Point3D>)((a, b) =>
      {
        Vector vector = TargetPoint - a;
        double magnitude = vector.Magnitude;
        return magnitude.CompareTo((TargetPoint - b).Magnitude);
      }));
      // Without a candidate nothing happens: no lock is taken and the handler is not called.
      if (solution.Count == 0)
        return;
      Point3D basePoint = solution[0];
      // Only a final result locks; other results leave the lock state as it was.
      if (e.Result == SnapEditFormResult.Canceled || e.Result == SnapEditFormResult.Accepted)
      {
        lockedValue = ((ValueChangedEventArgs<double>)e).NewValue;
        isLocked = true;
      }
      // For a perpendicular shortest distance, if the nearest candidate's evaluated value differs
      // from the entered value beyond length tolerance, the point is rebuilt from the target
      // point's evaluation: the base point moved toward the target by the entered value, or half
      // of it when DoubleValue is set (10 becomes 5).
      if (this.Geometry is ShortestDistanceUIDimensionGeometry geometry1 && geometry1.PerpendicularDistance)
      {
        IUIDimensionGeometryEvaluation geometryEvaluation = geometry1.Evaluate(basePoint);
        if (!Accuracy.LengthIsZero(geometryEvaluation.Value - ((ValueChangedEventArgs<double>)e).NewValue))
        {
          geometryEvaluation = geometry1.Evaluate(this.TargetPoint);
          basePoint = geometryEvaluation.BasePoint.Value + (geometry1.DoubleValue ? ((ValueChangedEventArgs<double>)e).NewValue / 2.0 : ((ValueChangedEventArgs<double>)e).NewValue) * (geometryEvaluation.TargePoint - geometryEvaluation.BasePoint.Value).Direction;
        }
      }
      // The first argument tells the handler whether the entry was accepted rather than only
      // cancelled or previewed.
      handler.OnSetDimension(e.Result == SnapEditFormResult.Accepted, this.TargetPoint, basePoint);
    }

    // ==========================================================================
    public override bool Lockable
    {
      get
      {
        return true;
      }
    }
    // ----------------------------------------------------------------------------------------------
    public override bool IsLocked
    {
      get
      {
        return isLocked;
      }
      set
      {
        // The setter can only unlock; assigning true is ignored, since locking happens only
        // through a value entry.
        if (value)
          return;
        isLocked = false;
      }
    }
    // ----------------------------------------------------------------------------------------------
    public double LockedValue
    {
      get
      {
        return lockedValue;
      }
    }
    // ----------------------------------------------------------------------------------------------
    public SketchHandler Handler
    {
      get
      {
        return handler;
      }
    }
    // ----------------------------------------------------------------------------------------------
    private bool TryGetSnapTrackTPA(Point3D cursorPoint, double hitDistance, out IHasCurve track)
    {
      // Angular snapping for a three point arc's final pick.
      if (!UserSettings.Default.SnapSettings.SnapSketchAngularEnabled)
      {
        return TryGetHelper.Failed<IHasCurve>(out track);
      }
      // get a list of angles to check
      ICollection<double> angles = CollectionHelper.Create<double>((double)AngleHelper.ToRadians(UserSettings.Default.SnapSettings.SnapSketchAngleIncrement));
     // collect
      SortedDictionary<double, Pair<Point3D, ICurve>> solutions =
        new SortedDictionary<double, Pair<Point3D, ICurve>>();
      foreach (double angle in angles)
      {
        double testAngle = angle;
        // Tests every multiple of the increment below 2π, starting at the increment itself; a
        // 15-degree step checks 15 through 345 degrees.
        while (testAngle < 2 * Math.PI)
        {
            foreach (ICurve curve in
            Enumerable.OfType<IHasCurve>(
                Geometry.GetSolutionSet(Handler.SectionPlane, testAngle)))
            {
                // A curve counts if the cursor lies within hitDistance of its projection, or
                // whenever Shift is held.
                Point3D projectionPoint = curve.ProjectPoint(cursorPoint).Point;
                // testing either on the curve or snapping to grid is enough
                  if ((cursorPoint - projectionPoint).Magnitude < hitDistance ||
                      ModifierKeyHelper.IsPressed(Keys.Shift))
                     solutions[(cursorPoint - projectionPoint).Magnitude] =
                         new Pair<Point3D, ICurve>(projectionPoint, curve);
                }

                testAngle += angle;
      }
      }
      if (solutions.Count > 0)
      {
        // use the closest
        track =CollectionHelper.GetFirstMember<Pair<Point3D, ICurve>>(solutions.Values).Second;
        return true;
      }
      return TryGetHelper.Failed<IHasCurve>(out track);
    }
    // ----------------------------------------------------------------------------------------------
    public bool TryGetSnapTrack(Point3D cursorPoint, double hitDistance, out IHasCurve track)
    {
      // Angle dimensions snap to angle steps; all others can only snap to a directed-distance
      // line.
      if (Geometry.ValueInfo is AngleValueInfo)
      {
        // for the Three Point Arc snapping is handled quite differently, so it has its own method
        // (state 2: start and end placed, the arc itself is picked)
        if (Handler is ThreePointArcHandler && Handler.CurrentState == 2)
        {
          return TryGetSnapTrackTPA(
            cursorPoint,
            hitDistance,
            out track);
        }
        // When legacy behavior applies and the handler is not a tangent arc, candidates are chosen
        // by how close the angle step is to the cursor's current angle instead of by cursor
        // distance.
        bool correct4File = LegacyBehavior.IsLegacy(1.196) && (!(Handler is TangentArcHandler));
        if (!UserSettings.Default.SnapSettings.SnapSketchAngularEnabled)
        {
          return TryGetHelper.Failed<IHasCurve>(out track);
        }
        if (this.Geometry.IsValidFor(cursorPoint) == false)
        {
          return TryGetHelper.Failed<IHasCurve>(out track);
        }
        // get a list of angles to check
        double angle2 = AngleHelper.ToRadians(UserSettings.Default.SnapSettings.SnapSketchAngleIncrement);
        double value = Geometry.Evaluate(cursorPoint).Value;
        // The cursor's current angle, clamped from below at zero.
        double currentValue = AngleHelper.ClampMin(value, 0.0);
        // collect
        SortedDictionary<double, Pair<Point3D, IHasCurve>> solutions = new SortedDictionary<double, Pair<Point3D, IHasCurve>>();
        // Starts at zero and includes 2π itself, unlike the three point arc loop.
        double testAngle = 0.0;
        while (testAngle <= AngleHelper.TwoPi)
        {
          IEnumerable<IHasCurve> solutionSet = Geometry.GetSolutionSet(Handler.SectionPlane, testAngle).OfType<IHasCurve>();
          foreach (IHasCurve curve in solutionSet)
          {
            Point3D projectionPoint = curve.ProjectPoint(cursorPoint).Point;
            if (correct4File)
            {
              // In legacy mode every curve at an angle step within this fixed tolerance is kept,
              // however far the cursor is.
              if (Math.Abs(currentValue - testAngle) < 0.05235987755982988)
              {
                solutions[(cursorPoint - projectionPoint).Magnitude] = new Pair<Point3D, IHasCurve>(projectionPoint, curve);
              }
            }
            else
            {
              // testing either on the curve or snapping to grid is enough
              if ((cursorPoint - projectionPoint).Magnitude < hitDistance)
                solutions[(cursorPoint - projectionPoint).Magnitude] = new Pair<Point3D, IHasCurve>(projectionPoint, curve);
            }
          }
          testAngle += angle2;
        }
        if (solutions.Count > 0)
        {
          // use the closest
          track = CollectionHelper.GetFirstMember<Pair<Point3D, IHasCurve>>(solutions.Values).Second;
          return true;
        }
        return TryGetHelper.Failed(out track);
      }
      else
      {
        track = (IHasCurve)null;
        // A disabled dimension offers no track.
        if (!IsEnabled)
          return false;
        // Rectangle handlers get no directed-distance track.
        if (Geometry is DirectedDistanceUIDimensionGeometry distanceUIDimensionGeometry && !(Handler is RectangleHandler))
        {
          Point3D basePoint = distanceUIDimensionGeometry.Evaluate(this.TargetPoint).BasePoint.Value;
          // A cursor on the base point gives no direction to snap along.
          if (cursorPoint == basePoint)
            return false;
          Line line = new Line(basePoint, distanceUIDimensionGeometry.Direction);
          Point3D point3D = line.ProjectPoint(cursorPoint).Point;
          // Compares squared magnitudes, so no square root is needed.
          if ((cursorPoint - point3D).MagnitudeSquared < hitDistance * hitDistance)
          {
            track = (IHasCurve)line;
            return true;
          }
        }
        return false;
      }
    }
    // ----------------------------------------------------------------------------------------------
    public virtual void ConvertToModificationDimension(ISketchCurve resultCurve, SketchDragContext dragContext, bool offsetOnly)
    {
      // May be null when the target point is not a point of the result curve.
      ICurvePoint curveVertex = resultCurve.GetCurvePoint(this.TargetPoint);
      if (IsCalloutDimension)
      {
        // A callout dimension on a curve with a radius becomes a diameter dimension, centered on
        // the curve origin when a vertex exists, otherwise built through SetupDiameterDimension.
        if (resultCurve.TrimmedCurve.IsGeometry<IHasRadiusGeometry>())
        {
          IHasOrigin curve = (IHasOrigin)resultCurve.TrimmedCurve.Curve;
          if (curveVertex != null)
          {
            SketchVertexDimension d = new SketchVertexDimension(Parent, curveVertex, DiameterValueInfo.Instance, true, new ShortestDistanceUIDimensionGeometry(curve.Origin), dragContext) as SketchVertexDimension;
            d.Parent.Add(d);
          }
          else
          {
            SketchCurveDiameterDimension.SetupDiameterDimension(this.Window, resultCurve, dragContext);
          }
        }
      }
      else if (!offsetOnly)
      {
        // Unless offsetOnly is set, a plain dimension becomes a vertex dimension reusing this
        // geometry with NoOffset; without a vertex nothing is added.
        if (curveVertex == null)
          return;
        SketchVertexDimension d = new SketchVertexDimension(Parent, curveVertex, NoOffset, Geometry, dragContext) as SketchVertexDimension;
        d.Parent.Add(d);
      }
    }
    // ----------------------------------------------------------------------------------------------
    public override bool DrawDimensionLineExtension
    {
      get
      {
        // Extension lines are drawn for every handler except rectangles.
        return !(handler is RectangleHandler);
      }
    }
  }
}
