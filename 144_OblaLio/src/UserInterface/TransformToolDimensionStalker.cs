/*
 * Places editable value text boxes beside dimensions and double-valued derived values while
 * objects are being transformed, and turns a typed target value into handle moves.
 * SetupDimensionStalkers gathers valid dimension presentations from the design context's root
 * part, from a shown drawing sheet, from the DimensionDrivenToolDimension selection bucket and
 * from the context's current derived value, and adds one stalker for each to the parent object.
 * Each stalker reads its value and value info through its derived value in the current context,
 * and draws either a small edit sprite or its text with leader arrows. Entering a value builds a
 * DimensionStalkerCommand, kept in a static field so that a later setup can point it at the newly
 * built stalker. The command's Apply then searches for the handle displacement that gives the
 * target value.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// A dimension stalker that controls dimensions on objects being moved with the new move tool.
  /// </summary>
  class TransformToolDimensionStalker : UITextBoxObject
  {
    /// <summary>
    /// Null for stalkers built from a bare derived value, so members reach it through ?. or a null
    /// check.
    /// </summary>
    readonly IDimension dimension;
    /// <summary>
    /// The dimension cast to a presentation; null when the dimension is not one or when there is no
    /// dimension at all.
    /// </summary>
    readonly IDimensionPresentation dimensionPresentation;
    /// <summary>
    /// Source of Value and ValueInfo, and the key that Equivalent compares for survivor checks,
    /// selection tests and default-handle tests.
    /// </summary>
    readonly IDerivedValue<double> derivedValue;


    ///<summary>With the new move tool, the text box initializer must be given as a parameter. 
    ///Otherwise the text box will not appear.
    ///</summary>
    public IHasExecutableCommand Initializer { get; private set; }

    /// <summary>
    /// Setups up the stalkers on the given context
    /// </summary>
    /// <param name="initializer">With the new move tool, the text box initializer must be given as a parameter.</param>
    public static void SetupDimensionStalkers(
      IInteractionWindow window,
      ICollection<IEvaluation> selectedObjects,
      UIObject parentObject,
      IHasExecutableCommand initializer = null)
    {
      // Without a design context for the selection there is nothing to walk, so no stalkers are
      // added.
      IDesignContext designContext = NativeContextHelper.GetContext<IDesignContext, IEvaluation>(window.RootContext, selectedObjects);
      if (designContext == null) return;
      // Records the dimensions already given a stalker, so that the current derived value does not
      // get a second one further down.
      HashSet<IDimension> attached = new HashSet<IDimension>();
      foreach (IDatum datum in designContext.RootPart.WalkDatums)
      {
        // Occurrences are skipped, and every other datum is cast straight to IEvaluation on the
        // next line.
        if (datum is IOccurrence) continue;
        foreach (IDimensionPresentation dimension in ((IEvaluation)datum).GetChildren<IDimensionPresentation>())
        {
          if (dimension is ISSDimensionPresentation) continue; // Ignore Structural dims, we have StructuralDimensionAnalysisBehavior for those

          // Only valid presentations get a stalker; invalid ones are passed over without any
          // message.
          if (dimension.IsValid)
          {
            parentObject.Add(new TransformToolDimensionStalker(
              parentObject, 
              dimension.Dimension,
              initializer));
            attached.Add(dimension.Dimension);
          }
        }
      }

      // When the window shows a drawing sheet, the presentations on the sheet itself get stalkers
      // as well.
      OblaLio.Drawing.IDrawingSheet drawingSheet = window.Object as OblaLio.Drawing.IDrawingSheet;
      if (drawingSheet != null)
      {
        foreach (IDimensionPresentation dimensionPresn in ((IEvaluation)drawingSheet).GetChildren<IDimensionPresentation>())
        {
          if (dimensionPresn.IsValid)
          {
            parentObject.Add(new TransformToolDimensionStalker(
              parentObject, 
              dimensionPresn.Dimension,
              initializer));
            attached.Add(dimensionPresn.Dimension);
          }
        }
      }

      // Only occurrences in the DimensionDrivenToolDimension bucket get a stalker here, always
      // without an initializer, so their command's StartExecutableCommand returns null. They are
      // not added to attached.
      foreach (IDimension dimension in window.RootContext.BucketSelections[SelectionBucket.DimensionDrivenToolDimension].OfType<IDimension>())
      {
        if (dimension is IOccurrence)
          parentObject.Add(new TransformToolDimensionStalker(parentObject, dimension, null));
      }
      TransformToolDimensionStalker currentDerivedTransformToolDimensionStalker = null;
      // The current derived value yields at most one more stalker. A dimension-derived value gets
      // a dimension stalker unless that dimension is already attached; any other
      // IDerivedValue<double> gets a value-only stalker with a single field.
      DimensionDerivedValue dimensionDerivedValue = window.RootContext.CurrentDerivedValue as DimensionDerivedValue;
      if (dimensionDerivedValue != null)
      {
        IDimension dimension = dimensionDerivedValue.GetDimension(((IHostWindow) window).Object.Context);
        if (dimension != null && !attached.Contains(dimension))
          currentDerivedTransformToolDimensionStalker = 
            new TransformToolDimensionStalker(
              parentObject, 
              dimension, 
              initializer);
      }
      else if (window.RootContext.CurrentDerivedValue is IDerivedValue<double>)
      {
        currentDerivedTransformToolDimensionStalker = 
          new TransformToolDimensionStalker(
            parentObject, 
            ((IDerivedValue<double>)window.RootContext.CurrentDerivedValue), 
            initializer);
      }
      // Only this extra stalker is focused and handed to the pending command. If the current
      // dimension was already attached, nothing is focused and the command keeps its old stalker.
      if (currentDerivedTransformToolDimensionStalker != null)
      {
        parentObject.Add(currentDerivedTransformToolDimensionStalker);
        window.RootUIObject.SetFocus(currentDerivedTransformToolDimensionStalker);
        // The static command is null until SetValue has run at least once.
        dimensionStalkerCommand?.UpdateStalker(currentDerivedTransformToolDimensionStalker);
      }
    }

    private TransformToolDimensionStalker(UIObject parent, IDimension dim, IHasExecutableCommand initializer):base(parent)
    {
      dimension = dim;
      dimensionPresentation = dimension as IDimensionPresentation;
      // The derived value is taken from the dimension's tree, so a dimension stalker and a
      // value-only stalker can compare Equivalent.
      derivedValue = dimension.GetTreeDerivedValue();

      Initializer = initializer;

      // Every stalker gets one field. LengthsDerivedValue gets three, and Render draws a
      // driving-dimension button for each index.
      VisibleFields.Add(new StalkerTextField(this));
      if (derivedValue is LengthsDerivedValue)
      {
        VisibleFields.Add(new StalkerTextField(this));
        VisibleFields.Add(new StalkerTextField(this));
      }

      // The shoulders of each note are sorted once at construction, before GetLocation walks the
      // note's shoulder boxes.
      if (dimensionPresentation != null)
        foreach (var note in dimensionPresentation.Notes)
          note.SortShoulders();
    }

    /// <summary>
    /// Leaves dimension and dimensionPresentation null, so this stalker always takes the
    /// text-and-leader branches of hit testing and rendering.
    /// </summary>
    private TransformToolDimensionStalker(UIObject parent, IDerivedValue<double> value, IHasExecutableCommand initializer):base(parent)
    {
      derivedValue = value;
      Initializer = initializer;
      VisibleFields.Add(new StalkerTextField(this));
    }

    /// <summary>
    /// Called Dispose if the other TransformToolDimensionStalker is for the same dimension.
    /// </summary>
    protected override bool IsSurvivorOf(UIObject other)
    {
      // Two stalkers count as the same when their derived values are Equivalent, whether each was
      // built from a dimension or from a bare value.
      TransformToolDimensionStalker otherStalker = other as TransformToolDimensionStalker;
      return otherStalker != null && otherStalker.derivedValue.Equivalent(derivedValue);
    }

    void OnSessionUpdated(object sender, EventArgs e)
    {
      // Once the root UI object is gone, the stalker disposes itself instead of removing itself
      // from the root.
      if (RootUIObject.IsDisposed)
      {
        Dispose();
        return;
      }

      //The dimension can be null for a derived value dimension so check if dimension-presentation is still alive
      //instead for that.
      if (dimension?.IsDeleted == true || 
        (dimension == null && !dimensionPresentation.IsAlive() && !IsDimensionSelected) || 
        CurrentContext == null)
      {
        // Removed when its dimension is deleted, when a value-only stalker has no live
        // presentation and is not selected, or when there is no current context. Otherwise only
        // its visibility is refreshed.
        RootUIObject.Remove(this);
      }
      else
        UpdateVisibility();
    }

    void UpdateVisibility()
    {
      // A live presentation hidden by the window's visual overrides disables the stalker, whatever
      // its layer says.
      if (dimensionPresentation.IsAlive() && !dimensionPresentation.IsVisible(Window.VisualOverrides))
      {
        dimensionIsVisible = false;
        return;
      }

      // Otherwise visibility follows the component override of the dimension's parent layer, and
      // defaults to true when there is no dimension or the parent has no layer.
      IHasLayer layer = dimension?.Parent as IHasLayer;
      dimensionIsVisible = layer?.GetVisibleOverride(Window.VisualOverrides, OverrideType.Component) ?? true;
    }

    /// <summary>
    /// True, if the datum is selected in the temporary selection bucket used by Simulation.
    /// </summary>
    public bool IsDimensionSelected
    {
      get
      {
        // True when the bucket holds the dimension or its live presentation, or when this derived
        // value is Equivalent to the context's current one. Rendering and hit testing use it to
        // choose between the sprite and the text.
        ICollection<IEvaluation> tempSelectionBucket = CurrentContext.BucketSelections[SelectionBucket.DimensionDrivenToolDimension];
        return tempSelectionBucket.Contains(dimension) ||
          (dimensionPresentation.IsAlive() && tempSelectionBucket.Contains(dimensionPresentation)) ||
            derivedValue.Equivalent(CurrentContext.CurrentDerivedValue);
      }
    }

    /// <summary>
    /// Holds its default false until UpdateVisibility assigns it, and IsEnabled stays false until
    /// then.
    /// </summary>
    bool dimensionIsVisible;
    public override bool IsEnabled => base.IsEnabled && dimensionIsVisible;

    OrientedBox GetDeterminantBox(IDerivedObject hasDeterminants)
    {
      // Takes the selection box around the object's determinants in the window's context. Callers
      // use only its center as an anchor, and the cast needs the object to implement
      // IHasDeterminants.
      return OrientedBox.GetSelectionBox(
        Parent.Window.RootContext,
        ((IHasDeterminants)hasDeterminants).Determinants(Window.Object.Context), null, false);
    }

    TrackTransformHandle GetActiveHandle()
    {
      Tool activeTool = Window.ActiveTool as Tool;
      if (activeTool == null)
        return null;

      // Prefers the focused handle over the active one. Returns null when the tool is not a Tool
      // or the handle is not a TrackTransformHandle.
      return (activeTool.FocusedHandle ?? activeTool.ActiveHandle) as TrackTransformHandle;
    }

    bool IsDefaultDerivedValue
    {
      get
      {
        TrackTransformHandle handle = GetActiveHandle();

        if (handle == null)
          return false;

        // True when this stalker shows the value that the active handle drags by default; the
        // field label then uses the short name.
        return this.derivedValue.Equivalent(handle.DefaultDerivedValue);
      }
    }

    IFrame GetTextFrameForDefaultDerivedValue(double pixelSize)
    {
      TrackTransformHandle activeHandle = GetActiveHandle();
      if (activeHandle == null)
        return null;
      if (!derivedValue.Equivalent(activeHandle.DefaultDerivedValue))
        return null;

      ITrimmedCurve track = activeHandle.Track;
      if (track == null)
        return null;

      // Places the text along the track tangent at the handle, ahead of it by twice the
      // single-ended dimension line pixel length. Multiplying by pixelSize turns pixels into model
      // units: with 20 pixels and a pixelSize of 0.001 the offset is 0.04.
      Direction tangent = track.ProjectPoint(activeHandle.Location).Tangent;
      double offset = 2 * DimensionAppearance.Radius.SingleEndedDimensionLinePixelLength * pixelSize;
      return new Frame(activeHandle.Location + tangent * offset, tangent);
    }

    /// <summary>
    /// The text sits at the note of a live presentation; else along the active handle's track for its
    /// default value; else at the middle of the value's determinants, facing the screen.
    /// </summary>
    protected override IFrame GetTextFrame(IGraphics render, double pixelSize)
    {
      if (dimensionPresentation.IsAlive())
        return dimensionPresentation.Notes.GetFirstMember().Frame;
      return GetTextFrameForDefaultDerivedValue(pixelSize) ??
        new Frame(GetDeterminantBox(derivedValue).Center, Direction.DirX, Direction.DirY);
    }

    Point3D GetLocation(double pixelSize, double hitRadius)
    {
      // The sprite sits past the first left shoulder box of the first note, two hit radii beyond
      // the shoulder point. With no left shoulder it falls back to half the note height below the
      // origin and 8 pixels to the left: with a height of 0.01 and a pixelSize of 0.001 that is
      // origin - 0.005·DirY - 0.008·DirX.
      INote note = dimensionPresentation.Notes.GetFirstMember();
      foreach (IGeneralNoteShoulderHandleBox box in note.GetChildren<IGeneralNoteShoulderHandleBox>())
        if (box.PositionSide == DimensionShoulderPosition.Left)
        {
          double offset = GeneralNoteShoulderHandleBox.GetShoulderPointOffset(box, hitRadius);
          return box.GetLocation(offset + 2 * hitRadius);
        }
      IFrame frame = note.Frame;
      return
        frame.Origin - frame.DirY * note.Height / 2 - 8 * pixelSize * frame.DirX;
    }

    /// <summary>
    /// Returns the first selection hit on the stalker.
    /// </summary>
    public override SelectionHit GetFirstHit(IGraphics render, ICursorRay cursorRay)
    {
      // An unselected live presentation can be hit only at its sprite point. Otherwise the text
      // rectangle selects the first field, and after that the driving-dimension button is tested.
      if (!IsDimensionSelected && dimensionPresentation.IsAlive())
      {
        Point3D location = GetLocation(render.PixelSize, cursorRay.HitRadius);
        if (cursorRay.IsSelectPoint(location))
          return new SelectionHit(this, location, cursorRay.Ray);
      }
      else
      {
        // The rectangle is in screen coordinates, taken with an identity matrix, so it is compared
        // with the cursor point rather than the ray.
        Rectangle textRect = GetOverallTextRectangle(render, Matrix.Identity);

        if (textRect.Contains(cursorRay.CursorPoint))
          return new SelectionHit(VisibleFields[0], cursorRay.Point, 0, 0);

        SelectionHit hit;
        if (ShowDrivingDimButton && GetButtonSelectionHit(render, VisibleFields[0], 0, new[,] { { textRect } }, cursorRay, out hit))
          return hit;
      }
      return SelectionHit.Empty;
    }

    public override void StartClick(ILine cursorRay)
    {
      // The click always goes to the first field, even when a lengths value shows three.
      VisibleFields[0].StartClick(cursorRay);
    }

    public override bool Render(IGraphics render, double pixelSize, bool highLight)
    {
      // Presentations in a locked group are not drawn, and Render returns false.
      if (dimensionPresentation.IsAlive() && dimensionPresentation.IsInLockedGroup)
        return false;

      if (!IsDimensionSelected && dimensionPresentation.IsAlive())
      {
        // The sprite location here passes Session.HitRadius scaled by pixelSize, whereas
        // GetFirstHit passes the cursor ray's hit radius.
        SnapAnnotation.RenderSprite(
          render,
          highLight ? "OblaLio.Resources.EditDimensionHighlighted.png" : "OblaLio.Resources.EditDimension.png",
          GetLocation(render.PixelSize, Session.HitRadius * pixelSize));
      }
      else
      {
        IFrame textFrame = GetTextFrame(render, pixelSize);
        if (textFrame == null)
          return false;

        // A stalker with no value draws nothing and returns false.
        if (Value == null)
          return false;

        // With no live presentation the value has no note, so leader lines with arrows join the
        // text to its targets.
        if (!dimensionPresentation.IsAlive())
        {
          Point3D[] handlePoints;
          IDerivedObjectWithExplicitArguments derivedValue = this.derivedValue as IDerivedObjectWithExplicitArguments;
          TrackTransformHandle activeHandle = GetActiveHandle();
          // The targets are the handle location for the handle's default value, else the
          // determinant center of each explicit input argument, else the determinant center of the
          // value itself.
          if (activeHandle != null && this.derivedValue.Equivalent(activeHandle.DefaultDerivedValue))
            handlePoints = ArrayHelper.Array(activeHandle.Location);
          else if (derivedValue != null)
            handlePoints = derivedValue.InputArguments.Select((o => GetDeterminantBox(o).Center)).ToArray();
          else
            handlePoints = ArrayHelper.Array(GetDeterminantBox(this.derivedValue).Center);

          // Each leader is a two-point polyline from the text origin to one target.
          var lines = handlePoints.Select(c => new[] { textFrame.Origin, c }).ToArray();
          render.DrawAnnotationLines(
            SystemLineStyleId.SystemSolidId,
            Walk.Over<Point3D[][]>(lines),
            false,
            false,
            0.5,
            null,
            render.RulerDimensionColor,
            SelectionStyle.None);

          foreach (Point3D target in handlePoints)
          {
            // Each arrow points from the text toward its target and is widened along the cross
            // product with the screen normal. Its width is half the arrow pixel width, scaled to
            // model units.
            Direction targetDirection = (textFrame.Origin - target).Direction;
            render.DrawArrow(
              render.RulerDimensionColor,
              target,
              targetDirection,
              (Vector.Cross(targetDirection, render.ScreenDirZ)).Direction,
              DimensionAppearance.Radius.ArrowPixelLength * render.PixelSize,
              DimensionAppearance.Radius.ArrowPixelWidth / 2 * render.PixelSize,
              LeaderTerminatorFillStyle.FilledTriangle,
              false);
          }
        }

        TextDrawingOptions[,] options;
        // GetText returns a grid of strings and drawing options, and DrawText returns the bounds
        // that the driving-dimension buttons are placed against.
        string[,] texts = GetText(true, out options);
        Rectangle[,] textBounds;
        LengthDimensionHelper.DrawText(
          render, 
          Color.Black, 
          texts, 
          textFrame.Origin, 
          options, 
          Point.Empty, 
          out textBounds,
          false);
        if (ShowDrivingDimButton)
        {
          for (int i = 0; i < VisibleFields.Count; i++)
          {
            // Field index i matches its column in textBounds.
            RenderDrivingDimButtons(render, VisibleFields[i], i, textBounds);
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Gets the current value info.
    /// </summary>
    /// <value>
    /// The value info, otherwise null if the datum is not valid.
    /// </value>
    public ValueInfo ValueInfo => derivedValue.GetValueInfo(CurrentContext.Object.Context);

    /// <summary>
    /// Gets the current value.
    /// </summary>
    /// <value>
    /// The value, otherwise null if the datum does not have a value.
    /// </value>
    public double? Value => derivedValue.GetValue(CurrentContext.Object.Context);

    protected internal override JournalActionEventHandler GetValueSetEventHandler()
    {
      // Journal replay of a value edit is routed to the private SetValue(object,
      // JournalActionEventArgs).
      return SetValue;
    }

    /// <summary>
    /// Shared by all stalkers. It holds the most recent command so that SetupDimensionStalkers can
    /// retarget it to a rebuilt stalker.
    /// </summary>
    static DimensionStalkerCommand dimensionStalkerCommand;

    /// <summary>
    /// Sets the value of the datum.
    /// </summary>
    /// <param name="value">The value on which to set the present value.</param>
    public void SetValue(double value)
    {
      // Does nothing when there is no current value or when ValueInfo.Compare finds the target
      // equal to it.
      if (!Value.HasValue || ValueInfo.Compare(Value.Value, value) == 0)
        return;

      // An active Tool is required, because the command moves that tool's focused handle.
      Tool tool = Window.ActiveTool as Tool;
      if (tool == null)
        return;

      // Stored before execution, so that a setup run during execution can redirect it through
      // UpdateStalker.
      dimensionStalkerCommand = new DimensionStalkerCommand(this, tool, value);
      Session.Current.ExecuteCommand(dimensionStalkerCommand);
    }

    void SetValue(object sender, JournalActionEventArgs e)
    {
      // Removes any journal action named DIMENSIONEDIT_CMD before the replayed value is applied.
      JournalExecutableAction action = JournalManager.Instance.JournalActionManager.FindName("DIMENSIONEDIT_CMD") as JournalExecutableAction;
      if (action != null)
        JournalManager.Instance.JournalActionManager.Remove(action);

      // Parameter 0 is the value in invariant format. Parameter 1, when present, is the form
      // result, and parameters 2 to 4 are modifier flags used only when all three are there. For
      // example, ["12.5"] gives 12.5, Accept and default keys.
      double value = Double.Parse(e.Parameters[0], NumberFormatInfo.InvariantInfo);
      SnapEditFormResult result = SnapEditFormResult.Accept;
      if (e.Parameters.Length > 1)
        result = SnapEditForm.ParseResult(e.Parameters[1]);
      ModifierKeyStatus keyOverrides;
      if (e.Parameters.Length >= 5)
        keyOverrides = new ModifierKeyStatus(bool.Parse(e.Parameters[2]), bool.Parse(e.Parameters[3]), bool.Parse(e.Parameters[4]));
      else
        keyOverrides = ModifierKeyStatus.Default;
      // Only the two accepting results apply the value; any other result leaves the model
      // unchanged.
      switch (result)
      {
        case SnapEditFormResult.Accept:
        case SnapEditFormResult.AcceptAndExtrude:
          // The replayed modifier keys are in force only for the SetValue call and are reset to
          // the defaults right after.
          ModifierKeyHelper.KeyOverrides = keyOverrides;
          SetValue(value);
          ModifierKeyHelper.KeyOverrides = ModifierKeyStatus.Default;

          // put the focus back on the derived value
          CurrentContext.CurrentDerivedValue = derivedValue;
          break;
      }
    }

    /// <summary>
    /// Forwards the value, value info and enabled state to the owning stalker, and can take focus
    /// only while that stalker is selected.
    /// </summary>
    class StalkerTextField : UITextField
    {
      #region Constructors
      public StalkerTextField(TransformToolDimensionStalker parent)
        : base(parent)
      {
      }
      #endregion // Constructors

      #region Properties

      TransformToolDimensionStalker Parent
      {
        get { return (TransformToolDimensionStalker) base.Parent; }
      }

      public override ValueInfo ValueInfo
      {
        get { return Parent.ValueInfo; }
      }

      public override object Value
      {
        get { return Parent.Value; }
      }

      public override bool IsFocusable => Parent.IsDimensionSelected;

      public override string LabelText => Parent.IsDefaultDerivedValue ? ValueInfo.ShortName : ValueInfo.LongName;

      protected override bool IsSurvivorOf(UIObject other)
      {
        StalkerTextField otherField = other as StalkerTextField;
        // Fields survive one another when their parents' derived values are Equivalent, which
        // matches the parent's own survivor rule.
        return otherField != null && otherField.Parent.derivedValue.Equivalent(Parent.derivedValue);
      }

      public override bool IsEnabled => Parent.IsEnabled;

      #endregion // Properties

      #region Operations

      public override void StartClick(ILine cursorRay)
      {
        base.StartClick(cursorRay);

        // When the LegacyBehavior check is false, a space key press follows the base click.
        if (!LegacyBehavior.IsLegacy(1.347))
        {
          DoProcessKeyPress(Window.ActiveView.Host.Control, new System.Windows.Forms.KeyPressEventArgs(' '));
        }
      }

      #endregion // Operations
    }

    /// <summary>
    /// Only Apply changes anything; Prepare, Complete and Finally are empty, and IsAborted is
    /// always false.
    /// </summary>
    public class DimensionStalkerCommand : ICommand, ICommandReplayable
    {
      readonly double targetValue;
      readonly Tool tool;
      public DimensionStalkerCommand(TransformToolDimensionStalker stalker, Tool tool, double targetValue)
      {
        this.stalker = stalker;
        this.tool = tool;
        this.targetValue = targetValue;
      }

      /// <summary>
      /// Not readonly, because UpdateStalker replaces it when the stalkers are rebuilt.
      /// </summary>
      TransformToolDimensionStalker stalker;

      /// <summary>
      /// Gets the name of the SMART command.
      /// </summary>
      public string Name => Resources.MoveToolOptionsTitle;

      /// <summary>
      /// This method is invoked immediately before Apply, after Evaluate has completed,
      /// and may be invoked multiple times if there are errors in subsequent commands.
      /// </summary>
      public void Prepare()
      {
      }

      public void UpdateStalker(TransformToolDimensionStalker newStalker)
      {
        stalker = newStalker;
      }

      double GetStalkerValue()
      {
        // Throws a CommandException when there is no value, which Apply's loops catch to stop an
        // attempt.
        double? stalkerValue = stalker.Value;
        if (stalkerValue == null)
          throw CommandException.Create(Resources.Error);
        return stalkerValue.Value;
      }

      /// <summary>
      /// This method is called to apply the command to the document.
      /// It is invoked after Prepare, and PostApply is subsequently invoked.
      /// </summary>
      public void Apply()
      {
        // The loop body runs only once, since every path through it returns or throws.
        while (true)
        {
          TrackTransformHandle trackHandle = tool.FocusedHandle as TrackTransformHandle;
          if (trackHandle == null)
            return;

          // When this value is the handle's default, the handle can go to the target directly and
          // no search is needed.
          if (stalker.derivedValue.Equivalent(trackHandle.DefaultDerivedValue))
          {
            trackHandle.GoToValueInDrag(targetValue);
            return;
          }
          // The zero test matches the value kind: angle, volume (length cubed) or length.
          Func<double, bool> zeroTest;
          if (stalker.ValueInfo is AngleValueInfo)
            zeroTest = Accuracy.AngleIsZero;
          else if (stalker.ValueInfo is VolumeValueInfo)
            zeroTest = Accuracy.LengthCubeIsZero;
          else
            zeroTest = Accuracy.LengthIsZero;

          // The first probe step is one degree in radians (about 0.01745) for angle handles, 0.001
          // for pull-edge handles, the fit tolerance for volumes, and otherwise the linear
          // threshold, five times larger for Parasolid pull handles.
          double dimensionIncrement;
          if (trackHandle.DimensionType is AngleValueInfo)
            dimensionIncrement = 1 * Math.PI / 180;
          else if (trackHandle is PullEdgeHandle)
            dimensionIncrement = 0.001;
          else if (stalker.ValueInfo is VolumeValueInfo)
            dimensionIncrement = Accuracy.FitTolerance;
          else
          {
            dimensionIncrement = UIAccuracy.LinearThreshold;
            if (Modeler.DefaultModeler.IsParasolid && trackHandle is PullHandle)
              dimensionIncrement = 5 * UIAccuracy.LinearThreshold;
          }

          string errorMessage = Resources.Error;
          bool resetFailure = false;
          // Probes in the positive direction first, then in the negative one if the first attempt
          // fails.
          foreach (double increment in (Walk.Over(dimensionIncrement, -dimensionIncrement)))
          {
            double handleIncrement = increment;
            int failureCount = 0;
            double totalChange = 0;
            double? handleGradient = null;

            // Keeps the smallest absolute error seen and the net handle displacement at which it
            // occurred.
            Tuple<double, double> closestValueFormPreviousAttempt = null;

            // Each direction gets at most 10 passes.
            while (failureCount++ < 10)
            {
              try
              {
                // The handle and tool may be replaced by new ones as a result of our flip-flop
                double current = GetStalkerValue();
                double error = targetValue - current;
                if (zeroTest(error))
                {
                  resetFailure = true;
                  break;
                }

                if ((closestValueFormPreviousAttempt == null) ||
                  (stalker.ValueInfo.Compare(Math.Abs(error), closestValueFormPreviousAttempt.Item1) == -1))
                {
                  closestValueFormPreviousAttempt = new Tuple<double, double>(Math.Abs(error), totalChange);
                }

                // The handle is read again on each pass, because handle moves can replace it.
                trackHandle = tool.FocusedHandle as TrackTransformHandle;
                if (trackHandle == null)
                  throw CommandException.Create(Resources.Error);

                // The first step is the probe. After that it is a secant step, error divided by
                // gradient: with a gradient of 2 and an error of 0.3 the step is 0.15. A zero
                // gradient ends the attempt.
                double increment2;
                if (handleGradient == null)
                  increment2 = handleIncrement;
                else if (Accuracy.LengthIsZero(handleGradient.Value))
                  break;
                else
                  increment2 = error / handleGradient.Value;

                // A zero step on a volume counts as converged.
                if (Accuracy.LengthIsZero(increment2) && stalker.ValueInfo is VolumeValueInfo)
                {
                  resetFailure = true;
                  break;
                }

                trackHandle.GoToRelativeValue(increment2);
                // totalChange is the net displacement from the start, used to return to the best
                // point or to undo everything.
                totalChange += increment2;

                double change = 0;
                try
                {
                  change = GetStalkerValue() - current;
                }
                catch (CommandException)
                {
                  resetFailure = true;
                  break;
                }
                // When the move changed nothing, the probe is doubled while no gradient is known;
                // once one is known, the handle is moved back and forth and the change measured
                // again.
                if (zeroTest(change))
                {
                  if (handleGradient == null)
                  {
                    // bigger increment
                    handleIncrement *= 2;
                    continue;
                  }
                  // flip-flop
                  trackHandle = tool.FocusedHandle as TrackTransformHandle;
                  if (trackHandle == null)
                    throw CommandException.Create(Resources.Error);
                  trackHandle.GoToRelativeValue(-(handleIncrement + increment2));
                  trackHandle = tool.FocusedHandle as TrackTransformHandle;
                  if (trackHandle == null)
                    throw CommandException.Create(Resources.Error);
                  // The two relative moves net to zero, leaving the handle at increment2, so totalChange stays correct.
                  trackHandle.GoToRelativeValue((handleIncrement + increment2));
                  change = GetStalkerValue() - current;
                  if (zeroTest(change))
                    break;
                }
                // The gradient comes only from the latest step, so each pass rebuilds the secant
                // estimate.
                handleGradient = change / increment2;
              }
              catch (CommandException)
              {
                break;
              }
            }

            // A gradient that was never found means the handle had no effect on the value.
            if (handleGradient == null)
              errorMessage = Resources.OperationHasNoEffect;

            if (resetFailure)
              break;

            trackHandle = tool.FocusedHandle as TrackTransformHandle;
            if (trackHandle == null)
              break;

            double tolerance = stalker.ValueInfo is AngleValueInfo
              ? UIAccuracy.AngularThreshold
              : UIAccuracy.LinearThreshold;

            // When the best error falls below the tolerance, the handle returns to that
            // displacement and the achieved value is reported using a local copy of the units with
            // 8 decimal places.
            if (closestValueFormPreviousAttempt != null &&
            (stalker.ValueInfo.Compare(closestValueFormPreviousAttempt.Item1, tolerance) == -1))
            {
              trackHandle.GoToRelativeValue(closestValueFormPreviousAttempt.Item2 - totalChange);
              resetFailure = true;

              Units modStatusUnits = ((IHasUnits)trackHandle.Window.RootContext).Units.CreateLocalCopy();
              modStatusUnits.LengthProperties.AngularPrecision = 8;
              modStatusUnits.LengthProperties.DecimalPlaces = 8;
              var message = string.Format(Resources.TransformToolDimensionStalkerSuccessMessage,
                stalker.ValueInfo.Format(GetStalkerValue(), modStatusUnits));

              Session.Current.StatusQueue.ReportStatus(message, StatusMessageType.Information);

              break;
            }

            // Otherwise every move of this attempt is undone before the opposite direction is
            // tried.
            trackHandle.GoToRelativeValue(-totalChange);
          }
          // When neither direction succeeded, the command fails with the last error message.
          if (!resetFailure)
            throw CommandException.Create(errorMessage);
          return;
        }
      }

      /// <summary>
      /// This method is called after the command has been applied (i.e. all document modifications
      /// made by the commands are complete) and the operation has been given a unique tag.
      /// It can be used to update tags (IDs) that have been replaced by tags of new objects.
      /// </summary>
      public void Complete()
      {
      }

      /// <summary>
      /// This method is called to conclude the command, and is always called, regardless
      /// of success.  Therefore it should *NOT* modify the document.
      /// </summary>
      /// <param name="succeeded">
      /// whether or not the command succeeded
      /// </param>
      public void Finally(bool succeeded)
      {
      }

      /// <summary>
      /// This property indicates whether the command was aborted by the user.
      /// </summary>
      public bool IsAborted => false;

      public IHasExecutableCommand StartExecutableCommand()
      {
        // Null for stalkers made from bucket occurrences, or when setup was given no initializer.
        return stalker.Initializer;
      }

      public IHasExecutableCommand GetExecutableCommand()
      {
        IHasReplayableExecutableCommand executableCommand =
          stalker.Initializer as IHasReplayableExecutableCommand;
        // A replayable initializer is completed before being returned, so GetExecutableCommand
        // completes it on every call.
        executableCommand?.Complete();
        return stalker.Initializer;
      }
    }
  }
}
