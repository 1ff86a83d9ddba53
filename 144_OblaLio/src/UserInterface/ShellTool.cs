/*
 * Turns a closed solid into a hollow shell of a chosen thickness. In a second mode it converts the
 * outer edges of a protrusion standing on an existing shell into sheet metal. Picking a body or
 * faces records the body and a snapshot of its faces, and ApplyCommand then runs a
 * MakeShellCommand with the negated thickness. The selection is captured before and after each
 * run, so the step can be undone and a failed run can be rolled back. Thickness edits re-run
 * ApplyCommand while a body is picked, offset relationships and protrusions are cached per face
 * until the next session update, and IsEnabled wires up or tears down every handler, renderer and
 * filter the tool uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using OblaLio.Geometry;
using OblaLio.Collections;
using System.Collections;
using OblaLio.ViewModels.Script;
using ScriptEditorViewModels.ViewModels;
using ShellToolDimensioningScheme = OblaLio.UserInterface.TurnProfileToolDimensioningScheme;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Holds the tool's selection state and serves its window as selection post-filter, renderer,
    /// cursor and hint source, tree-click handler and provider of undoable state.
    /// </summary>
    internal class ShellTool : WindowTool, ITreeHandler, ICustomRender, ICustomCursor, IToolGuide, IHasToolHints, ISelectionPostFilter, IUndoableState<ShellToolState>, IHasDefiningEvaluations
    {
        /// <summary>
        /// The faces that make up one protrusion; GetProtrusion stores one instance under every
        /// face it contains, so they all share it.
        /// </summary>
        private class ProtrusionData
        {
            public readonly List<INominalFace> Faces = new List<INominalFace>();
        }

        /// <summary>
        /// The two modes chosen by the tool-guide buttons; Click, Render, the cursor, the hint and
        /// IsValid all branch on it.
        /// </summary>
        private enum ToolState
        {
            PickingFaces = 0,
            AddShell = 1
        }

        /// <summary>
        /// Built in the constructor and switched on and off together with IsEnabled.
        /// </summary>
        private readonly ShellToolHandler handler;
        /// <summary>
        /// Exists only while the tool is enabled and is drawn first on every render pass.
        /// </summary>
        private OffsetBaselineRenderer thinFaceRenderer;
        private readonly List<OblaLio.UICommands.UICommand> toolGuideCommands;

        private ToolState state;

        /// <summary>
        /// The body being shelled; null means nothing has been picked yet. PickFace, TreeClicked
        /// and ProcessInitialSelection set it on the first pick, and every undo-stack move clears
        /// it.
        /// </summary>
        private INominalBody selectedNomBody;
        /// <summary>
        /// Faces handed to MakeShellCommand; when it is empty the whole body is passed instead.
        /// </summary>
        private readonly Set<INominalFace> selectedFaces;
        /// <summary>
        /// The body's faces as they were when it was first picked. They are kept even after a shell
        /// replaces them, so later faces can be traced back to them.
        /// </summary>
        private readonly Set<INominalFace> originalFaces;
        /// <summary>
        /// Maps each face produced by the last successful shell to the original face or faces it
        /// came from. ApplyCommand rebuilds it after every success.
        /// </summary>
        private readonly MultiValueDictionary<INominalFace, INominalFace> nomFace2OriginFace;

        /// <summary>
        /// Static, so it is shared by every instance; it is set while ApplyCommand runs its
        /// commands so RestoreState calls made during that time are ignored.
        /// </summary>
        private static readonly Flag inApplyCommand = false;

        /// <summary>
        /// Only created, in IsEnabled, when the legacy condition holds; otherwise thickness comes
        /// only from the dimension scheme.
        /// </summary>
        private LegacyShellThicknessComboBoxDriver thicknessDriver;

        /// <summary>
        /// Holds FindRelationship results, null results included, per face; cleared on every
        /// session update.
        /// </summary>
        private readonly IDictionary<INominalFace, IOffsetRelationship> relationshipCache;
        /// <summary>
        /// A null entry records that no protrusion was found for that face.
        /// </summary>
        private readonly IDictionary<INominalFace, ProtrusionData> protrusionCache;

        /// <summary>
        /// Exists only while the tool is enabled; created before ProcessInitialSelection runs,
        /// because UpdateDimensions and the preview code use it.
        /// </summary>
        private ShellToolDimensioningScheme dimScheme;

        /// <summary>
        /// Kept positive in user units and negated only when handed to MakeShellCommand.
        /// </summary>
        private double thickness;

        /// <summary>
        /// Face whose preview dimension is showing before any body is picked; it lets the preview
        /// skip repeat updates and marks the target for a typed value.
        /// </summary>
        private INominalFace lastPreselectedNomFace;

        /// <summary>
        /// Neighbours of the picked faces, which UpdateDimensions searches first for a dimension;
        /// empty when the whole body is shelled.
        /// </summary>
        private Set<INominalFace> hintNomFaces;

        private readonly DesignContextFactoryWithDefiningEvaluationsSelectionsAndFallback contextFactory;
        protected override IContextFactory CurrentContextFactory { get { return contextFactory; } }

        /// <summary>
        /// Starts picking faces, with the thickness at the window's minor grid size (the value the
        /// legacy thickness box also starts from).
        /// </summary>
        public ShellTool(IInteractionWindow window)
            : base(window)
        {
            handler = new ShellToolHandler(window, this);
            toolGuideCommands = new List<OblaLio.UICommands.UICommand>();
            selectedFaces = new Set<INominalFace>();
            originalFaces = new Set<INominalFace>();
            nomFace2OriginFace = new MultiValueDictionary<INominalFace, INominalFace>();
            relationshipCache = new Dictionary<INominalFace, IOffsetRelationship>();
            protrusionCache = new Dictionary<INominalFace, ProtrusionData>();
            hintNomFaces = new Set<INominalFace>();
            contextFactory = new DesignContextFactoryWithDefiningEvaluationsSelectionsAndFallback(this, false);
            state = ToolState.PickingFaces;
            thickness = window.MinorGridSizeInUserUnits;
        }

        /// <summary>
        /// True while the session's current command is a MakeShellCommand; the Complete button is
        /// enabled and acts only then.
        /// </summary>
        private bool InApplyLoop
        {
            get { return Session.Current.CurrentCommand is OblaLio.Commands.MakeShellCommand; }
        }

        /// <summary>
        /// The new offset is always stored, but the shell is re-run only when a body is picked;
        /// otherwise the value waits for the next pick.
        /// </summary>
        private void thicknessDriver_OffsetChanged(object sender, EventArgs args)
        {
            thickness = thicknessDriver.Offset;
            if (selectedNomBody != null)
                ApplyCommand();
        }

        /// <summary>
        /// With a body picked the shell is re-run at the new value. Before that, only the preview
        /// dimension on the last hovered face is redrawn, and with neither nothing beyond storing
        /// the value happens.
        /// </summary>
        private void dimScheme_ValueChanged(object sender, OblaLio.ValueChangedEventArgs<double> e)
        {
            thickness = e.NewValue;
            if (selectedNomBody != null)
            {
                ApplyCommand();
            }
            else if (lastPreselectedNomFace != null)
            {
                dimScheme.Update(lastPreselectedNomFace, thickness);
            }
        }

        /// <summary>
        /// The setter only assigns, and skips equal values, so changing State has no side effects.
        /// </summary>
        private ToolState State
        {
            get { return state; }
            set
            {
                if (value == state)
                    return;
                
                state = value;
            }
        }

        public bool CanSetThickness { get { return selectedNomBody != null; } }

        /// <summary>
        /// Runs the shell for the current selection, retrying once without the newest face. On
        /// success it rebuilds the face-origin map and records an undo step, then returns true. On
        /// failure it restores the selection that was current on entry and returns false.
        /// </summary>
        public bool ApplyCommand()
        {
            // The state on entry is kept as the restore target on failure and as the "before" side
            // of the undo step.
            var previousState = GetState();

            bool successful;
            // While this scope is open, RestoreState returns at once, so a restore raised from
            // inside the command calls cannot replace the selection mid-run.
            using (new SetFlag(inApplyCommand, true, true))
            {
                // Example: a thickness of 2 user units reaches MakeShellCommand as -2.
                var t = -thickness;
                // With no picked faces the whole body is shelled and the hint faces are emptied,
                // so UpdateDimensions searches every face of the body.
                if (selectedFaces.Count == 0)
                {
                    hintNomFaces.Clear();
                    successful = ((IHostWindow)Window).Session.ApplyCommand(
                        new OblaLio.Commands.MakeShellCommand(Window, t, selectedNomBody, true));
                }
                else
                {
                    // Hints are set before the command, so dimensions computed afterwards prefer
                    // faces next to the picked ones.
                    SetHintFaces(selectedFaces);
                    successful = ((IHostWindow)Window).Session.ApplyCommand(
                        new OblaLio.Commands.MakeShellCommand(Window, t, selectedFaces, true));

                    // Only one retry is made. Example: if picks A, B, C fail, C is dropped and A,
                    // B is tried; if that also fails, the restore below brings C back into the
                    // selection.
                    if (!successful && selectedFaces.Count > 1)
                    {
                        var lastFace = selectedFaces.GetLastMember();
                        selectedFaces.Remove(lastFace);
                        successful = ((IHostWindow)Window).Session.ApplyCommand(
                            new OblaLio.Commands.MakeShellCommand(Window, t, selectedFaces, true));
                    }
                }
            }

            // This restore runs after the flag scope has closed, so RestoreState is not blocked by
            // inApplyCommand here.
            if (!successful)
            {
                hintNomFaces.Clear();
                RestoreState(previousState);
                return false;
            }

            // For each original face, every survivor evaluation that is not the face itself is
            // mapped back to it, so PickFace can swap a clicked new face for its origin.
            nomFace2OriginFace.Clear();
            foreach (var originFace in originalFaces)
            {
                foreach (var evaluation in originFace.WalkSelfOrSurvivors)
                {
                    var nomFace = evaluation as INominalFace;
                    if (originFace != nomFace)
                        nomFace2OriginFace.Add(nomFace, originFace);
                }
            }
             
            // The undo step pairs the entry and exit snapshots, covering every face change in this
            // call, the retry's removal included.
            var currentState = GetState();
            this.AddUIStateUndoAction(previousState, currentState);
            return true;
        }

        /// <summary>
        /// Shows the thickness dimension on the best offset relationship of the picked body, and
        /// clears it when there is no body or no relationship is found.
        /// </summary>
        private void UpdateDimensions()
        {
            var nomBody = selectedNomBody;
            if (nomBody == null)
            {
                dimScheme.Reset();
                return;
            }

            var offsetRelationship = GetBestOffsetRelationship(hintNomFaces, nomBody);
            if (offsetRelationship != null)
            {
                dimScheme.Update(nomBody, offsetRelationship);
                return;
            }

            dimScheme.Reset();
        }

        private IOffsetRelationship GetBestOffsetRelationship(Set<INominalFace> preferredNomFaces, INominalBody nomBody)
        {
            // Gets the first available offset relationship with a visible face, starting with those on
            // the preferred faces.
            var offsetRelationship = GetBestRelationshipForFaces(preferredNomFaces);
            if (offsetRelationship != null)
                return offsetRelationship;

            // Then try the rest.
            var restOfNomFaces = new Set<INominalFace>(nomBody.Faces);
            // The set difference keeps the hint faces from being checked a second time.
            return GetBestRelationshipForFaces(restOfNomFaces - preferredNomFaces);
        }

        /// <summary>
        /// Returns the first relationship whose face is shown in the active view and whose midpoint
        /// projects inside the view rectangle. Failing that it returns the first relationship met
        /// at all, or null if none. Example: face A has a relationship but is hidden, and face B
        /// has one and is on screen, so B is returned; if B were off screen, A would be.
        /// </summary>
        private IOffsetRelationship GetBestRelationshipForFaces(ICollection<INominalFace> nomFaces)
        {
            var activeView = Window.ActiveView;
            IOffsetRelationship firstFound = null;
            foreach (var nomFace in nomFaces)
            {
                if (nomFace.IsDeleted)
                    continue;

                var relationship = GetRelationship(nomFace);
                if (relationship == null)
                    continue;

                // Remember the first one we find, just in case we don't find one that is visible
                if (firstFound == null)
                    firstFound = relationship;

                FaceOcclusion unused;
                if (!activeView.IsFaceVisible(nomFace, out unused))
                    continue;

                var p = Modeler.FaceGeometry.MidPoint(nomFace.ModelerFace);
                // The midpoint is projected in place into view coordinates and then checked
                // against the view's size in the same units.
                activeView.Project(ref p);
                var size = activeView.Size;
                if (p.X < 0 || p.X > size.Width || p.Y < 0 || p.Y > size.Height)
                    continue;   // not visible

                // Prefer the one on the face in view.
                return relationship;
            }
            return firstFound;
        }

        /// <summary>
        /// Takes over a selection made before the tool was switched on. A face selection that
        /// MakeShellCommand accepts becomes the picked faces, and a single shellable body becomes
        /// the picked body. The shell then runs on a later message-loop pass, and the window
        /// selection is cleared.
        /// </summary>
        private void ProcessInitialSelection()
        {
            var context = CurrentContext;
            if (context == null)
                return;

            var selectedFaces = context.FilterSelection<INominalFace>();
            // The body is taken from the first selected face's parent.
            if (selectedFaces.Count > 0 && Commands.MakeShellCommand.ValidateArguments(selectedFaces))
            {
                var firstNomFace = selectedFaces.GetFirstMember();
                selectedNomBody = firstNomFace.Parent;

                // All faces of the body are recorded as originals before any shell runs, so the
                // faces that replace them can later be mapped back.
                this.originalFaces.AddRange(selectedNomBody.Faces);
                this.selectedFaces.AddRange(selectedFaces);

                // Need to finish this split into a separate BeginInvoke, because Win8 is a bit flakey, 
                // and when it is docked to the side, and you have two faces selected, the Click works, 
                // then this switches to the second stage of the tool before it can see that the click has worked (for the second face).
                Window.ActiveView.BeginInvoke((MethodInvoker)(() =>
                {
                    ApplyCommand();
                }));
                State = ToolState.PickingFaces;
            }
            // A single selected body is shelled whole, with no picked faces.
            var body = context.SingleSelection as INominalBody;
            if (body != null && Commands.MakeShellCommand.ValidateArguments(body))
            {
                selectedNomBody = body;

                this.originalFaces.AddRange(body.Faces);

                // Need to finish this split into a separate BeginInvoke, because Win8 is a bit flakey, 
                // and when it is docked to the side, and you have two faces selected, the Click works, 
                // then this switches to the second stage of the tool before it can see that the click has worked (for the second face).
                Window.ActiveView.BeginInvoke((MethodInvoker)(() =>
                {
                    ApplyCommand();
                }));
                State = ToolState.PickingFaces;
            }

            // Cleared whether or not anything usable was selected.
            Window.RootContext.ClearSelection();
        }

        /// <summary>
        /// Each click acts in the current mode and then clears the window selection, since the tool
        /// keeps its own picked faces.
        /// </summary>
        public void Click()
        {
            switch (State)
            {
                case ToolState.PickingFaces:
                    PickFace();
                    break;
                case ToolState.AddShell:
                    AddShell();
                    break;
            }
            Window.RootContext.ClearSelection();
        }

        /// <summary>
        /// Toggles the hovered face in or out of the picked faces, fixes the body on the first
        /// pick, and re-runs the shell straight away.
        /// </summary>
        private void PickFace()
        {
            // Cleared so a thickness typed after this click is not applied to the preview face.
            lastPreselectedNomFace = null;
            var context = CurrentContext;
            if (context == null)
                return;

            var nomFace = context.Preselection as INominalFace;
            // Clicking empty space before anything is picked clears the preview dimension; once a
            // body is picked, its shell dimension stays.
            if (nomFace == null)
            {
                if (selectedNomBody == null)
                    dimScheme.Reset();
                return;
            }

            // Toggle selection
            if (selectedFaces.Contains(nomFace))
            {
                // Clicking a picked face again removes it, so the next shell leaves it in place.
                selectedFaces.Remove(nomFace);
            }
            else if (nomFace2OriginFace.ContainsKey(nomFace))
            {
                // A face created by the last shell is never itself among the picked faces, so the
                // original face or faces it came from are added in its place.
                this.selectedFaces.AddRange(nomFace2OriginFace.GetValues(nomFace));
            }
            else
            {
                selectedFaces.Add(nomFace);
            }

            if (selectedNomBody == null)
            {
                // The first pick fixes the body, and every face it has now is recorded as an
                // original.
                selectedNomBody = nomFace.Parent;
                this.originalFaces.AddRange(nomFace.Parent.Faces);
            }

            if (ApplyCommand())
                State = ToolState.PickingFaces;
        }

        /// <summary>
        /// Replaces the hints with the neighbours of each face that is not deleted. A picked face
        /// itself becomes a hint only when it borders another picked face.
        /// </summary>
        private void SetHintFaces(ICollection<INominalFace> nomFaces)
        {
            hintNomFaces.Clear();
            foreach (var nomFace in nomFaces)
            {
                if (nomFace.IsDeleted)
                    continue;
                
                hintNomFaces.AddRange(nomFace.AdjacentFaces);
            }
        }

        /// <summary>
        /// Finds the protrusion under the cursor and runs ShellSheetMetalCommand on its outer
        /// boundary edges; does nothing when no face is hovered or no protrusion is found.
        /// </summary>
        private void AddShell()
        {
            var nomFace = ((IHasSelection)CurrentContext).Preselection as INominalFace;
            if (nomFace == null)
                return;

            var protrusionData = GetProtrusion(nomFace);
            if (protrusionData == null)
                return;

            // Collect the edges of the protrusion faces
            var protrusionEdges = new Set<INominalEdge>();
            foreach (var face in protrusionData.Faces)
                protrusionEdges.AddRange(face.Edges);

            // Eliminate edges shared between two protrusion faces
            var edges = new Set<INominalEdge>();
            // Example: for a box protrusion made of four sides and a top, the top edges and the
            // vertical corner edges each lie between two protrusion faces and are dropped. That
            // leaves the four edges where the sides meet the face beneath.
            foreach (var edge in protrusionEdges)
            {
                if (!protrusionData.Faces.ContainsAll(edge.Faces))
                    edges.Add(edge);
            }

            // Convert the remaining edges to sheet metal.
            var noSimplfy = new OblaLio.Commands.GeometryCommandOptions(false, false, true);
            var pull = new OblaLio.Commands.PullResults();
            var smSettings = UserSettings.Default.SheetMetalSettings;
            // The corner option comes from the user's sheet-metal settings.
            Session.Current.ExecuteCommand(new OblaLio.Commands.SheetMetal.ShellSheetMetalCommand(Window, edges, noSimplfy, pull, smSettings.Create2DCorners));
        }

        /// <summary>
        /// Adds or removes the handlers of the three tool-guide buttons by command name; IsEnabled
        /// calls it with its new value, so the buttons respond only while the tool is on.
        /// </summary>
        private void SetCommandHandlers(bool enabled)
        {
            OblaLio.UICommands.UICommandHelper.SetCommandHandlers("ToolGuideShellPickFace", ExecuteToolGuidePickFace, UpdateToolGuidePickFace, enabled);
            OblaLio.UICommands.UICommandHelper.SetCommandHandlers("ToolGuideShellAddShell", ExecuteToolGuideAddShell, UpdateToolGuideAddShell, enabled);
            OblaLio.UICommands.UICommandHelper.SetCommandHandlers("ToolGuideShellComplete", ExecuteToolGuideComplete, UpdateToolGuideComplete, enabled);
        }

        /// <summary>
        /// Shared by every instance and loaded from an embedded resource only once, because
        /// InitializeCursors returns early after the first load.
        /// </summary>
        private static ColorCursor pickingFacesCursor;

        private static void InitializeCursors()
        {
            if (pickingFacesCursor != null)
                return;

            var assembly = Assembly.GetExecutingAssembly();
            pickingFacesCursor = new ColorCursor(assembly, "OblaLio.Resources.PullCursor.cur");
        }

        /// <summary>
        /// Switching on subscribes each handler and creates the legacy driver, renderer and
        /// dimension scheme. Switching off reverses each step under the same conditions. The early
        /// return on an unchanged value keeps handlers from being added twice, and keeps disposal
        /// from running on objects already released.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;
                EnableHandler(handler, value);

                SetCommandHandlers(value);

                var window = Window;
                if (value)
                    window.KeyDown += KeyUpDown;
                else
                    window.KeyDown -= KeyUpDown;
                if (value)
                    window.KeyUp += KeyUpDown;
                else
                    window.KeyUp -= KeyUpDown;

                if (value)
                    Session.Current.Updated += SessionUpdated;
                else
                    Session.Current.Updated -= SessionUpdated;

                if (value)
                    window.PreselectionChanged += window_PreselectionChanged;
                else
                    window.PreselectionChanged -= window_PreselectionChanged;

                // Selection changes are routed into TreeClicked only when IsDisco holds.
                if (ApplicationHelper.Instance.IsDisco)
                {
                    if (value)
                        window.SelectionChanged += window_SelectionChanged;
                    else
                        window.SelectionChanged -= window_SelectionChanged;
                }
                  
                if (value)
                    UndoManagerBase.Instance.PositionChanged += UndoManager_PositionChanged;
                else
                    UndoManagerBase.Instance.PositionChanged -= UndoManager_PositionChanged;

                // The legacy driver starts at the minor grid size, as the constructor's thickness
                // does.
                if (LegacyBehavior.IsLegacy(1.173))
                {
                    if (value)
                    {
                        thicknessDriver = new LegacyShellThicknessComboBoxDriver(window.Id, window.MinorGridSizeInUserUnits);
                        thicknessDriver.OffsetChanged += thicknessDriver_OffsetChanged;
                    }
                    else
                    {
                        thicknessDriver.OffsetChanged -= thicknessDriver_OffsetChanged;
                        thicknessDriver.Dispose();
                        thicknessDriver = null;
                    }
                }

                if (value)
                {
                    thinFaceRenderer = new OffsetBaselineRenderer(Window) { ShowAll = true };
                }
                else
                {
                    thinFaceRenderer.Dispose();
                    thinFaceRenderer = null;
                }

                if (value)
                {
                    dimScheme = new ShellToolDimensioningScheme(window.RootUIObject);
                    dimScheme.ValueChanged += dimScheme_ValueChanged;
                }
                else
                {
                    dimScheme.ValueChanged -= dimScheme_ValueChanged;
                    dimScheme.Dispose();
                    dimScheme = null;
                }

                // Pushed on enable; on disable it is popped only if this tool is still the top
                // filter, so other filters are left alone.
                if (value)
                    window.PushSelectionPostFilter(this, true);
                else if (window.CurrentSelectionPostFilter == this)
                    window.PopSelectionPostFilter(this, true);

                // Skipped while undo is rolling, so replaying history does not re-shell whatever
                // happens to be selected.
                if (!UndoManagerBase.Instance.IsRolling)
                {
                    if (value)
                        ProcessInitialSelection();
                }
            }
        }

        /// <summary>
        /// Before any body is picked, in picking mode and outside legacy mode, shows a preview
        /// thickness dimension on the hovered face. It updates only when the hovered face changes.
        /// </summary>
        private void window_PreselectionChanged(object sender, EventArgs e)
        {
            if (selectedNomBody != null)
                return;

            if (State != ToolState.PickingFaces)
                return;

            var context = CurrentContext;
            if (context == null)
                return;

            if (LegacyBehavior.IsLegacy(1.173))
                return;

            var nomFace = context.Preselection as INominalFace;
            if (nomFace != null && nomFace != lastPreselectedNomFace)
            {
                dimScheme.Update(nomFace, thickness);
                lastPreselectedNomFace = nomFace;
            }
        }

        /// <summary>
        /// Passes the new single selection to TreeClicked, which acts only when nothing is picked
        /// yet.
        /// </summary>
        private void window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            ((ITreeHandler)this).TreeClicked(CurrentContext.SingleSelection);
        }

        public override ToolSectionRequirement SectionRequirement { get { return ToolSectionRequirement.MustAddAny; } }

        public override SectionMode SupportedModes { get { return SectionMode.NotCrossSection; } }

        /// <summary>
        /// Redraws the scenes when Control is pressed or released; all other keys are ignored.
        /// </summary>
        private void KeyUpDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.ControlKey)
                Window.UpdateScenes();
        }

        /// <summary>
        /// A session update can replace faces, so both caches are emptied before UpdateDimensions
        /// fills the relationship cache again.
        /// </summary>
        private void SessionUpdated(object sender, EventArgs eventArgs)
        {
            relationshipCache.Clear();
            protrusionCache.Clear();
            UpdateDimensions();
        }

        /// <summary>
        /// Any move on the undo stack drops the picked body and faces, so the next pick starts a
        /// new selection.
        /// </summary>
        private void UndoManager_PositionChanged(object sender, EventArgs e)
        {
            selectedNomBody = null;
            dimScheme.Reset();
            selectedFaces.Clear();
            originalFaces.Clear(); 
        }
        /// <summary>
        /// Switches back to picking faces and clears the preview; does nothing while the tool is
        /// not active.
        /// </summary>
        public void ExecuteToolGuidePickFace(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            State = ToolState.PickingFaces;
            lastPreselectedNomFace = null;
            dimScheme.Reset();
        }

        private void UpdateToolGuidePickFace(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            var command = (OblaLio.UICommands.UICommand)sender;
            command.Checked = (State == ToolState.PickingFaces);
        }

        /// <summary>
        /// Switches to adding sheet metal to protrusions and clears the preview and its face; does
        /// nothing while the tool is not active.
        /// </summary>
        public void ExecuteToolGuideAddShell(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            State = ToolState.AddShell;
            lastPreselectedNomFace = null;
            dimScheme.Reset();
        }

        private void UpdateToolGuideAddShell(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            var command = (OblaLio.UICommands.UICommand)sender;
            command.Checked = (State == ToolState.AddShell);
        }

        /// <summary>
        /// Completes the pending MakeShellCommand; otherwise does nothing.
        /// </summary>
        public void ExecuteToolGuideComplete(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            if (InApplyLoop)
                Session.Current.CompleteCommand(false, false);
        }

        /// <summary>
        /// Complete is enabled only in picking mode with a shell pending. While feature tracking is
        /// active, the feature-track editor is enabled exactly when Complete is not.
        /// </summary>
        private void UpdateToolGuideComplete(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            var command = (OblaLio.UICommands.UICommand)sender;
            var enabled = InApplyLoop && State == ToolState.PickingFaces;
            command.Enabled = enabled;

            if (Session.Current.ScriptingContext.IsFeatureTrackingActive)
                FeatureTrackEditorViewModel.Instance.Enabled = !enabled;
        }

        /// <summary>
        /// Draws the baseline renderer, then in AddShell mode prehighlights every face of the
        /// hovered face's protrusion; always reports that it rendered.
        /// </summary>
        bool ICustomRender.Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (thinFaceRenderer != null)
                thinFaceRenderer.Render(render, pixelSize, highLight);

            if (State == ToolState.AddShell)
            {
                var context = CurrentContext;
                if (context != null)
                {
                    var nomFace = context.Preselection as INominalFace;
                    if (nomFace != null)
                    {
                        var protrusionData = GetProtrusion(nomFace);
                        if (protrusionData != null)
                        {
                            foreach (var face in protrusionData.Faces)
                                render.DrawFace(face, SelectionStyle.Prehighlight, true, true);
                        }
                    }
                }
            }

            return true;
        }

        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButtons(toolGuideCommands);
        }

        bool IToolGuide.Locked { get { return false; } }

        // This is Event fired when a Back button is pressed on the ToolGuide 
        public event EventHandler Reset;
        /// <summary>
        /// Raises Reset, if anything has subscribed, when the tool guide's Back button is used.
        /// </summary>
        public void ResetToolGuide()
        {
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }
        #region ICustomCursor Members

        /// <summary>
        /// The pull cursor appears only while picking faces; AddShell uses the default cursor.
        /// </summary>
        Cursor ICustomCursor.Cursor
        {
            get
            {
                switch (State)
                {
                    case ToolState.PickingFaces: return pickingFacesCursor.Cursor;
                    default: return Cursors.Default;
                }
            }
        }

        #endregion

        /// <summary>
        /// Decides which objects may be hovered or selected. In picking mode a body or face is
        /// accepted only if ThinHelper says its body can be shelled. In AddShell mode only a face
        /// with no offset relationship is accepted, and only if it belongs to a protrusion whose
        /// bordering faces are all walls or wall sides. Anything else is rejected.
        /// </summary>
        bool ISelectionPostFilter.IsValid(IEvaluation target, bool preselection)
        {   
            var nomFace = target as INominalFace;
            switch (State)
            {
                case ToolState.PickingFaces:
                    var nomBody = target as INominalBody;
                    if (nomBody != null)
                        return Commands.ThinHelper.CanShell(nomBody);

                    if (nomFace != null)
                    {
                        // Must be a body we can shell.
                        if (!Commands.ThinHelper.CanShell(nomFace.Parent))
                            return false;

                        // With nothing picked yet, faces that already have an offset relationship,
                        // such as the walls of an existing shell, are refused.
                        if (selectedFaces.Count == 0)
                            return GetRelationship(nomFace) == null;

                        // All faces must be part of the original faces
                        if ((originalFaces - selectedFaces).Count < 2)
                            return false;
                        // The check above needs at least two original faces left unpicked: with
                        // six original faces and four picked, two remain and a new face passes,
                        // but with five picked it fails. A passing face must be original or traced
                        // to one, and not already picked.
                        return (originalFaces.Contains(nomFace) || nomFace2OriginFace.ContainsKey(nomFace)) && !selectedFaces.Contains(nomFace);
                    }
                    break;
                case ToolState.AddShell:
                    if (nomFace == null)
                        break;

                    if (GetRelationship(nomFace) == null)
                    {
                        var protrusionData = GetProtrusion(nomFace);
                        if (protrusionData != null)
                            return IsProtrusionOnShell(protrusionData.Faces);
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// True when every face bordering the protrusion either has an offset relationship or is a
        /// wall side face; an empty border also gives true.
        /// </summary>
        private bool IsProtrusionOnShell(ICollection<INominalFace> protrusionNomFaces)
        {
            var adjacentNomFaces = ConnectivityHelper.GetAdjacentFaces(protrusionNomFaces);
            foreach (var nomFace in adjacentNomFaces)
            {
                // Either we have an offset relationship across this face, or it is a wall side face.
                if (GetRelationship(nomFace) == null && !IsWallSideFace(nomFace))
                    return false;
            }
            return true;
        }

        private static bool CanShell(INominalBody nomBody)
        {
            if (!nomBody.Form.Body.IsClosedBody)
                return false;

            return true;
        }

        /// <summary>
        /// Because null results are stored too, a face with no relationship is searched only once
        /// until the next session update clears the cache.
        /// </summary>
        private IOffsetRelationship GetRelationship(INominalFace nomFace)
        {
            IOffsetRelationship relationship;
            if (relationshipCache.TryGetValue(nomFace, out relationship))
                return relationship;

            // Cache the nominal offset relationships
            relationship = OffsetRelationshipHelper.FindRelationship(nomFace, null);

            relationshipCache[nomFace] = relationship;
            return relationship;
        }

        /// <summary>
        /// Finds the protrusion that contains a face, bounded by the wall side edges found around
        /// it. Any exception, no protrusion, or more than one face with an offset relationship all
        /// give null.
        /// </summary>
        private ProtrusionData DoGetProtrusion(INominalFace nomFace)
        {
            try
            {
                // Check if it is an occurrence first
                var occ = nomFace as IOccurrence<INominalFace>;
                // An occurrence reuses its master's protrusion, translated face by face into the
                // occurrence, so the search runs only on the master.
                if (occ != null)
                {
                    var master = occ.Original;
                    var masterData = GetProtrusion(master);
                    if (masterData == null)
                        return null;

                    // Create a protrusion on the occurrence using the same faces
                    var protrusionData = new ProtrusionData();
                    foreach (var masterFace in masterData.Faces)
                        protrusionData.Faces.Add(occ.GetEquivalentOccurrence(masterFace));

                    return protrusionData;
                }

                var search = new Inference.RelationSearch(null);
                var wallSideNomBoundingEdges = FindWallSideBoundingEdgesForSMProtrusion(nomFace);
                var protrusion = search.FindProtrusion(nomFace.Parent, nomFace.ModelerFace, wallSideNomBoundingEdges);
                if (protrusion == null)
                    return null;

                // We don't yet support protrusions that blend into an existing shell.
                var faces = protrusion.Faces;
                // Counting stops at the second wall face, since that alone is enough to reject the
                // protrusion.
                var wallFaceCount = 0;
                foreach (var face in faces)
                {
                    if (GetRelationship(face) != null) // The NomFace is part of an offset relationship (and therefore part of the wall).
                    {
                        wallFaceCount++;
                        if (wallFaceCount > 1) // This is to eliminate protusions on top of an existing shell.
                            break;
                    }
                }

                if (wallFaceCount > 1) //more than one face is part of a wall. We don't support this.
                    return null;
                
                var finalProtrusionData = new ProtrusionData();
                finalProtrusionData.Faces.AddRange(faces);
                return finalProtrusionData;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Breadth-first search outward from the seed face that collects the edges leading into
        /// wall side faces. The search does not cross wall faces, wall side faces or concave edges,
        /// and a seed that is itself a wall or wall side face gives an empty set.
        /// </summary>
        private ICollection<Modeler.IEdge> FindWallSideBoundingEdgesForSMProtrusion(INominalFace seedNomFace)
        {
            var ret = new Set<Modeler.IEdge>();

            var master = seedNomFace.GetMaster();
            master.GetParent<IPart>();
            if (IsWallFace(seedNomFace) || IsWallSideFace(seedNomFace)) //cross this face
                return ret;

            // BFS algo going across the faces adjacent to the seed face.
            // If we encounter a Wall Side face, we add the edge to it to the Set of edges.
            // Wall faces (faces with an Offset Relationship) and concave edges stop the crawl.

            var visited = new Set<INominalFace>();
            var queue = new Queue<INominalFace>();
            queue.Enqueue(seedNomFace);
            while (queue.Count > 0)
            {
                var currentFace = queue.Dequeue();
                // Faces are marked visited only when dequeued, so the queue.Contains check below
                // is what keeps a face from being queued twice.
                visited.Add(currentFace);
                foreach (var edge in currentFace.Edges)
                {
                    // Check if we encounter a wall side face:
                    var adjecentNomFace = edge.GetAdjacentFace(currentFace);
                    if (adjecentNomFace == null || visited.Contains(adjecentNomFace))
                        continue;

                    if (IsWallSideFace(adjecentNomFace))
                    {
                        ret.Add(edge.ModelerEdge);
                    }
                    else if (IsWallFace(adjecentNomFace) || edge.ModelerEdge.IsConcave)
                    {
                        continue;
                    }
                    else if (!queue.Contains(adjecentNomFace))
                    {
                        queue.Enqueue(adjecentNomFace);
                    }
                }
            }
            return ret;
        }

        private bool IsWallFace(INominalFace nomFace)
        {
            return GetRelationship(nomFace) != null; //The NomFace is part of an offset relationship (and therefore part of the wall).
        }

        /// <summary>
        /// A face that has no offset relationship but touches both faces of an adjacent face's
        /// relationship. Example: the thin rim face of a shell wall borders the outer face and the
        /// inner face that are offset from each other.
        /// </summary>
        private bool IsWallSideFace(INominalFace nomFace)
        {
            if (IsWallFace(nomFace)) 
                return false;

            var possibleWallSideAdjacentFaces = new Set<INominalFace>(nomFace.AdjacentFaces);
            foreach(var adjFace in possibleWallSideAdjacentFaces)
            {
                var currentRelationship = GetRelationship(adjFace);
                if (currentRelationship == null) continue;

                var firstFace = currentRelationship.FirstFace;
                var secondFace = currentRelationship.SecondFace;
                if (possibleWallSideAdjacentFaces.Contains(firstFace) && possibleWallSideAdjacentFaces.Contains(secondFace))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A found protrusion is cached under each of its faces, so hovering any of them later
        /// reuses it; a failure is cached only under the queried face.
        /// </summary>
        private ProtrusionData GetProtrusion(INominalFace nomFace)
        {
            if (nomFace == null)
                return null;

            // If we are still testing the same face, we can store the result, to accelerate the shell creation:
            ProtrusionData data;
            if (protrusionCache.TryGetValue(nomFace, out data))
                return data;

            data = DoGetProtrusion(nomFace);

            if (data == null)
            {
                protrusionCache[nomFace] = null;
            }
            else
            {
                foreach (var face in data.Faces)
                    protrusionCache[face] = data;
            }

            return data;
        }

        #region HintHost Members

        /// <summary>
        /// Picks the hint text for the current mode; any other state gives an empty string.
        /// </summary>
        string IHasToolHints.Hint
        {
            get
            {
                var hint = string.Empty;
                switch (State)
                {
                    case ToolState.PickingFaces:
                        hint = OblaLio.Properties.Resources.ToolHintClickShellFace;
                        break;
                    case ToolState.AddShell:
                        hint = OblaLio.Properties.Resources.ToolHintClickAddShell;
                        break;
                }

                return hint;
            }
        }
        #endregion

        #region IUndoableState<ShellToolState> Members

        /// <summary>
        /// Copies both sets into new lists, so later changes to the tool do not alter a snapshot
        /// already taken.
        /// </summary>
        public ShellToolState GetState()
        {
            return new ShellToolState
            {
                SelectedNomBody = selectedNomBody,
                SelectedFaces = new List<INominalFace>(selectedFaces),
                OriginalFaces = new List<INominalFace>(originalFaces)
            };
        }

        /// <summary>
        /// Ignored while inApplyCommand is set. Otherwise it replaces the body and both face sets
        /// from the snapshot and returns to picking faces; the face-origin map is left unchanged.
        /// </summary>
        public void RestoreState(ShellToolState state)
        {
            if (inApplyCommand)
                return;

            selectedNomBody = state.SelectedNomBody;
            this.selectedFaces.Clear();
            this.selectedFaces.AddRange(state.SelectedFaces);
            this.originalFaces.Clear();
            this.originalFaces.AddRange(state.OriginalFaces);
            State = ToolState.PickingFaces;
        }

        /// <summary>
        /// Acts only in picking mode with nothing picked. A body clicked in the tree is shelled
        /// whole and reported as handled; anything else returns false.
        /// </summary>
        bool ITreeHandler.TreeClicked(IEvaluation obj)
        {
            if (State == ToolState.PickingFaces && selectedNomBody == null && selectedFaces.Count == 0)
            {
                var nomBody = obj as INominalBody;
                if (nomBody != null)
                {
                    selectedNomBody = nomBody;
                    this.originalFaces.AddRange(nomBody.Faces);
                    ApplyCommand();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// In picking mode yields the picked body, which may be null; in AddShell mode yields
        /// nothing.
        /// </summary>
        public IEnumerable<IEvaluation> WalkDefiningEvaluations
        {
            get
            {
                switch (State)
                {
                    case ToolState.PickingFaces:
                        yield return selectedNomBody;
                        break;
                }
            }
        }

        #endregion
    }
}
