/*
 * Drives the small-faces find-and-fix tool. It finds problem faces on bodies by area, by width
 * (slivers) and, when an incubator option is on, as sliver appendages, and it builds fix commands
 * for the chosen faces. Thresholds and on/off flags sit in static fields, so they outlive a single
 * handler. InitializeToolOptions copies them into a SmallFacesOptionsPanelGroup on enable and back
 * on disable, and the toggle commands flip the flags and rebuild the problem list. A sample-face
 * mode lets one click on a face set the maximum area. FixProblems groups the faces it will fix,
 * splits off faces with no display, and runs all resulting commands as one wrapper command.
 */
using OblaLio.Commands;
using OblaLio.UICommands;
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Geometry;
using System.Windows.Forms;
using OblaLio.UserInterface;
using OblaLio.Properties;
using Keys = System.Windows.Forms.Keys;

namespace OblaLio.UserInterface
{
    class FixSmallFacesHandler : BaseFixHandler
    {
        /// <summary>
        /// Null until InitializeToolOptions runs with enable set; every member that reads the panel
        /// inputs depends on that call having happened.
        /// </summary>
        protected SmallFacesOptionsPanelGroup optionsGroup;

        /// <summary>
        /// While true, a click picks a sample face instead of selecting. StartClick clears it on a
        /// face hit, and so do the problem and geometry mode commands.
        /// </summary>
        private bool selectingSample;

        /// <summary>
        /// Static, so every handler instance shares these values. area and width are written back
        /// only when the options panel is disabled.
        /// </summary>
        private static double area = FixSmallFacesCommand.DefaultMaxArea;
        private static bool areaEnabled = true;
        private static double width = FixSmallFacesCommand.DefaultMaxWidth;
        private static bool widthEnabled = true;
        private static bool sliverAppendageEnabled = false;

        /// <summary>
        /// NaN marks area search as switched off. The value is the one last saved at panel disable,
        /// not the live panel value that GetCurrentArea reads.
        /// </summary>
        public double GetArea()
        {
            if (areaEnabled == false)
            {
                return Double.NaN;
            }
            return area;
        }

        /// <summary>
        /// Same rule as GetArea: NaN while sliver search is off, otherwise the width saved at the
        /// last panel disable.
        /// </summary>
        public double GetWidth()
        {
            if (widthEnabled == false)
            {
                return Double.NaN;
            }
            return width;
        }

        public double GetCurrentWidth()
        {
            return optionsGroup.WidthInput.Value;
        }

        public double GetCurrentArea()
        {
            return optionsGroup.AreaInput.Value;
        }

        public FixSmallFacesTool FixSmallFacesTool { get; set; }

        public FixSmallFacesHandler(IInteractionWindow window) : base(window)
        {
            // Follows the incubator option each time a handler is created.
            sliverAppendageEnabled = IncubatorOptions.FindSliverAppendage == true;
        }

        public SmallFacesOptionsPanelGroup OptionsGroup
        {
            get { return optionsGroup; }
            set { optionsGroup = value; }
        }

        /// <summary>
        /// Passes the enabled state to five command registrations. The two Hud ids share execute
        /// and update methods with the main area and sliver ids, so both sets of controls toggle
        /// and show the same static flags.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                base.IsEnabled = value;

