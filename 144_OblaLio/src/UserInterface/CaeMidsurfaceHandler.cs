/*
 * Drives an interactive tool that collects pairs of offset faces on closed solid bodies and turns
 * them into midsurfaces. A click goes from StartClick to the handler for the current tool mode
 * (select, add/remove or swap sides) and then into discovery methods. These fill items with one
 * MidsurfaceBodyItem per body, each holding face-pair items that RemoveFalseMidsurfaceItems
 * filters after discovery. The Complete command passes items and the static option settings to
 * CreateMidsurfaceCommand, then records the affected and created bodies; these are drawn as
 * overlays, and affected bodies are excluded from further selection. InitializeToolOptions must
 * run with enable set to true before the option panels are read, and static fields carry thickness
 * and creation settings across handler instances.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Implements click handling, tool guide buttons, custom rendering and undoable UI state for
    /// the midsurface tool. Most behavior branches on the Mode property, on selectionMode and on
    /// IncubatorOptions.VariableMidsurface, which chooses between the variable-thickness panel and
    /// the thickness-range panel.
    /// </summary>
    internal class CaeMidsurfaceHandler : AbstractClickInteractionHandler, IToolGuide, ICustomRender,
        IUndoableState<CaeMidsurfaceHandler.HandlerUndoState>
    {
        /// <summary>
        /// Owning tool; it supplies CurrentContext and receives the thickness range, tolerance and
        /// range-mode flag so it stays in step with the panel.
        /// </summary>
        private readonly CaeMidsurfaceTool tool;

        /// <summary>
        /// Thickness range and tolerance panel, created only when VariableMidsurface is off, so
        /// code that reads it runs on that path or checks it for null first.
        /// </summary>
        public CaeMidsurfaceSelectOptionsPanelGroup selectOptionsGroup;

        /// <summary>
        /// Creation options panel, created on both paths and disposed when the options are
        /// disabled.
        /// </summary>
        public CaeMidsurfaceCreateOptionsPanelGroup createOptionsGroup;
        /// <summary>
        /// Maximum-thickness panel, created only when VariableMidsurface is on.
        /// </summary>
        public CaeMidsurfaceSelectVariableOptionsPanelGroup selectVariableOptionsGroup;

        /// <summary>
        /// Defaults for the thickness range, assigned in the static constructor.
        /// </summary>
        public static readonly double DefaultMinThickness;
        public static readonly double DefaultMaxThickness;
        /// <summary>
        /// Static copies of the panel values, saved when the options are disabled and loaded again
        /// on the next enable, so they outlive a single handler instance.
        /// </summary>
        private static double persistentMinThickness;
        private static double persistentMaxThickness;
        private static double persistentThicknessTolerance;
        /// <summary>
        /// Becomes true after the first UpdateOptionsPanel call that finds any face item; from then
        /// on the tool range is only widened against the panel inputs. Nothing in this class sets
        /// it back to false.
        /// </summary>
        private static bool thicknessSet;

        /// <summary>
        /// Whether the Select step picks face pairs or whole bodies filtered by thickness range.
        /// </summary>
        private SelectionMode selectionMode;
        /// <summary>
        /// Stored mode; it is read through the Mode property, which reports SelectFaces while Ctrl
        /// is held.
        /// </summary>
        private ToolMode mode;

        /// <summary>
        /// Creation options toggled by UI commands; they are static so the choices persist between
        /// uses of the tool.
        /// </summary>
        private static bool createContainerPart;
        private static bool extendSurfaces;
        private static bool trimSurfaces;
        private static CreateMidsurfaceCommand.CreationLocation creationLocation;
        private static MidSurfaceOffsetType midsurfaceOffsetType;

        /// <summary>
        /// First and second faces of the pair being picked in face selection, with the selection
        /// points of the clicks; both are cleared after each completed second click.
        /// </summary>
        private INominalFace nomFace1;
        private INominalFace nomFace2;
        private SelectionPoint? nomFace1Point;
        private SelectionPoint? nomFace2Point;

        /// <summary>
        /// Collected selection, one MidsurfaceBodyItem per body, kept unique by
        /// DemandMidsurfaceBodyItem.
        /// </summary>
        private List<MidsurfaceBodyItem> items;
        /// <summary>
        /// Bodies reported by the last completed command; selection rejects them and
        /// UpdateTransparentBodies shades them.
        /// </summary>
        private List<INominalBody> affectedBodies;
        /// <summary>
        /// Bodies created by the last completed command, drawn as wireframe overlays.
        /// </summary>
        private List<INominalBody> midsurfaceBodies;
        /// <summary>
        /// Faces and edges reported by the last failed command; Render draws them in red.
        /// </summary>
        private ICollection<IEvaluation> problemAreas;

        /// <summary>
        /// Cache of IsValidInitialSelectableFace results keyed by face; entries are only added, so
        /// each face is tested at most once per handler.
        /// </summary>
        private readonly IDictionary<INominalFace, bool> validInitialSelectableFaces;

        /// <summary>
        /// Tracks the overlays applied to the window so they can be cleared on a click, a mode
        /// change or disable.
        /// </summary>
        private readonly OverlayAppearanceTracker overlayAppearanceTracker;

        /// <summary>
        /// Target of the last valid click when VariableMidsurface is on; it is passed to the
        /// command and enables Complete.
        /// </summary>
        private IEvaluation selectedBody;

        /// <summary>
        /// True while Ctrl is held, so repeated key-down events trigger only one preselection
        /// refresh.
        /// </summary>
        private bool keyDown;
        /// <summary>
        /// Range used by the last completed range discovery; lets optionsGroup_ValueChanged skip
        /// rediscovery when only the tolerance changed.
        /// </summary>
        private double prevMinThickness;
        private double prevMaxThickness;
        /// <summary>
        /// Raised around programmatic thickness changes so optionsGroup_ValueChanged ignores the
        /// notifications they cause.
        /// </summary>
        private Flag ignoreValueChanged;
        /// <summary>
        /// Set by StartClick in add/remove mode; DoubleClick acts only when it is true.
        /// </summary>
        private bool allowDoubleClick;

        /// <summary>
        /// Starts with empty collections; the panels are created later by InitializeToolOptions.
        /// </summary>
        public CaeMidsurfaceHandler(IInteractionWindow window, CaeMidsurfaceTool tool)
            : base(window)
        {
            this.tool = tool;
            items = new List<MidsurfaceBodyItem>();
            affectedBodies = new List<INominalBody>();
            midsurfaceBodies = new List<INominalBody>();
            problemAreas = new List<IEvaluation>();
            validInitialSelectableFaces = new Dictionary<INominalFace, bool>();
            overlayAppearanceTracker = new OverlayAppearanceTracker();
            ignoreValueChanged = new Flag();
        }

        /// <summary>
        /// Sets the static defaults before the type is first used: the thickness range from
        /// DefaultMinThickness to DefaultMaxThickness, the tolerance from Accuracy.FitTolerance, a
        /// container part unless IsDisco, surface extension only when VariableMidsurface is off, no
        /// trimming, creation in the active part, and mid placement.
        /// </summary>
        static CaeMidsurfaceHandler()
        {
            DefaultMinThickness = 0.0;
            DefaultMaxThickness = 0.005;
            persistentMinThickness = DefaultMinThickness;
            persistentMaxThickness = DefaultMaxThickness;
            persistentThicknessTolerance = Accuracy.FitTolerance;
            createContainerPart = !ApplicationHelper.Instance.IsDisco;
            extendSurfaces = !IncubatorOptions.VariableMidsurface;
            trimSurfaces = false;
            creationLocation = CreateMidsurfaceCommand.CreationLocation.InActivePart;
            midsurfaceOffsetType = MidSurfaceOffsetType.Mid;
        }

        /// <summary>
        /// Runs range discovery for each given body from 0 up to the variable panel's maximum
        /// thickness, seeding each body with its first face. Scenes are refreshed only if at least
        /// one body finished without interruption. Requires selectVariableOptionsGroup to exist,
        /// that is, VariableMidsurface on and the options already initialized.
        /// </summary>
        public void SelectVariableBodies(ICollection<INominalBody> nomBodies)
        {
            double maxThickness = selectVariableOptionsGroup.MaxThicknessInput.Value;

            bool changed = false;
            foreach (var nomBody in nomBodies)
            {
                var nomFace = nomBody.Faces.GetFirstMember();
                if (DiscoverVariableMidsurfaceItemsByRange(
                        nomBody,
                        nomFace,
                        0.0,
                        maxThickness))
                {
                    changed = true;
                }
            }
            if (changed)
            {
                Window.UpdateScenes();
            }
        }

        /// <summary>
        /// Variable-mode range discovery. Items from CreateMidsurfaceHelper are gathered into a
        /// local list, so an interrupt returns false before the body item's face items change;
        /// after completion they are appended and false pairs are filtered. Unlike the
        /// SelectionPoint overload, it adds no tangential faces and does not record the range. The
        /// body item is created before discovery, so it stays in items even after an interrupt.
        /// </summary>
        private bool DiscoverVariableMidsurfaceItemsByRange(
            INominalBody nomBody,
            INominalFace nomFace, double min, double max)
        {
            MidsurfaceBodyItem bodyItem = DemandMidsurfaceBodyItem(
                new SelectionPoint(nomBody));

            List<MidsurfaceFaceItem> discoveredItems = new List<MidsurfaceFaceItem>();
            // The interruptible cursor scope lets the user cancel. InitializeCheckInterrupt must
            // run first so that CheckInterrupt measures its refresh interval from this moment.
            using (new SetInterruptibleCursor(Session.Current))
            {
                InitializeCheckInterrupt();
                foreach (MidsurfaceFaceItem item in OblaLio.Commands.CreateMidsurfaceHelper.DiscoverMidsurfaceItemsByRange(
                             nomBody, nomFace, min, max))
                {
                    discoveredItems.Add(item);
                    if (CheckInterrupt())
                    {
                        return false;
                    }
                }

                bodyItem.FaceItems.AddRange(discoveredItems);
                RemoveFalseMidsurfaceItems(bodyItem);
            }

            return true;
        }

        public SelectionMode MidsurfaceSelectionMode => selectionMode;

        public CreateMidsurfaceCommand.CreationLocation CreationLocation => creationLocation;

        public MidSurfaceOffsetType MidSurfaceOffsetType => midsurfaceOffsetType;

        /// <summary>
        /// Holding Ctrl turns any of the three modes into SelectFaces, so Hint, IsValid, StartClick
        /// and AllowPickBox all behave as in selection while the key is down; the stored mode is
        /// unchanged. Example: in SwapSides with Ctrl pressed, a click selects instead of swapping.
        /// </summary>
        private ToolMode Mode
        {
            get
            {
                switch (mode)
                {
                    case ToolMode.SelectFaces:
                    case ToolMode.AddRemoveFaces:
                    case ToolMode.SwapSides:
                        if (ModifierKeyHelper.IsPressed(Keys.Control))
                        {
                            return ToolMode.SelectFaces;
                        }
                        break;
                }

                return mode;
            }
            set => mode = value;
        }

        /// <summary>
        /// Preselection and selection are read from the tool's current context.
        /// </summary>
        public override IInteractionContext CurrentContext => tool.CurrentContext;

        /// <summary>
        /// Hint for the effective mode. In SelectFaces the text depends on selectionMode, and any
        /// combination not listed yields an empty string.
        /// </summary>
        public string Hint
        {
            get
            {
                switch (Mode)
                {
                    case ToolMode.SelectFaces:
                        switch (selectionMode)
                        {
                            case SelectionMode.SelectFaces:
                                return OblaLio.Properties.HintResources.CaeMidsurfaceSelectFaces;
                            case SelectionMode.UseRange:
                                return OblaLio.Properties.HintResources.CaeMidsurfaceSelectBody;
                        }
                        break;
                    case ToolMode.AddRemoveFaces:
                        return OblaLio.Properties.HintResources.CaeMidsurfaceAddRemoveFaces;
                    case ToolMode.SwapSides:
                        return OblaLio.Properties.HintResources.CaeMidsurfaceSwapSides;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Box picking is offered only when whole bodies are selected by range.
        /// </summary>
        public bool AllowPickBox => Mode == ToolMode.SelectFaces && selectionMode == SelectionMode.UseRange;

        /// <summary>
        /// The equality check returns early so handlers are never subscribed twice. Each event and
        /// command subscription below is paired with its removal on disable.
        /// </summary>
        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                if (value == IsEnabled)
                {
                    return;
                }

                base.IsEnabled = value;
                SetCommandHandlers(value);

                if (value)
                {
                    UndoManagerBase.Instance.PositionChanged += Instance_PositionChanged;
                }
                else
                {
                    UndoManagerBase.Instance.PositionChanged -= Instance_PositionChanged;
                }

                var window = Window;
                if (value)
                {
                    window.PreselectionHitListChanged += window_PreselectionHitListChanged;
                }
                else
                {
                    window.PreselectionHitListChanged -= window_PreselectionHitListChanged;
                }

                if (value)
                {
                    window.KeyDown += KeyDown;
                }
                else
                {
                    window.KeyDown -= KeyDown;
                }

                if (value)
                {
                    window.KeyUp += KeyUp;
                }
                else
                {
                    window.KeyUp -= KeyUp;
                }

                // Overlays from a completed command are dropped when the tool is disabled.
                if (!value)
                {
                    overlayAppearanceTracker.Clear(window);
                }

                if (IncubatorOptions.VariableMidsurface)
                {
                    // we want selection to be bodies
                    if (value)
                    {
                        selectionMode = SelectionMode.UseRange;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds overlays from the current body lists whenever the undo position moves, so they
        /// follow the lists after an undo or redo.
        /// </summary>
        private void Instance_PositionChanged(object sender, EventArgs e)
            => UpdateTransparentBodies();

        /// <summary>
        /// Only while bodies are selected by range, the preselection hit list is passed to
        /// ToolHelper.UpselectFacesToBodies, since IsValidSelecting accepts only bodies in that
        /// mode.
        /// </summary>
        private void window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (Mode != ToolMode.SelectFaces || selectionMode != SelectionMode.UseRange)
            {
                return;
            }

            ToolHelper.UpselectFacesToBodies(e);
        }

        /// <summary>
        /// Ctrl changes the effective Mode, so preselection is recomputed on the first key-down;
        /// the keyDown flag keeps repeated key-down events from refreshing again.
        /// </summary>
        private void KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 17) //ctrl
            {
                if (!keyDown)
                {
                    Window.UpdatePreselection();
                }
                keyDown = true;
            }
        }

        /// <summary>
        /// Releasing Ctrl restores the stored mode, so preselection is recomputed and the flag is
        /// cleared.
        /// </summary>
        private void KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 17) //ctrl
            {
                Window.UpdatePreselection();
                keyDown = false;
            }
        }

        /// <summary>
        /// Builds or tears down the option panels. On enable, the variable path creates the
        /// maximum-thickness and creation groups; the other path creates the range group with its
        /// inputs disabled, loads the persisted values and passes them to the tool. On disable, the
        /// non-variable path saves the inputs into the static fields before the groups are
        /// disposed, so those reads must come first. The ValueChanged subscription exists only on
        /// the non-variable path. A call with false requires an earlier call with true.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                if (IncubatorOptions.VariableMidsurface)
                {
                    selectVariableOptionsGroup = new CaeMidsurfaceSelectVariableOptionsPanelGroup(optionsPanel,
                        this);
                    selectVariableOptionsGroup.MaxThicknessInput.SetValue(persistentMaxThickness);
                    selectVariableOptionsGroup.MaxThicknessInput.MinimumValue = 0;
                    createOptionsGroup = new CaeMidsurfaceCreateOptionsPanelGroup(optionsPanel);
                }
                else
                {
                    selectOptionsGroup = new CaeMidsurfaceSelectOptionsPanelGroup(optionsPanel, this, Window, tool);
                    selectOptionsGroup.EnableInputControls(false);
                    selectOptionsGroup.MinThicknessInput.SetValue(persistentMinThickness);
                    selectOptionsGroup.MinThicknessInput.MinimumValue = 0;
                    selectOptionsGroup.MaxThicknessInput.SetValue(persistentMaxThickness);
                    selectOptionsGroup.MaxThicknessInput.MinimumValue = 0.0;
                    // The tolerance is shown to six decimals and limited to the range from
                    // LengthAccuracy to 100000 times that value.
                    selectOptionsGroup.ThicknessToleranceInput.DecimalPlaces = 6;
                    selectOptionsGroup.ThicknessToleranceInput.MinimumValue = Accuracy.LengthAccuracy;
                    selectOptionsGroup.ThicknessToleranceInput.MaximumValue = Accuracy.LengthAccuracy * 100000;
                    selectOptionsGroup.ThicknessToleranceInput.SetValue(persistentThicknessTolerance);

                    // The tool receives the same persisted values, so it matches the panel from
                    // the start.
                    tool.MaximumThickness = persistentMaxThickness;
                    tool.MinimumThickness = persistentMinThickness;
                    tool.ThicknessTolerance = persistentThicknessTolerance;

                    createOptionsGroup = new CaeMidsurfaceCreateOptionsPanelGroup(optionsPanel);
                }
            }
            else
            {
                if (!IncubatorOptions.VariableMidsurface)
                {
                    persistentMinThickness = selectOptionsGroup.MinThicknessInput.Value;
                    persistentMaxThickness = selectOptionsGroup.MaxThicknessInput.Value;
                    persistentThicknessTolerance = selectOptionsGroup.ThicknessToleranceInput.Value;
                }
            }

            if (!IncubatorOptions.VariableMidsurface)
            {
                if (enable)
                {
                    selectOptionsGroup.ValueChanged += optionsGroup_ValueChanged;
                }
                else
                {
                    selectOptionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                }
            }

            if (!enable)
            {
                if (IncubatorOptions.VariableMidsurface)
                {
                    selectVariableOptionsGroup.Dispose();
                }
                else
                {
                    selectOptionsGroup.Dispose();
                }

                createOptionsGroup.Dispose();
            }
        }

        /// <summary>
        /// Distinct bodies that already have an item; used to reject selecting a collected body
        /// again in range mode.
        /// </summary>
        private ICollection<INominalBody> GetItemBodies()
        {
            Set<INominalBody> bodies = new Set<INominalBody>();
            foreach (var item in items)
            {
                bodies.Add(item.Body);
            }

            return bodies;
        }

        /// <summary>
        /// Reacts to edits in the range panel. It returns at once while ignoreValueChanged is set
        /// or nothing is collected. Otherwise it passes all three values to the tool, and if min
        /// and max still equal the range of the last range discovery, a tolerance-only change stops
        /// there. Otherwise each body item with face items is cleared and rediscovered from its
        /// first item's FirstFace with the new range. An interrupted rediscovery leaves that body
        /// item with no face items.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreValueChanged)
            {
                return;
            }

            if (items.Count == 0)
            {
                return;
            }

            double min = selectOptionsGroup.MinThicknessInput.Value;
            double max = selectOptionsGroup.MaxThicknessInput.Value;
            tool.MaximumThickness = max;
            tool.MinimumThickness = min;
            tool.ThicknessTolerance = selectOptionsGroup.ThicknessToleranceInput.Value;

            // Both bounds are compared within length accuracy; a change in either one reruns
            // discovery.
            if (Accuracy.EqualLengths(prevMinThickness, min) && Accuracy.EqualLengths(prevMaxThickness, max))
            {
                return;
            }

            foreach (var item in items)
            {
                if (item.FaceItems.Count > 0)
                {
                    // The seed face is read before Clear, since the list is emptied on the next
                    // line.
                    MidsurfaceFaceItem bodyItem = item.FaceItems.GetFirstMember();
                    item.FaceItems.Clear();

                    // Each successful rediscovery advances the mode and refreshes the scenes.
                    if (DiscoverMidsurfaceItemsByRange(item.BodyPoint, bodyItem.FirstFace, min, max))
                    {
                        LegacyAdvanceToAddRemoveFaces();
                        Window.UpdateScenes();
                    }
                }
            }
        }

        /// <summary>
        /// Handles a single click. A click on empty space resets all collected state and lets the
        /// window handle the selection, and an invalid preselection is ignored. Otherwise the click
        /// goes to the handler for the effective Mode, and the scenes are refreshed.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            // Reset on every click; it is set again below only in add/remove mode.
            allowDoubleClick = false;
            overlayAppearanceTracker.Clear(Window);
            IEvaluation preselection = CurrentContext.Preselection;
            SelectionPoint prePoint = CurrentContext.PreselectionPoint;

            if (preselection == null)
            {
                ResetState();
                Window.HandleSelection(CurrentContext);
                return;
            }

            if (!IsValid(preselection, false))
            {
                return;
            }

            if (IncubatorOptions.VariableMidsurface)
            {
                selectedBody = preselection;
            }

            switch (Mode)
            {
                case ToolMode.SelectFaces:
                    Select(prePoint);
                    break;
                case ToolMode.AddRemoveFaces:
                    AddRemoveFaces(prePoint);
                    // Looked up after AddRemoveFaces. A face that just gained a new WallContact
                    // item allows the double click, as does a face that still has no item; a face
                    // with an existing item allows it only if that item is of type WallContact.
                    MidsurfaceFaceItem item = CreateMidsurfaceHelper.FindMidsurfaceItem(items, preselection as INominalFace);
                    if (item != null)
                    {
                        allowDoubleClick = item.Type == MidsurfaceFaceItem.PairType.WallContact;
                    }
                    else
                    {
                        allowDoubleClick = true;
                    }
                    break;
                case ToolMode.SwapSides:
                    SwapSides(prePoint);
                    break;
            }

            Window.UpdateScenes();
        }

        /// <summary>
        /// Extends an add/remove toggle to the faces picked by the window's double-click selection.
        /// The clicked face is skipped because the preceding single click already toggled it.
        /// Validation is suspended for both the window selection and the final clear, and the
        /// temporary selection is removed afterwards. Always returns true.
        /// </summary>
        public override bool DoubleClick(MouseEventArgs e)
        {
            if (!allowDoubleClick)
            {
                return true;
            }

            INominalFace preFace = CurrentContext.Preselection as INominalFace;
            if (preFace == null)
            {
                return true;
            }

            // Prevent preselection from otherwise overwriting this selection
            using (new SetFlag(SetSelectionCommand.SuspendValidation, true))
            {
                Window.HandleDoubleClickSelection(CurrentContext);
            }

            foreach (SelectionPoint selectedPoint in CurrentContext.SelectionPoints)
            {
                INominalFace face = selectedPoint.Target as INominalFace;
                if (face == null || face == preFace)
                {
                    continue;
                }

                AddRemoveFaces(selectedPoint);
            }

            using (new SetFlag(SetSelectionCommand.SuspendValidation, true))
            {
                CurrentContext.ClearSelection();
            }

            return true;
        }

        /// <summary>
        /// Face pairs or whole bodies, depending on the Select-step choice.
        /// </summary>
        private void Select(SelectionPoint preselection)
        {
            switch (selectionMode)
            {
                case SelectionMode.SelectFaces:
                    SelectFaces(preselection);
                    break;
                case SelectionMode.UseRange:
                    SelectBodies(preselection);
                    break;
            }
        }

        /// <summary>
        /// Two-click state machine for picking a face pair. On the first click, a face that already
        /// has an offset relationship finds all matching pairs of its body at once; any other face
        /// becomes nomFace1 and waits. On the second click, the offset between the two faces is
        /// measured with the panel tolerance. If an offset is found, discovery runs and both
        /// pending faces are cleared whatever its result; if none is found, only the second face is
        /// dropped, so another partner can be tried.
        /// </summary>
        private void SelectFaces(SelectionPoint preselectionPoint)
        {
            INominalFace preselection = preselectionPoint.Target as INominalFace;

            if (nomFace1 == null && nomFace2 == null)
            {
                IOffsetRelationship relationship =
                    OffsetRelationshipHelper.FindRelationship(preselection, null);
                if (relationship != null)
                {
                    double offset = relationship.Offset;
                    if (DiscoverMidsurfaceItemsByRelationship(
                            new SelectionPoint(preselection.Parent),
                            relationship))
                    {
                        // On success the pending pair is cleared, the tool moves to add/remove
                        // unless legacy behavior applies, and the thickness range is set or
                        // widened to cover every collected offset.
                        nomFace1 = nomFace2 = null;
                        nomFace1Point = nomFace2Point = null;
                        LegacyAdvanceToAddRemoveFaces();
                        UpdateOptionsPanel(offset);
                    }
                    else
                    {
                        nomFace1Point = nomFace2Point = null;
                        nomFace1 = nomFace2 = null;
                    }
                }
                else
                {
                    nomFace1 = preselection;
                    nomFace1Point = preselectionPoint;
                }
            }
            else if (nomFace1 != null && nomFace2 == null)
            {
                nomFace2 = preselection;
                nomFace2Point = preselectionPoint;

                double offsetValue;
                double offsetTol = selectOptionsGroup.ThicknessToleranceInput.Value;
                if (CreateMidsurfaceHelper.TryGetOffset(nomFace1, nomFace2, offsetTol, out offsetValue))
                {
                    // TryGetOffset supplies the offset for discovery, and the stored click points
                    // are preferred over points built from the faces alone.
                    if (
                        DiscoverMidsurfaceItems(
                            new SelectionPoint(nomFace1.Parent),
                            nomFace1Point ?? new SelectionPoint(nomFace1),
                            nomFace2Point ?? new SelectionPoint(nomFace2),
                            offsetTol,
                            offsetValue))
                    {
                        nomFace1 = nomFace2 = null;
                        nomFace1Point = nomFace2Point = null;
                        LegacyAdvanceToAddRemoveFaces();
                        UpdateOptionsPanel(offsetValue);
                    }
                    else
                    {
                        nomFace1Point = nomFace2Point = null;
                        nomFace1 = nomFace2 = null;
                    }
                }
                else
                {
                    nomFace2 = null;
                    nomFace2Point = null;
                    Mode = ToolMode.SelectFaces;
                }
            }
        }

        /// <summary>
        /// Ignores targets that are not bodies. With VariableMidsurface on, no discovery runs here;
        /// the click only records selectedBody in StartClick.
        /// </summary>
        private void SelectBodies(SelectionPoint preselectionPoint)
        {
            if (!(preselectionPoint.Target is INominalBody))
            {
                return;
            }

            if (!IncubatorOptions.VariableMidsurface)
            {
                SelectBodies(preselectionPoint.Collection());
            }
        }

        /// <summary>
        /// Range discovery for a batch of bodies, using the range panel's min and max and seeding
        /// each body with its first face. It does nothing when the range panel does not exist. The
        /// mode advances and the scenes refresh once, and only if at least one body finished
        /// without interruption. Every target is cast to a body, so callers pass body selection
        /// points.
        /// </summary>
        public void SelectBodies(ICollection<SelectionPoint> nomBodies)
        {
            if (selectOptionsGroup == null)
            {
                return;
            }

            double min = selectOptionsGroup.MinThicknessInput.Value;
            double max = selectOptionsGroup.MaxThicknessInput.Value;
            bool changed = false;
            foreach (var point in nomBodies)
            {
                INominalBody nomBody = point.Target as INominalBody;
                INominalFace face = nomBody.Faces.GetFirstMember();
                if (DiscoverMidsurfaceItemsByRange(point, face, min, max))
                {
                    changed = true;
                }
            }

            if (changed)
            {
                LegacyAdvanceToAddRemoveFaces();
                Window.UpdateScenes();
            }
        }

        /// <summary>
        /// Returns the existing item for the point's body or appends a new one, keeping one item
        /// per body in items; the search is linear.
        /// </summary>
        private MidsurfaceBodyItem DemandMidsurfaceBodyItem(SelectionPoint nomBodyPoint)
        {
            INominalBody nomBody = nomBodyPoint.Target as INominalBody;
            foreach (var item in items)
            {
                if (item.Body == nomBody)
                {
                    return item;
                }
            }

            MidsurfaceBodyItem bodyItem = new MidsurfaceBodyItem(nomBodyPoint);
            items.Add(bodyItem);
            return bodyItem;
        }

        /// <summary>
        /// Range discovery for one body. Items are gathered into a local list so an interrupt
        /// returns false without touching the body item's face items. After completion they are
        /// appended and false pairs are filtered; then tangential faces derived from the unfiltered
        /// discovered list are appended, so the filter never sees them. The range is recorded only
        /// on completion, and optionsGroup_ValueChanged compares new input against it.
        /// </summary>
        private bool DiscoverMidsurfaceItemsByRange(
            SelectionPoint nomBody,
            INominalFace nomFace,
            double min,
            double max)
        {
            MidsurfaceBodyItem bodyItem = DemandMidsurfaceBodyItem(nomBody);

            List<MidsurfaceFaceItem> discoveredItems = new List<MidsurfaceFaceItem>();
            using (new SetInterruptibleCursor(Session.Current))
            {
                InitializeCheckInterrupt();
                foreach (MidsurfaceFaceItem item in OblaLio.Commands.CreateMidsurfaceHelper.DiscoverMidsurfaceItemsByRange(
                             nomBody.Target as INominalBody,
                         nomFace,
                         min,
                         max))
                {
                    discoveredItems.Add(item);
                    if (CheckInterrupt())
                    {
                        return false;
                    }
                }

                bodyItem.FaceItems.AddRange(discoveredItems);
                RemoveFalseMidsurfaceItems(bodyItem);
                var tangentialFaceItems = CreateMidsurfaceHelper.AddTangentialFaces(discoveredItems);
                for (int i = 0; i < tangentialFaceItems.Count; i++)
                {
                    bodyItem.FaceItems.Add(tangentialFaceItems[i]);
                }
            }

            prevMinThickness = min;
            prevMaxThickness = max;

            return true;
        }


        /// <summary>
        /// Discovery from an explicit face pair. Both faces must belong to the given body,
        /// otherwise it returns false before any body item is created. After the items are appended
        /// and filtered, baselines are set from a seed face: the baseline of the first Explicit
        /// item in the body item, or face A when there is none. Tangential faces are added after
        /// the baselines are set.
        /// </summary>
        private bool DiscoverMidsurfaceItems(
            SelectionPoint nomBodyPoint,
            SelectionPoint nomFaceA,
            SelectionPoint nomFaceB,
            double offsetTol,
            double offset)
        {
            INominalBody nomBody = nomBodyPoint.Target as INominalBody;
            if (nomFaceA.Target.Parent != nomBody || nomFaceB.Target.Parent != nomBody)
            {
                return false;
            }

            // Create the body item
            MidsurfaceBodyItem bodyItem = DemandMidsurfaceBodyItem(nomBodyPoint);

            List<MidsurfaceFaceItem> discoveredItems = new List<MidsurfaceFaceItem>();
            using (new SetInterruptibleCursor(Session.Current))
            {
                InitializeCheckInterrupt();
                foreach (MidsurfaceFaceItem item in CreateMidsurfaceHelper
                             .DiscoverMidsurfaceItems(nomBody, nomFaceA, nomFaceB, offsetTol, offset))
                {
                    discoveredItems.Add(item);
                    if (CheckInterrupt())
                    {
                        return false;
                    }
                }

                bodyItem.FaceItems.AddRange(discoveredItems);
                RemoveFalseMidsurfaceItems(bodyItem);

                INominalFace seedFace = GetSeedNominalFace(bodyItem.FaceItems) ?? nomFaceA.Target as INominalFace;
                CreateMidsurfaceHelper.SetBaselines(bodyItem.FaceItems, seedFace);
                var tangentialFaceItems = CreateMidsurfaceHelper.AddTangentialFaces(discoveredItems);
                for (int i = 0; i < tangentialFaceItems.Count; i++)
                {
                    bodyItem.FaceItems.Add(tangentialFaceItems[i]);
                }
            }

            return true;
        }

        /// <summary>
        /// Baseline face of the first Explicit item, or null when the list has no Explicit item.
        /// </summary>
        private static INominalFace GetSeedNominalFace(IEnumerable<MidsurfaceFaceItem> items)
        {
            foreach (MidsurfaceFaceItem item in items)
            {
                if (item.Type == MidsurfaceFaceItem.PairType.Explicit)
                {
                    return item.BaselineFace;
                }
            }

            return null;
        }

        /// <summary>
        /// Discovery from an existing offset relationship. Every offset relationship of the body
        /// whose absolute offset equals the clicked one within length accuracy becomes an Opposite
        /// item, with the relationship's baseline face first. Faces are mapped into this body with
        /// GetEquivalentOccurrence; relationships without a baseline face or without both mapped
        /// faces are skipped. Example: a clicked offset of -0.002 matches relationships of 0.002
        /// and -0.002 alike. No baselines are set and no tangential faces are added.
        /// </summary>
        private bool DiscoverMidsurfaceItemsByRelationship(
            SelectionPoint nomBodyPoint,
            IOffsetRelationship relationship)
        {
            INominalBody nomBody = nomBodyPoint.Target as INominalBody;

            // Create the body item
            MidsurfaceBodyItem bodyItem = DemandMidsurfaceBodyItem(nomBodyPoint);

            List<MidsurfaceFaceItem> discoveredItems = new List<MidsurfaceFaceItem>();
            using (new SetInterruptibleCursor(Session.Current))
            {
                InitializeCheckInterrupt();

                double offset = Math.Abs(relationship.Offset);
                foreach (var e in FaceRelationshipHelper.GetRelationships<IOffsetRelationship>(nomBody, false))
                {
                    if (Accuracy.EqualLengths(offset, Math.Abs(e.Offset)))
                    {
                        INominalFace seedFace = e.BaselineFace;
                        if (seedFace != null)
                        {
                            INominalFace otherFace = nomBody.GetEquivalentOccurrence(seedFace);
                            INominalFace otherFace2 =
                                nomBody.GetEquivalentOccurrence(e.GetOtherFace(seedFace));
                            if (otherFace != null && otherFace2 != null)
                            {
                                MidsurfaceFaceItem item = new MidsurfaceFaceItem(
                                    MidsurfaceFaceItem.PairType.Opposite,
                                    otherFace,
                                    otherFace2,
                                    new OffsetSearchResult(Math.Abs(e.Offset)));
                                discoveredItems.Add(item);
                                if (CheckInterrupt())
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }

                bodyItem.FaceItems.AddRange(discoveredItems);
                RemoveFalseMidsurfaceItems(bodyItem);
            }
            return true;
        }

        /// <summary>
        /// Drops pairs whose two faces lie on different loop sides of a face with holes, unless
        /// both faces pass a projection test. For each face of an active pair that has an inner
        /// loop, its analytic neighbors across the edges are split into those on the outer loop and
        /// those on inner loops, and each neighbor is marked by the projection test. Any pair in
        /// the body with one face in each set is removed if fewer than two of its faces passed.
        /// Removals are collected and applied at the end, so no list changes while it is being
        /// walked.
        /// </summary>
        private static void RemoveFalseMidsurfaceItems(MidsurfaceBodyItem bodyItem)
        {
            Set<MidsurfaceFaceItem> itemsToRemove = new Set<MidsurfaceFaceItem>();
            // Modeler faces of every pair face are cached first, so the nested loops below look
            // each one up instead of asking the face again.
            Dictionary<INominalFace, IFace> modelerFaces = new Dictionary<INominalFace, IFace>();
            foreach (var item in bodyItem.FaceItems)
            {
                foreach (var face in Walk.Over(item.FirstFace, item.SecondFace))
                {
                    if (face == null)
                    {
                        continue;
                    }

                    modelerFaces[face] = face.ModelerFace;
                }
            }

            foreach (var item in bodyItem.FaceItems)
            {
                if (item.Ignore)
                {
                    continue;
                }

                foreach (var face in Walk.Over(item.FirstFace, item.SecondFace))
                {
                    if (face == null)
                    {
                        continue;
                    }

                    // Faces whose loops are all outer are skipped; only faces with an inner loop
                    // can mark pairs for removal.
                    bool outerLoopOnly = true;
                    IFace modelerFace = null;
                    if (!modelerFaces.TryGetValue(face, out modelerFace))
                    {
                        modelerFace = face.ModelerFace;
                    }

                    foreach (var loop in modelerFace.Loops)
                    {
                        outerLoopOnly &= loop.IsOuter;
                    }

                    if (outerLoopOnly)
                    {
                        continue;
                    }

                    HashSet<IFace> outerLoopFaces = new HashSet<IFace>();
                    HashSet<IFace> innerLoopFaces = new HashSet<IFace>();

                    Dictionary<IFace, bool> isAloneContainedOnFace = new Dictionary<IFace, bool>();
                    foreach (var loop in modelerFace.Loops)
                    {
                        HashSet<IFace> currHash = loop.IsOuter ? outerLoopFaces : innerLoopFaces;
                        foreach (var edge in loop.Edges)
                        {
                            foreach (var neighborFace in edge.Faces)
                            {
                                if (neighborFace == modelerFace)
                                {
                                    continue;
                                }

                                // Only analytic neighbors take part, and the face itself is
                                // skipped.
                                if (!neighborFace.IsAnalytic)
                                {
                                    continue;
                                }

                                bool addItem = false;
                                // Samples the edge at proportions 0.2, 0.4, 0.6 and 0.8. Each
                                // point is moved against the face normal by three times the pair
                                // offset and projected onto the neighbor, and a projected point
                                // that the neighbor contains marks it. Example: with an offset of
                                // 0.002, each sample moves 0.006 against the normal.
                                for (int i = 0; i < 4; ++i)
                                {
                                    Point3D posPoint = edge.EvalProportion((i + 1.0) / 5.0).Point;

                                    Point3D negPoint = posPoint -
                                                        FaceGeometry.Normal(modelerFace, posPoint) *
                                                        item.Offset * 3;
                                    Point3D projPoint = neighborFace.ProjectPointToSurface(negPoint).Point;

                                    if (neighborFace.ContainsPoint(projPoint))
                                    {
                                        addItem = true;
                                        break;
                                    }
                                }

                                // A neighbor reached again through another edge stays in its set,
                                // and the last edge tested decides its mark.
                                currHash.AddUnique(neighborFace);
                                isAloneContainedOnFace[neighborFace] = addItem;
                            }
                        }
                    }

                    // Checks every pair of the body, including the current one, against the two
                    // sets. Inner-loop neighbors are checked before outer ones, and each face
                    // takes the first set that holds its modeler face.
                    foreach (var innerOuterItem in bodyItem.FaceItems)
                    {
                        // At most two entries are filled, one for each face of the pair.
                        HashSet<IFace>[] faceContainers = new HashSet<IFace>[2];
                        int faceContainerIndex = 0;
                        int numInnerContainments = 0;
                        foreach (var innerOuterFace in Walk.Over(innerOuterItem.FirstFace, innerOuterItem.SecondFace))
                        {
                            if (innerOuterFace == null)
                            {
                                continue;
                            }

                            IFace innerOuterModelerFace = null;
                            if (!modelerFaces.TryGetValue(innerOuterFace, out innerOuterModelerFace))
                            {
                                innerOuterModelerFace = innerOuterFace.ModelerFace;
                            }

                            foreach (HashSet<IFace> container in Walk.Over(innerLoopFaces, outerLoopFaces))
                            {
                                if (container.Contains(innerOuterModelerFace))
                                {
                                    faceContainers[faceContainerIndex++] = container;
                                    // Counts the pair's faces whose neighbor entry passed the
                                    // projection test.
                                    numInnerContainments += isAloneContainedOnFace[innerOuterModelerFace] ? 1 : 0;
                                    break;
                                }
                            }
                        }

                        // Since we are going through all faces in the bodyItem,
                        // the normal item is added a couple times into the faceContainers.
                        // We have to check to make sure the indices are actually different
                        // faces and not the same one (since it should be replaced).

                        // If pattern same face, then don't remove.
                        if (faceContainerIndex == 2 && faceContainers[0] != faceContainers[1])
                        {
                            // Only want projectible vertex-faces pairs.
                            if (numInnerContainments < 2)
                            {
                                itemsToRemove.AddUnique(innerOuterItem);
                            }
                        }
                    }
                }
            }

            if (itemsToRemove.Count > 0)
            {
                bodyItem.FaceItems.RemoveRange(itemsToRemove);
            }
        }

        /// <summary>
        /// Takes the smallest and largest offset over all face items of all bodies and passes them
        /// to the tool. The first time, the exact range is set; later calls widen it with the
        /// panel's current inputs. Example: offsets 0.002 and 0.004 with a panel range of 0.001 to
        /// 0.003 give 0.001 to 0.004. With no face items nothing changes. Both writes run with
        /// ignoreValueChanged raised, so any ValueChanged they cause does not trigger rediscovery.
        /// </summary>
        private void UpdateOptionsPanel(double offset)
        {
            double? min = null, max = null;
            foreach (var item in items)
            {
                foreach (var faceItem in item.FaceItems)
                {
                    // When min or max is first set it takes the item's Offset, and later items are
                    // compared by their own Offset as well.
                    min = min == null ? faceItem.Offset : Math.Min((double)min, faceItem.Offset);
                    max = max == null ? faceItem.Offset : Math.Max((double)max, faceItem.Offset);
                }
            }

            if (!(min.HasValue && max.HasValue))
            {
                return;
            }

            if (thicknessSet)
            {
                double currMin = selectOptionsGroup.MinThicknessInput.Value;
                double currMax = selectOptionsGroup.MaxThicknessInput.Value;

                using (new SetFlag(ignoreValueChanged))
                {
                    tool.MinimumThickness = Math.Min((double)min, currMin);
                    tool.MaximumThickness = Math.Max((double)max, currMax);
                }
            }
            else
            {
                using (new SetFlag(ignoreValueChanged))
                {
                    tool.MinimumThickness = (double)min;
                    tool.MaximumThickness = (double)max;
                }
                thicknessSet = true;
            }
        }

        /// <summary>
        /// Toggles a clicked face in add/remove mode. If the face is already in a pair, that item's
        /// ignore state is flipped through IgnoreByPoint. A new face gets a WallContact item only
        /// if its neighbors agree on an offset. It becomes the first face when its neighbors mostly
        /// hold baselines and the second face otherwise, and the item joins the body item of the
        /// face's own body.
        /// </summary>
        private void AddRemoveFaces(SelectionPoint preselectionPoint)
        {
            INominalFace nomFace = preselectionPoint.Target as INominalFace;
            if (nomFace == null)
            {
                return;
            }

            MidsurfaceFaceItem item = CreateMidsurfaceHelper.FindMidsurfaceItem(items, nomFace);
            if (item != null)
            {
                item.IgnoreByPoint(preselectionPoint, !item.Ignore);
            }
            else
            {
                double offset;
                if (!TryGetOffsetFromNeighbors(nomFace, out offset))
                {
                    return;
                }

                MidsurfaceFaceItem newItem = AreAdjacentFacesBaselines(nomFace)
                                                 ? new MidsurfaceFaceItem(
                                                     MidsurfaceFaceItem.PairType.WallContact,
                                                     nomFace,
                                                     null,
                                                     new OffsetSearchResult(offset))
                                                 : new MidsurfaceFaceItem(
                                                     MidsurfaceFaceItem.PairType.WallContact,
                                                     null,
                                                     nomFace,
                                                     new OffsetSearchResult(offset));
                DemandMidsurfaceBodyItem(new SelectionPoint(nomFace.Parent)).FaceItems.Add(newItem);
            }
        }

        /// <summary>
        /// Swaps which side of a clicked pair is the baseline; ignored items and faces without an
        /// item are left alone. Two-sided types reverse by the click point and then realign
        /// neighboring items. WallContact sets its baseline by the neighbors' majority, and
        /// AddedGeometry is not changed.
        /// </summary>
        private void SwapSides(SelectionPoint preselection)
        {
            INominalFace nomFace = preselection.Target as INominalFace;
            MidsurfaceFaceItem item = CreateMidsurfaceHelper.FindMidsurfaceItem(items, nomFace);
            if (item == null)
            {
                return;
            }

            if (item.Ignore)
            {
                return;
            }

            switch (item.Type)
            {
                case MidsurfaceFaceItem.PairType.Explicit:
                case MidsurfaceFaceItem.PairType.NoContact:
                case MidsurfaceFaceItem.PairType.Opposite:
                    item.ReverseFaceByPoints(preselection);
                    UpdateBaselines(item);
                    break;
                case MidsurfaceFaceItem.PairType.WallContact:
                    item.BaselineFace =
                        AreAdjacentFacesBaselines(nomFace) ? nomFace : item.GetOtherFace(nomFace);
                    break;
                case MidsurfaceFaceItem.PairType.AddedGeometry:
                    break;
            }
        }

        /// <summary>
        /// Passes a pair's orientation on to items that share one of its faces. An item sharing the
        /// pair's baseline face takes that face as its baseline, and an item sharing the pair's
        /// other face takes its own opposite face as baseline. The seed item is removed from the
        /// set so it is not changed, and the set visits an item sharing both faces only once.
        /// </summary>
        private void UpdateBaselines(MidsurfaceFaceItem seedItem)
        {
            Set<MidsurfaceFaceItem> neighborItems = new Set<MidsurfaceFaceItem>();
            neighborItems.AddRange(
                CreateMidsurfaceHelper.FindMidsurfaceItems(items, seedItem.FirstFace));
            neighborItems.AddRange(
                CreateMidsurfaceHelper.FindMidsurfaceItems(items, seedItem.SecondFace));
            neighborItems.Remove(seedItem);

            INominalFace oldBaseFace = seedItem.BaselineFace;
            INominalFace oldOffsetFace = seedItem.GetOtherFace(oldBaseFace);

            foreach (MidsurfaceFaceItem item in neighborItems)
            {
                if (item.FirstFace == oldBaseFace)
                {
                    item.BaselineFace = item.FirstFace;
                }
                else if (item.SecondFace == oldBaseFace)
                {
                    item.BaselineFace = item.SecondFace;
                }
                else if (item.FirstFace == oldOffsetFace)
                {
                    item.BaselineFace = item.SecondFace;
                }
                else if (item.SecondFace == oldOffsetFace)
                {
                    item.BaselineFace = item.FirstFace;
                }
            }
        }

        /// <summary>
        /// Majority vote over adjacent faces that belong to items. It returns true when at least as
        /// many of those faces are their item's baseline as are offset faces, including the case
        /// where there are none. Example: two baselines and two offset faces give true; one
        /// baseline and two offset faces give false.
        /// </summary>
        private bool AreAdjacentFacesBaselines(INominalFace nomFace)
        {
            int baselineCounter = 0;
            int offsetCounter = 0;
            foreach (var adjFace in nomFace.AdjacentFaces)
            {
                MidsurfaceFaceItem item = CreateMidsurfaceHelper.FindMidsurfaceItem(items, adjFace);
                if (item == null)
                {
                    continue;
                }

                if (item.BaselineFace == adjFace)
                {
                    ++baselineCounter;
                }
                else
                {
                    ++offsetCounter;
                }
            }

            return baselineCounter == 0 && offsetCounter == 0 || baselineCounter >= offsetCounter;
        }

        /// <summary>
        /// Smoothly connected neighbors are tried first; all neighbors are tried only if those give
        /// no agreed offset.
        /// </summary>
        private bool TryGetOffsetFromNeighbors(INominalFace nomFace, out double offset)
        {
            if (TryGetOffsetFromAdjacentFaces(nomFace, true, out offset))
            {
                return true;
            }
            return TryGetOffsetFromAdjacentFaces(nomFace, false, out offset);
        }

        /// <summary>
        /// Finds the offset shared by every adjacent face that belongs to an item, optionally
        /// counting only smoothly connected neighbors. The first item sets the value, and any item
        /// that differs beyond length accuracy fails at once; no matching neighbor also fails.
        /// Example: neighbors at 0.002 and 0.002 give 0.002, while 0.002 and 0.003 fail.
        /// </summary>
        private bool TryGetOffsetFromAdjacentFaces(INominalFace nomFace, bool tangentOnly, out double offset)
        {
            double? value = null;
            foreach (INominalFace adjFace in nomFace.AdjacentFaces)
            {
                if (tangentOnly && !NominalFaceHelper.IsSmoothConnected(nomFace, adjFace))
                {
                    continue;
                }
                MidsurfaceFaceItem item = CreateMidsurfaceHelper.FindMidsurfaceItem(items, adjFace);
                if (item == null)
                {
                    continue;
                }

                if (value == null)
                {
                    value = item.Offset;
                }
                else if (!Accuracy.EqualLengths((double)value, item.Offset))
                {
                    return TryGetHelper.Failed(out offset);
                }
            }

            if (value == null)
            {
                return TryGetHelper.Failed(out offset);
            }

            offset = (double)value;
            return true;
        }

        /// <summary>
        /// Escape is never consumed by this handler.
        /// </summary>
        public bool ProcessEscape()
        {
            return false;
        }

        /// <summary>
        /// Validity follows the effective Mode, so holding Ctrl applies the selection rules.
        /// </summary>
        public bool IsValid(IEvaluation selection, bool initializing)
        {
            switch (Mode)
            {
                case ToolMode.SelectFaces:
                    return IsValidSelecting(selection);
                case ToolMode.AddRemoveFaces:
                    return IsValidAddRemoveFaces(selection);
                case ToolMode.SwapSides:
                    return IsValidSwapSides(selection);
            }

            return false;
        }

        /// <summary>
        /// In face mode, the face's body must be closed and not affected by a previous creation.
        /// The first face must pass IsValidInitialSelectableFace, and the second must be an offset
        /// of the first within the panel tolerance. In range mode, the target must be a closed body
        /// that is neither affected nor already collected.
        /// </summary>
        private bool IsValidSelecting(IEvaluation eval)
        {
            switch (selectionMode)
            {
                case SelectionMode.SelectFaces:
                    INominalFace face = eval as INominalFace;
                    if (face == null)
                    {
                        return false;
                    }

                    if (!((IBodyWithFacesInternal)face.Parent.Form.Body).IsClosedBody)
                    {
                        return false;
                    }

                    if (affectedBodies.Contains(face.Parent))
                    {
                        return false;
                    }

                    if (nomFace1 == null)
                    {
                        return IsValidInitialSelectableFace(face);
                    }
                    else if (nomFace1 != null && nomFace2 == null)
                    {
                        double offsetTol = selectOptionsGroup.ThicknessToleranceInput.Value;
                        return AreOffsetFaces(nomFace1, face, offsetTol);
                    }
                    return false;
                case SelectionMode.UseRange:
                    INominalBody nomBody = eval as INominalBody;
                    if (nomBody == null)
                    {
                        return false;
                    }

                    if (!((IBodyWithFacesInternal)nomBody.Form.Body).IsClosedBody)
                    {
                        return false;
                    }

                    if (affectedBodies.Contains(nomBody))
                    {
                        return false;
                    }

                    return !GetItemBodies().Contains(nomBody);
            }

            return false;
        }

        /// <summary>
        /// Same rule AddRemoveFaces applies: valid when the face already has an item, or when its
        /// neighbors agree on an offset for a new one.
        /// </summary>
        private bool IsValidAddRemoveFaces(IEvaluation eval)
        {
            INominalFace nomFace = eval as INominalFace;
            if (nomFace == null)
            {
                return false;
            }

            if (CreateMidsurfaceHelper.FindMidsurfaceItem(items, nomFace) != null)
            {
                return true;
            }

            double offset;
            return TryGetOffsetFromNeighbors(nomFace, out offset);
        }

        /// <summary>
        /// Only faces already in a pair can be swapped.
        /// </summary>
        private bool IsValidSwapSides(IEvaluation eval)
        {
            INominalFace nomFace = eval as INominalFace;
            if (nomFace == null)
            {
                return false;
            }

            MidsurfaceFaceItem item = CreateMidsurfaceHelper.FindMidsurfaceItem(items, nomFace);
            return item != null;
        }

        /// <summary>
        /// Decides whether a face can start a pair, that is, whether some other face of its body is
        /// an offset of it, and caches the answer per face. A fast pass collects the modeler faces
        /// that body.SelectGeometry finds along four normal lines built from the face, and tests
        /// those first. Faces not hit are saved for a slower pass, which skips any face whose
        /// bounding box does not overlap within FitTolerance. If nothing was hit, every face of the
        /// body goes to the slow pass.
        /// </summary>
        private bool IsValidInitialSelectableFace(INominalFace nomFace)
        {
            bool result;
            if (validInitialSelectableFaces.TryGetValue(nomFace, out result))
            {
                return result;
            }

            IFace modelerFace = nomFace.ModelerFace;
            HashSet<IFace> s = new HashSet<IFace>();

            // Large area: top left hand corner
            ILine l = FaceGeometry.NormalLine(modelerFace, 0.3738, 0.4591);
            // A transformed face is searched through the body of its master.
            IBodyWithFacesInternal body = (IBodyWithFacesInternal)(modelerFace is TransformedFace
                                      ? ((TransformedFace)modelerFace).Master.Body
                                      : modelerFace.Body);
            // The search width is 1.5 times the fit tolerance.
            double halfWidth = 1.5 * Accuracy.FitTolerance;
            foreach (ISelectedGeometry result1 in
                     body.SelectGeometry(l, null, halfWidth, false))
            {
                IFace ss = result1.Target as IFace;
                if (ss != null)
                {
                    s.Add(ss);
                }
            }

            // Large area: bottom left hand corner
            l = FaceGeometry.NormalLine(modelerFace, 0.3697, 0.7183);
            foreach (ISelectedGeometry result1 in
                     body.SelectGeometry(l, null, halfWidth, false))
            {
                IFace ss = result1.Target as IFace;
                if (ss != null)
                {
                    s.Add(ss);
                }
            }

            // Large area: bottom right hand corner
            l = FaceGeometry.NormalLine(modelerFace, 0.7529, 0.3238);
            foreach (ISelectedGeometry result1 in
                     body.SelectGeometry(l, null, halfWidth, false))
            {
                IFace ss = result1.Target as IFace;
                if (ss != null)
                {
                    s.Add(ss);
                }
            }

            // Large area: top right hand corner
            l = FaceGeometry.NormalLine(modelerFace, 0.6836, 0.7164);
            foreach (ISelectedGeometry result1 in
                     body.SelectGeometry(l, null, halfWidth, false))
            {
                IFace ss = result1.Target as IFace;
                if (ss != null)
                {
                    s.Add(ss);
                }
            }

            double offsetTol = selectOptionsGroup.ThicknessToleranceInput.Value;
            List<INominalFace> facesToConsider = new List<INominalFace>();
            foreach (INominalFace neighborFace in nomFace.Parent.Faces)
            {
                // The face itself is among the body's faces but never matches, because
                // CheckSameParent rejects a face paired with itself.
                if (s.IsEmpty() || !s.Contains(neighborFace.ModelerFace))
                {
                    facesToConsider.Add(neighborFace);
                    continue;
                }

                if (!AreOffsetFaces(nomFace, neighborFace, offsetTol))
                {
                    continue;
                }

                // A positive result is cached and returned at the first offset partner found.
                validInitialSelectableFaces.Add(nomFace, true);
                return true;
            }

            // Nothing was found, going to do "slow" search that uses the bounding box check
            // in addition to the BSP search.
            Box boundBox = nomFace.GetBoundingBox(Matrix.Identity);
            foreach (INominalFace nomAdjFace in facesToConsider)
            {
                Box adjBoundBox = nomAdjFace.GetBoundingBox(Matrix.Identity);
                if (ShareTopologyHelper.BoxDoesnotOverlap(boundBox, adjBoundBox, Accuracy.FitTolerance))
                {
                    continue;
                }

                if (!AreOffsetFaces(nomFace, nomAdjFace, offsetTol))
                {
                    continue;
                }

                validInitialSelectableFaces.Add(nomFace, true);
                return true;
            }

            // No match
            validInitialSelectableFaces.Add(nomFace, false);
            return false;
        }

        /// <summary>
        /// True when the two faces differ, share a parent through their masters and FaceOffsets
        /// finds an offset within the tolerance; the offset value itself is discarded.
        /// </summary>
        private static bool AreOffsetFaces(INominalFace nomFaceA, INominalFace nomFaceB, double offsetTol)
        {
            Argument.IsNotNull("nomFaceA", nomFaceA);
            Argument.IsNotNull("nomFaceB", nomFaceB);
            if (!CheckSameParent(nomFaceA, nomFaceB))
            {
                return false;
            }
            double output;
            if (!FaceOffsets.TryGetOffsetValue(
                    nomFaceA.ModelerFace,
                    nomFaceB.ModelerFace,
                    offsetTol,
                    out output))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A face compared with itself returns false; otherwise the parents are compared through
        /// GetMaster rather than through the faces directly.
        /// </summary>
        private static bool CheckSameParent(INominalFace nomFaceA, INominalFace nomFaceB)
        {
            if (nomFaceA == nomFaceB)
            {
                return false;
            }

            if (nomFaceA.GetMaster().Parent != nomFaceB.GetMaster().Parent)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clears the pending pair, all items and the results of the last command, and returns the
        /// stored mode to SelectFaces. Option settings, selectionMode and the face cache are kept.
        /// </summary>
        private void ResetState()
        {
            nomFace1 = nomFace2 = null;
            items.Clear();
            mode = ToolMode.SelectFaces;

            affectedBodies.Clear();
            midsurfaceBodies.Clear();
            problemAreas.Clear();
        }

        /// <summary>
        /// Lays out the tool guide: Select, then the add/remove and swap-sides buttons as a
        /// right-aligned group, then Complete.
        /// </summary>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            List<UICommand> buttonGroup = new List<UICommand>();
            buttonGroup.Add(UICommandManager.Instance.GetUICommand("ToolGuideCaeMidsurfaceAddRemoveFaces"));
            buttonGroup.Add(UICommandManager.Instance.GetUICommand("ToolGuideCaeMidsurfaceSwapSides"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideCaeMidsurfaceSelect"));
            dialog.AddButtonGroup(buttonGroup, ButtonGroupAlignment.Right);
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideCaeMidsurfaceComplete"));
        }

        public bool Locked => false;

        public event EventHandler Reset;

        public void OnReset()
        {
            Reset?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Attaches or detaches the Execute and Update handlers for every command the tool uses; it
        /// is called from IsEnabled, so the subscriptions follow the enabled state.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideCaeMidsurfaceSelect",
                ToolGuideMidsurfaceSelect_Execute, ToolGuideMidsurfaceSelect_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideCaeMidsurfaceAddRemoveFaces",
                ToolGuideCaeMidsurfaceAddRemoveFaces_Execute, ToolGuideCaeMidsurfaceAddRemoveFaces_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideCaeMidsurfaceSwapSides",
                ToolGuideCaeMidsurfaceSwapSides_Execute, ToolGuideCaeMidsurfaceSwapSides_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideCaeMidsurfaceComplete",
                ToolGuideCaeMidsurfaceComplete_Execute, ToolGuideCaeMidsurfaceComplete_Update, add);

            UICommandHelper.SetCommandHandlers("CaeMidsurfaceSelectFaces",
                CaeMidsurfaceSelectFaces_Execute, CaeMidsurfaceSelectFaces_Update, add);
            UICommandHelper.SetCommandHandlers("CaeMidsurfaceUseRange", CaeMidsurfaceUseRange_Execute,
                CaeMidsurfaceUseRange_Update, add);

            UICommandHelper.SetCommandHandlers("CaeMidsurfaceAutoExtend",
                CaeMidsurfaceAutoExtend_Execute, CaeMidsurfaceAutoExtend_Update, add);
            UICommandHelper.SetCommandHandlers("CaeMidsurfaceAutoTrim",
                CaeMidsurfaceAutoTrim_Execute, CaeMidsurfaceAutoTrim_Update, add);
            UICommandHelper.SetCommandHandlers("CaeMidsurfaceCreateContainerPart",
                CaeMidsurfaceCreateContainerPart_Execute, CaeMidsurfaceCreateContainerPart_Update, add);
            UICommandHelper.SetCommandHandlers("CaeMidsurfaceCreateInActivePart",
                CaeMidsurfaceCreateInActivePart_Execute, CaeMidsurfaceCreateInActivePart_Update, add);
            UICommandHelper.SetCommandHandlers("CaeMidsurfaceCreateInSamePart",
                CaeMidsurfaceCreateInSamePart_Execute, CaeMidsurfaceCreateInSamePart_Update, add);

            UICommandHelper.SetCommandHandlers("CaeMidsurfaceBottomLocation",
                CaeMidsurfaceBottomLocation_Execute, CaeMidsurfaceBottomLocation_Update, add);
            UICommandHelper.SetCommandHandlers("CaeMidsurfaceMidLocation", CaeMidsurfaceMidLocation_Execute,
                CaeMidsurfaceMidLocation_Update, add);
            UICommandHelper.SetCommandHandlers("CaeMidsurfaceTopLocation", CaeMidsurfaceTopLocation_Execute,
                CaeMidsurfaceTopLocation_Update, add);
        }

        /// <summary>
        /// Every command handler below returns early when the handler is not active. Switching tool
        /// modes also clears overlays.
        /// </summary>
        private void ToolGuideMidsurfaceSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            Mode = ToolMode.SelectFaces;
            overlayAppearanceTracker.Clear(Window);
        }

        private void ToolGuideMidsurfaceSelect_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = Mode == ToolMode.SelectFaces;
        }

        private void ToolGuideCaeMidsurfaceAddRemoveFaces_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            Mode = ToolMode.AddRemoveFaces;
            overlayAppearanceTracker.Clear(Window);
        }

        /// <summary>
        /// Add/remove and swap sides are available only once something has been collected.
        /// </summary>
        private void ToolGuideCaeMidsurfaceAddRemoveFaces_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            UICommand uiCommand = (UICommand)sender;
            uiCommand.Checked = Mode == ToolMode.AddRemoveFaces;
            uiCommand.Enabled = items.Count > 0;
        }

        private void ToolGuideCaeMidsurfaceSwapSides_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            Mode = ToolMode.SwapSides;
            overlayAppearanceTracker.Clear(Window);
        }

        private void ToolGuideCaeMidsurfaceSwapSides_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            UICommand uiCommand = (UICommand)sender;
            uiCommand.Checked = Mode == ToolMode.SwapSides;
            uiCommand.Enabled = items.Count > 0;
        }

        /// <summary>
        /// Creates midsurfaces from the collected items. The old state is captured before the body
        /// lists are cleared, and it keeps its contents because HandlerUndoState copies the lists.
        /// The callback given to ExecuteCommandInStages resets the selection, stores the bodies the
        /// command reports and records an undo action from the old state to the new one. When
        /// execution returns true the overlays are rebuilt; otherwise the command's problem areas
        /// are kept for Render.
        /// </summary>
        private void ToolGuideCaeMidsurfaceComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            // Without items only variable mode goes ahead.
            if (items.Count == 0 && !IncubatorOptions.VariableMidsurface)
            {
                return;
            }

            var oldState = GetState();
            affectedBodies.Clear();
            midsurfaceBodies.Clear();
            // The maximum thickness comes from the variable panel only in variable mode; the range
            // inputs come from the range panel when it exists and are 0 otherwise.
            double maxThickness = IncubatorOptions.VariableMidsurface
                ? selectVariableOptionsGroup.MaxThicknessInput.Value
                : 0;
            CreateMidsurfaceCommand command =
                CreateMidsurfaceCommand.Create(
                    Window,
                    items,
                    false,
                    extendSurfaces,
                    trimSurfaces,
                    createContainerPart,
                    creationLocation,
                    true,
                    selectedBody,
                    maxThickness,
                    selectionMode == SelectionMode.UseRange,
                    selectOptionsGroup != null ? selectOptionsGroup.MinThicknessInput.Value : 0,
                    selectOptionsGroup != null ? selectOptionsGroup.MaxThicknessInput.Value : 0,
                    midsurfaceOffsetType);
            if (Session.Current.ExecuteCommandInStages(command,
                    (() =>
                    {
                        ResetState();
                        affectedBodies.AddRange(command.AffectedBodies);
                        midsurfaceBodies.AddRange(command.CreatedBodies);

                        UIStateChangeHelper.AddUIStateUndoAction(this, oldState, GetState());

                        return true;
                    })))
            {
                UpdateTransparentBodies();
            }
            else
            {
                // ProblemAreas replaces the collection; Render skips entries that have been
                // deleted since.
                problemAreas = command.ProblemAreas;
            }
        }

        /// <summary>
        /// Shades the affected bodies and draws the created midsurface bodies as wireframe in the
        /// midsurface display color; when both lists are empty, every overlay is cleared instead.
        /// </summary>
        private void UpdateTransparentBodies()
        {
            if (affectedBodies.Count == 0 && midsurfaceBodies.Count == 0)
            {
                overlayAppearanceTracker.Clear(Window);
                return;
            }

            foreach (INominalBody nomBody in affectedBodies)
            {
                OverlayAppearance appearance = new OverlayAppearance(FillStyle.Shaded, null, true, null);
                overlayAppearanceTracker.SetOverlayAppearance(Window, nomBody, appearance);
            }

            foreach (INominalBody midBody in midsurfaceBodies)
            {
                OverlayAppearance appearance =
                    new OverlayAppearance(FillStyle.Wireframe, CreateMidsurfaceCommand.MidsurfaceDisplayColor, null, null);
                overlayAppearanceTracker.SetOverlayAppearance(Window, midBody, appearance);
            }
        }

        /// <summary>
        /// In variable mode a selected body enables Complete; otherwise at least one pair that is
        /// not ignored is required.
        /// </summary>
        private void ToolGuideCaeMidsurfaceComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            UICommand uiCommand = (UICommand)sender;

            if (IncubatorOptions.VariableMidsurface && selectedBody != null)
            {
                uiCommand.Enabled = true;
                return;
            }

            bool valid = false;
            foreach (MidsurfaceBodyItem item in items)
            {
                foreach (MidsurfaceFaceItem faceItem in item.FaceItems)
                {
                    if (!faceItem.Ignore)
                    {
                        valid = true;
                        break;
                    }
                }
            }

            uiCommand.Enabled = valid;
        }

        /// <summary>
        /// Advances to the add/remove faces mode, unless the legacy behavior is current
        /// </summary>
        private void LegacyAdvanceToAddRemoveFaces()
        {
            if (LegacyBehavior.IsCurrent(1.242))
            {
                return;
            }

            Mode = ToolMode.AddRemoveFaces;
        }

        /// <summary>
        /// Face mode disables the thickness inputs and turns off the tool's range mode; the range
        /// command below enables both.
        /// </summary>
        private void CaeMidsurfaceSelectFaces_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            selectionMode = SelectionMode.SelectFaces;
            selectOptionsGroup.EnableInputControls(false);
            tool.UseRangeMode = false;
        }

        private void CaeMidsurfaceSelectFaces_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = selectionMode == SelectionMode.SelectFaces;
        }

        private void CaeMidsurfaceUseRange_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            selectionMode = SelectionMode.UseRange;
            selectOptionsGroup.EnableInputControls(true);
            tool.UseRangeMode = true;
        }

        private void CaeMidsurfaceUseRange_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = selectionMode == SelectionMode.UseRange;
        }

        /// <summary>
        /// These toggles live in static fields, so each choice carries over to the next use of the
        /// tool.
        /// </summary>
        private void CaeMidsurfaceAutoExtend_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            extendSurfaces = !extendSurfaces;
        }

        private void CaeMidsurfaceAutoExtend_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = extendSurfaces;
        }

        private void CaeMidsurfaceAutoTrim_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            trimSurfaces = !trimSurfaces;
        }

        private void CaeMidsurfaceAutoTrim_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = trimSurfaces;
        }

        private void CaeMidsurfaceCreateContainerPart_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            createContainerPart = !createContainerPart;
        }

        private void CaeMidsurfaceCreateContainerPart_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = createContainerPart;
        }

        /// <summary>
        /// The three creation-location commands act as radio buttons over creationLocation.
        /// </summary>
        private void CaeMidsurfaceCreateInActivePart_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            creationLocation = CreateMidsurfaceCommand.CreationLocation.InActivePart;
        }

        private void CaeMidsurfaceCreateInActivePart_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = creationLocation == CreateMidsurfaceCommand.CreationLocation.InActivePart;
        }

        private void CaeMidsurfaceCreateInSamePart_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            creationLocation = CreateMidsurfaceCommand.CreationLocation.InSamePart;
        }

        private void CaeMidsurfaceCreateInSamePart_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = creationLocation == CreateMidsurfaceCommand.CreationLocation.InSamePart;
        }

        /// <summary>
        /// The three location commands likewise choose midsurfaceOffsetType.
        /// </summary>
        private void CaeMidsurfaceBottomLocation_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            midsurfaceOffsetType = MidSurfaceOffsetType.Bottom;
        }

        private void CaeMidsurfaceBottomLocation_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = midsurfaceOffsetType == MidSurfaceOffsetType.Bottom;
        }

        private void CaeMidsurfaceMidLocation_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            midsurfaceOffsetType = MidSurfaceOffsetType.Mid;
        }

        private void CaeMidsurfaceMidLocation_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = midsurfaceOffsetType == MidSurfaceOffsetType.Mid;
        }

        private void CaeMidsurfaceTopLocation_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            midsurfaceOffsetType = MidSurfaceOffsetType.Top;
        }

        private void CaeMidsurfaceTopLocation_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = midsurfaceOffsetType == MidSurfaceOffsetType.Top;
        }

        #region ICustomRender interface

        /// <summary>
        /// Draws the tool's feedback. A preselected face with an offset relationship has its
        /// partner prehighlighted. For each body item, faces of active pairs are drawn in one
        /// batch, ColorA for first faces and ColorB for second faces, and a face in several pairs
        /// takes the last color assigned. The preselected face is then drawn in its pair color, or
        /// in normal prehighlight when it is in no active pair. Problem areas that still exist are
        /// drawn in red. Always returns true.
        /// </summary>
        bool ICustomRender.Render(IGraphics render, double pixelSize, bool highLight)
        {
            INominalFace preFace = CurrentContext.Preselection as INominalFace;
            if (preFace != null)
            {
                IOffsetRelationship relationship = OffsetRelationshipHelper.FindRelationship(preFace, null);
                if (relationship != null)
                {
                    // The partner is found from the face's master and then mapped with
                    // GetEquivalentOccurrence to the preselected occurrence.
                    INominalFace otherFace =
                        preFace.GetEquivalentOccurrence(
                            relationship.GetOtherFace(preFace.GetMaster()));
                    render.DrawFace(otherFace, SelectionStyle.Prehighlight, false, true);
                }
            }

            // Holds the pair color of the preselected face; it is kept across body items, so the
            // last match wins.
            Color? colorHighLight = null;
            Color colorA = CreateMidsurfaceCommand.ColorA;
            Color colorB = CreateMidsurfaceCommand.ColorB;
            foreach (MidsurfaceBodyItem bodyItem in items)
            {
                Dictionary<INominalFace, Color> colors = new Dictionary<INominalFace, Color>();

                foreach (MidsurfaceFaceItem faceItem in bodyItem.FaceItems)
                {
                    if (faceItem.Ignore)
                    {
                        continue;
                    }

                    if (faceItem.FirstFace != null)
                    {
                        colors[faceItem.FirstFace] = colorA;
                        if (faceItem.FirstFace == preFace)
                        {
                            colorHighLight = colorA;
                        }
                    }

                    if (faceItem.SecondFace != null)
                    {
                        colors[faceItem.SecondFace] = colorB;
                        if (faceItem.SecondFace == preFace)
                        {
                            colorHighLight = colorB;
                        }
                    }
                }

                if (colors.Count > 0)
                {
                    render.DrawFaces(colors, true);
                }
            }

            if (preFace != null)
            {
                SelectionStyle style = colorHighLight != null
                                           ? new SelectionStyle(SelectionType.DraftBaseFace, (Color)colorHighLight)
                                           : SelectionStyle.Prehighlight;
                render.DrawFace(preFace, style, false, true);
            }

            foreach (IEvaluation problemArea in problemAreas)
            {
                if (problemArea.IsDeleted)
                {
                    continue;
                }

                INominalFace face = problemArea as INominalFace;
                if (face != null)
                {
                    SelectionStyle style = new SelectionStyle(SelectionType.Mirror, System.Drawing.Color.Red);
                    render.DrawFace(face, style, false, true);
                }
                else
                {
                    INominalEdge edge = problemArea as INominalEdge;
                    if (edge != null)
                    {
                        Point3D[] pts = (edge.ModelerEdge as ITrimmedCurve).GetPolyline(PolylineAccuracy.Normal);
                        // Edges are drawn in red with alpha 150 of 255 at width 4.
                        render.DrawPolyline(pts, false, System.Drawing.Color.FromArgb(150, System.Drawing.Color.Red), 4.0f);
                    }
                }
            }

            return true;
        }

        #endregion ICustomRender interface

        #region IUndoableState interface

        /// <summary>
        /// Snapshot of the mode, the items and the two body lists; the HandlerUndoState setters
        /// copy each list, so later changes to the handler's lists do not reach the snapshot.
        /// </summary>
        public HandlerUndoState GetState()
        {
            return new HandlerUndoState
            {
                Mode = mode,
                Items = items,
                AffectedBodies = affectedBodies,
                MidsurfaceBodies = midsurfaceBodies
            };
        }

        /// <summary>
        /// State object passed to UIStateChangeHelper.AddUIStateUndoAction; its collection setters
        /// copy their input.
        /// </summary>
        public class HandlerUndoState : IUIState
        {
            private ToolMode mode;
            private ICollection<MidsurfaceBodyItem> items;
            private ICollection<INominalBody> affectedBodies;
            private ICollection<INominalBody> midsurfaceBodies;

            internal ToolMode Mode
            {
                get => mode;
                set => mode = value;
            }

            internal ICollection<MidsurfaceBodyItem> Items
            {
                get => items;
                set => items = new List<MidsurfaceBodyItem>(value);
            }

            internal ICollection<INominalBody> AffectedBodies
            {
                get => affectedBodies;
                set => affectedBodies = new List<INominalBody>(value);
            }

            internal ICollection<INominalBody> MidsurfaceBodies
            {
                get => midsurfaceBodies;
                set => midsurfaceBodies = new List<INominalBody>(value);
            }

            public string Name => "CaeMidsurfaceHandler";
        }

        /// <summary>
        /// Restores the mode and copies of the three lists, leaving the snapshot itself unchanged
        /// so it can be restored again. selectionMode, the pending pair and the option settings are
        /// not part of this state.
        /// </summary>
        public void RestoreState(HandlerUndoState state)
        {
            mode = state.Mode;
            items = new List<MidsurfaceBodyItem>(state.Items);
            affectedBodies = new List<INominalBody>(state.AffectedBodies);
            midsurfaceBodies = new List<INominalBody>(state.MidsurfaceBodies);
        }

        #endregion IUndoableState interface

        #region Interruptibility Counters and Functions

        /// <summary>
        /// Time of the last scene refresh during discovery; updateInterval is the minimum spacing
        /// between refreshes.
        /// </summary>
        private double startTime;
        private const double updateInterval = 1.0;

        /// <summary>
        /// Called before each discovery loop, so the first refresh waits a full interval from the
        /// start.
        /// </summary>
        protected void InitializeCheckInterrupt()
        {
            startTime = SwissClock.SecondsTick;
        }

        /// <summary>
        /// Returns true as soon as the session reports an interrupt. Otherwise it refreshes the
        /// scenes when more than updateInterval has passed since the last refresh, and restarts the
        /// timer. Example: started at 10.0 and checked at 10.4 and 11.2, only the second check
        /// refreshes, and the timer restarts at 11.2.
        /// </summary>
        protected bool CheckInterrupt() // User interrupt support
        {
            if (Session.Current.Interrupted)
            {
                return true;
            }
            double currentTime = SwissClock.SecondsTick;
            if (currentTime - startTime > updateInterval)
            {
                // Only scenes are refreshed during the long discovery loops.
                Window.UpdateScenes(UpdateSceneType.Scenes);
                startTime = currentTime;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Tree clicks are handled only while bodies are selected by range. A body, the bodies of a
        /// component's source occurrence, or the bodies of a part are sent to SelectBodies, and
        /// each block tests one type on its own. Once the mode checks pass it returns true, even if
        /// the object matches none of the types.
        /// </summary>
        public bool TreeClicked(IEvaluation obj)
        {
            if (Mode != ToolMode.SelectFaces)
            {
                return false;
            }

            if (selectionMode != SelectionMode.UseRange)
            {
                return false;
            }

            {
                INominalBody nomBody = obj as INominalBody;
                if (nomBody != null)
                {
                    SelectBodies(new SelectionPoint(nomBody).Collection());
                }
            }

            {
                IComponent component = obj as IComponent;
                if (component != null && component.SourceOccurrence != null)
                {
                    SelectBodies(component.SourceOccurrence.Bodies.Select(b => new SelectionPoint(b)).ToList());
                }
            }

            {
                IPart part = obj as IPart;
                if (part != null)
                {
                    SelectBodies(part.Bodies.Select(b => new SelectionPoint(b)).ToList());
                }
            }

            return true;
        }

        /// <summary>
        /// Choice for the Select step: picking face pairs, or whole bodies filtered by thickness
        /// range.
        /// </summary>
        public enum SelectionMode
        {
            SelectFaces = 0,
            UseRange = 1
        }

        /// <summary>
        /// Stored tool mode; the Mode property maps all three values to SelectFaces while Ctrl is
        /// held.
        /// </summary>
        public enum ToolMode
        {
            SelectFaces = 0,
            AddRemoveFaces = 1,
            SwapSides = 2
        }
    }
}
