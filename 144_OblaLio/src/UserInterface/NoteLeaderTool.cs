/*
 * Drives creation and editing of note leaders through a NoteLeaderWorkflowManager and publishes a
 * property page for the selected leaders. While enabled, the tool listens to preselection,
 * selection and session updates: preselection hits on sketch curves are swapped for the sub-curve
 * under the cursor, and the other two events rebuild the property page and raise
 * PropertiesChanged. Static helpers add the context menu entries and their handlers. Adding a jog
 * to a leader or to a dimension extension line first hit-tests the cursor against the polyline
 * with a ValidFor method, then repeats that check when the command runs and applies the edit
 * inside ModifyAnnotationCommand.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using UpdatedEventHandler = OblaLio.SessionCore.UpdatedEventHandler;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
  internal class NoteLeaderTool : DynamicDatumTool, ICustomSelection, IContextMenu, IHasToolProperties, ITool
  {
    private NoteLeaderWorkflowManager manager;
    private IAnnotation annotation;
    private DynamicPropertyList[] proxyProperties;

    /// <summary>
    /// The annotation is held only until the first time IsEnabled is set, when it is handed to the
    /// manager and cleared.
    /// </summary>
    public NoteLeaderTool(IInteractionWindow window, IAnnotation annotation)
      : base(window)
    {
      this.annotation = annotation;
    }

    public override bool IsEnabled
    {
      get => base.IsEnabled;
      set
      {
        if (value == this.IsEnabled)
          return;
        base.IsEnabled = value;
        if (value)
          this.Window.PreselectionHitListChanged += new OnPreselectionHitListChangedEventHandler(this.Window_PreselectionHitListChanged);
        else
          this.Window.PreselectionHitListChanged -= new OnPreselectionHitListChangedEventHandler(this.Window_PreselectionHitListChanged);
        // The manager is created on the first change of IsEnabled, even when that change disables
        // the tool, so it exists before EnableHandler is called.
        if (this.manager == null)
          this.manager = new NoteLeaderWorkflowManager(this.Window, (IHandleSite) this);
        // Clearing the field means the explicit annotation context is applied once only and is not
        // reset on later re-enables.
        if (this.annotation != null)
        {
          this.manager.ExplicitAnnotationContext = this.annotation;
          this.annotation = (IAnnotation) null;
        }
        if (value)
        {
          this.Window.SelectionChanged += new SelectionEventHandler(this.SelectionChanged);
          this.Window.Session.Updated += new global::OblaLio.SessionCore.UpdatedEventHandler(this.SessionUpdated);
        }
        else
        {
          this.Window.SelectionChanged -= new SelectionEventHandler(this.SelectionChanged);
          this.Window.Session.Updated -= new global::OblaLio.SessionCore.UpdatedEventHandler(this.SessionUpdated);
        }
        this.EnableHandler((IInteractionHandler) this.manager, value);
      }
    }

    /// <summary>
    /// Narrows sketch curve hits to their sub-curves. Each child's low-accuracy polyline is tested
    /// against the cursor ray, and the first child that matches replaces the hit in place, with the
    /// closest point and its parameter along the ray. The list is changed in place, so later
    /// consumers of the event see the sub-curve. Hits on other types are left as they are.
    /// </summary>
    private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
    {
      if (e.Hitlist.IsEmpty)
        return;
      ICursorRay cursorRay = this.Window.ActiveView.CursorRay;
      SelectionHitList hitlist = e.Hitlist;
      for (int hitIndex = 0; hitIndex < ((List<SelectionHit>) hitlist).Count; ++hitIndex)
      {
        if (((List<SelectionHit>) hitlist)[hitIndex].Target is ISketchCurve target)
        {
          foreach (ISubSketchCurve child in target.GetChildren<ISubSketchCurve>())
          {
            Point3D closestPoint;
            if (CursorRay.IsSelectPolyline(cursorRay, (IList<Point3D>) child.TrimmedCurve.GetPolyline(PolylineAccuracy.Low), out closestPoint))
            {
              ((List<SelectionHit>) hitlist)[hitIndex] = new SelectionHit((object) child, closestPoint, cursorRay.Ray.ProjectPoint(closestPoint).Param);
              break;
            }
          }
        }
      }
    }

    public override bool CancelInteraction() => this.manager != null && this.manager.ProcessEscape();

    bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType)
    {
      switch (customSelectionType)
      {
        case CustomSelectionType.FirstClick:
        case CustomSelectionType.Selection:
        case CustomSelectionType.NonEditingRightMouseClick:
          return new bool?(true);
        case CustomSelectionType.InitiateDrag:
          // Preselection during a drag is decided by the manager's current state, and it is
          // refused while no manager exists.
          return this.manager == null ? new bool?(false) : this.manager.CurrentState.PreselectionWhileDragging;
        default:
          return new bool?();
      }
    }

    /// <summary>
    /// Rejects null, drawing views, datums and cross-section arrows; any other evaluation can take
    /// a leader.
    /// </summary>
    public static bool CanAttachToTarget(IEvaluation target)
    {
      if (target == null)
        return false;
      if (target is IDrawingView)
        return false;
      if (target is IDatum)
        return false;
      return !(target is ICrossSectionArrow);
    }

    /// <summary>
    /// Every item is inserted at index 0, so the last one inserted is shown first: the final order
    /// is EndLeader, AllAround, then AddJogPoint, each where it applies.
    /// </summary>
    public override void MenuOpening(MenuEventArgs e)
    {
      base.MenuOpening(e);
      NoteLeaderTool.AddLeaderContextMenu(this.Window, e);
      NoteLeaderTool.AddFinishLeaderMenu(this.Window, e);
    }

    /// <summary>
    /// Finds the segment of a dimension extension polyline under the cursor and works out where the
    /// jog points go. The index returned is the hit segment's second vertex, and the segment ends
    /// are projected onto the leader plane before measuring. With splitSegment, two points are
    /// returned: one third of the way along without any offset, and two thirds along moved by a
    /// twentieth of the length in jogDirection. For a segment 30 long, these are at 10, and at 20
    /// moved by 1.5. Otherwise a single point is returned, at the hit location moved by the same
    /// amount.
    /// </summary>
    public static bool TryGetDimPolylineSegment(
      Direction jogDirection,
      ILine cursorLine,
      Direction screenDirZ,
      double hitDistance,
      double? lineWeight,
      bool splitSegment,
      IPlane leaderPlane,
      Point3D[] polyline,
      out int index,
      out Point3D[] jogLocations)
    {
      index = -1;
      jogLocations = Collections.EmptyArray<Point3D>.Default;
      if (leaderPlane == null || polyline == null || cursorLine == null || jogDirection.IsZero)
        return false;
      int firstIndex = -1;
      int secondIndex = -1;
      double param;
      Point3D location;
      if (!DimensionCurveDrawMethods.TryGetSelectionHitOnPolyline((ICollection<Point3D[]>) new Point3D[1][]
      {
        polyline
      }, cursorLine, leaderPlane, lineWeight, hitDistance, screenDirZ, out location, out param, out firstIndex, out secondIndex))
        return false;
      index = secondIndex;
      Point3D segmentStart = leaderPlane.ProjectPoint(polyline[firstIndex]).Point;
      Point3D segmentEnd = leaderPlane.ProjectPoint(polyline[secondIndex]).Point;
      Direction direction = (segmentEnd - segmentStart).Direction;
      // A zero-length projected segment has no direction, so the hit is rejected.
      if (direction.IsZero)
        return false;
      double distance = (segmentStart - segmentEnd).Magnitude;
      if (splitSegment)
      {
        Point3D firstThird = segmentStart + direction * (distance / 3.0);
        Point3D secondThird = segmentStart + direction * (2.0 * distance / 3.0);
        Point3D pt = secondThird + jogDirection * (distance / 20.0);
        jogLocations = new Point3D[2]{ firstThird, pt };
      }
      else
      {
        Point3D pt = location + jogDirection * (distance / 20.0);
        jogLocations = new Point3D[1]{ pt };
      }
      return true;
    }

    /// <summary>
    /// Hit-tests a leader polyline and returns the hit segment's second vertex index together with
    /// a jog location. The location is the hit point moved within the plane, perpendicular to the
    /// segment (the plane normal crossed with the segment direction), by a twentieth of the
    /// segment's length. For a segment 40 long it moves by 2.
    /// </summary>
    public static bool TryGetPolylineSegmentInformation(
      ILine cursorLine,
      Direction screenDirZ,
      double hitDistance,
      double? lineWeight,
      IPlane leaderPlane,
      Point3D[] polyline,
      out int index,
      out Point3D location)
    {
      index = -1;
      location = Point3D.Origin;
      if (leaderPlane == null || polyline == null || cursorLine == null)
        return false;
      int firstIndex = -1;
      int secondIndex = -1;
      double param;
      if (!DimensionCurveDrawMethods.TryGetSelectionHitOnPolyline((ICollection<Point3D[]>) new Point3D[1][]
      {
        polyline
      }, cursorLine, leaderPlane, lineWeight, hitDistance, screenDirZ, out location, out param, out firstIndex, out secondIndex))
        return false;
      index = secondIndex;
      Point3D segmentStart = leaderPlane.ProjectPoint(polyline[firstIndex]).Point;
      Point3D segmentEnd = leaderPlane.ProjectPoint(polyline[secondIndex]).Point;
      Direction segmentDirection = (segmentEnd - segmentStart).Direction;
      if (segmentDirection.IsZero)
        return false;
      Direction offsetDirection = Vector.Cross(leaderPlane.DirZ, segmentDirection).Direction;
      if (offsetDirection.IsZero)
        return false;
      double magnitude = (segmentStart - segmentEnd).Magnitude;
      location += offsetDirection * (magnitude / 20.0);
      return true;
    }

    /// <summary>
    /// Reads the leader from the single selection and hit-tests it with the view's hit radius and
    /// the leader's effective thin line weight. A weight of zero length is passed as null, so the
    /// hit test runs with no line weight. The result is true only if a segment is hit and
    /// LeaderHelper allows a jog at that index.
    /// </summary>
    public static bool ValidForAddJogPoint(
      IInteractionWindow window,
      out ILeader leader,
      out int index,
      out Point3D location)
    {
      index = -1;
      location = Point3D.Origin;
      leader = window == null ? (ILeader) null : window.RootContext.SingleSelection as ILeader;
      if (leader == null || window == null || window.ActiveView == null || window.ActiveView.CursorLine == null)
        return false;
      double hitDistance = window.ActiveView.CalculateHitRadius(window.ActiveView.CursorLine);
      double weight;
      double? lineWeight;
      double scale;
      LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, (IHasLayer) leader, window.VisualOverrides, new double?(), false, out weight, out lineWeight, out scale);
      double? hitLineWeight = new double?(weight);
      if (Accuracy.LengthIsZero(weight))
        hitLineWeight = new double?();
      return NoteLeaderTool.TryGetPolylineSegmentInformation(window.ActiveView.CursorLine, window.ActiveView.ScreenDirZ, hitDistance, hitLineWeight, LeaderHelper.GetLeaderAnnotationPlane(leader), leader.GetPolyline(), out index, out location) && LeaderHelper.CanAddJog(leader, index);
    }

    /// <summary>
    /// Checks that the single selection is a dimension extension curve handle whose linear
    /// dimension display is valid and whose extension line chain can be read. It then chooses the
    /// jog direction and hit-tests the chain in the dimension's plane.
    /// </summary>
    public static bool ValidForAddDimJogPoint(
      IInteractionWindow window,
      out IDimensionExtensionCurveHandle curveHandle,
      out int index,
      out Point3D[] jogLocations)
    {
      index = -1;
      jogLocations = Collections.EmptyArray<Point3D>.Default;
      curveHandle = window == null ? (IDimensionExtensionCurveHandle) null : window.RootContext.SingleSelection as IDimensionExtensionCurveHandle;
      if (curveHandle == null || window == null || window.ActiveView == null || window.ActiveView.CursorLine == null)
        return false;
      IDimensionPresentation parent = curveHandle.Parent.Parent;
      ILinearDimensionDisplay linearDimensionDisplay = parent.CalculateDisplay() as ILinearDimensionDisplay;
      if (linearDimensionDisplay == null || !linearDimensionDisplay.IsValid)
        return false;
      double hitDistance = window.ActiveView.CalculateHitRadius(window.ActiveView.CursorLine);
      double weight;
      double? lineWeight;
      double scale;
      LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, (IHasLayer) curveHandle.Parent.Parent, window.VisualOverrides, new double?(), false, out weight, out lineWeight, out scale);
      double? hitLineWeight = new double?(weight);
      if (Accuracy.LengthIsZero(weight))
        hitLineWeight = new double?();
      Point3D[] polyline;
      if (!curveHandle.TryGetExtensionLineChains(out polyline))
        return false;
      Direction jogDirection;
      // Start extensions jog against the measurement direction. End extensions of base ordinate
      // dimensions use the common measurement direction of their valid ordinate presentations,
      // negated. If none are valid or any two differ, the negated display direction is used
      // instead. All other end extensions jog along the measurement direction.
      if (curveHandle.IsStartExtension)
      {
        jogDirection = -linearDimensionDisplay.Geometry.MeasurementDirection;
      }
      else
      {
        IDimension dimension = parent.Dimension;
        if (dimension != null && dimension is IBaseOrdinateDimension)
        {
          jogDirection = Direction.Zero;
          foreach (IDimensionPresentation ordinatePresentation in parent.TryGetOrdinatePresentations())
          {
            if (ordinatePresentation.CalculateGeometry() is ILinearDimensionGeometry linearDimensionGeometry && linearDimensionGeometry.IsValid)
            {
              if (jogDirection.IsZero)
                jogDirection = linearDimensionGeometry.MeasurementDirection;
              else if (!jogDirection.IsSameAs(linearDimensionGeometry.MeasurementDirection))
              {
                jogDirection = Direction.Zero;
                break;
              }
            }
          }
          jogDirection = jogDirection.IsZero ? -linearDimensionDisplay.Geometry.MeasurementDirection : -jogDirection;
        }
        else
          jogDirection = linearDimensionDisplay.Geometry.MeasurementDirection;
      }
      // A chain of exactly two points is one straight segment, so it is split and receives two jog
      // points; longer chains receive one.
      return NoteLeaderTool.TryGetDimPolylineSegment(jogDirection, window.ActiveView.CursorLine, window.ActiveView.ScreenDirZ, hitDistance, hitLineWeight, polyline.Length == 2, curveHandle.Parent.Parent.Plane, polyline, out index, out jogLocations);
    }

    public static void AddLeaderContextMenu(IInteractionWindow window, MenuEventArgs e)
    {
      // Inserting at index 0 means AllAround, which is added afterwards, is shown above
      // AddJogPoint.
      int index = 0;
      if (NoteLeaderTool.ValidForAddJogPoint(window, out ILeader _, out int _, out Point3D _))
        e.InsertMenuItem(index, "AddJogPoint");
      NoteLeaderTool.AddAllAroundLeaderMenu(window, e);
    }

    public static void AddDimensionExtensionLineJogContextMenu(IInteractionWindow window, MenuEventArgs e)
    {
      if (NoteLeaderTool.ValidForAddDimJogPoint(window, out IDimensionExtensionCurveHandle _, out int _, out Point3D[] _))
        e.InsertMenuItem(0, "AddDimJogPoint");
    }

    public static void AddFinishLeaderMenu(IInteractionWindow window, MenuEventArgs e) => e.InsertMenuItem(0, "EndLeader");

    public static void AddAllAroundLeaderMenu(IInteractionWindow window, MenuEventArgs e)
    {
      // All Around is offered only when the single selection is a leader that belongs to a note.
      if (!(window.RootContext.SingleSelection is ILeader) || !(window.RootContext.SingleSelection.Parent is INote))
        return;
      e.InsertMenuItem(0, "AllAround");
    }

    /// <summary>
    /// Validation is run again against the active window at click time, because the selection or
    /// cursor may have changed since the menu opened. The lambda writes the new jog point into the
    /// captured variable, and that point is selected only if the command created one.
    /// </summary>
    public static void AddJogPoint(object sender, EventArgs e)
    {
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      ILeader leader;
      int index;
      Point3D location;
      if (!NoteLeaderTool.ValidForAddJogPoint(window, out leader, out index, out location))
        return;
      IJogLeaderPoint jogPoint = (IJogLeaderPoint) null;
      ModifyAnnotationCommand.Execute(window, (ModifyAnnotationDelegate) (cmd => LeaderHelper.AddJog(leader, index, location, out jogPoint)), OblaLio.Properties.Resources.AddJogPoint);
      if (jogPoint == null)
        return;
      window.RootContext.SingleSelection = (IEvaluation) jogPoint;
    }

    public static void AddDimJogPoint(object sender, EventArgs e)
    {
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      IDimensionExtensionCurveHandle curveHandle;
      int index;
      Point3D[] jogLocations;
      if (!NoteLeaderTool.ValidForAddDimJogPoint(window, out curveHandle, out index, out jogLocations))
        return;
      // The display is worked out again inside the command, and the loop stops at the first
      // location for which no jog vector can be computed. Points already inserted stay in place.
      ModifyAnnotationCommand.Execute(window, (ModifyAnnotationDelegate) (cmd =>
      {
        IDimensionPresentation parent = curveHandle.Parent.Parent;
        if (parent == null)
          return;
        if (!(parent.CalculateDisplay() is ILinearDimensionDisplay display) || !display.IsValid)
          return;
        int insertIndex = index;
        foreach (Point3D location in jogLocations)
        {
          Vector jogVector;
          if (!AnnotationGeometryHelper.TryGetExtensionJogVector(curveHandle.IsStartExtension, display, location, out jogVector))
            break;
          // Jogs go in before the hit segment's end vertex, and insertIndex advances so that a second jog
          // follows the first.
          parent.InsertJogVector(curveHandle.IsStartExtension, insertIndex - 1, jogVector);
          ++insertIndex;
        }
      }), OblaLio.Properties.Resources.AddDimJogPoint);
    }

    /// <summary>
    /// Finishing a leader is done by cancelling whatever tool is active in the active window.
    /// </summary>
    public static void FinishLeader(object sender, EventArgs e) => InteractionWindow.ActiveWindow.ActiveTool.CancelInteraction();

    /// <summary>
    /// Inside a redline context only objects within a redline part can be changed; in any other
    /// context every object can.
    /// </summary>
    public static bool CanModifyObject(IInteractionWindow window, IEvaluation eval)
    {
      switch (window.RootContext)
      {
        case IRedlineContext _:
          return eval.GetParentOrSelf<IRedlinePart>() != null;
        default:
          return true;
      }
    }

    private void SelectionChanged(object sender, SelectionEventArgs e)
    {
      this.UpdatePropertyPage();
      this.OnPropertiesChanged(EventArgs.Empty);
    }

    private void SessionUpdated(object sender, EventArgs eventArgs)
    {
      this.UpdatePropertyPage();
      this.OnPropertiesChanged(EventArgs.Empty);
    }

    /// <summary>
    /// Collects the master of each selected item, taking leaders directly and terminal leader
    /// points through their parent leader. All of them go into one shared LeaderPropertiesProxy.
    /// With no such items, the property page is an empty array.
    /// </summary>
    private void UpdatePropertyPage()
    {
      List<DynamicPropertyList> dynamicPropertyListList = new List<DynamicPropertyList>();
      List<ILeader> leaders = new List<ILeader>();
      foreach (IEvaluation eval in this.CurrentContext.Selection)
      {
        switch (Occurrence.GetMaster<IEvaluation>(eval))
        {
          case ILeader leader:
            leaders.Add(leader);
            continue;
          case ITerminalLeaderPoint terminalLeaderPoint:
            leaders.Add(((IAnnotationLeaderPoint) terminalLeaderPoint).Parent);
            continue;
          default:
            continue;
        }
      }
      if (leaders.Count > 0)
        dynamicPropertyListList.Add((DynamicPropertyList) new LeaderPropertiesProxy((ICollection<ILeader>) leaders.ToArray(), false, true));
      this.proxyProperties = dynamicPropertyListList.ToArray();
    }

    /// <summary>
    /// Each read rebuilds the page from the current selection, so the value returned is never
    /// stale.
    /// </summary>
    public DynamicPropertyList[] Properties
    {
      get
      {
        this.UpdatePropertyPage();
        return this.proxyProperties;
      }
    }

    public bool Ignore => false;

    public event EventHandler PropertiesChanged;

    public virtual void OnPropertiesChanged(EventArgs e)
    {
      if (this.PropertiesChanged == null)
        return;
      this.PropertiesChanged((object) this, e);
    }

    /// <summary>
    /// Always returns false, so property changes are not handled here.
    /// </summary>
    public bool HandlePropertiesChanged(
      IList<Pair<PropertyData, object>> delegateList)
    {
      return false;
    }
  }
}