                UICommandHelper.SetCommandHandlers("ToolGuideFixSelectSampleFace",
                    ToolGuideFixSelectSampleFace_Execute, ToolGuideFixSelectSampleFace_Update, value);
                UICommandHelper.SetCommandHandlers("CaeFixSmallFacesFindByArea",
                    CaeFixSmallFacesFindByArea_Execute, CaeFixSmallFacesFindByArea_Update, value);
                UICommandHelper.SetCommandHandlers("CaeFixSmallFacesFindSlivers",
                    CaeFixSmallFacesFindSlivers_Execute, CaeFixSmallFacesFindSlivers_Update, value);
                UICommandHelper.SetCommandHandlers("CaeFixSmallFacesFindByAreaHud",
                    CaeFixSmallFacesFindByArea_Execute, CaeFixSmallFacesFindByArea_Update, value);
                UICommandHelper.SetCommandHandlers("CaeFixSmallFacesFindSliversHud",
                    CaeFixSmallFacesFindSlivers_Execute, CaeFixSmallFacesFindSlivers_Update, value);
            }
        }

        /// <summary>
        /// Enable must come before disable: the disable branch reads and disposes the optionsGroup
        /// that the enable branch created.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {

            if (enable)
            {
                optionsGroup = new SmallFacesOptionsPanelGroup(optionsPanel, this);
                // Needs optionsGroup to exist, so it can only run after the group is built; it
                // greys out the inputs whose flag is off.
                EnableToolOptionsControls();

                optionsGroup.AreaInput.SetValue(area);
                optionsGroup.AreaInput.MinimumValue = 0;
                optionsGroup.WidthInput.SetValue(width);
                optionsGroup.WidthInput.MinimumValue = 0;
                // Width is kept between 0 and 0.1. Area has only a lower bound of 0.
                optionsGroup.WidthInput.MaximumValue = .1;
            }
            else
            {
                // Panel values are saved into the statics before the group is disposed below, so
                // the next handler starts from them.
                area = optionsGroup.AreaInput.Value;
                width = optionsGroup.WidthInput.Value;
            }

            if (enable)
            {
                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            else
            {
                optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
            }
            if (!enable)
            {
                optionsGroup.Dispose();
            }
        }

        /// <summary>
        /// Any edit in the panel forces a full rebuild of the problem list with the new thresholds.
        /// </summary>
        void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            UpdateProblemAreas(true);
        }


        public void CaeFixSmallFacesFindByArea_Execute(object sender, UICommandEventArgs e)
        {
            // Commands are ignored while the tool is not active, so a shared command id cannot
            // flip flags for an inactive tool.
            if (!IsActive) return;
            // Toggles the static flag, then greys or enables the matching input and rebuilds the
            // list with that criterion added or dropped.
            areaEnabled = !areaEnabled;
            EnableToolOptionsControls();
            UpdateProblemAreas(forceRebuild: true);
        }
        public void CaeFixSmallFacesFindByArea_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            ((UICommand)sender).Checked = areaEnabled;
        }

        void CaeFixSmallFacesFindSlivers_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            widthEnabled = !widthEnabled;
            EnableToolOptionsControls();
            UpdateProblemAreas(forceRebuild: true);
        }

        void CaeFixSmallFacesFindSlivers_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            ((UICommand)sender).Checked = widthEnabled;
        }

        void ToolGuideFixSelectSampleFace_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            // Toggles sample mode. Entering it while in problem mode clears the problem highlights
            // so the user can pick any face.
            selectingSample = !selectingSample;

            if (selectingSample && Mode == SelectMode.SelectProblem)
            {
                ClearProblemAreas();
            }
        }

        void ToolGuideFixSelectSampleFace_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            UICommand command = (UICommand)sender;

            command.Enabled = true;
            command.Checked = selectingSample; // check the button if we are in this 'mode'
        }

        protected override void ToolGuideFixSelectProblem_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            // The base switches modes first; leaving sample mode afterwards means a later click is
            // handled as a normal selection.
            base.ToolGuideFixSelectProblem_Execute(sender, e);
            selectingSample = false; // no need to keep selecting the sample once you've started with problems
        }

        protected override void ToolGuideFixSelectProblem_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            if (selectingSample)
            {
                // if the user is currently selecting the sample face, we don't want the problem mode
                // to be 'checked'
                ((UICommand)sender).Checked = false;
                return;
            }
            base.ToolGuideFixSelectProblem_Update(sender, e);
        }

        protected override void ToolGuideFixSelectGeometry_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            base.ToolGuideFixSelectGeometry_Execute(sender, e);
            selectingSample = false; // no need to keep selecting the sample once you've started with problems
        }

        protected override void ToolGuideFixSelectGeometry_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            if (selectingSample)
            {
                // if the user is currently selecting the sample face, we don't want the geometry mode
                // to be 'checked'
                ((UICommand)sender).Checked = false;
                return;
            }
            base.ToolGuideFixSelectGeometry_Update(sender, e);
        }

        public override void StartClick(ILine cursorRay)
        {
            // In sample mode the click is consumed even if it hits no face: the mode stays on and
            // the base never sees the click.
            if (selectingSample)
            {
                var nomFace = CurrentContext.Preselection as INominalFace;
                if (nomFace != null)
                {
                    // This will also force an update
                    optionsGroup.AreaInput.SetValue(nomFace.ModelerFace.Area);
                    // The tool is told the same area when one is attached; the null check skips it
                    // when FixSmallFacesTool is unset.
                    FixSmallFacesTool?.UpdateMaxArea(nomFace.ModelerFace.Area);
                    selectingSample = false;
                    UpdateProblemAreas(forceRebuild: true);
                }
                return;
            }
            base.StartClick(cursorRay);
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies,
            out bool interrupted, out bool truncated)
        {
            // Thresholds come from the live panel inputs, not from the static copies.
            double maxArea = optionsGroup.AreaInput.Value;
            double maxWidth = optionsGroup.WidthInput.Value;

            InitializeCheckInterrupt(out interrupted, out truncated);
            var findInterruptor = new FindInterruptor(this);
            var options = new ProgressTrackerTask.Options() { PopupOptions = ProgressPopupOptions.Popup, Delay = false };
            // The step count covers two steps per body for the area branch and one step per body
            // for the sliver and appendage passes.
            int nStates = ((areaEnabled ? 2 : 0) + (widthEnabled ? 1 : 0) + (sliverAppendageEnabled ? 1 : 0)) * nomBodies.Count;
            List<IProblemArea> problemAreas = new List<IProblemArea>();
            // For example, with area and width on, appendage off and 3 bodies, the tracker gets (2
            // + 1 + 0) * 3 = 9 steps, matching one Step call per body in each pass below.
            using (var trackTask = new ProgressTrackerTask(null, nStates, options))
            {
                using (new SetInterruptibleCursor(Session.Current))
                {
                    if (areaEnabled)
                    {
                        foreach (var nomBody in nomBodies)
                        {
                            trackTask.Step(string.Format
                                (Properties.Resources.ProcessingBody, CaptionHelper.GetName(nomBody, true)));
                            // First area pass: each face with no display becomes its own problem
                            // area. When CheckLimitAndRefreshDisplay reports the limit reached,
                            // the partial list is returned with truncated set.
                            foreach (var nomFace in FindFixHelper.FindNoDisplayFaces(nomBody, findInterruptor))
                            {
                                problemAreas.Add(new FaceProblemArea(RootProblemArea, CollectionHelper.Collection(nomFace), this));
                                if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                                {
                                    return problemAreas;
                                }
                            }
                        }

                        foreach (var nomBody in nomBodies)
                        {
                            trackTask.Step(string.Format
                                (Properties.Resources.ProcessingBody, CaptionHelper.GetName(nomBody, true)));
                            foreach (var nomFace in FindFixHelper.FindSmallFaces(nomBody, maxArea, findInterruptor))
                            {
                                // Faces already found in an earlier pass are skipped, so a face
                                // appears in at most one problem area. The limit check still runs
                                // for skipped faces.
                                if (FindProblemArea(nomFace, problemAreas) == null)
                                {
                                    problemAreas.Add(new FaceProblemArea(RootProblemArea, CollectionHelper.Collection(nomFace), this));
                                }
                                if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                                {
                                    return problemAreas;
                                }
                            }
                        }
                    }

                    // find sliver faces
                    if (widthEnabled)
                    {
                        foreach (var nomBody in nomBodies)
                        {
                            trackTask.Step(string.Format
                                (Properties.Resources.ProcessingBody, CaptionHelper.GetName(nomBody, true)));
                            // The width pass checks for interruption before each body and stops
                            // early, leaving later bodies unscanned.
                            if ((object)findInterruptor != null && findInterruptor.Check()) interrupted = true;
                            if (interrupted) break;
                            foreach (var nomFace in FindFixHelper.FindSliverFacesUsingAcisDetect(nomBody, maxWidth, findInterruptor))
                            {
                                if (FindProblemArea(nomFace, problemAreas) == null)
                                {
                                    problemAreas.Add(new FaceProblemArea(RootProblemArea, CollectionHelper.Collection(nomFace),
                                        this));
                                }

                                if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                                {
                                    return problemAreas;
                                }
                            }
                        }
                    }

                    // This check runs even when width search is off. Without an interruption,
                    // Reset clears the interruptor's state so the appendage pass below starts
                    // fresh.
                    if (findInterruptor.Interrupted)
                    {
                        interrupted = true;
                        return problemAreas;
                    }
                    else { findInterruptor.Reset(); }

                    if (sliverAppendageEnabled)
                    {
                        foreach (var nomBody in nomBodies)
                        {
                            trackTask.Step(string.Format
                                (Properties.Resources.ProcessingBody, CaptionHelper.GetName(nomBody, true)));
                            // The appendage search uses the area threshold, not the width. The
                            // second item of each tuple goes to the problem area along with the
                            // face.
                            foreach (var appendageSoftEdgeTuple in FindFixHelper.FindSliverAppendage(nomBody,
                                maxArea, findInterruptor))
                            {
                                if (FindProblemArea(appendageSoftEdgeTuple.Item1, problemAreas) == null)
                                {
                                    problemAreas.Add(new FaceSliverAppendageProblemArea(RootProblemArea,
                                        CollectionHelper.Collection(appendageSoftEdgeTuple.Item1), appendageSoftEdgeTuple.Item2,
                                        this));
                                }

                                if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                                {
                                    return problemAreas;
                                }
                            }
                        }
                    }

                    if (findInterruptor.Interrupted)
                    {
                        interrupted = true;
                        return problemAreas;
                    }
                }
            }

            return problemAreas;
        }

        /// <summary>
        /// Linear scan that returns the first area whose Evals hold the face, or null. Called once
        /// per found face, so the cost grows with the square of the number of areas.
        /// </summary>
        private static IProblemArea FindProblemArea(INominalFace nomFace, ICollection<IProblemArea> problemAreas)
        {
            foreach (var problemArea in problemAreas)
            {
                if (problemArea.Evals.Contains(nomFace)) { return problemArea; }
            }
            return null;
        }


        protected override void FixProblems(ICollection<IProblemArea> problemAreas, bool fromSelection)
        {
            // ignoreUndo is set for the whole fix and restored when the block ends.
            using (new SetFlag(ignoreUndo, true))
            {
                // Picks the selection points the wrapper command receives: excluded areas when
                // fixing everything, or non-excluded ones when fixing from the selection.
                var allSelectionPoints =
                    problemAreas.Where(p => (p.IsExcluded && fromSelection == false)
                                    || (p.IsExcluded == false && fromSelection == true))
                        .Select(p => p.SelectionPoints).ToList();

                var allIdFace = new HashSet<INominalFace>();

                List<IFixCommand> listFixSelectionFace = new List<IFixCommand>();
                // Informational and excluded areas contribute no faces. Each face is mapped to its
                // master, so the set holds one entry even when the same face comes from several
                // occurrences.
                foreach (var problemArea in problemAreas)
                {
                    if (problemArea.IsInformational) { continue; }
                    if (problemArea.IsExcluded) { continue; }
                    foreach (IEvaluation eval in problemArea.Evals)
                    {
                        var nomFace = eval as INominalFace;
                        if (nomFace != null)
                        {
                            nomFace = Occurrence.GetMaster(nomFace);
                            allIdFace.Add(nomFace);
                        }
                    }
                }
                ICollection<ICollection<INominalFace>> allFaceSelectionGroup = null;
                // With the incubator option every face is fixed on its own; otherwise adjacent
                // faces are grouped. For example, adjacent A and B plus a separate C give {A},
                // {B}, {C} versus {A, B}, {C}.
                if (IncubatorOptions.SmallFacesFPQ == true)
                {
                    allFaceSelectionGroup = new List<ICollection<INominalFace>>();
                    foreach (INominalFace face in allIdFace)
                    {
                        List<INominalFace> group = new List<INominalFace>();
                        group.Add(face);
                        allFaceSelectionGroup.Add(group);
                    }
                }
                else
                {
                    allFaceSelectionGroup = ConnectivityHelper.GetConnectedFaceGroups(allIdFace);
                }
                ICollection<ICollection<INominalFace>> allIdNoDisplayFaceSelectionGroup = null;
                {
                    // Faces with no display are removed from every group and regrouped by
                    // connectivity on their own, so they get separate commands. The groups must be
                    // mutable for Remove to work.
                    var allIdNoDisplayFace = FindFixHelper.FindNoDisplayFaces(allIdFace);
                    foreach (ICollection<INominalFace> remainingFaceSelectionGroup in allFaceSelectionGroup)
                    {
                        foreach (INominalFace idNoDisplayFace in allIdNoDisplayFace)
                        {
                            remainingFaceSelectionGroup.Remove(idNoDisplayFace);
                        }
                    }
                    allIdNoDisplayFaceSelectionGroup = ConnectivityHelper.GetConnectedFaceGroups(allIdNoDisplayFace);


                    foreach (ICollection<INominalFace> remainingFaceSelectionGroup in allFaceSelectionGroup)
                    {
                        // A group that held only no-display faces is now empty and produces no
                        // command.
                        if (remainingFaceSelectionGroup.Count > 0)
                        {
                            IFixCommand cmd =
                                Fix(
                                    SelectionPoint.CreateCollection(
                                        new CollectionConverter<INominalFace, IEvaluation>(remainingFaceSelectionGroup)));
                            // Fix may return null; such groups are left out of the wrapper.
                            if (cmd != null)
                            {
                                listFixSelectionFace.Add(cmd);
                            }
                        }
                    }


                    if (allIdNoDisplayFaceSelectionGroup.Count > 0)
                    {
                        foreach (ICollection<INominalFace> allIdNoDisplayFaceSelection in allIdNoDisplayFaceSelectionGroup)
                        {
                            IFixCommand cmd =
                                FixNoDisplay(
                                    SelectionPoint.CreateCollection(
                                        new CollectionConverter<INominalFace, IEvaluation>(allIdNoDisplayFaceSelection)),
                                    allIdNoDisplayFaceSelection);
                            listFixSelectionFace.Add(cmd);
                        }
                    }

                    if (listFixSelectionFace.Count > 0)
                    {
                        // The number fixed is the drop in problemAreas.Count across
                        // ExecuteCommand. For example, 5 before and 2 after reports 3 with the
                        // plural message, and no drop gives a warning.
                        int countBefore = problemAreas.Count;
                        ExecuteCommand(new FixSmallFacesCommandWrapper(listFixSelectionFace, false, allSelectionPoints, fromSelection));

                        int fixedCnt = countBefore - problemAreas.Count;
                        StatusMessageType messageType;
                        string statusText;
                        if (fixedCnt == 0)
                        {
                            messageType = StatusMessageType.Warning;
                            statusText = Properties.Resources.FindStatusFixedNone;
                        }
                        else if (fixedCnt == 1)
                        {
                            messageType = StatusMessageType.Information;
                            statusText = Properties.Resources.FindStatusFixedOne;
                        }
                        else
                        {
                            messageType = StatusMessageType.Information;
                            statusText = string.Format(Properties.Resources.FindStatusFixedMultiple, fixedCnt);
                        }

                        Session.Current.StatusQueue.ReportStatus(statusText, messageType);
                    }
                }
            }
        }

        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            // A criterion that is switched off is passed as null rather than as its threshold,
            // using the live panel values.
            double? area = null;
            if (areaEnabled)
            {
                area = optionsGroup.AreaInput.Value;
            }

            double? width = null;
            if (widthEnabled)
            {
                width = optionsGroup.WidthInput.Value;
            }

            return new FixSmallFacesCommand(Window, selectionPoints, area, width);
        }

        /// <summary>
        /// The fix of faces that have no display: the same command as the small faces of the
        /// selection, with those faces deleted with healing and no sliver removal first.
        /// </summary>
        private IFixCommand FixNoDisplay(ICollection<SelectionPoint> selectionPoints, ICollection<INominalFace> noDisplayFaces)
        {
            // The cast holds because Fix in this class always builds a FixSmallFacesCommand.
            FixSmallFacesCommand command = (FixSmallFacesCommand)Fix(selectionPoints);
            command.AddNoDisplayFaces(noDisplayFaces);
            return command;
        }

        public override bool IsValid(IEvaluation selection)
        {
            // In sample mode any face counts as valid, whatever the base class would accept.
            if (selectingSample)
            {
                return selection is INominalFace;
            }
            return base.IsValid(selection);
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            if (!(selection is INominalFace))
            {
                return false;
            }
            return true;
        }

        public override PickBoxFilter PickBoxFilter => PickBoxFilter.Face;

        /// <summary>
        /// Order matters: sample mode wins, then the geometry-mode cases (Ctrl held, a selection,
        /// none), then preselection, selected problems, any problems, and finally the no-problems
        /// hint.
        /// </summary>
        protected override string PostHint()
        {
            if (selectingSample)
            {
                return Properties.HintResources.CaeSmallFacesSelectSampleFace;
            }
            if (Mode == SelectMode.SelectGeometry && ModifierKeyHelper.IsPressed(Keys.Control))
            {
                return Properties.HintResources.CaeSmallFacesGeometryCtrlSelect;
            }
            if (Mode == SelectMode.SelectGeometry && CurrentContext.Selection.Count > 0) { return Properties.HintResources.CaeSmallFacesComplete; }
            if (Mode == SelectMode.SelectGeometry) { return Properties.HintResources.CaeSmallFacesGeometrySelect; }
            if (CurrentContext.Preselection != null) { return Properties.HintResources.CaeSmallFacesPreSelect; }
            if (SelectedProblemAreas.Count > 0) { return Properties.HintResources.CaeSmallFacesComplete; }
            if (ProblemAreas.Count > 0) { return Properties.HintResources.CaeSmallFacesSelect; }
            return Properties.HintResources.CaeSmallFacesNoProblems;
        }

        protected override String PreHint()
        {
            // One area gives the singular hint, several give the plural hint with the count, and
            // none gives an empty string.
            if (ProblemAreas.Count == 1) { return Properties.HintResources.CAESmallFacesPreHintSingle; }
            if (ProblemAreas.Count > 0) { return string.Format(Properties.HintResources.CAESmallFacesPreHintPlural, ProblemAreas.Count); }
            return string.Empty;
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // The sample-face button is added before the base class adds its own buttons.
            dialog.AddButton(UICommands.UICommandManager.Instance.GetUICommand("ToolGuideFixSelectSampleFace"));
            base.InitializeToolGuideDialog(dialog);
        }

        /// <summary>
        /// Dereferences optionsGroup, so it must only run after InitializeToolOptions has built the
        /// group.
        /// </summary>
        private void EnableToolOptionsControls()
        {
            optionsGroup.AreaInput.Enabled = areaEnabled;
            optionsGroup.WidthInput.Enabled = widthEnabled;
        }
    }
}
