/*
 * Drives an interactive sheet-metal identification tool. For the chosen ToolMode it scans every
 * folded sheet-metal part of the active design for unidentified features and keeps them as
 * DetectedObject face groups. It paints those groups and turns the user's selection, or the
 * detected groups when nothing suitable is selected, into the matching identify command.
 * Tool-guide commands switch the mode, rerun DetectObjects and refresh the options panel; the
 * panel's joggle, notch and flattened-length inputs feed detection or the command, and their last
 * values survive in static fields. A click on a detected face expands to its whole group, and a
 * double-click or the Complete command calls Identify. Every command goes through ExecuteCommand,
 * which clears the selection, redetects and records a UI undo step built with GetState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Holds the current mode and the detectedObjects list as its only per-instance detection state.
  /// Mode switches, option edits and executed commands all replace that list through DetectObjects,
  /// and IUndoableState lets the undo system snapshot and restore both.
  /// </summary>
  internal class SmtIdentifyHandler : AbstractSmtBaseHandler, IUndoableState<SmtIdentifyHandler.HandlerUndoState>
  {
    #region Group class definitions.

    /// <summary>
    /// Options shown only in Forms mode: a single check box tied to the
    /// SmtIdentifyFormsIgnoreCutouts command, whose Execute handler in this class flips
    /// IgnoreCutouts and reruns detection.
    /// </summary>
    private sealed class FormOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
      #region Constructor.

      public FormOptionsGroup(IDynamicToolOptionsPanel panel)
        : base(panel)
      {
        SubItems.Add(CreateCheckBox("SmtIdentifyFormsIgnoreCutouts", false));
      }

      #endregion

      #region DynamicToolOptionsPanelBuilder Implementation.

      protected override String HeaderText => Resources.SmtIdentifyFormToolOptionsGroup;

      #endregion
    }

    /// <summary>
    /// Options shown only in FormedBends mode. Its length input supplies the flattened length
    /// passed to IdentifyEdgeFormsCommand, and StartClick may overwrite it with a width measured
    /// from the selection.
    /// </summary>
    private sealed class FormedBendOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
      #region Private Data.

      private readonly INumericInputOption flatLengthInput;

      #endregion

      #region Constructor.

      public FormedBendOptionsGroup(IDynamicToolOptionsPanel panel, SmtIdentifyHandler handler)
        : base(panel)
      {
        flatLengthInput = CreateLengthInput(() => Resources.SmtFlattenedLengthLabel, true);
        flatLengthInput.Owner = handler;
        SubItems.Add(flatLengthInput);
      }

      protected override String HeaderText => Resources.SmtIdentifyFormedBendsToolOptionsGroup;

      public INumericInputOption FlatLengthInput => flatLengthInput;

      #endregion
    }

    /// <summary>
    /// Options shown only in Joggles mode. The maximum-height value is passed to the joggle finder,
    /// so detection reruns whenever it changes.
    /// </summary>
    private sealed class JoggleOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
      #region Private Data.

      private readonly INumericInputOption maxHeightInput;

      #endregion

      #region Constructor.

      public JoggleOptionsGroup(IDynamicToolOptionsPanel panel, SmtIdentifyHandler handler)
        : base(panel)
      {
        maxHeightInput = CreateLengthInput(() => Resources.SmtMaximumHeightLabel, true);
        maxHeightInput.Owner = handler;
        SubItems.Add(maxHeightInput);
      }

      #endregion

      #region DynamicToolOptionsPanelBuilder Implementation.

      protected override String HeaderText => Resources.GeneralOptionsGroup;

      public INumericInputOption MaxHeightInput => maxHeightInput;

      #endregion
    }

    /// <summary>
    /// Options shown only in Notches mode. The maximum-size value is passed to the notch finder
    /// and, like the joggle height, triggers redetection when it changes.
    /// </summary>
    private sealed class NotchOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
      #region Private Data.

      private readonly INumericInputOption maxSizeInput;

      #endregion

      #region Constructor.

      public NotchOptionsGroup(IDynamicToolOptionsPanel panel, SmtIdentifyHandler handler)
        : base(panel)
      {
        maxSizeInput = CreateLengthInput(() => Resources.SmtMaximumSizeLabel, true);
        maxSizeInput.Owner = handler;
        SubItems.Add(maxSizeInput);
      }

      #endregion

      #region DynamicToolOptionsPanelBuilder Implementation.

      protected override String HeaderText => Resources.GeneralOptionsGroup;

      public INumericInputOption MaxSizeInput => maxSizeInput;

      #endregion
    }

    #endregion

    #region Public State Class

    /// <summary>
    /// Snapshot taken by GetState and replayed by RestoreState around each executed command,
    /// holding the detected face groups and the mode they were detected in.
    /// </summary>
    public class HandlerUndoState : IUIState
    {
      #region Private Data.

      private ICollection<DetectedObject> detectedObjects;

      #endregion

      #region Internal Properties

      internal ICollection<DetectedObject> DetectedObjects
      {
        get => detectedObjects;
        // Rebuilds the list with new DetectedObject wrappers, so the snapshot shares neither list
        // nor wrapper objects with the handler's live list. Value must not be null, because its
        // Count is read first.
        set
        {
          detectedObjects = new List<DetectedObject>(value.Count);
          foreach (var detectedObject in value)
          {
            detectedObjects.Add(new DetectedObject { Faces = detectedObject.Faces.Copy() });
          }
        }
      }

      internal ToolMode Mode { get; set; }

      #endregion

      #region IUIState Implementation

      /// <summary>
      /// Fixed identifier for this kind of UI state.
      /// </summary>
      public String Name { get; } = "SmtIdentifyHandler";

      #endregion
    }

    /// <summary>
    /// One detected feature candidate: a mutable group of faces. The collection is edited in place
    /// by GetFaceGroupsForCommand, which adds adjacent selected faces, and by
    /// RedetectFormsWithoutUnfolding, which removes faces now owned by forms, so an object can
    /// become empty. Empty objects stay in the list but are skipped when counting, drawing or
    /// building command groups.
    /// </summary>
    public class DetectedObject
    {
      public ICollection<INominalFace> Faces;
    }

    #endregion

    #region Constants

    /// <summary>
    /// Starting values for the three option inputs, used until the user edits them. The
    /// flattened-length default is also the fallback out value of
    /// TryGetFlattenedLengthFromSelection.
    /// </summary>
    public const double DefaultMaxJoggleHeight = 0.002;
    public const double DefaultMaxNotchSize = 0.002;
    public const double DefaultFlattenedLength = 0.005;

    #endregion

    #region Data

    private FormOptionsGroup formOptionsGroup;
    private FormedBendOptionsGroup formedBendOptionsGroup;
    private JoggleOptionsGroup joggleOptionsGroup;
    private NotchOptionsGroup notchOptionsGroup;

    /// <summary>
    /// Static, so the last values entered survive disposal of the option groups and seed the inputs
    /// of the next activation of any instance. They are written when InitializeToolOptions runs
    /// with enable false.
    /// </summary>
    private static double persistentMaxJoggleHeight = DefaultMaxJoggleHeight,
      persistentMaxNotchSize = DefaultMaxNotchSize,
      persistentFlattenedLength = DefaultFlattenedLength;

    /// <summary>
    /// Ignore-cutouts flag stored in the utility options group under the same command id as the
    /// form check box. DetectObjects passes it to the forms finder.
    /// </summary>
    private readonly PersistentToolOption<bool> ignoreCutouts = new PersistentToolOption<bool>(WellKnownGroupIds.UtilityOptions, CommandId.SmtIdentifyFormsIgnoreCutouts);
    /// <summary>
    /// Current detection result, replaced on every redetection. It starts null, which Render,
    /// GetAllDetectedFaces and the Complete update handler test for.
    /// </summary>
    private ICollection<DetectedObject> detectedObjects;
    private ToolMode mode = ToolMode.None;

    /// <summary>
    /// Beads through Tabs have a finder that is run during detection. FormedBends and Reliefs work
    /// only from the user's selection, and None makes IsValid reject everything and leaves
    /// DetectObjects without effect.
    /// </summary>
    public enum ToolMode
    {
      None,
      Forms,
      Beads,
      Gussets,
      Hems,
      Joggles,
      Notches,
      Tabs,
      FormedBends,
      Reliefs
    }

    /// <summary>
    /// Goes through the DetectedObjects setter, which rebuilds the wrappers. ExecuteCommand calls
    /// it before and after each command.
    /// </summary>
    public HandlerUndoState GetState() => new HandlerUndoState { DetectedObjects = detectedObjects, Mode = mode };

    /// <summary>
    /// Copies the stored groups into fresh lists, so later in-place edits of detectedObjects (faces
    /// added or removed) cannot alter the saved state and the same state can be restored more than
    /// once. Nothing is redetected here; the restored groups are used as they stand.
    /// </summary>
    public void RestoreState(HandlerUndoState state)
    {
      detectedObjects = new List<DetectedObject>(state.DetectedObjects.Count);
      foreach (var detectedObject in state.DetectedObjects)
      {
        detectedObjects.Add(new DetectedObject { Faces = new List<INominalFace>(detectedObject.Faces) });
      }

      mode = state.Mode;
    }

    #endregion

    #region AbstractDynamicToolBase Overrides

    /// <summary>
    /// Creates all four option groups when enable is true and tears them down when it is false. A
    /// disable call must follow an enable, because the teardown reads values from the existing
    /// groups and disposes them. After creation, UpdateOptionsPanel shows just the group for the
    /// current mode.
    /// </summary>
    public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, Boolean enable)
    {
      InitializeFormOptions(optionsPanel, enable);
      InitializeJoggleOptions(optionsPanel, enable);
      InitializeNotchOptions(optionsPanel, enable);
      InitializeFormedBendOptions(optionsPanel, enable);

      if (enable)
        UpdateOptionsPanel();
    }

    private void InitializeFormOptions(IDynamicToolOptionsPanel optionsPanel, Boolean enable)
    {
      if (enable)
      {
        formOptionsGroup = new FormOptionsGroup(optionsPanel);
      }
      else
      {
        formOptionsGroup.Dispose();
      }
    }

    private void InitializeJoggleOptions(IDynamicToolOptionsPanel optionsPanel, Boolean enable)
    {
      if (enable)
      {
        joggleOptionsGroup = new JoggleOptionsGroup(optionsPanel, this);
        // Seeds the input from the static value saved at the last teardown, or from the default on
        // first use; the minimum of 0 rules out negative heights.
        joggleOptionsGroup.MaxHeightInput.SetValue(persistentMaxJoggleHeight);
        joggleOptionsGroup.MaxHeightInput.MinimumValue = 0;
      }
      else
      {
        // Saves the value before Dispose so the next activation restarts from it.
        persistentMaxJoggleHeight = joggleOptionsGroup.MaxHeightInput.Value;
        joggleOptionsGroup.Dispose();
      }

      // Subscribes only on enable and unsubscribes on disable, so each create and teardown pair
      // leaves no handler attached to a disposed group.
      if (enable)
        joggleOptionsGroup.ValueChanged += optionsGroup_ValueChanged;
      else
        joggleOptionsGroup.ValueChanged -= optionsGroup_ValueChanged;
    }

    private void InitializeNotchOptions(IDynamicToolOptionsPanel optionsPanel, Boolean enable)
    {
      if (enable)
      {
        notchOptionsGroup = new NotchOptionsGroup(optionsPanel, this);
        notchOptionsGroup.MaxSizeInput.SetValue(persistentMaxNotchSize);
        notchOptionsGroup.MaxSizeInput.MinimumValue = 0;
      }
      else
      {
        persistentMaxNotchSize = notchOptionsGroup.MaxSizeInput.Value;
        notchOptionsGroup.Dispose();
      }

      if (enable)
        notchOptionsGroup.ValueChanged += optionsGroup_ValueChanged;
      else
        notchOptionsGroup.ValueChanged -= optionsGroup_ValueChanged;
    }

    /// <summary>
    /// Unlike the joggle and notch groups, this group gets no ValueChanged handler. The flattened
    /// length does not affect detection and is read only when CreateFormedBendFromSelection runs.
    /// </summary>
    private void InitializeFormedBendOptions(IDynamicToolOptionsPanel optionsPanel, Boolean enable)
    {
      if (enable)
      {
        formedBendOptionsGroup = new FormedBendOptionsGroup(optionsPanel, this);
        formedBendOptionsGroup.FlatLengthInput.SetValue(persistentFlattenedLength);
        formedBendOptionsGroup.FlatLengthInput.MinimumValue = 0;
      }
      else
      {
        persistentFlattenedLength = formedBendOptionsGroup.FlatLengthInput.Value;
        formedBendOptionsGroup.Dispose();
      }
    }

    /// <summary>
    /// Makes only the group belonging to the current mode visible and refreshes it. Beads, Gussets,
    /// Hems, Tabs, Reliefs and None show none of the four groups. Called after each mode switch and
    /// on enable.
    /// </summary>
    private void UpdateOptionsPanel()
    {
      joggleOptionsGroup.Refresh();

      var isFormMode = Mode == ToolMode.Forms;
      formOptionsGroup.Visible = isFormMode;

      var isJoggleMode = Mode == ToolMode.Joggles;
      joggleOptionsGroup.Visible = isJoggleMode;
      if (isJoggleMode)
        joggleOptionsGroup.Refresh();

      var isNotchMode = Mode == ToolMode.Notches;
      notchOptionsGroup.Visible = isNotchMode;
      if (isNotchMode)
        notchOptionsGroup.Refresh();

      var isFormedBendMode = Mode == ToolMode.FormedBends;
      formedBendOptionsGroup.Visible = isFormedBendMode;
      if (isFormedBendMode)
        formedBendOptionsGroup.Refresh();
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Raised by the joggle and notch groups. A new maximum height or size can change which objects
    /// the finder reports, so detection runs again and the scenes are redrawn to show the new
    /// groups.
    /// </summary>
    private void optionsGroup_ValueChanged(object sender, EventArgs e)
    {
      detectedObjects = DetectObjects();
      Window.UpdateScenes();
    }

    #endregion

    #region Properties 

    /// <summary>
    /// Read by the forms finder in DetectObjects. Setting it does not redetect, so the
    /// ignore-cutouts Execute handler redetects itself after toggling.
    /// </summary>
    public Boolean IgnoreCutouts
    {
      get => ignoreCutouts.CurrentValue;
      set => ignoreCutouts.CurrentValue = value;
    }

    /// <summary>
    /// Only stores the initial mode; detection first runs when the tool is enabled.
    /// </summary>
    public SmtIdentifyHandler(IInteractionWindow window, ToolMode mode) : base(window)
    {
      this.mode = mode;
    }

    /// <summary>
    /// Setting the mode alone leaves the groups from the previous mode in place, so the tool-guide
    /// handlers follow it with DetectObjects and UpdateOptionsPanel.
    /// </summary>
    public ToolMode Mode
    {
      get => mode;
      set => mode = value;
    }

    /// <summary>
    /// Non-empty groups only, as a new list. Groups emptied in place by command execution or form
    /// redetection do not count toward the hint.
    /// </summary>
    private ICollection<DetectedObject> AliveDetectedObjects => detectedObjects.Where(detectedObject => detectedObject.Faces.Any()).ToList();

    public override Boolean IsEnabled
    {
      get => base.IsEnabled;
      set
      {
        // Repeated assignments of the same value return early, so command handlers are never added
        // or removed twice.
        if (value == IsEnabled)
          return;

        base.IsEnabled = value;

        ignoreCutouts.TransferValue(this, value);

        // Tool-guide and ignore-cutouts commands are wired only while the tool is enabled.
        SetCommandHandlers(value);

        // We may not want to detect objects on this tool activation, and do it later (undo manager rolling).
        if (value && !UndoManagerBase.Instance.IsRolling)
          detectedObjects = DetectObjects();
      }
    }

    public override String Hint
    {
      get
      {
        // Modes with a finder report how many live groups were found. FormedBends and Reliefs
        // detect nothing, so they show fixed text.
        switch (Mode)
        {
          case ToolMode.Beads:
            return CreateHint(HintResources.SmtIdentifyBeadsSingular, HintResources.SmtIdentifyBeadsPlural);
          case ToolMode.Forms:
            return CreateHint(HintResources.SmtIdentifyFormsSingular, HintResources.SmtIdentifyFormsPlural);
          case ToolMode.Gussets:
            return CreateHint(HintResources.SmtIdentifyGussetsSingular, HintResources.SmtIdentifyGussetsPlural);
          case ToolMode.Hems:
            return CreateHint(HintResources.SmtIdentifyHemsSingular, HintResources.SmtIdentifyHemsPlural);
          case ToolMode.Joggles:
            return CreateHint(HintResources.SmtIdentifyJogglesSingular, HintResources.SmtIdentifyJogglesPlural);
          case ToolMode.Notches:
            return CreateHint(HintResources.SmtIdentifyNotchesSingular, HintResources.SmtIdentifyNotchesPlural);
          case ToolMode.Tabs:
            return CreateHint(HintResources.SmtIdentifyTabsSingular, HintResources.SmtIdentifyTabsPlural);
          case ToolMode.FormedBends:
            return HintResources.SmtIdentifyFormedBends;
          case ToolMode.Reliefs:
            return HintResources.SmtIdentifyReliefs;
          default:
            return HintResources.SmtIdentifyToolDefault;
        }
      }
    }

    #endregion

    #region Mouse Actions

    public override void StartClick(ILine cursorRay)
    {
      var window = base.Window;
      var preselection = CurrentContext.Preselection;

      // If the user didn't hit anything, just reset our state and return.
      if (preselection == null)
      {
        ResetState();
        window.HandleSelection(CurrentContext);
        return;
      }

      // It's not one of the objects found, so just pass through to the default for selection.
      if (!IsValid(preselection, false, false))
        return;

      // In detection modes, a click on a face of a detected object changes the selection by all of
      // that object's faces. Any other valid target, and every target in FormedBends or Reliefs,
      // is handled as the single preselection point. The Control key state is passed to
      // IncrementSelection in every branch.
      if (SupportsDetection())
      {
        // Starts empty, so a non-face preselection or a face outside every group falls through to
        // the single-point branch below.
        var faces = Collections.EmptyCollection<INominalFace>.Default;
        if (preselection is INominalFace nomFace)
        {
          var detectedObject = GetDetectedObjectFromFace(nomFace);
          if (detectedObject != null)
            faces = detectedObject.Faces;
        }

        // We didn't hit a face that is part of a detected object, so pass through.
        if (faces.Count == 0)
        {
          CurrentContext.SelectionPoints =
            SelectionHelper.IncrementSelection(CurrentContext.SelectionPoints,
              ModifierKeyHelper.IsPressed(Keys.Control), CurrentContext.PreselectionPoint.Collection(),
              out _);
        }
        else
        {
          // Converts each face of the group to a selection point so the object is selected as one
          // unit.
          CurrentContext.SelectionPoints = SelectionHelper.IncrementSelection(CurrentContext.SelectionPoints, ModifierKeyHelper.IsPressed(Keys.Control),
            SelectionPoint.CreateCollection(faces.Convert(face => (IEvaluation)face)), out _);
        }
      }
      else
      {
        CurrentContext.SelectionPoints = SelectionHelper.IncrementSelection(CurrentContext.SelectionPoints, ModifierKeyHelper.IsPressed(Keys.Control),
          CurrentContext.PreselectionPoint.Collection(), out _);
      }

      // After the selection changes, two selected faces with measurable widths replace the
      // flattened length with their average width. Otherwise the input keeps its value.
      if (Mode == ToolMode.FormedBends)
      {
        double defaultLength;
        if (TryGetFlattenedLengthFromSelection(out defaultLength))
        {
          formedBendOptionsGroup.FlatLengthInput.SetValue(defaultLength);
        }
      }

      window.UpdateScenes();
    }

    /// <summary>
    /// Runs Identify when the double-clicked face is selected and belongs to a detected group, or
    /// when a junction is under the cursor in Hems mode. Nothing happens with an empty selection,
    /// and the event is always reported as handled.
    /// </summary>
    public override Boolean DoubleClick(MouseEventArgs e)
    {
      if (CurrentContext.Selection.Count > 0)
      {
        var selectedFace = CurrentContext.Preselection as INominalFace;
        if (selectedFace != null && CurrentContext.Selection.Contains(selectedFace) && IsDetectedFace(selectedFace))
        {
          Identify();
        }

        if (CurrentContext.Preselection is ISheetMetalJunction && Mode == ToolMode.Hems)
        {
          Identify();
        }
      }

      return true;
    }

    #endregion

    #region Helper Functions

    #region Detection
    /// <summary>
    /// Wraps each group as a DetectedObject without copying it, so the wrapper shares the
    /// collection returned by the finder.
    /// </summary>
    private static void ListToDetectedObjects(ICollection<DetectedObject> detectedObjects, ICollection<ICollection<INominalFace>> nomFaceGroups)
    {
      // Convert the nominal faces into detected objects.
      foreach (var group in nomFaceGroups)
      {
        detectedObjects.Add(new DetectedObject { Faces = group });
      }
    }

    /// <summary>
    /// Returns the non-empty groups' own collections, not copies. GetFaceGroupsForCommand relies on
    /// this: faces it later adds to a detected object also appear in the group it has already
    /// returned.
    /// </summary>
    private static ICollection<ICollection<INominalFace>> DetectedObjectsToList(ICollection<DetectedObject> detectedObjects)
    {
      var detectedFaces = new List<ICollection<INominalFace>>();

      foreach (var detectedObject in detectedObjects)
      {
        if (detectedObject.Faces.Any())
          detectedFaces.Add(detectedObject.Faces);
      }

      return detectedFaces;
    }

    /// <summary>
    /// Rebuilds the groups from scratch for the current mode. It walks every part of the active
    /// design, runs the mode's finder on each folded sheet-metal part and appends all groups into
    /// one list. Mode None returns the existing list untouched, and a missing design context
    /// returns an empty collection without touching the field. Callers store the result back into
    /// detectedObjects.
    /// </summary>
    private ICollection<DetectedObject> DetectObjects()
    {
      if (Mode == ToolMode.None)
        return detectedObjects;

      using (new SetWaitCursor(true))
      {
        var designContext = Window.GetActiveContext<IDesignContext>();
        if (designContext == null)
          return Collections.EmptyCollection<DetectedObject>.Default;

        // The field is replaced before the loop, so a mode with no finder (FormedBends, Reliefs)
        // or a design without folded parts ends with an empty list.
        detectedObjects = new List<DetectedObject>();
        foreach (var part in designContext.CurrentPart.WalkParts)
        {
          if (!part.IsFoldedSheetMetalPart())
            continue;

          switch (Mode)
          {
            case ToolMode.FormedBends:
            case ToolMode.Reliefs:
              break;
            case ToolMode.Beads:
              ListToDetectedObjects(detectedObjects, SmtIdentifyHelper.FindUnidentifiedSheetMetalBeads(Window, part));
              break;
            case ToolMode.Forms:
              ListToDetectedObjects(detectedObjects, SmtIdentifyHelper.FindUnidentifiedSheetMetalForms(part, IgnoreCutouts));
              break;
            case ToolMode.Gussets:
              ListToDetectedObjects(detectedObjects, SmtIdentifyHelper.FindUnidentifiedSheetMetalGussets(part));
              break;
            case ToolMode.Hems:
              // Hem groups are searched only when LegacyBehavior.IsCurrent(1.294) is true;
              // otherwise Hems mode detects nothing and relies on the selection alone.
              if (LegacyBehavior.IsCurrent(1.294))
              {
                ListToDetectedObjects(detectedObjects, SmtIdentifyHelper.FindUnidentifiedSheetMetalHems(Window, part));
              }
              break;
            case ToolMode.Joggles:
              // Joggles and Notches read the live option inputs, so their option groups must
              // already exist when detection runs in these modes.
              ListToDetectedObjects(detectedObjects, SmtIdentifyHelper.FindUnidentifiedSheetMetalJoggles(Window, part, joggleOptionsGroup.MaxHeightInput.Value));
              break;
            case ToolMode.Notches:
              ListToDetectedObjects(detectedObjects, SmtIdentifyHelper.FindUnidentifiedSheetMetalNotches(Window, part, notchOptionsGroup.MaxSizeInput.Value));
              break;
            case ToolMode.Tabs:
              ListToDetectedObjects(detectedObjects, SmtIdentifyHelper.FindUnidentifiedSheetMetalTabs(Window, part));
              break;
          }
        }
      }

      return detectedObjects;
    }

    /// <summary>
    /// Linear scan over all groups, since the face may sit in any of them.
    /// </summary>
    private Boolean IsDetectedFace(INominalFace nomFace)
    {
      foreach (var detectedObject in detectedObjects)
      {
        if (detectedObject.Faces.Contains(nomFace))
          return true;
      }

      return false;
    }

    /// <summary>
    /// Collects the distinct joggle junctions reached through the bend junctions of the non-planar
    /// faces, each mapped by Occurrence.GetEquivalentOccurrence relative to its face; planar faces
    /// are ignored. Succeeds only when exactly two distinct junctions are found. For example, four
    /// faces leading to J1, J1, J2 and J2 give the set {J1, J2} and true, while a third distinct
    /// junction gives false. The set is returned either way.
    /// </summary>
    private static Boolean TryGetJoggleJunctionsFromFaces(ICollection<INominalFace> nomFaces, out ICollection<ISheetMetalJunction> junctions)
    {
      junctions = new Set<ISheetMetalJunction>();
      foreach (INominalFace nomFace in nomFaces)
      {
        ISheetMetalJunction junction;
        if (nomFace.ModelerFace.SurfaceType != SurfaceType.Plane && nomFace.TryGetBendJunction(out junction) && junction.Type == SheetMetalJunctionType.Joggle)
          junctions.Add(Occurrence.GetEquivalentOccurrence(nomFace, junction));
      }

      return junctions.Count == 2;
    }

    /// <summary>
    /// Returns the first group, in list order, that holds the face. It returns null for a null face
    /// or a face outside every group.
    /// </summary>
    private DetectedObject GetDetectedObjectFromFace(INominalFace nomFace)
    {
      if (nomFace == null)
        return null;

      foreach (var detectedObject in detectedObjects)
      {
        if (detectedObject.Faces.Contains(nomFace))
          return detectedObject;
      }

      return null;
    }
    #endregion

    #region Validation

    /// <summary>
    /// Decides what may be preselected and clicked in the current mode. Every target must be
    /// non-null folded sheet metal, and None accepts nothing. When the check fails, StartClick
    /// returns without changing the selection.
    /// </summary>
    public override Boolean IsValid(IEvaluation target, Boolean preselection, Boolean initializing)
    {
      if (target == null)
        return false;

      if (!target.IsFoldedSheetMetal())
        return false;

      switch (Mode)
      {
        case ToolMode.None:
          return false;

        case ToolMode.Beads:
          // Beads accept only faces whose surface type CanBeBeadFace allows; any other target
          // falls through to the final return false.
          if (target is INominalFace nomFace)
            return IdentifyBeadsCommand.CanBeBeadFace(nomFace.ModelerFace.SurfaceType);
          break;

        case ToolMode.Forms:
          return target is INominalFace;

        case ToolMode.Gussets:
          return target is INominalFace;

        case ToolMode.Hems:
          if (target is ISheetMetalJunction junctionTarget && junctionTarget.Type == SheetMetalJunctionType.Joggle)
            return true; // Identify junction as hem

          // Applies to faces not already part of a sheet-metal object. Cylinders are accepted
          // directly, and planes only when they match the narrow tip-face test below.
          if (target is INominalFace nomFaceTarget && !(target as INominalFace).IsSheetMetalObjectFace())
          {
            if (nomFaceTarget.ModelerFace.SurfaceType == SurfaceType.Cylinder)
              return true; // Identify hem from the cylindrical face

            if (nomFaceTarget.ModelerFace.SurfaceType == SurfaceType.Plane) // Identify hem from the tip face of a plane
            {
              // The body's sheet thickness is the distance limit for two parallel straight edges.
              // For example, with a thickness of 0.002, a four-edged plane whose parallel edges
              // lie 0.0015 apart is accepted. With no behavior the limit is 0, and no pair can
              // pass because a distance is never below 0.
              var behavior = nomFaceTarget.Master().Parent.Parent.Behavior();
              var thickness = behavior?.Thickness ?? 0;
              var toleranceForParallelEdges = thickness;

              // Gathers the line curves of the face's straight edges; an edge whose curve is not a
              // line adds nothing.
              var cylinderEdges = new List<ILine>();
              foreach (var nomEdge in nomFaceTarget.Edges)
              {
                var modelerEdge = nomEdge.ModelerEdge;
                var lineCurve = modelerEdge.GetCurve<ILine>();
                if (lineCurve != null)
                  cylinderEdges.Add(lineCurve);
              }

              // find parallel straight edges and use it for hem creation
              if (nomFaceTarget.Edges.Count == 4 && cylinderEdges.Count >= 2)
                for (var i = 0; i < cylinderEdges.Count; i++)
                  for (var j = i + 1; j < cylinderEdges.Count; j++)
                    if (cylinderEdges[i].Direction.IsParallelTo(cylinderEdges[j].Direction))
                      if (cylinderEdges[i].Origin.GetDistanceToLine(cylinderEdges[j]) < toleranceForParallelEdges)
                        return true;
            }
          }

          // Any other target is valid in Hems mode only if it is a face inside a detected group. A
          // non-face target gives a null face here and so false.
          return GetDetectedObjectFromFace(target as INominalFace) != null;

        case ToolMode.Joggles:
          {
            // Joggles accept any joggle junction, or a face that belongs to a detected group.
            if (target is ISheetMetalJunction junction && junction.Type == SheetMetalJunctionType.Joggle)
            {
              return true;
            }

            return target is INominalFace nomFaceJoggle && IsDetectedFace(nomFaceJoggle);
          }
        case ToolMode.Notches:
          // Notches accept any face that is not a sheet face, whether detected or not.
          return target is INominalFace face && !face.IsSheetFace();

        case ToolMode.Tabs:
          return target is INominalFace;

        case ToolMode.FormedBends:
          // Formed bends need a curved face that SheetMetalGeometry cannot unfold; planar and
          // unfoldable faces are rejected.
          return target is INominalFace faceToValidateForFormedBend && faceToValidateForFormedBend.ModelerFace.SurfaceType != SurfaceType.Plane && !SheetMetalGeometry.IsUnfoldableSurface(faceToValidateForFormedBend.ModelerFace);

        case ToolMode.Reliefs:
          // Reliefs accept faces that are neither sheet faces nor already part of a sheet-metal
          // feature.
          var face2 = target as INominalFace;
          if (face2 == null)
            return false;

          return !face2.IsSheetFace() && !face2.IsSheetMetalFeatureFace();
      }

      return false;
    }

    #endregion

    /// <summary>
    /// Picks the singular text only for exactly one live group and formats the count into it. A
    /// count of 1 uses the singular form, while 0 or 3 use the plural form with that number.
    /// </summary>
    private String CreateHint(String textSingular, String textPlural)
    {
      var aliveCount = AliveDetectedObjects.Count;
      var text = aliveCount == 1 ? textSingular : textPlural;
      return String.Format(text, aliveCount);
    }

    /// <summary>
    /// Lists the mode buttons as one group and unchecks them here; their Update handlers then check
    /// the button matching Mode. The Complete button is added on its own, and its Execute handler
    /// calls Identify.
    /// </summary>
    public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
    {
      var group = new[]
      {
        UICommandManager.Instance.GetUICommand("ToolGuideSmtIdentifyBeads"),
        UICommandManager.Instance.GetUICommand("ToolGuideSmtIdentifyForms"),
        UICommandManager.Instance.GetUICommand("ToolGuideSmtIdentifySpecialBends"),
        UICommandManager.Instance.GetUICommand("ToolGuideSmtIdentifyGussets"),
        UICommandManager.Instance.GetUICommand("ToolGuideSmtIdentifyHems"),
        UICommandManager.Instance.GetUICommand("ToolGuideSmtIdentifyJoggles"),
        UICommandManager.Instance.GetUICommand("ToolGuideSmtIdentifyNotches"),
        UICommandManager.Instance.GetUICommand("ToolGuideSmtIdentifyTabs"),
        UICommandManager.Instance.GetUICommand("ToolGuideSmtIdentifyReliefs")
      };

      foreach (var uiCommand in group)
      {
        uiCommand.Checked = false;
      }

      dialog.AddButtonGroup(group);

      var generateHole = UICommandManager.Instance.GetUICommand("ToolGuideSmtIdentifyComplete");
      dialog.AddButton(generateHole);
    }

    /// <summary>
    /// Paints every live, visible detected face in one color, one call per body. On top it draws
    /// the whole group under the cursor in preselected style and each selected face that was
    /// painted in selected style. Returns true whether or not anything was drawn, including when no
    /// scene is available.
    /// </summary>
    public override Boolean Render(IGraphics graphics, Double pixelSize, Boolean highLight)
    {
      base.Render(graphics, pixelSize, highLight);

      if (detectedObjects != null)
      {
        var preselection = CurrentContext.Preselection;
        var scene = GraphicsScene.GetScene(graphics);
        if (scene == null)
          return true;

        // Group the detected faces by the body they belong to.
        var faceGroupsByBody = new MultiValueDictionary<INominalBody, ICollection<INominalFace>>();
        // A group spanning several bodies is split into one sub-group per body, so each body's
        // faces can be drawn with a single DrawFaces call.
        foreach (var detectedObject in detectedObjects)
        {
          if (detectedObject.Faces.Count == 0)
            continue;

          var facesByBody = new MultiValueDictionary<INominalBody, INominalFace>();
          foreach (var nomFace in detectedObject.Faces)
          {
            facesByBody.Add(nomFace.Parent, nomFace);
          }

          foreach (var bodyFaces in facesByBody)
          {
            faceGroupsByBody.Add(bodyFaces.Key, bodyFaces.Value);
          }
        }

        var detectedColor = System.Drawing.Color.FromArgb(255, 75, 75);
        foreach (var bodyFaceGroups in faceGroupsByBody)
        {
          // Built per body. PopulateColorMap leaves out dead or hidden faces, and the highlight
          // steps below act only when the preselected or selected face is in this map.
          var faceColors = new Dictionary<INominalFace, System.Drawing.Color>();
          foreach (var faceGroup in bodyFaceGroups.Value)
          {
            PopulateColorMap(faceGroup, detectedColor, faceColors);
          }

          if (faceColors.Count > 0)
            graphics.DrawFaces(faceColors, true);

          // Highlight the whole detected object under the cursor.
          if (preselection is INominalFace preselectedFace && faceColors.ContainsKey(preselectedFace))
          {
            // Once triggered, the preselected style is drawn on every face of the group, including
            // faces on other bodies or faces left out of the color map.
            var preselectionStyle = new SelectionStyle(SelectionType.Preselected, detectedColor);
            var preselectedObject = GetDetectedObjectFromFace(preselectedFace);
            if (preselectedObject != null)
            {
              foreach (var nomFace in preselectedObject.Faces)
              {
                scene.DrawObject(nomFace, preselectionStyle);
              }
            }
          }

          // Only selected faces painted for this body are redrawn; selected faces outside the
          // detected groups are not redrawn here.
          var selectionStyle = new SelectionStyle(SelectionType.Selected, detectedColor);
          foreach (var selectedFace in CurrentContext.FilterSelection<INominalFace>())
          {
            if (faceColors.ContainsKey(selectedFace))
              scene.DrawObject(selectedFace, selectionStyle);
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Adds a face only if it is still alive and its body is visible under the window's visual
    /// overrides. An existing entry is overwritten, so a face in several groups appears once.
    /// </summary>
    private void PopulateColorMap(IEnumerable<INominalFace> nomFaces, System.Drawing.Color color, IDictionary<INominalFace, System.Drawing.Color> nomFacesToColors)
    {
      foreach (var nomFace in nomFaces)
      {
        if (NominalHelper.IsAlive(nomFace) && AppearanceHelper.IsVisible(nomFace.Parent, Window.VisualOverrides))
          nomFacesToColors[nomFace] = color;
      }
    }

    /// <summary>
    /// With add true it attaches, and with false it detaches, the Execute and Update handlers of
    /// all eleven commands. IsEnabled calls it with its new value.
    /// </summary>
    private void SetCommandHandlers(Boolean add)
    {
      UICommandHelper.SetCommandHandlers("SmtIdentifyFormsIgnoreCutouts", SmtIdentifyFormsIgnoreCutouts_Execute, SmtIdentifyFormsIgnoreCutouts_Update, add);
      UICommandHelper.SetCommandHandlers("ToolGuideSmtIdentifyBeads", ToolGuideSmtIdentifyBeads_Execute, ToolGuideSmtIdentifyBeads_Update, add);
      UICommandHelper.SetCommandHandlers("ToolGuideSmtIdentifyForms", ToolGuideSmtIdentifyForms_Execute, ToolGuideSmtIdentifyForms_Update, add);
      UICommandHelper.SetCommandHandlers("ToolGuideSmtIdentifyHems", ToolGuideSmtIdentifyHems_Execute, ToolGuideSmtIdentifyHems_Update, add);
      UICommandHelper.SetCommandHandlers("ToolGuideSmtIdentifyJoggles", ToolGuideSmtIdentifyJoggles_Execute, ToolGuideSmtIdentifyJoggles_Update, add);
      UICommandHelper.SetCommandHandlers("ToolGuideSmtIdentifyNotches", ToolGuideSmtIdentifyNotches_Execute, ToolGuideSmtIdentifyNotches_Update, add);
      UICommandHelper.SetCommandHandlers("ToolGuideSmtIdentifyGussets", ToolGuideSmtIdentifyGussets_Execute, ToolGuideSmtIdentifyGussets_Update, add);
      UICommandHelper.SetCommandHandlers("ToolGuideSmtIdentifyTabs", ToolGuideSmtIdentifyTabs_Execute, ToolGuideSmtIdentifyTabs_Update, add);
      UICommandHelper.SetCommandHandlers("ToolGuideSmtIdentifySpecialBends", ToolGuideSmtIdentifySpecialBends_Execute, ToolGuideSmtIdentifySpecialBends_Update, add);
      UICommandHelper.SetCommandHandlers("ToolGuideSmtIdentifyReliefs", ToolGuideSmtIdentifyReliefs_Execute, ToolGuideSmtIdentifyReliefs_Update, add);
      UICommandHelper.SetCommandHandlers("ToolGuideSmtIdentifyComplete", ToolGuideSmtIdentifyComplete_Execute, ToolGuideSmtIdentifyComplete_Update, add);
    }

    #endregion

    #region Command Definitions

    /// <summary>
    /// An inactive handler ignores the command. Otherwise the flag is flipped, the groups are found
    /// again with the new flag and the scene is redrawn.
    /// </summary>
    protected void SmtIdentifyFormsIgnoreCutouts_Execute(object sender, EventArgs e)
    {
      if (!IsActive)
        return;

      IgnoreCutouts = !IgnoreCutouts;
      detectedObjects = DetectObjects();
      Window.UpdateScenes();
    }

    /// <summary>
    /// Keeps the check box in step with the persisted flag.
    /// </summary>
    protected void SmtIdentifyFormsIgnoreCutouts_Update(object sender, EventArgs e)
    {
      if (!IsActive)
        return;

      ((UICommand)sender).Checked = IgnoreCutouts;
    }

    /// <summary>
    /// Each tool-guide Execute handler follows the same order: set Mode, rerun DetectObjects for
    /// that mode, then show the matching options group. All of them return at once while the tool
    /// is inactive.
    /// </summary>
    private void ToolGuideSmtIdentifyBeads_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
        return;

      Mode = ToolMode.Beads;
      detectedObjects = DetectObjects();
      UpdateOptionsPanel();
    }

    /// <summary>
    /// Each Update handler checks its button when Mode matches.
    /// </summary>
    private void ToolGuideSmtIdentifyBeads_Update(object sender, EventArgs e)
    {
      if (!IsActive)
        return;

      ((UICommand)sender).Checked = Mode == ToolMode.Beads;
    }

    private void ToolGuideSmtIdentifyForms_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
        return;

      Mode = ToolMode.Forms;
      detectedObjects = DetectObjects();
      UpdateOptionsPanel();
    }

    private void ToolGuideSmtIdentifyForms_Update(object sender, EventArgs e)
    {
      if (!IsActive)
        return;

      ((UICommand)sender).Checked = Mode == ToolMode.Forms;
    }

    private void ToolGuideSmtIdentifyHems_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
        return;

      Mode = ToolMode.Hems;
      detectedObjects = DetectObjects();
      UpdateOptionsPanel();
    }

    private void ToolGuideSmtIdentifyHems_Update(object sender, EventArgs e)
    {
      if (!IsActive)
        return;

      ((UICommand)sender).Checked = Mode == ToolMode.Hems;
    }

    private void ToolGuideSmtIdentifyJoggles_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
        return;

      Mode = ToolMode.Joggles;
      detectedObjects = DetectObjects();
      UpdateOptionsPanel();
    }

    private void ToolGuideSmtIdentifyJoggles_Update(object sender, EventArgs e)
    {
      if (!IsActive)
        return;

      ((UICommand)sender).Checked = Mode == ToolMode.Joggles;
    }

    private void ToolGuideSmtIdentifyNotches_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
        return;

      Mode = ToolMode.Notches;
      detectedObjects = DetectObjects();
      UpdateOptionsPanel();
    }

    private void ToolGuideSmtIdentifyNotches_Update(object sender, EventArgs e)
    {
      if (!IsActive)
        return;

      ((UICommand)sender).Checked = Mode == ToolMode.Notches;
    }

    private void ToolGuideSmtIdentifyGussets_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
        return;

      Mode = ToolMode.Gussets;
      detectedObjects = DetectObjects();
      UpdateOptionsPanel();
    }

    private void ToolGuideSmtIdentifyGussets_Update(object sender, EventArgs e)
    {
      if (!IsActive)
        return;

      ((UICommand)sender).Checked = Mode == ToolMode.Gussets;
    }

    private void ToolGuideSmtIdentifyTabs_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
        return;

      Mode = ToolMode.Tabs;
      detectedObjects = DetectObjects();
      UpdateOptionsPanel();
    }

    private void ToolGuideSmtIdentifyTabs_Update(object sender, EventArgs e)
    {
      if (!IsActive)
        return;

      // Besides the check mark, the Tabs button is explicitly enabled on every update.
      var command = (UICommand)sender;
      command.Checked = Mode == ToolMode.Tabs;
      command.Enabled = true;
    }

    /// <summary>
    /// The special-bends button maps to FormedBends mode, which finds no groups and works from the
    /// selection only.
    /// </summary>
    private void ToolGuideSmtIdentifySpecialBends_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
        return;

      Mode = ToolMode.FormedBends;
      detectedObjects = DetectObjects();
      UpdateOptionsPanel();
    }

    private void ToolGuideSmtIdentifySpecialBends_Update(object sender, EventArgs e)
    {
      if (!IsActive)
        return;

      ((UICommand)sender).Checked = Mode == ToolMode.FormedBends;
    }

    private void ToolGuideSmtIdentifyReliefs_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
        return;

      Mode = ToolMode.Reliefs;
      detectedObjects = DetectObjects();
      UpdateOptionsPanel();
    }

    private void ToolGuideSmtIdentifyReliefs_Update(object sender, EventArgs e)
    {
      if (!IsActive)
        return;

      ((UICommand)sender).Checked = Mode == ToolMode.Reliefs;
    }

    /// <summary>
    /// Runs the identify step for the current mode, with the inputs chosen by that mode's
    /// FromSelection method.
    /// </summary>
    private void ToolGuideSmtIdentifyComplete_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
        return;

      Identify();
    }

    /// <summary>
    /// Dispatches to one builder per mode; None matches no case and does nothing.
    /// </summary>
    private void Identify()
    {
      switch (Mode)
      {
        case ToolMode.Beads:
          CreateBeadFromSelection();
          break;
        case ToolMode.Forms:
          CreateFormFromSelection();
          break;
        case ToolMode.Gussets:
          CreateGussetFromSelection();
          break;
        case ToolMode.Hems:
          CreateHemFromSelection();
          break;
        case ToolMode.Joggles:
          CreateJoggleFromSelection();
          break;
        case ToolMode.Notches:
          CreateNotchFromSelection();
          break;
        case ToolMode.Tabs:
          CreateTabFromSelection();
          break;
        case ToolMode.FormedBends:
          CreateFormedBendFromSelection();
          break;
        case ToolMode.Reliefs:
          CreateReliefFromSelection();
          break;
      }
    }

    /// <summary>
    /// Union of all groups' faces; the set keeps a face that appears in several groups only once.
    /// It is empty when detectedObjects is null.
    /// </summary>
    private ICollection<INominalFace> GetAllDetectedFaces()
    {
      var nomFaces = new Set<INominalFace>();

      if (detectedObjects != null)
      {
        foreach (var detectedObject in detectedObjects)
        {
          nomFaces.AddRange(detectedObject.Faces);
        }
      }

      return nomFaces;
    }

    /// <summary>
    /// Turns the selection into face groups for a command. With no selected face, the result is
    /// every non-empty detected group. Otherwise each group touched by a selected face is taken
    /// whole. A selected face outside every group joins a touched group it is adjacent to or,
    /// failing that, goes into a leftover set. The leftovers form one extra group, or one group per
    /// connected component when identifyReliefs is true.
    /// </summary>
    private ICollection<ICollection<INominalFace>> GetFaceGroupsForCommand(ICollection<IEvaluation> selection, Boolean identifyReliefs = false)
    {
      var faces = Walk.Filter<INominalFace>(selection).ToArray();
      if (!faces.Any())
        return DetectedObjectsToList(detectedObjects);

      var unidentifiedFaces = new Set<INominalFace>();
      var detectedFaces = new Set<DetectedObject>();
      foreach (var nomFace in faces)
      {
        var detectedObject = GetDetectedObjectFromFace(nomFace);
        if (detectedObject != null)
          detectedFaces.Add(detectedObject);
        else
          unidentifiedFaces.Add(nomFace);
      }

      var nomFaceGroups = new List<ICollection<INominalFace>>();
      if (detectedFaces.Count > 0)
        nomFaceGroups.AddRange(DetectedObjectsToList(detectedFaces));
      if (unidentifiedFaces.Count > 0)
      {
        var facesNotInDetectedObjects = new Set<INominalFace>();
        // For example, selecting face A of group G plus a face B that is adjacent to G but in no
        // group yields G with B added. Selecting B alone yields the group {B}, because adjacency
        // is tested only against groups touched by the selection.
        foreach (var face in unidentifiedFaces)
        {
          // Adding to detectedOwner.Faces edits the live DetectedObject, so the face stays in that
          // group in detectedObjects; the same collection is already in nomFaceGroups above.
          var detectedOwner = FindAdjacentDetectedObject(face, detectedFaces);
          if (detectedOwner != null)
            detectedOwner.Faces.Add(face);
          else
            facesNotInDetectedObjects.Add(face);
        }

        if (!facesNotInDetectedObjects.IsEmpty())
        {
          if (!identifyReliefs)
          {
            nomFaceGroups.Add(facesNotInDetectedObjects);
          }
          else
          {
            foreach (var facesGroup in ConnectivityHelper.GetConnectedFaceGroups(facesNotInDetectedObjects))
            {
              nomFaceGroups.Add(facesGroup);
            }
          }
        }
      }

      return nomFaceGroups;
    }

    /// <summary>
    /// Returns the first given object, in iteration order, that owns a face adjacent to nomFace, or
    /// null.
    /// </summary>
    private static DetectedObject FindAdjacentDetectedObject(INominalFace nomFace, ICollection<DetectedObject> detectedObjects)
    {
      var adjacentFaces = nomFace.AdjacentFaces;
      foreach (var detectedObject in detectedObjects)
      {
        foreach (var nomFaceOwner in detectedObject.Faces)
        {
          if (adjacentFaces.Contains(nomFaceOwner))
            return detectedObject;
        }
      }

      return null;
    }

    /// <summary>
    /// Beads, forms, gussets, tabs and notches all pass the grouped faces unchanged to their
    /// command and skip the command when there are no groups.
    /// </summary>
    private void CreateBeadFromSelection()
    {
      var facesByGroup = GetFaceGroupsForCommand(CurrentContext.Selection);
      if (facesByGroup.Count == 0)
        return;

      ExecuteCommand(new IdentifyBeadsCommand(Window, facesByGroup));
    }

    private void CreateFormFromSelection()
    {
      var facesByGroup = GetFaceGroupsForCommand(CurrentContext.Selection);
      if (facesByGroup.Count == 0)
        return;

      ExecuteCommand(new IdentifyFormsCommand(Window, facesByGroup));
    }

    private void CreateGussetFromSelection()
    {
      var facesByGroup = GetFaceGroupsForCommand(CurrentContext.Selection);
      if (facesByGroup.Count == 0)
        return;

      ExecuteCommand(new IdentifyGussetsCommand(Window, facesByGroup));
    }

    private void CreateTabFromSelection()
    {
      var facesByGroup = GetFaceGroupsForCommand(CurrentContext.Selection);
      if (facesByGroup.Count == 0)
        return;

      ExecuteCommand(new IdentifyTabsCommand(Window, facesByGroup));
    }

    /// <summary>
    /// Builds a hem command from junctions and faces. Selected junctions are always kept. When
    /// faces are selected, or no junction is, joggle junctions found through the faces of the
    /// command groups are added. Planar and cylindrical faces not already on one of those junctions
    /// become hem faces, split into cylinders and planes.
    /// </summary>
    private void CreateHemFromSelection()
    {
      var faceJunctions = new Set<ISheetMetalJunction>(CurrentContext.FilterSelection<ISheetMetalJunction>());
      var faces = Walk.Filter<INominalFace>(CurrentContext.Selection).ToList();
      // With nothing selected, this falls back to all detected groups, which feed the junction
      // search below.
      var facesByGroup = GetFaceGroupsForCommand(CurrentContext.Selection);

      // Add joggle junctions that are associated with the selected faces.
      if (faces.Any() || faceJunctions.IsEmpty())
      {
        if (facesByGroup.Count > 0)
        {
          foreach (var nomFace in facesByGroup.SelectMany(group => group))
          {
            // Only faces whose junction is of type Joggle contribute, and the set keeps each
            // junction once.
            if (nomFace.TryGetJunction(out var junction, true) &&
                junction.Type == SheetMetalJunctionType.Joggle)
            {
              faceJunctions.Add(junction);
            }
          }
        }
      }

      // Find the faces to create the hem forms on.
      var identifyFace = new List<INominalFace>();
      var identifyCylinderFace = new List<INominalFace>();
      // Under LegacyBehavior.IsCurrent(1.294), a selection with no faces and no junctions makes
      // every face of the detected groups a candidate; otherwise the candidates are the selected
      // faces only.
      if (LegacyBehavior.IsCurrent(1.294) &&
          !faces.Any() &&
          !CurrentContext.FilterSelection<ISheetMetalJunction>().Any())
      {
        var newFaces = new List<INominalFace>();
        foreach (var group in facesByGroup)
          newFaces.AddRange(group);

        faces = newFaces;
      }

      foreach (var nomFace in faces)
      {
        if (nomFace.ModelerFace.SurfaceType == SurfaceType.Plane ||
            nomFace.ModelerFace.SurfaceType == SurfaceType.Cylinder)
        {
          var hasHemFormForFace = false;

          // A face already covered by a collected junction is left to that junction rather than
          // identified twice.
          foreach (var faceJunction in faceJunctions)
          {
            if (faceJunction.Faces.Contains(nomFace))
            {
              hasHemFormForFace = true;
              break;
            }
          }

          if (!hasHemFormForFace)
          {
            if (nomFace.ModelerFace.SurfaceType == SurfaceType.Cylinder)
            {
              identifyCylinderFace.Add(nomFace);
              continue;
            }

            identifyFace.Add(nomFace);
          }
        }
      }

      // Planar faces alone are not enough: the command runs only when there is at least one
      // junction or cylindrical face.
      if (faceJunctions.IsEmpty() && identifyCylinderFace.IsEmpty())
        return;

      // Arguments are ordered junctions first, then cylindrical faces, then planar faces.
      ExecuteCommand(new IdentifyHemsCommand(Window, new List<IEvaluation>(Walk.Over<IEvaluation>(faceJunctions, identifyCylinderFace, identifyFace))));

      // Create a joggle hem if it is associated with an identified joggle.
      if (CreateSheetMetalJoggleFromJunctionsCommand.TryGetArguments(this.CurrentContext,
        out var fromJunction, out var toJunction))
      {
        // Runs only when TryGetArguments finds a from and to junction pair in the current context
        // after the hem command.
        ExecuteCommand(new CreateSheetMetalJoggleFromJunctionsCommand(Window, fromJunction, toJunction));
      }
    }

    /// <summary>
    /// Resolves the selection into joggle commands in priority order. A junction pair, selected or
    /// found from the selected faces, gives one command. Otherwise each detected group lying wholly
    /// inside the selected faces gives one command, and with nothing selected every detected group
    /// is tried. Several commands are batched into one CommandArrayCommand.
    /// </summary>
    private void CreateJoggleFromSelection()
    {
      var junctions = CurrentContext.FilterSelection<ISheetMetalJunction>();
      var faces = CurrentContext.FilterSelection<INominalFace>();
      // Detected groups fully covered by the selected faces; filled only when faces but no
      // junctions are selected.
      Set<DetectedObject> joggledObjects = new Set<DetectedObject>();
      if (junctions.Count == 0 && faces.Count > 0)
      {
        // No junction selected; we have a face(s) instead.
        ICollection<ISheetMetalJunction> junctionsToUse;
        if (TryGetJoggleJunctionsFromFaces(faces, out junctionsToUse))
        {
          junctions = junctionsToUse;
        }
        else
        {
          // Each pass claims the first unclaimed group whose faces are all still unclaimed in the
          // selection, then removes those faces; the loop ends when no group fits. For example,
          // selecting all faces of groups G1 and G2 plus one stray face claims G1, then G2, and
          // stops with the stray face left over.
          var unjoggledFaces = new Set<INominalFace>(faces);
          while (unjoggledFaces.Count > 0)
          {
            DetectedObject detectedObject = null;
            foreach (var joggledObject in detectedObjects)
            {
              if (!joggledObjects.Contains(joggledObject) &&
                unjoggledFaces.ContainsAll(joggledObject.Faces))
              {
                detectedObject = joggledObject;
                break;
              }
            }

            if (detectedObject == null)
              break;

            joggledObjects.Add(detectedObject);
            unjoggledFaces.RemoveRange(detectedObject.Faces);
          }
        }
      }

      ISheetMetalJunction fromJunction, toJunction;
      // Uses either the selected junctions or the pair derived from faces; success runs one joggle
      // and skips group handling.
      if (CreateSheetMetalJoggleFromJunctionsCommand.TryGetArguments(junctions,
        out fromJunction, out toJunction))
      {
        ExecuteCommand(new CreateSheetMetalJoggleFromJunctionsCommand(Window, fromJunction, toJunction));
        return;
      }

      var commands = new List<ICommand>();
      // Groups whose faces do not yield exactly two joggle junctions with valid arguments are
      // skipped silently; if none qualifies, no command runs.
      if (joggledObjects.Count != 0)
      {
        foreach (var obj in joggledObjects)
        {
          ICollection<ISheetMetalJunction> junctionsToUse;
          ISheetMetalJunction ifrom, ito;
          if (TryGetJoggleJunctionsFromFaces(obj.Faces, out junctionsToUse) &&
            CreateSheetMetalJoggleFromJunctionsCommand.TryGetArguments(junctionsToUse, out ifrom, out ito))
          {
            commands.Add(new CreateSheetMetalJoggleFromJunctionsCommand(Window, ifrom, ito));
          }
        }

        if (commands.Count > 0)
        {
          ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands));
        }

        return;
      }

      // A non-empty selection that resolved to nothing ends here, as does an empty detection. Only
      // a completely empty selection goes on to use every detected group.
      if (!junctions.IsEmpty() || !faces.IsEmpty() || detectedObjects.Count == 0)
        return;

      // A single group runs as one command rather than a batch of one.
      if (detectedObjects.Count == 1)
      {
        var firstDetectedObject = detectedObjects.GetFirstMember();
        ICollection<ISheetMetalJunction> junctionsToUse;
        ISheetMetalJunction ifrom, ito;
        if (TryGetJoggleJunctionsFromFaces(firstDetectedObject.Faces, out junctionsToUse) &&
          CreateSheetMetalJoggleFromJunctionsCommand.TryGetArguments(junctionsToUse, out ifrom, out ito))
        {
          ExecuteCommand(new CreateSheetMetalJoggleFromJunctionsCommand(Window, ifrom, ito));
        }

        return;
      }

      foreach (var obj in detectedObjects)
      {
        ICollection<ISheetMetalJunction> junctionsToUse;
        ISheetMetalJunction ifrom, ito;
        if (TryGetJoggleJunctionsFromFaces(obj.Faces, out junctionsToUse) &&
          CreateSheetMetalJoggleFromJunctionsCommand.TryGetArguments(junctionsToUse, out ifrom, out ito))
        {
          commands.Add(new CreateSheetMetalJoggleFromJunctionsCommand(Window, ifrom, ito));
        }
      }

      if (commands.Count > 0)
      {
        ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands));
      }
    }

    private void CreateNotchFromSelection()
    {
      var facesByGroup = GetFaceGroupsForCommand(CurrentContext.Selection);
      if (facesByGroup.Count == 0)
        return;

      ExecuteCommand(new IdentifyNotchesCommand(Window, facesByGroup));
    }

    /// <summary>
    /// Measures the width of a cylindrical or toroidal face across its bend. It looks in the outer
    /// loop for a smooth edge that is a circle, an ellipse or a line and borders a sheet face or an
    /// unfoldable surface. It then finds which parameter curve through that edge runs along it,
    /// takes the other parameter curve across the face, and measures it between its first and last
    /// intersections with the loop. The first edge giving a non-zero length wins; other surface
    /// types, or no such edge, give false and width 0.
    /// </summary>
    private Boolean ComputeFaceWidth(INominalFace nomFace, out Double width)
    {
      var modelerFace = nomFace.ModelerFace;
      var surfaceType = modelerFace.SurfaceType;
      if (surfaceType == SurfaceType.Cylinder || surfaceType == SurfaceType.Torus)
      {
        foreach (var modelerLoop in modelerFace.Loops)
        {
          if (modelerLoop.IsOuter)
          {
            foreach (var edge in modelerLoop.Edges)
            {
              if (edge.IsSmooth)
              {
                // We will not be able to measure the width of surfaces where the generating curve is a circle,
                // so find transition edges that are linear and only use forms where we can compute the width.
                ILine baseLine;
                var curveType = TrimmedCurve.GetCurveType(edge);
                if (curveType == CurveType.Circle ||
                  curveType == CurveType.Ellipse ||
                  edge.IsLinearEdge(out baseLine))
                {
                  var neighborFace = edge.GetNeighborFace(modelerFace);
                  if (neighborFace != null)
                  {
                    // The neighbor is looked up as a design face in the body's form to ask whether
                    // it is a sheet face.
                    if (nomFace.Parent.Form.GetDesignFace(neighborFace).IsSheetFace() ||
                      SheetMetalGeometry.IsUnfoldableSurface(neighborFace))
                    {
                      var faceParam = UorV.unknownDir;
                      var surface = modelerFace.Surface;
                      // Projecting the edge midpoint gives its U and V parameters on the surface,
                      // from which both parameter curves through it are built.
                      var closestPointOnSurface = surface.ProjectPoint(edge.MidPoint);
                      // We need to find the u/v curve of the intersection of the cylinder with a line plane such that this axis lies exactly along an edge going
                      // all the way around the object. Do this by going in through one parameter direction and test the start/end points along the the edge
                      // for containment to the projected curve.
                      var UParamCurveTest = surface.GetUParamCurve(closestPointOnSurface.Param.V);
                      if (UParamCurveTest.ContainsPoint(edge.StartPoint) &&
                          UParamCurveTest.ContainsPoint(edge.EndPoint))
                      {
                        faceParam = UorV.V;
                      }
                      var VParamCurveTest = surface.GetVParamCurve(closestPointOnSurface.Param.U);
                      if (VParamCurveTest.ContainsPoint(edge.StartPoint) &&
                          VParamCurveTest.ContainsPoint(edge.EndPoint))
                      {
                        // If both tests pass, this later assignment wins and U is used.
                        faceParam = UorV.U;
                      }
                      if (faceParam != UorV.unknownDir)
                      {
                        // The measured curve runs across the edge: a V match, meaning the edge
                        // lies along the U curve, measures along the V curve, and vice versa.
                        ITrimmedCurve curve = faceParam == UorV.V ? VParamCurveTest : UParamCurveTest;

                        // Get the length of this parametric curve
                        // Intersect this curve with the edges of the outer loop to find the left and right edge of the exact curve we need to measure.
                        // Make a new curve between these two points so we know the length of the curve.
                        var intersectionPoints = new List<ICurveCurveIntPoint>();
                        foreach (var fin in modelerLoop.Fins)
                        {
                          foreach (var intersection in EdgeHelper.IntersectCurves(curve, fin.Edge, Accuracy.FitTolerance))
                            intersectionPoints.Add(intersection);
                        }

                        // Needs at least two intersections, and only the first and last are used,
                        // with the smaller parameter placed first in the interval. For example,
                        // parameters 1.4 and 0.2 give the interval [0.2, 1.4], and the width is
                        // that piece's length. Parameters equal within DoubleAccuracy give no
                        // width.
                        if (intersectionPoints.Count > 1)
                        {
                          var p1 = intersectionPoints.GetFirstMember().First.Param;
                          var p2 = intersectionPoints.GetLastMember().First.Param;
                          if (Math.Abs(p1 - p2) > Accuracy.DoubleAccuracy)
                          {
                            var tc = new TrimmedCurve(curve.Curve, p1 > p2 ? new Interval(p2, p1) : new Interval(p1, p2));
                            width = tc.Length;
                            return true;
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }

      width = 0.0;
      return false;
    }

    /// <summary>
    /// Succeeds only with exactly two selected faces whose widths ComputeFaceWidth can both
    /// measure, and returns their mean: widths 0.004 and 0.006 give 0.005. One measurable face out
    /// of two, or any other count of faces, returns false with the default flattened length in the
    /// out value.
    /// </summary>
    private Boolean TryGetFlattenedLengthFromSelection(out Double bendAllowance)
    {
      bendAllowance = DefaultFlattenedLength;

      var selectedFaces = CurrentContext.FilterSelection<INominalFace>();
      if (selectedFaces.Count != 2)
        return false;

      var widthComputations = 0;
      var totalWidth = 0.0;
      foreach (var face in selectedFaces)
      {
        Double width;
        if (ComputeFaceWidth(face, out width))
        {
          widthComputations++;
          totalWidth += width;
        }
      }

      if (widthComputations == 2)
      {
        bendAllowance = totalWidth / widthComputations;
        return true;
      }

      return false;
    }

    /// <summary>
    /// Uses the flattened length currently in the options input, whether typed or filled in by
    /// StartClick. With no selected face it falls back to every detected face. Detection adds no
    /// groups in this mode, so after a detection run the fallback is empty and nothing executes.
    /// </summary>
    private void CreateFormedBendFromSelection()
    {
      double flatLength = formedBendOptionsGroup.FlatLengthInput.Value;

      var selection = CurrentContext.FilterSelection<INominalFace>();
      if (selection.Count == 0)
      {
        selection = GetAllDetectedFaces();

        if (selection.IsEmpty())
          return;
      }

      ExecuteCommand(new IdentifyEdgeFormsCommand(Window, selection, flatLength));
    }

    /// <summary>
    /// Leftover faces are split into connected groups so each relief is identified separately.
    /// Detection in this mode adds no groups, so an empty selection then gives no groups and no
    /// command. The Create2DCorners user setting is passed through to the command.
    /// </summary>
    private void CreateReliefFromSelection()
    {
      var facesGroup = GetFaceGroupsForCommand(CurrentContext.Selection, identifyReliefs: true);
      if (facesGroup.Count == 0)
        return;

      var settings = UserSettings.Default.SheetMetalSettings;
      ExecuteCommand(new IdentifyReliefsCommand(Window, facesGroup, settings.Create2DCorners));
    }

    /// <summary>
    /// Enables Complete when anything is selected, or, in a detection mode, when the last detection
    /// left at least one group in the list.
    /// </summary>
    private void ToolGuideSmtIdentifyComplete_Update(object sender, EventArgs e)
    {
      if (!IsActive)
        return;

      ((UICommand)sender).Enabled = CurrentContext.Selection.Count > 0 || detectedObjects != null && detectedObjects.Count > 0 && SupportsDetection();
    }

    /// <summary>
    /// Beads through Tabs have a finder and group-aware clicking. None, FormedBends and Reliefs do
    /// not, and any other value also gives false.
    /// </summary>
    private Boolean SupportsDetection()
    {
      switch (Mode)
      {
        case ToolMode.Beads:
        case ToolMode.Forms:
        case ToolMode.Gussets:
        case ToolMode.Hems:
        case ToolMode.Joggles:
        case ToolMode.Notches:
        case ToolMode.Tabs:
          return true;
        case ToolMode.None:
        case ToolMode.FormedBends:
        case ToolMode.Reliefs:
          return false;
      }

      return false;
    }

    /// <summary>
    /// Runs a command in stages with a follow-up step that clears the selection, refreshes the
    /// groups and passes AddUIStateUndoAction the state captured before the command and the state
    /// after the refresh.
    /// </summary>
    private void ExecuteCommand(ICommand command)
    {
      var oldState = GetState();

      Session.Current.ExecuteCommandInStages(
        command,
        () =>
        {
          CurrentContext.ClearSelection();

          // Don't need to redetect since we didn't unfold it.
          if (mode == ToolMode.Forms)
            RedetectFormsWithoutUnfolding();
          else
            detectedObjects = DetectObjects();

          // GetState is taken after redetection, so the new state holds the refreshed groups.
          this.AddUIStateUndoAction(oldState, GetState());

          return true;
        });
    }

    /// <summary>
    /// Removes from every detected group the faces that already belong to an existing form in any
    /// folded part, instead of running the forms finder again. Groups emptied this way stay in the
    /// list and are then ignored as not alive. With no active design the groups are left unchanged.
    /// </summary>
    private void RedetectFormsWithoutUnfolding()
    {
      var context = Window.GetActiveContext<IDesignContext>();
      if (context == null)
        return;

      foreach (var part in context.CurrentPart.WalkParts)
      {
        if (!part.IsFoldedSheetMetalPart())
          continue;

        var forms = part.GetChildren<ISheetMetalForm>();
        foreach (var form in forms)
        {
          foreach (var detectedObject in detectedObjects)
          {
            detectedObject.Faces.RemoveRange(form.Faces);
          }
        }
      }
    }

    #endregion
  }
}
