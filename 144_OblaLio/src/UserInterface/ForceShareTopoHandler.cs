/*
 * Finds bodies that touch within a tolerance and either forces them to share topology or records
 * them as contact named selections. Problem areas come from two places. Initialize scans the root
 * part's bodies through ShareTopologyHelper and leaves out repeated instances of the same part. In
 * geometry-select mode, ManualCoincidentDetection asks the modeler about the user's picked faces,
 * edges, beams or sketch curves and adds one area for them. Clicks and the complete command send
 * areas to FixProblems, which runs a force-share command or a named-selection command depending on
 * the persisted CreateContactGroups option. The pick list, maxTolerance and the undo snapshot
 * oldState are shared across these event handlers; oldState is re-taken on enable and after each
 * fix, so each undo action spans one fix.
 */
#region OblaLio Using Directives
using OblaLio.Api.V20;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UICommands;
#endregion OblaLio Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Passes itself to ShareTopologyHelper.FindMissedContactAreas and exposes
    /// CreateCoincidentContactProblemArea, which manual detection also uses to build its single
    /// contact area.
    /// </summary>
    class ForceShareTopoHandler : BaseFixHandler, IKeyboardHandler, ISTContactProblemAreaFactory
    {
        #region Internal Fields
        /// <summary>
        /// Resolved once in the constructor; every scan and every shared-topology group lookup
        /// starts from this part.
        /// </summary>
        private readonly IPart rootPart;
        /// <summary>
        /// UI state snapshot paired with GetState() after a command to form a UI undo action
        /// covering just that command.
        /// </summary>
        private HandlerUndoState oldState;
        /// <summary>
        /// Picks gathered across SelectionChanging events in geometry mode: at most two without
        /// Ctrl, any number with Ctrl. AddUnique keeps the same entity from being counted twice.
        /// </summary>
        private readonly ICollection<IEvaluation> selection;

        /// <summary>
        /// Used by every contact search and by both fix commands; it stays 0 until the options
        /// panel supplies a validated value.
        /// </summary>
        private double maxTolerance = 0.0;

        public ForceShareTopoHandler(IInteractionWindow window)
            : base(window)
        {
            rootPart = CurrentPartHelper.GetRootPart(window);
            selection = new List<IEvaluation>();
            // Persisted option keyed by this string, defaulting to false; read and written only
            // through CreateContactGroups.
            createContactGroups = new PersistentToolOption<bool>("ForceShareTopoCreateContactGroups", false);
        }

        #endregion Internal Fields

        #region Public Properties

        public double MaxTolerance
        {
            get { return maxTolerance; }
            set { maxTolerance = value; }
        }


        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Returning early on an unchanged value keeps SelectionChanging from being
                // subscribed twice and the command handlers from being registered twice.
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;

                createContactGroups.TransferValue(this, value);
                SetCommandHandlers(value);
                if (value)
                    Window.SelectionChanging += WindowOnSelectionChanging;
                else
                    Window.SelectionChanging -= WindowOnSelectionChanging;

                // Taken here so the first fix after activation records its undo action from the
                // state the tool started in.
                oldState = GetState();
            }
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Collects picks in pairs. Trace without Ctrl: the first pick gives count 1 and nothing
        /// happens; the second gives count 2, detection runs and the displayed selection is
        /// cleared, but the list keeps the pair; the third pick sees count 2, empties the list and
        /// starts a new pair. With Ctrl held, picks pile up past two; a later pick without Ctrl
        /// that leaves more than two clears everything without detecting.
        /// </summary>
        private void WindowOnSelectionChanging(object sender, SelectionChangingEventArgs e)
        {
            if (Mode != SelectMode.SelectGeometry)
                return;

            SelectionPointSet nowSelection = e.NewSelections;
            if (selection.Count == 2)
            {
                if (!ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    selection.Clear();
                    CurrentContext.ClearSelection();
                }
            }
            // Duplicates are dropped here, so clicking the same face again does not complete a
            // pair.
            selection.AddUnique(nowSelection.Evaluations);
            // Puts every accumulated pick into the new selection so all of them stay highlighted,
            // not just the latest one.
            e.NewSelections.AddRange(selection);

            if (selection.Count == 2)
            {
                if (!ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    // The list is not emptied here; the count-of-two check above empties it on the
                    // next pick. This lets a tolerance change re-run detection on the last pair.
                    ManualCoincidentDetection();
                    e.NewSelections.Clear();
                    CurrentContext.ClearSelection();
                }
            }
            if (selection.Count > 2)
            {
                if (!ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    selection.Clear();
                    e.NewSelections.Clear();
                    CurrentContext.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Runs whenever a panel value changes. An input that fails validation leaves the previous
        /// tolerance in place, but detection still re-runs. Geometry mode re-checks the current
        /// pick list; any other mode does a full rescan through Initialize.
        /// </summary>
        void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            if (optionsGroup.ToleranceInput.Validate())
            {
                maxTolerance = optionsGroup.ToleranceInput.Value;
            }

            if (Mode == SelectMode.SelectGeometry)
            {
                ManualCoincidentDetection();
                InteractionWindow.ActiveWindow.UpdateScenes();
                return;
            }
            Initialize();
            InteractionWindow.ActiveWindow.UpdateScenes();
        }

        /// <summary>
        /// Ties the contact-groups toggle command to this handler only while it is enabled,
        /// following IsEnabled.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("CaeCreateContactGroups",
              CreateContactGroups_Execute, CreateContactGroups_Update, add);
        }

        private void CreateContactGroups_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            // Flips the persisted option; the Update handler then shows the new value as the
            // command's check mark.
            CreateContactGroups = !CreateContactGroups;
        }

        private void CreateContactGroups_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = (UICommand)sender;
            command.Checked = CreateContactGroups;
        }
        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Static, so a suggested tolerance can be obtained without a handler instance.
        /// </summary>
        public static double SuggestMaxTol()
        {
            return ShareTopologyHelper.SuggestMaxTol();
        }

        #endregion Public Methods

        #region IKeyboardHandler Members
        //Do not remove IKeyboardHandler. Hotkeys are handled in ProcessKeyUp
        bool IKeyboardHandler.ProcessKeyDown(KeyEventArgs e)
        {
            return false;
        }

        bool IKeyboardHandler.ProcessKeyPress(KeyPressEventArgs e)
        {
            return false;
        }

        /// <summary>
        /// Releasing Enter or Ctrl in geometry mode evaluates a multi-pick. This is the path by
        /// which three or more Ctrl-picked entities reach detection, because SelectionChanging only
        /// detects at exactly two. It always returns false.
        /// </summary>
        bool IKeyboardHandler.ProcessKeyUp(KeyEventArgs e)
        {
            // Keypress event when enter key is pressed
            switch (e.KeyCode)
            {
                case Keys.Return:
                case Keys.ControlKey:
                    if (Mode == SelectMode.SelectGeometry)
                    {
                        ICollection<IEvaluation> nowSelection = CurrentContext.Selection;
                        if (nowSelection.Count > 1)
                        {

                            // Merges the window's current selection into any picks already held
                            // before detecting, then starts over with an empty list.
                            selection.AddUnique(nowSelection);
                            ManualCoincidentDetection();
                            selection.Clear();
                            CurrentContext.ClearSelection();
                        }
                    }
                    break;
            }
            return false;
        }
        #endregion

        #region BaseFixHandler Members

        /// <summary>
        /// Drops the previous areas and refills them from the helper for the given bodies. The
        /// helper reports interruption through a ref flag, which is copied to the out parameter;
        /// results are never reported as truncated.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(
           ICollection<INominalBody> nomBodies,
           out bool interrupted,
           out bool truncated)
        {
            ClearProblemAreas();
            bool sharedInterrupted = false;

            // Each result is converted with 'as', and AddUnique keeps repeated areas out of the
            // collection.
            ProblemAreas.AddUnique(ShareTopologyHelper.FindMissedContactAreas(rootPart,
              nomBodies,
              this,
              maxTolerance,
              false,
              ref sharedInterrupted).Select((area) => { return area as IProblemArea; }));

            interrupted = sharedInterrupted;
            truncated = false;

            return ProblemAreas;
        }

        /// <summary>
        /// Runs the same body search as the overload above, with the same tolerance and
        /// interruption reporting.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<ISketchCurveContainer> sketches,
            ICollection<INominalBody> nomBodies,
            out bool interrupted,
            out bool truncated)
        {
            ClearProblemAreas();
            bool sharedInterrupted = false;

            ProblemAreas.AddUnique(ShareTopologyHelper.FindMissedContactAreas(rootPart,
              nomBodies,
              this,
              maxTolerance,
              false,
              ref sharedInterrupted).Select((area) => { return area as IProblemArea; }));

            interrupted = sharedInterrupted;
            truncated = false;

            return ProblemAreas;
        }

        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            // Fixing goes through the FixProblems override instead; this path yields no command.
            return null;
        }

        /// <summary>
        /// All three modes finish the same way, through the base FixProblems.
        /// </summary>
        protected override void FixComplete()
        {
            switch (Mode)
            {
                case SelectMode.FixProblems:
                case SelectMode.SelectGeometry:
                case SelectMode.ExcludeProblems:
                    {
                        FixProblems();
                        break;
                    }
            }
        }

        /// <summary>
        /// Copies into a separate list so ClearSelectedProbleamAreas works on a collection distinct
        /// from the one passed in.
        /// </summary>
        private void ClearFixedProbleamAreas(ICollection<IProblemArea> problemAreas)
        {
            var areas = new List<IProblemArea>();
            areas.AddRange(problemAreas);

            ClearSelectedProbleamAreas(areas);
        }

        /// <summary>
        /// Session updates do not trigger a rescan; areas change only through Initialize, manual
        /// detection or fixes.
        /// </summary>
        protected override void SessionUpdated(object sender, EventArgs eventArgs)
        {

        }

        public override PickBoxFilter PickBoxFilter
        {
            // Lets picks land on faces, edges, curves and beams, the entity kinds that manual
            // detection can turn into modeler topology.
            get { return PickBoxFilter.Faces | PickBoxFilter.Edges | PickBoxFilter.Curves | PickBoxFilter.Beams; }
        }

        /// <summary>
        /// The count of non-excluded areas feeds only the status text, with a singular message when
        /// it is 1. The force-share command runs when the option is off. The named-selection
        /// command runs when the option is on or the force-share command did not execute. Either
        /// command's completion callback clears the handled areas and records an undo action.
        /// </summary>
        protected override void FixProblems(ICollection<IProblemArea> problemAreas, bool fromSelection)
        {
            int count = 0;
            foreach (IProblemArea problemArea in problemAreas)
            {
                if (!problemArea.IsExcluded)
                    ++count;
            }

            List<ICollection<SelectionPoint>> selections = new List<ICollection<SelectionPoint>>();

            foreach (IProblemArea problemArea in problemAreas)
            {

                if (!problemArea.IsExcluded)
                    continue;

                // An area without selection points falls back to its evaluations, wrapped as
                // points without a ray, and then to all its bodies. An area with none of the three
                // adds no entry.
                if (problemArea.SelectionPoints == null || problemArea.SelectionPoints.Count == 0)
                {
                    if (problemArea.Evals != null)
                    {
                        List<SelectionPoint> points = new List<SelectionPoint>();
                        foreach (var item in ((IImprintProblemArea)problemArea).Evals)
                        {
                            points.Add(new SelectionPoint(item, null));
                        }
                        selections.Add(points);
                    }
                    else if (problemArea.AllBodies != null)
                    {
                        selections.Add(problemArea.AllBodies.Select(b => new SelectionPoint(b, null)).ToList());
                    }
                }
                else
                {
                    selections.Add(((IProblemAreaBase)problemArea).SelectionPoints);
                }
            }

            // Every area is cast to ICoincidentProblemArea; Cast throws InvalidCastException if
            // any area is not one.
            var forceShareCommand = AdvancedForceShareTopologyCommand.Create(
        Window, problemAreas.Cast<ICoincidentProblemArea>().ToList(), selections, this.MaxTolerance, fromSelection);

            bool commandExecuted = false;
            if (CreateContactGroups == false)
            {
                // The callback sets commandExecuted, but the assignment of ExecuteCommandInStages'
                // return value happens after the call returns, so that return value decides the
                // final result.
                commandExecuted = Session.Current.ExecuteCommandInStages(forceShareCommand, delegate
      {
          ClearFixedProbleamAreas(problemAreas);
          UIStateChangeHelper.AddUIStateUndoAction(this, oldState, GetState());
          commandExecuted = true;
          return true;
      });

                if (commandExecuted)
                {
                    if (count == 1)
                        Session.Current.StatusQueue.ReportStatus(String.Format(Resources.SharedSingleContact, count), StatusMessageType.Info);
                    else
                        Session.Current.StatusQueue.ReportStatus(String.Format(Resources.SharedMultipleContacts, count), StatusMessageType.Info);
                }
            }

            // Also runs when the force-share command did not execute.
            if (CreateContactGroups || !commandExecuted)
            {
                var sharedContactCommand = CreateSharedContactNamedSelectionCommand.Create(Window,
                  problemAreas.Cast<ICoincidentProblemArea>().ToList(),
                  selections,
                  this.MaxTolerance,
                  fromSelection);

                // The result of this command is not checked; the created-selection status is
                // reported either way.
                Session.Current.ExecuteCommandInStages(sharedContactCommand, delegate
      {
          ClearFixedProbleamAreas(problemAreas);
          UIStateChangeHelper.AddUIStateUndoAction(this, oldState, GetState());
          commandExecuted = true;
          return true;
      });

                if (count == 1)
                    Session.Current.StatusQueue.ReportStatus(String.Format(Resources.CreatedSingleNamedSelection, count), StatusMessageType.Info);
                else
                    Session.Current.StatusQueue.ReportStatus(String.Format(Resources.CreatedMultipleNamedSelection, count), StatusMessageType.Info);
            }

            // Re-taken so the next fix's undo action starts from the state after this one.
            oldState = GetState();
        }

        /// <summary>
        /// Full scan. It collects the part's bodies, drops every body belonging to parts that
        /// appear more than once with a live instance, then searches the rest for missed contacts
        /// and reports the count.
        /// </summary>
        public override void Initialize()
        {
            var mapping = ShareTopologyHelper.PopulateBodiesAndBeamsFromPart(Window, rootPart, false);

            // An interruption during body collection returns before the areas are cleared, so
            // earlier results stay visible.
            if (CheckInterrupt())
                return;

            ClearProblemAreas();

            var searchBodies = new HashSet<INominalBody>();
            searchBodies.AddRange(mapping.First);

            // Component instances behind part and sheet occurrences; the HashSet removes repeats.
            var occs = new HashSet<IPartComponent>();
            occs.AddRange(rootPart.WalkParts.OfType<IPartOcc>().Where(p => p.Type == PartType.Part || p.Type == PartType.Sheet).Select((occ) => { return occ.ImmediateInstance; }).OfType<IPartComponent>());

            // Groups instances by the source of their master part, so a part placed several times
            // shows up as one key with several instances.
            var dictBodies = new Dictionary<IPart, HashSet<IPartComponent>>();
            foreach (var occ in occs)
            {
                var part = occ.GetMaster().Source;
                HashSet<IPartComponent> instances;

                if (!dictBodies.TryGetValue(part, out instances))
                {
                    instances = new HashSet<IPartComponent>();
                    dictBodies.Add(part, instances);
                }

                instances.Add(occ);
            }

            var deactivateBodies = new HashSet<INominalBody>();
            foreach (var bodyMaster in dictBodies)
            {
                // A part with a single instance keeps its bodies in the search.
                if (bodyMaster.Value.Count < 2)
                    continue;

                // Looks for any instance with a body that is unlocked, visible under the window's
                // overrides and not suppressed. Example: a part placed three times with one such
                // body anywhere marks all three instances.
                bool hasUnSuppressedInstance = false;
                foreach (var instance in bodyMaster.Value)
                {
                    var singleOcc = instance.SourceOccurrence;
                    if (singleOcc == null)
                        continue;

                    if (singleOcc.WalkAllBodies.Any(body => body.IsLocked == false && body.IsVisible(Window.VisualOverrides) && !body.IsSuppressed()))
                        hasUnSuppressedInstance = true;

                    if (hasUnSuppressedInstance)
                        break;
                }

                if (hasUnSuppressedInstance)
                {
                    // For a marked part, collects bodies from each instance's walk up to its first
                    // locked body.
                    foreach (var instance in bodyMaster.Value)
                    {
                        var singleOcc = instance.SourceOccurrence;
                        if (singleOcc != null)
                            deactivateBodies.AddRange(singleOcc.WalkAllBodies.TakeWhile((body) => { return !body.IsLocked; }));

                    }
                }
            }

            // Removes the collected bodies from the search set before the contact search runs.
            searchBodies.ExceptWith(deactivateBodies);

            bool interrupted = false;

            ProblemAreas.AddUnique(ShareTopologyHelper.FindMissedContactAreas(rootPart,
               searchBodies,
               this,
              maxTolerance,
              false,
              ref interrupted).Select((area) => { return area as IProblemArea; }));
            // Never reports truncation; only the interruption flag from the search is passed on.
            UpdateProblemAreaStatusMessage(interrupted, false);
        }

        /// <summary>
        /// Creates the panel with the current tolerance, floored at the modeler's length accuracy.
        /// On disable, the handler unsubscribes before disposing, so no change event reaches a
        /// disposed panel.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new ForceShareTopoOptionsPanelGroup(optionsPanel, this);
                optionsGroup.ToleranceInput.SetValue(maxTolerance);
                optionsGroup.ToleranceInput.MinimumValue = Accuracy.LengthAccuracy;
                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            else
            {
                optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                optionsGroup.Dispose();
            }
        }

        /// <summary>
        /// Accepts faces, edges and sketch curves; any other evaluation is rejected.
        /// </summary>
        protected override bool IsValidSelection(IEvaluation selection)
        {
            if (selection is INominalFace)
                return true;
            if (selection is INominalEdge)
                return true;
            if (selection is ISketchCurve)
                return true;
            return false;
        }

        /// <summary>
        /// Precedence in geometry mode: Ctrl held, then any selection present, then the plain
        /// selection hint. Otherwise: preselection, selected areas, any areas, and finally the
        /// no-problems hint.
        /// </summary>
        protected override string PostHint()
        {
            if (Mode == SelectMode.SelectGeometry)
            {
                if (ModifierKeyHelper.IsPressed(Keys.Control))
                    return HintResources.CaeForceShareGeometryCtrlSelect;
                if (CurrentContext.Selection.Count > 0)
                    return HintResources.CaeForceShareTopoComplete;
                if (Mode == SelectMode.SelectGeometry)
                    return HintResources.CaeForceShareeometrySelect;
            }
            if (CurrentContext.Preselection != null)
                return HintResources.CaeForceSharePreSelect;
            if (SelectedProblemAreas.Count > 0)
                return HintResources.CaeForceShareTopoComplete;
            if (ProblemAreas.Count > 0)
                return HintResources.CaeForceShareTopoSelect;
            return HintResources.CaeForceShareNoProblems;
        }

        public override bool ProcessEscape()
        {
            return false;
        }

        /// <summary>
        /// Shows the area count with a singular wording for exactly one, and nothing when there are
        /// none.
        /// </summary>
        protected override string PreHint()
        {
            if (ProblemAreas.Count > 0)
            {
                if (ProblemAreas.Count == 1)
                    return String.Format(Resources.SingleContact, ProblemAreas.Count);
                else
                    return String.Format(Resources.MultipleContacts, ProblemAreas.Count);
            }
            return String.Empty;
        }

        /// <summary>
        /// Toggles exclusion on the handle under the cursor; clicks that are not on a problem area
        /// do nothing.
        /// </summary>
        public override void StartClickExcludeProblems()
        {
            IProblemArea problemArea = Window.ActiveTool.SelectedHandle as IProblemArea;
            if (problemArea == null)
                return;

            problemArea.IsExcluded = !problemArea.IsExcluded;
        }

        /// <summary>
        /// In geometry mode, a click on a problem-area handle fixes that area only while no picks
        /// are pending. Any other click goes to normal window selection, which raises
        /// SelectionChanging.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            switch (Mode)
            {
                case SelectMode.FixProblems:
                    StartClickProblems();
                    break;
                case SelectMode.ExcludeProblems:
                    StartClickExcludeProblems();
                    break;
                case SelectMode.SelectGeometry:
                    if (Window.ActiveTool.SelectedHandle is IProblemArea && selection.IsEmpty())
                        StartClickProblems();
                    else
                        Window.HandleSelection(CurrentContext);
                    break;
            }
        }

        /// <summary>
        /// Records how the area was clicked: a double click when it has more than one evaluation.
        /// An excluded area stops after that. Ctrl adds the area with a delayed update, Shift
        /// toggles it, and a plain click selects only this area and fixes it immediately.
        /// </summary>
        protected override void StartClickProblems()
        {
            IProblemArea problemArea = Window.ActiveTool.SelectedHandle as IProblemArea;
            if (problemArea == null)
                return;

            ICursorRay window = Window.ActiveView.CursorRay;

            if (window != null)
            {
                problemArea.SelectionInfo = new SelectionInfo(
                    problemArea.Evals.Count > 1 ? ClickType.Double : ClickType.Single, window.Ray, window.PixelSize, window.HitRadius);
            }

            if (problemArea.IsExcluded)
                return;

            using (new SetFlag(ignoreUndo, true, true))
            {
                if (!problemArea.IsInformational)
                {
                    bool ctrl = ModifierKeyHelper.IsPressed(Keys.Control);
                    bool shift = ModifierKeyHelper.IsPressed(Keys.Shift);

                    if (ctrl)
                        Select(problemArea, PickboxSelectionMergeType.DelayUpdate);
                    else if (shift)
                        Select(problemArea, PickboxSelectionMergeType.Toggle);
                    else
                    {
                        Select(CollectionHelper.Create(new[] { problemArea }), true);

                        FixProblems(CollectionHelper.Create(new[] { problemArea }), true);
                    }
                }
            }
        }

        /// <summary>
        /// Enables Fix Complete only when fixing is allowed and at least one area is neither
        /// informational nor excluded.
        /// </summary>
        protected override void ToolGuideFixComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = (UICommand)sender;
            bool enabled = false;
            switch (Mode)
            {
                case SelectMode.ExcludeProblems:
                case SelectMode.FixProblems:
                case SelectMode.SelectGeometry:
                    {
                        if (ProblemAreas.Any(problemArea => !problemArea.IsInformational && !problemArea.IsExcluded))
                            enabled = true;
                        break;
                    }
            }

            command.Enabled = AllowFix && enabled;
        }

        /// <summary>
        /// Entering geometry mode drops pending picks and all areas, so only manually detected
        /// contacts appear afterwards.
        /// </summary>
        protected override void ToolGuideFixSelectGeometry_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            Mode = SelectMode.SelectGeometry;

            selection.Clear();

            ClearProblemAreas();
        }

        /// <summary>
        /// Switching back to problem mode rescans the whole part.
        /// </summary>
        protected override void ToolGuideFixSelectProblem_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            Mode = SelectMode.FixProblems;
            Initialize();
        }

        /// <summary>
        /// Reports the area count first, then a separate warning when the search was interrupted.
        /// </summary>
        protected override void UpdateProblemAreaStatusMessage(bool interrupted, bool truncated)
        {
            StatusMessageType messageType = StatusMessageType.Info;

            if (ProblemAreas.Count == 0)
                Session.Current.StatusQueue.ReportStatus(Resources.NoContacts, StatusMessageType.Info);
            else if (ProblemAreas.Count == 1)
                Session.Current.StatusQueue.ReportStatus(String.Format(Resources.SingleContact, ProblemAreas.Count), StatusMessageType.Info);
            else
                Session.Current.StatusQueue.ReportStatus(String.Format(Resources.MultipleContacts, ProblemAreas.Count), StatusMessageType.Info);

            if (interrupted)
            {
                string message = "";
                messageType = StatusMessageType.Warning;

                message = String.Format("{0} {1}", Resources.FindForceShareStatusInterrupted, message);

                Session.Current.StatusQueue.ReportStatus(message, messageType);
            }
        }
        /// <summary>
        /// Drops all areas rather than rebuilding them; they come back through Initialize or manual
        /// detection.
        /// </summary>
        protected override void UpdateProblemAreas(bool forceRebuild)
        {
            ClearProblemAreas();
        }

        #endregion BaseFixHandler Members

        /// <summary>
        /// Needs at least two picks and runs inside a transaction. It gives up silently if any pick
        /// already belongs to a shared-topology group. Otherwise it converts the picks to modeler
        /// faces and edges and asks the modeler for coincident topology within MaxTolerance. Any
        /// coincident or non-coincident result produces one contact area holding all picks.
        /// </summary>
        public void ManualCoincidentDetection()
        {

            if (selection.Count > 1)
                using (new Transaction())
                {
                    List<IEvaluation> selections = new List<IEvaluation>();
                    selections.AddRange(selection);

                    // Maps each face, edge and beam already in a shared-topology group under the
                    // root part to its group. Dictionary.Add throws if one entity appears in two
                    // groups.
                    Dictionary<INominalEdge, ISharedTopologyEdgeGroup> dictEdges = new Dictionary<INominalEdge, ISharedTopologyEdgeGroup>();
                    Dictionary<IBeam, ISharedTopologyEdgeGroup> dictBeams = new Dictionary<IBeam, ISharedTopologyEdgeGroup>();
                    Dictionary<INominalFace, ISharedTopologyFaceGroup> dictFaces = new Dictionary<INominalFace, ISharedTopologyFaceGroup>();

                    IList<ISharedTopologyFaceGroup> faceGroups = rootPart.GetChildren<ISharedTopologyFaceGroup>();
                    IList<ISharedTopologyEdgeGroup> edgeGroups = rootPart.GetChildren<ISharedTopologyEdgeGroup>();

                    foreach (var faceGroup in faceGroups)
                        foreach (var face in faceGroup.Faces)
                            dictFaces.Add(face, faceGroup);

                    foreach (var edgeGroup in edgeGroups)
                    {
                        foreach (var edge in edgeGroup.Edges)
                            dictEdges.Add(edge, edgeGroup);

                        foreach (var beam in edgeGroup.Beams)
                            dictBeams.Add(beam, edgeGroup);
                    }

                    // One pick already in a group stops detection with no area and no status
                    // message. A sketch curve is checked through its beam.
                    bool isCompleteSpecification = true;
                    foreach (var item in selections)
                    {
                        if (item is INominalFace)
                        {
                            if (dictFaces.ContainsKey((INominalFace)item))
                            {
                                isCompleteSpecification = false;
                                break;
                            }
                        }
                        else if (item is INominalEdge)
                        {
                            if (dictEdges.ContainsKey((INominalEdge)item))
                            {
                                isCompleteSpecification = false;
                                break;
                            }
                        }
                        else if (item is IBeam)
                        {
                            if (dictBeams.ContainsKey((IBeam)item))
                            {
                                isCompleteSpecification = false;
                                break;
                            }
                        }
                        else if (item is ISketchCurve)
                        {
                            IBeam beam = BeamReferenceHelper.GetBeamForSegment((ISketchCurve)item);
                            if (beam != null && dictBeams.ContainsKey(beam))
                            {
                                isCompleteSpecification = false;
                                break;
                            }
                        }
                    }

                    if (!isCompleteSpecification)
                        return;

                    // Collects the picks that actually reach the modeler query; a sketch curve is
                    // recorded as its beam, and a beam without a path is left out.
                    List<IEvaluation> evals = new List<IEvaluation>();

                    var taskOptions = new ProgressTrackerTask.Options
                    {
                        PopupOptions = ProgressPopupOptions.Popup,
                        Delay = false
                    };

                    // Shows a popup progress tracker with 6 steps, with no delay before it
                    // appears.
                    using (var task = new ProgressTrackerTask(Resources.SearchContacts,
                        6,
                        taskOptions))
                    {
                        TessellationInfo tess = new TessellationInfo(1,
                            UserSettings.Default.MultiThreadedFaceting);

                        IList<Pair<Point3D, ICollection<ITopology>>> nonCoincidentTopology = null;
                        ICollection<ICollection<ITopology>> coincidentTopology = null;

                        using (new SetInterruptibleCursor(Session.Current))
                        {
                            // Interrupts are allowed only for this search; the finally block
                            // restores the previous setting even when the query throws.
                            bool tempRestore = DefaultModeler.Modeler.Settings.AllowInterrupts;
                            DefaultModeler.Modeler.Settings.AllowInterrupts = true;
                            try
                            {
                                HashSet<IFace> modelerFaces = new HashSet<IFace>();
                                HashSet<IEdge> modelerEdges = new HashSet<IEdge>();

                                foreach (var item in selections)
                                {
                                    if (item is INominalFace)
                                    {
                                        // A face contributes its bounding edges as well as itself.
                                        modelerFaces.Add(((IDesignFace)item).ModelerFace);
                                        modelerEdges.AddRange(((INominalFace)item).Edges.Select((edge) => { return ((IDesignEdge)edge).ModelerEdge; }));
                                        evals.Add(item);
                                    }
                                    else if (item is INominalEdge)
                                    {
                                        modelerEdges.Add(((IDesignEdge)item).ModelerEdge);
                                        evals.Add(item);
                                    }
                                    else if (item is IBeam)
                                    {
                                        ITrimmedCurve curve;
                                        if (((IBeam)item).TryGetPath(out curve))
                                        {
                                            evals.Add(item);
                                            // A beam has no modeler edge, so its path is built
                                            // into a curve body, and that body's first edge is
                                            // used in the query.
                                            ISolidBody body = DefaultModeler.Modeler.CreateModel().CreateCurve(curve);
                                            modelerEdges.Add(((IBodyWithEdgesInternal)body).Edges.FirstOrDefault());
                                        }
                                    }
                                    else if (item is ISketchCurve)
                                    {
                                        IBeam beam = BeamReferenceHelper.GetBeamForSegment((ISketchCurve)item);
                                        ITrimmedCurve curve;
                                        if (beam != null && beam.TryGetPath(out curve))
                                        {
                                            evals.Add(beam);
                                            ISolidBody body = DefaultModeler.Modeler.CreateModel().CreateCurve(curve);
                                            modelerEdges.Add(((IBodyWithEdgesInternal)body).Edges.FirstOrDefault());
                                        }
                                    }
                                }

                                // The first collection of each pair is empty; all picked faces and
                                // edges are in the second.
                                coincidentTopology = DefaultModeler.Modeler.FindCoincidentTopology(
                                    new Pair<ICollection<IFace>, ICollection<IFace>>(new List<IFace>(), modelerFaces),
                                    new Pair<ICollection<IEdge>, ICollection<IEdge>>(new List<IEdge>(), modelerEdges),
                                    MaxTolerance,
                                    tess, task, false, out nonCoincidentTopology);
                            }
                            catch (Exception)
                            {

                            }
                            finally
                            {
                                DefaultModeler.Modeler.Settings.AllowInterrupts = tempRestore;
                            }

                            // One area with every collected entity and the current tolerance is
                            // added when either result list is non-empty.
                            if ((coincidentTopology != null && coincidentTopology.Count > 0) || (nonCoincidentTopology != null && nonCoincidentTopology.Count > 0))
                            {
                                ProblemAreas.AddUnique(CreateCoincidentContactProblemArea(evals, this.MaxTolerance) as IProblemArea);
                            }
                        }
                    }


                    UpdateProblemAreaStatusMessage(false, false);

                }
        }

        /// <summary>
        /// New areas hang under RootProblemArea and keep the tolerance used to find them.
        /// </summary>
        public ICoincidentProblemArea CreateCoincidentContactProblemArea(ICollection<IEvaluation> contacts, double tolerance)
        {
            return new CoincidentContactProblemArea(RootProblemArea, contacts, tolerance);
        }

        /// <summary>
        /// Created when the options panel is enabled and disposed when it is disabled.
        /// </summary>
        private ForceShareTopoOptionsPanelGroup optionsGroup;

        #region Public Members

        /// <summary>
        /// Backed by the persisted option, so the choice outlasts this handler instance.
        /// </summary>
        public bool CreateContactGroups
        {
            get { return createContactGroups.CurrentValue; }
            set { createContactGroups.CurrentValue = value; }
        }

        #endregion Public Members
        #region Internal Fields

        private readonly PersistentToolOption<bool> createContactGroups;
        #endregion Internal Fields
    }
}
