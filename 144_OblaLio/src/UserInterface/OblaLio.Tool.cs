/*
 * Tracks and draws interactive UI pieces for transform and unroll tools: a command updater that
 * watches command enable states for an options panel, two rotate handles with their own hit
 * points, rendering and snapping, a count dimension, a pickbox plugin and the unroll tool's
 * handler and options group. The updater is fed commands in PreUpdate/PostUpdate pairs and asks
 * its panel to re-evaluate group expansion when a watched command's enabled state flips. The
 * rotate handles derive their on-screen hit point from the circle scaled to the current pixel
 * size, then reuse that point for drawing and hit testing. The unroll handler registers its
 * command handlers only while enabled and runs UnrollFaceCommand on the single selected face.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Watches a fixed set of command names supplied by the panel and reacts when any of them changes
  /// between enabled and disabled.
  /// </summary>
  internal class OptionsPanelCommandUpdater : UICommandUpdater
  {
    /// <summary>
    /// Command seen by the last PreUpdate and its Enabled value then; PostUpdate compares against
    /// both, so the pair must be called in that order for the same command.
    /// </summary>
    private UICommand currCommand;
    private bool enabled;
    private readonly Set<string> commandsToMonitorChanges = new Set<string>();
    private readonly ICommandUpdateablePanel panel;

    public OptionsPanelCommandUpdater(ICommandUpdateablePanel myPanel)
    {
      panel = myPanel;
      // Replaces the empty set from the field initializer with the panel's own set of names.
      commandsToMonitorChanges = myPanel.GetCommandsToWatch();
    }

    public ICollection<UICommand> CommandsToWatch
    {
      get
      {
        // Built fresh on each read, so it reflects commands registered with the manager since
        // construction.
        var commandsForThisHost = new List<UICommand>();

        foreach (string commandName in commandsToMonitorChanges)
        {
          UICommand uiCommand = UICommandManager.Instance.GetUICommand(commandName);
          // Names the manager cannot resolve are skipped rather than added as null.
          if (uiCommand != null)
          {
            commandsForThisHost.Add(uiCommand);
          }
        }

        return commandsForThisHost.AsReadOnly();
      }
    }

    public override void PreUpdate(UICommand command)
    {
      base.PreUpdate(command);
      currCommand = command;
      enabled = command.Enabled;
    }

    public override void PostUpdate(UICommand command)
    {
      base.PostUpdate(command);

      // The identity check ignores a PostUpdate whose PreUpdate was for another command, so the
      // stored enabled flag is only compared against its own command.
      if (currCommand == command && commandsToMonitorChanges.Contains(command.CommandName))
      {
        if (command.Enabled != enabled)
        {
          // Only a real flip (for example enabled true before, false after) triggers a
          // re-expansion; an update that leaves the state unchanged does nothing.
          panel.UpdatePanelGroupExpansion(InteractionWindow.ActiveWindow);
        }
      }
    }

    public static bool IsAnySubItemEnabled(IOptionGroup groupItem)
    {
      // Local set, unrelated to the instance field of the same name; it collects every command
      // name under the group, including the group's own.
      var commandsToMonitorChanges = new Set<string>();

      FindCommands(groupItem, commandsToMonitorChanges);

      // True as soon as one collected command is enabled; an empty group gives false.
      return commandsToMonitorChanges.Any<string>(c => UICommandManager.Instance.GetUICommand(c).Enabled);      
    }

    public static bool IsAnySubItemEnabled(ExplorerBarGroupItem groupItem)
    {
      // A group with no children counts as enabled only through its own command, and EmptyCommand
      // means it has none.
      if (groupItem.SubItems.Count == 0)
      {
        return UICommandManager.Instance.GetUICommand(groupItem) != UICommandCollection.EmptyCommand && UICommandManager.Instance.GetUICommand(groupItem).Enabled;
      }

      // Any child that is itself enabled or has an enabled descendant makes the group enabled; the
      // loop stops at the first one.
      foreach (object item in groupItem.SubItems)
      {
        if (IsAnySubItemEnabled((BaseItem)item))
        {
          return true;
        }
      }

      return false;
    }

    public static bool IsAnySubItemEnabled(BaseItem baseItem)
    {
      if (baseItem.SubItems.Count == 0)
      {
        UICommand command = UICommandManager.Instance.GetUICommand(baseItem);

        if (command == UICommandCollection.EmptyCommand)
        {
          return false;
        }
        else
        {
          // Leaf state comes from the manager's IsUICommandEnabled with false as its second
          // argument, not from the command's Enabled property as in the group overload above.
          return UICommandManager.Instance.IsUICommandEnabled(command, false);
        }         
      }

      foreach (object item in baseItem.SubItems)
      {
        if (IsAnySubItemEnabled((BaseItem)item))
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Walks the option tree depth-first, adding each non-empty command name it meets to the
    /// caller's set; nested groups contribute their own name through the recursive call.
    /// </summary>
    public static void FindCommands(IOptionGroup groupItem, Set<string> commandsToMonitorChanges)
    {
      if (!string.IsNullOrEmpty(groupItem.CommandName))
      {
        commandsToMonitorChanges.Add(groupItem.CommandName);
      }             

      if (groupItem.SubItems.Count == 0)
      {
        return;
      }

      foreach (IOption subItem in groupItem.SubItems)
      {
        IOptionGroup subIOptionGroup = subItem as IOptionGroup;

        if (subIOptionGroup != null)
        {
          FindCommands(subIOptionGroup, commandsToMonitorChanges);
        }
        else if (!string.IsNullOrEmpty(subItem.CommandName))
        {          
          commandsToMonitorChanges.Add(subItem.CommandName);
        }       
      }       
    }

    /// <summary>
    /// Same walk for explorer-bar items: an item's command is added only when the manager maps it
    /// to something other than EmptyCommand, then every child is visited through the BaseItem
    /// overload.
    /// </summary>
    public static void FindCommands(ExplorerBarGroupItem groupItem, Set<string> commandsToMonitorChanges)
    {
      if (UICommandManager.Instance.GetUICommand(groupItem)
          != UICommandCollection.EmptyCommand)
      {
        commandsToMonitorChanges.Add(UICommandManager.Instance.GetUICommand(groupItem).CommandName);
      }

      if (groupItem.SubItems.Count == 0)
      {
        return;
      }

      foreach (object item in groupItem.SubItems)
      {
        FindCommands((BaseItem)item, commandsToMonitorChanges);
      }
    }

    public static void FindCommands(BaseItem baseItem, Set<string> commandsToMonitorChanges)
    {
      if (UICommandManager.Instance.GetUICommand(baseItem)
          != UICommandCollection.EmptyCommand)
      {
        commandsToMonitorChanges.Add(UICommandManager.Instance.GetUICommand(baseItem).CommandName);
      }

      if (baseItem.SubItems.Count == 0)
      {
        return;
      }

      foreach (object item in baseItem.SubItems)
      {
        FindCommands((BaseItem)item, commandsToMonitorChanges);
      }
    }
  }

  /// <summary>
  /// Rotate handle drawn as a single sphere at the circle origin, carrying a fixed point that a
  /// ruler measures to.
  /// </summary>
  internal class RotateBendWallHandle : RotateHandle
  {
    private Point3D targetPoint = Point3D.Origin;

    public RotateBendWallHandle(IInteractionWindow window, ICircle circle, IPlane snapPlane, HandleAxis handleAxis, Point3D targetPoint)
      : base("RotateBendWallHandle" + handleAxis, window, circle, snapPlane, handleAxis)
    {
      this.targetPoint = targetPoint;
    }

    protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
    {
      // The passed pixel size is replaced by the one at the untransformed circle origin, so the
      // handle keeps a constant screen size at that point.
      pixelSize = render.GetPixelSize(Circle.Origin);
      var circle = GetCircle(render, pixelSize);
      Point3D location = this.Transformation * circle.Origin;
      // Hit radius is 2.4 percent of the translate-handle line length for this circle radius, so
      // it scales with zoom the same way that line does.
      hitRadius = 0.024 * TranslateHandle.GetLineLength(this.Circle.Radius, render, pixelSize, 1.85f);
      // The chain is a single point curve, so StartPoint is the handle location used for drawing
      // and hit testing.
      return TrimmedCurve.Create(new PointGeometryCurve(location));
    }

    public override bool ShowInGraphics(IGraphics graphics)
    {
      if (graphics.FlyThrough)
      {
        return false;
      }
      return base.ShowInGraphics(graphics);
    }

    public override bool Render(IGraphics render, double pixelSize, bool highLight)
    {
      // Holding Alt draws the handle in its disabled colour.
      bool isModifierKeyPressed = ModifierKeyHelper.IsPressed(Keys.Alt);
      double? hitRadius;
      ITrimmedCurve lineChain = GetLineChain(render, pixelSize, DefaultLineChainScale,  out hitRadius);
      var hitRadiusSafe = hitRadius.Value;

      bool enabled = this.IsHandleEnabled;
      Color color = TransformToolHelper.GetColor(this.HandleAxis, this.IsDragging, highLight, enabled && !isModifierKeyPressed, IsEffectivelyLocked);

      // Sphere uses the full hit radius when highlighted and 80 percent of it otherwise.
      var endpointRadius = (highLight ? 1 : .8) * hitRadiusSafe;
      render.DrawSphere(lineChain.StartPoint, endpointRadius, color, DepthBuffer.Visible, true, true, false);

      return false;
    }

    public Point3D TargetPoint
    {
      get { return targetPoint; }
    }

    public override Point3D GetTargetPointForRuller()
    {
      return this.TargetPoint;
    }

    /// <summary>
    /// Converts an edited ruler value into a relative rotation; the sign is reversed by default and
    /// kept only for a non-negative angle dimension whose DirZ points along this handle's
    /// Direction. Example: old 30, new 45 with the default correction gives GoToRelativeValue(-15).
    /// </summary>
    public override bool DoDimensionChanged(ValueChangedEventArgs<double> e)
    {
      int directionCorrection = -1;

      AngleUIDimensionGeometry uiAngleDimensionGeometry = RulerDimension.Geometry as AngleUIDimensionGeometry;

      if (uiAngleDimensionGeometry != null)
      {
        if (!uiAngleDimensionGeometry.DoNegative && Accuracy.LengthIsPositive(Vector.Dot(uiAngleDimensionGeometry.DirZ, this.Direction)))
        {
          directionCorrection = -directionCorrection;
        }
      }

      GoToRelativeValue(directionCorrection * (e.NewValue - e.OldValue));
      return true;
    }
  }

  /// <summary>
  /// Rotate handle whose grip sits on the ring near one end of a quarter arc and whose drag snaps
  /// against a plane spun with the rotation.
  /// </summary>
  internal class RotateToolHandle : RotateHandle
  {
    /// <summary>
    /// Chooses which circle direction is the normal of the snap and ghost plane, and where on the
    /// ring the grip is placed.
    /// </summary>
    private readonly HandleAxis snapAxis;
    private IPlane referencePlane;

    public RotateToolHandle(IInteractionWindow window, ICircle circle, HandleAxis axis, HandleAxis snapAxis)
      : base("RotateToolHandle" + axis, window, circle, null, axis)
    {
      this.snapAxis = snapAxis;
    }


    public override Boolean IsEnabled
    {
      get { return base.IsEnabled; }
      set
      {
        // Skips the base setter when the value is unchanged, so base work runs only on a real
        // change.
        if (value == IsEnabled)
        {
          return;
        }
        base.IsEnabled = value;
      }
    }

    private Direction SnapPlaneDirZ
    {
      get
      {
        // X uses the circle's DirY as plane normal; Y and every other axis use DirX.
        switch (snapAxis)
        {
          case HandleAxis.X:
            return Circle.DirY;
          case HandleAxis.Y:
            return Circle.DirX;
        }

        return Circle.DirX;
      }
    }

    protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale,
                                                  out double? hitRadius)
    {
      // Pixel size is taken at the transformed circle origin, matching where the handle is drawn.
      pixelSize = render.GetPixelSize(Transformation * Circle.Origin);
      ICircle circle = GetCircle(render, pixelSize);

      Point3D location;
      // 0.1745 radians is about ten degrees: an X handle sits ten degrees from the ring's start,
      // any other at ten degrees short of a quarter turn.
      if (snapAxis == HandleAxis.X)
      {
        location = Transformation * circle.Evaluate(0.1745).Point;
      }
      else
      {
        location = Transformation * circle.Evaluate(Math.PI / 2 - 0.1745).Point;
      }

      hitRadius = 0.024 * TranslateHandle.GetLineLength(this.Circle.Radius, render, pixelSize, 1.85f);

      return TrimmedCurve.Create(new PointGeometryCurve(location));
    }

    /// <summary>
    /// Only snaps when angular snapping is off. The reference plane passes through the circle
    /// origin rotated by the current drag angle, with the rotated SnapPlaneDirZ as normal; a snap
    /// against solids is then turned into an angle and added to point.
    /// </summary>
    protected override SnapInstance SnapImpl(ILine cursorRay, ref double point)
    {
      SnapInstance snapInstance = null;
      if (!CurrentContext.SnapManager.IsSnapAngularEnabled)
      {
        Matrix matrix = Matrix.CreateRotationAboutAxis(Axis, GetDragValueAlongTrack(point));
        Point3D origin = matrix * Circle.Origin;
        Direction dir = SnapPlaneDirZ;
        referencePlane = new Plane(origin, matrix * dir);

        ((ISnapManager3D)CurrentContext.SnapManager).ReferenceAxis = Axis;

        ICircle circle = GetCircle(CurrentContext.ActiveGraphics, CurrentContext.ActiveGraphics.PixelSize);
        // Limits the snap manager's reference plane to a square of plus and minus the on-screen
        // circle radius in both directions.
        CurrentContext.SnapManager.ReferencePlaneExtents = new BoxUV(new Interval(-circle.Radius, circle.Radius),
                                                      new Interval(-circle.Radius, circle.Radius));

        snapInstance = ((ISnapManager3D)CurrentContext.SnapManager).SnapSolid(cursorRay, referencePlane, SnapIgnoreList);
        if (snapInstance != null)
        {
          Point3D snapPoint = snapInstance.SnapPoint;
          double delta;
          // A non-zero SnapValue from the snap manager is used directly as the angle change;
          // otherwise the angle is measured from the snap point's position.
          if (snapInstance.SnapValue != 0)
          {
            delta = snapInstance.SnapValue;
          }
          else
          {
            // Direction perpendicular to both the offset from the circle origin and the circle
            // axis; it is zero when the snap point lies on the axis, where no angle can be found,
            // so no snap is returned.
            Direction dirFromCircleOrigin = Vector.Cross(snapPoint - this.Circle.Origin, this.Circle.Direction).Direction;
            if (dirFromCircleOrigin.IsZero)
            {
              return null;
            }

            // The triple product of the plane normal, that direction and the axis gives the sine
            // of the angle between them; the sign is then set from which side of the plane the
            // direction faces.
            delta = AngleHelper.Asin(Vector.Tripple(referencePlane.DirZ, dirFromCircleOrigin, this.Circle.Direction));
            if (Vector.Dot(dirFromCircleOrigin, referencePlane.DirZ) < 0)
            {
              delta = -delta;
            }
          }

          // An angle past a quarter turn is folded back, for example 2.0 becomes about 1.14
          // radians.
          if (Math.Abs(delta) > Math.PI / 2)
          {
            delta = Math.PI - delta;
          }

          double snapVal = point + delta;
          point = snapVal;

          // Rebuilds the plane at the snapped angle and snaps again, so the returned instance
          // belongs to the plane that matches the updated point.
          matrix = Matrix.CreateRotationAboutAxis(Axis, GetDragValueAlongTrack(snapVal));
          origin = matrix * Circle.Origin;
          referencePlane = new Plane(origin, matrix * dir);
          snapInstance = ((ISnapManager3D)CurrentContext.SnapManager).SnapSolid(cursorRay, referencePlane, SnapIgnoreList);
        }        
      }

      return snapInstance;
    }

    public override bool ShowInGraphics(IGraphics graphics)
    {
      // During fly-through the handle is hidden when a camera proxy is the single selection or
      // when its transformed location has no screen point.
      if (graphics.FlyThrough)
      {
        if (CurrentContext.SingleSelection is ICameraProxy)
        {
          return false;
        }

        Point3D pt = this.Transformation*this.Location;
        if (!graphics.TryGetScreenPoint(ref pt))
        {
          return false;
        }
      }
      return base.ShowInGraphics(graphics);
    }

    public override bool Render(IGraphics render, double pixelSize, bool highLight)
    {
      // The snap manager's feedback is drawn only while the handle is being dragged and a snap is
      // active.
      if (base.IsDragging && Snapped)
      {
        render.DrawSnapManager();
      }

      Matrix matrix = this.Transformation;
      
      pixelSize = render.GetPixelSize(matrix * Circle.Origin);

      // In the minimal move widget nothing is drawn, yet true is still returned.
      if (!GraphicsSceneContext.MinimalMoveWidget)
      {
        ICircle circle = GetCircle(render, pixelSize);

        TranslateHandleOnPlane translateHandleOnPlane = this.SelectedHandle as TranslateHandleOnPlane;
        // A handle also draws as enabled when the selected handle is a plane translate handle on
        // the same axis.
        bool enabled = IsHandleEnabled || (translateHandleOnPlane != null && this.HandleAxis == translateHandleOnPlane.HandleAxis);
        // The non-short-circuit | evaluates both flags; the ring and angle label appear while
        // dragging or highlighted.
        if (IsDragging|highLight)
        {
          Direction direction;
          double angle;
          Transformation.TryGetRotation(out direction, out angle);
          // The label shows the rotation angle currently held in Transformation, placed at the
          // circle origin.
          textBoundingBox = SnapAnnotation.RenderAngle(render, false, Units, angle, Circle.Origin);

          Point3D[] polyLine = circle.GetPolyline(new Interval(0, 2 * Math.PI));

          for (int i = 0; i < polyLine.Length; i++)
          {
            polyLine[i] = Transformation * polyLine[i];
          }

          bool isSelected = this.IsHandleSelected;
          ColorHls ringColor = (ColorHls) TransformToolHelper.GetColor(this.HandleAxis, this.IsDragging, highLight|isSelected, enabled, IsEffectivelyLocked);

          // Ring is stroked twice in the same hue: a wide, very light, faint ghost stroke and a
          // thin, dark normal stroke on top.
          ringColor.Light = 0.85f;
          render.DrawLine(polyLine, new LineAppearance(Color.FromArgb(60, ringColor), 4, -1, 1, DisplayStyle.Ghost));
          ringColor.Light = 0.15f;
          render.DrawLine(polyLine, new LineAppearance(Color.FromArgb(30, ringColor), 2, -1, 1, DisplayStyle.Normal));
        }

        // The ghost plane shows the snap plane only while unsnapped, since a snap draws its own
        // feedback.
        if (!Snapped && (IsDragging|highLight))
        {
          Direction dirZ = SnapPlaneDirZ;
          Point3D origin = circle.Origin;

          IPlane plane = new Plane(matrix*origin, matrix*dirZ);
          RenderGhostPlane(render, plane, circle.Radius);
        }

        bool isModifierKeyPressed = ModifierKeyHelper.IsPressed(Keys.Alt);
        double? hitRadius;
        ITrimmedCurve lineChain = GetLineChain(render, pixelSize, DefaultLineChainScale,  out hitRadius);

        Color color = TransformToolHelper.GetColor(this.HandleAxis, this.IsDragging, highLight, enabled && !isModifierKeyPressed, IsEffectivelyLocked);

        var endpointRadius = (highLight ? 1 : .8) * hitRadius.Value;
        render.DrawSphere(lineChain.StartPoint, endpointRadius, color, DepthBuffer.Visible, true, true, false);
      }

      return true;
    }

    /// <summary>
    /// Draws a square of plus and minus extent on the plane as a faint light-gray fill with a
    /// slightly stronger dark-gray outline.
    /// </summary>
    public static void RenderGhostPlane(IGraphics render, IPlane plane, double extent)
    {
      var ghostExtents = new BoxUV(new Interval(-extent, extent), new Interval(-extent, extent));
      render.DrawPlane(plane, ghostExtents, Color.FromArgb(40, Color.LightGray));
      render.DrawRectangle(plane, ghostExtents, Color.FromArgb(70, Color.DarkGray));
    }

    public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
    {
      if (SuppressHandleSelection(renderer.IsPrimaryView))
      {
        return SelectionHit.Empty;
      }

      Point3D point;
      double? hitRadius;
      ITrimmedCurve lineChain = GetLineChain(renderer, renderer.PixelSize, DefaultLineChainScale, out hitRadius);
      // Tests the cursor ray against the grip point using the handle's own hit radius, falling
      // back to the cursor ray's radius when none was produced.
      if (lineChain != null && lineChain.Curve.TryIntersectLine(lineChain.Interval, cursorRay.Ray, hitRadius ?? cursorRay.HitRadius, out point))
      {
        return new SelectionHit(this, point, cursorRay.Ray);
      }

      return SelectionHit.Empty;
    }
  }

  internal partial class CountUIDimension : UIDimension
  {
    /// <summary>
    /// Shown value of the dimension; it is also returned by Value, so the text is this integer.
    /// </summary>
    private int count;
    /// <summary>
    /// Multiplier on the base pixel line offset: 2 draws the line twice as far out, 0 places it at
    /// no offset.
    /// </summary>
    private readonly int offset;

    public CountUIDimension(UIObject parent, int count, int offset, Point3D start, Point3D end) : this(parent, count, offset, start, end, true)
    {
    }

    /// <summary>
    /// The count is shown on the line from start to end. With keepCenter the line is measured both
    /// ways from its midpoint (edits resize about the centre), else from the start.
    /// </summary>
    public CountUIDimension(UIObject parent, int count, int offset, Point3D start, Point3D end, bool keepCenter)
      : this(parent, count, offset, keepCenter
          ? new DirectedDistanceUIDimensionGeometry(Point3D.GetMidPoint(start, end), (end - start).Direction, false, true, true)
          : new DirectedDistanceUIDimensionGeometry(start, (end - start).Direction))
    {
      // End of the measured line; the keepCenter geometry is built from the midpoint, so this
      // keeps the far endpoint available.
      this.TargetPoint = end;
    }

    /// <summary>
    /// A count shown on the given geometry; its text is a count, not a length.
    /// </summary>
    public CountUIDimension(UIObject parent, int count, int offset, IUIDimensionGeometry geometry)
      : base(parent, geometry, OblaLio.Numeric.CountValueInfo.Instance)
    {
      this.count = count;
      this.offset = offset;
    }

    public override double Value
    {
      get { return this.count; }
    }

    public override Object ObjectValue
    {
      // Wraps the single count in a one-element list of doubles.
      get { return new List<double> { this.count }; }
    }

    public int Count
    {
      get { return this.count; }
      set { this.count = value; }
    }

    public override double PixelLineOffset
    {
      get { return this.offset * base.PixelLineOffset; }
    }

    public override void Nudge(NudgeDirection direction, NudgeType type)
    {
      // Nudges use a fixed step of 1.0, whatever the direction and type.
      this.DoNudge(direction, type, 1.0);
    }
  }
    
  internal class TransformPickboxPlugin : PickboxPlugin
  {
    private readonly TransformTool tool;

    public TransformPickboxPlugin(TransformTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate) : base(tool, pickBoxFilter, showDelegate, true)
    {
      this.tool = tool;
    }

    protected override UpselectMode NeedUpselectMode
    {
      get
      {
        // In component alt-select mode picks are raised to their part or body; otherwise the base
        // plugin decides.
        if (tool.AltSelectMode == TransformSelectMode.Component)
        {
          return UpselectMode.ToPartOrBody;
        }
        return base.NeedUpselectMode;
      }
    }    
  }

  internal class UnrollHandler : BaseToolHandler
  {
    /// <summary>
    /// Created when tool options are enabled and disposed when they are disabled, so disabling
    /// relies on an earlier enable.
    /// </summary>
    private UnrollOptionsPanelGroup optionsGroup;

    public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
    {
      if (enable)
      {
        this.optionsGroup = new UnrollOptionsPanelGroup(optionsPanel, this);
        return;
      }
      optionsGroup.Dispose();
    }

    private bool KeepBendLines
    {
      get { return this.keepBendLines.CurrentValue; }
      set { this.keepBendLines.CurrentValue = value; }
    }
    /// <summary>
    /// Persisted keep-bend-lines flag under the key "KeepBendLines", starting false.
    /// </summary>
    private readonly PersistentToolOption<bool> keepBendLines = new PersistentToolOption<bool>("KeepBendLines", false, true);

    public UnrollHandler(IInteractionWindow window)
      : base(window)
    {
    }

    public override bool IsEnabled
    {
      get { return base.IsEnabled; }
      set
      {
        // The same value drives the option transfer and the registration of all three command
        // handlers, so they are attached only while the tool is enabled and detached when it is
        // not.
        base.IsEnabled = value;
        this.keepBendLines.TransferValue(this, value);

         UICommandHelper.SetCommandHandlers("UnrollKeepBendLines", UnrollKeepBendLines_Execute, UnrollKeepBendLines_Update, value);
         UICommandHelper.SetCommandHandlers("ToolGuideUnrollSelect", ToolGuideUnrollSelect_Execute, ToolGuideUnrollSelect_Update, value);
         UICommandHelper.SetCommandHandlers("ToolGuideUnrollComplete", ToolGuideUnrollComplete_Execute, ToolGuideUnrollComplete_Update, value);
      }
    }

    public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
    {
      dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideUnrollSelect"));
      dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideUnrollComplete"));
    }

    public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
    {
      // A target is valid only if it is a nominal face that UnrollFaceCommand can unroll; other
      // types reach CanUnroll as null.
      return UnrollFaceCommand.CanUnroll(target as INominalFace);
    }

    public override void StartClick(ILine cursorRay)
    {
      // Clicking with nothing preselected clears the tool state before the window handles the
      // selection.
      if (this.CurrentContext.Preselection == null)
      {
        this.ResetState();
      }

      Window.HandleSelection(CurrentContext);
    }

    private void UnrollKeepBendLines_Execute(object sender, UICommandEventArgs e)
    {
      // Toggles the flag only while the handler is active; otherwise the command is ignored.
      if (!IsActive)
      {
        return;
      }
      KeepBendLines = !KeepBendLines;
    }

    private void UnrollKeepBendLines_Update(object sender, EventArgs e)
    {
      if (!IsActive)
      {
        return;
      }
      ((UICommand)sender).Checked = KeepBendLines;
    }

    protected void ToolGuideUnrollSelect_Execute(object sender, UICommandEventArgs e)
    {
    }

    protected void ToolGuideUnrollSelect_Update(object sender, EventArgs e)
    {
      UICommand command = (UICommand)sender;

      // The select step of the tool guide is always shown enabled and checked.
      command.Enabled = true;
      command.Checked = true;
    }

    protected void ToolGuideUnrollComplete_Execute(object sender, UICommandEventArgs e)
    {
      INominalFace argument;
      // Runs only when the selection yields a face argument; the pull direction is the approximate
      // point of the single selection point, which may be null.
      if (UnrollFaceCommand.TryGetArgument(CurrentContext.Selection, out argument))
      {
        Point3D? pullDirection = CurrentContext.SingleSelectionPoint.ApproximatePoint;
        Session.Current.ExecuteCommand(new UnrollFaceCommand(Window.RootContext, argument, pullDirection, this.KeepBendLines));
      }
    }

    protected void ToolGuideUnrollComplete_Update(object sender, EventArgs e)
    {
      ((UICommand)sender).Enabled = CurrentContext.Selection.Count == 1;
    }
  }

  internal sealed class UnrollOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
  {
    public UnrollOptionsPanelGroup(IDynamicToolOptionsPanel panel, BaseToolHandler handler)
      : base(panel)
    {
      // The check box is bound to the "UnrollKeepBendLines" command, whose Execute and Update
      // handlers UnrollHandler registers while enabled; it starts unchecked until that Update sets
      // it.
      ICheckBoxOption unrollKeepBendLines = base.CreateCheckBox("UnrollKeepBendLines", false);      
      base.SubItems.Add(unrollKeepBendLines);
    }

    protected override string HeaderText
    {
      get
      {
        return Resources.GeneralOptionsGroup;
      }
    }

    protected override string HeaderImageKey
    {
      get
      {
        return "OptionsGear";
      }
    }
  }

}
