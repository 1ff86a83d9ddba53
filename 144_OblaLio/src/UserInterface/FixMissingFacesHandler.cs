/*
 * Drives the missing-faces tool. When enabled, it builds the find and fixing-methods option groups
 * and seeds them from static Angle and Distance, which survive between activations. It re-runs the
 * search whenever a find option changes. FindProblemAreas walks each body, collects edge chains
 * from FindFixHelper, and turns them into merged EdgeProblemAreas, smallest chains first. Fix
 * builds a FixMissingFacesCommand from the current option values. When disabled, it saves the
 * values back and disposes both groups.
 */
using System;
using System.Collections.Generic;

using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// FixMissingFaces InteractionMode command handler
    /// </summary>
    internal class FixMissingFacesHandler : BaseFixHandler
    {
        /// <summary>
        /// Static, so the last angle and distance the user entered carry over to the next
        /// activation of this tool in the same process.
        /// </summary>
        private static double Angle = FixGapsHandler.DefaultMaxEdgeAngle;
        private static double Distance = FixGapsHandler.DefaultMaxEdgeDistance;
        public FindMissingFacesOptionsPanelGroup OptionsGroup;
        public FixingMethodsPanelGroup FixMethodsGroup;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="window">InteractionWindow this handler is associated with</param>
        public FixMissingFacesHandler(IInteractionWindow window) : base(window) {}

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                OptionsGroup = new FindMissingFacesOptionsPanelGroup(optionsPanel, this);
                // The starting fix method depends on the LegacyBehavior check: Patch when it
                // returns true, Multipatch otherwise.
                FixMissingFacesCommand.FixMethods fixtype = LegacyBehavior.IsCurrent(1.291)
                    ? FixMissingFacesCommand.FixMethods.Patch
                    : FixMissingFacesCommand.FixMethods.Multipatch;
                FixMethodsGroup = new FixingMethodsPanelGroup(optionsPanel, fixtype);
                // Angle is bounded to 0 through 360 degrees, expressed in radians. Distance gets
                // only a lower bound of 0.
                OptionsGroup.AngleInput.SetValue(Angle);
                OptionsGroup.AngleInput.MinimumValue = 0;
                OptionsGroup.AngleInput.MaximumValue = AngleHelper.ToRadians(360);
                OptionsGroup.DistanceInput.SetValue(Distance);
                OptionsGroup.DistanceInput.MinimumValue = 0;
            }
            else
            {
                // Values are saved before disposal below, so they must be read here while the
                // inputs still exist.
                Angle = OptionsGroup.AngleInput.Value;
                Distance = OptionsGroup.DistanceInput.Value;
            }

            // The handler is attached on enable and detached on disable, so a disabled tool no
            // longer re-runs the search when options change.
            if (enable)
                OptionsGroup.ValueChanged += optionsGroup_ValueChanged;
            else
                OptionsGroup.ValueChanged -= optionsGroup_ValueChanged;

            // Disposal comes last, after the values are saved and the handler is detached. The
            // fixing-methods group unregisters its command handlers when it is disposed.
            if (!enable)
            {
                OptionsGroup.Dispose();
                FixMethodsGroup.Dispose();
            }
        }

        public void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            UpdateProblemAreas(true);
        }

        /// <summary>
        /// Reads both limits once, so edits made during the search do not affect it. One progress
        /// step is taken per body.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            double maxAngle = OptionsGroup.AngleInput.Value;
            double maxDistance = OptionsGroup.DistanceInput.Value;

            InitializeCheckInterrupt(out interrupted, out truncated);
            FindInterruptor interruptor = new FindInterruptor(this);

            List<IProblemArea> problemAreas = new List<IProblemArea>();
            using (ProgressTrackerTask progress = new ProgressTrackerTask(Properties.Resources.ProgressTitleFindingProblemAreas, nomBodies.Count, ProgressTrackerTask.Options.PopupNoDelay))
                foreach (INominalBody nomBody in nomBodies)
                {
                    progress.Step(string.Format(Properties.Resources.ProcessingBody, nomBody.GetName(true)));
                    List<ICollection<INominalEdge>> discontinuities = new List<ICollection<INominalEdge>>();
                    foreach (ICollection<INominalEdge> discontinuity in FindFixHelper.FindMissingFaces(nomBody, maxAngle, maxDistance, interruptor))
                    {
                        discontinuities.Add(discontinuity);
                    }
                    // Sorts chains by edge count, ascending. For example, chains with 5, 2 and 3
                    // edges are processed as 2, 3, 5. List.Sort is not stable, so chains with
                    // equal counts may swap.
                    discontinuities.Sort(delegate(ICollection<INominalEdge> chain1, ICollection<INominalEdge> chain2) { return chain1.Count.CompareTo(chain2.Count); });
                    foreach (ICollection<INominalEdge> discontinuity in discontinuities)
                    {
                        IProblemArea problemArea = new EdgeProblemArea(RootProblemArea, discontinuity, this);
                        MergeProblemArea(problemArea, problemAreas);
                        // Returns early, with truncated set, once CheckLimitAndRefreshDisplay
                        // reports the limit. The interruptor check below is then skipped.
                        if (CheckLimitAndRefreshDisplay(problemAreas, out truncated)) return problemAreas;
                    }
                }
            // Both branches return the same list. Only the interrupted flag differs.
            if (interruptor.Interrupted)
            {
                interrupted = true;
                return problemAreas;
            }
            return problemAreas;
        }

        protected override FixArrayCommand FixWrapper(List<IFixCommand> commands, ICollection<ICollection<SelectionPoint>> excludedAreas)
        {
            return new FixMissingFacesCommandWrapper(commands, this.ShowPopupProgressForm, excludedAreas);
        }

        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            // Uses the live input values rather than the static copies, which are only updated on
            // disable.
            return new FixMissingFacesCommand(Window, selectionPoints, FixMethodsGroup.FixMethod, OptionsGroup.AngleInput.Value, OptionsGroup.DistanceInput.Value, FixMethodsGroup.AllowMultiPatch);
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            INominalEdge nomEdge = selection as INominalEdge;
            if (nomEdge == null) return false;
            // Only nominal edges whose modeler edge is of type Line are accepted. Any other
            // evaluation is rejected.
            return nomEdge.ModelerEdge.Type == EdgeType.Line;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Edges; }
        }

        protected override string PostHint()
        {
            // The checks run in order, and the first match wins. In SelectGeometry mode, a held
            // Ctrl key takes precedence over an existing selection.
            if (Mode == SelectMode.SelectGeometry && ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
                return Properties.HintResources.CaeMissingFacesGeometryCtrlSelect;
            if (Mode == SelectMode.SelectGeometry && CurrentContext.Selection.Count > 0)
                return Properties.HintResources.CaeMissingFacesComplete;
            if (Mode == SelectMode.SelectGeometry)
                return Properties.HintResources.CaeMissingFacesGeometrySelect;
            if (CurrentContext.Preselection != null)
                return Properties.HintResources.CaeMissingFacesPreSelect;
            if (SelectedProblemAreas.Count > 0)
                return Properties.HintResources.CaeMissingFacesComplete;
            if (ProblemAreas.Count > 0)
                return Properties.HintResources.CaeMissingFacesSelect;
            return Properties.HintResources.CaeMissingFacesNoProblems;
        }

        protected override string PreHint()
        {
            // One area gives the singular hint, several give the plural hint with the count, and
            // none gives an empty string.
            if (ProblemAreas.Count == 1)
            {
                return Properties.HintResources.CAEMissingFacesPreHintSingle;
            }
            else if (ProblemAreas.Count > 0)
            {
                return string.Format(Properties.HintResources.CAEMissingFacesPreHintPlural, ProblemAreas.Count);
            }
            return string.Empty;
        }

        protected override bool ShowPopupProgressForm
        {
            get { return true; }
        }
    }
}
