/*
 * Runs a find-and-fix tool for interfering solid bodies. When enabled, it transfers the persistent
 * "cut smaller body" option, attaches its command handlers and subscribes to preselection changes
 * so that faces are promoted to their bodies, and disabling undoes each of these steps.
 * FindProblemAreas turns every volume-intersection result into an InterferenceProblemArea and
 * stops early once the display limit is reached. Each fix becomes a FixInterferenceCommand built
 * with the current CutSmallerBody value, and FixWrapper batches several such commands. Whether the
 * complete step is enabled depends on the selection mode, and the hint text depends on
 * preselection and on problem-area counts.
 */
using System;
using System.Collections.Generic;

using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio;

namespace OblaLio.UserInterface
{
    internal class FixInterferenceHandler : BaseFixHandler
    {
        /// <summary>
        /// Created when the options panel is shown and disposed when it is hidden, so it exists
        /// only while the panel is up.
        /// </summary>
        private FixInterferenceOptionsPanelGroup optionsGroup;

        public bool CutSmallerBody
        {
            get { return cutSmallerBody.CurrentValue; }
            set { cutSmallerBody.CurrentValue = value; }
        }

        /// <summary>
        /// Persisted under the key "CutSmallerBody" and starts as false.
        /// </summary>
        private readonly PersistentToolOption<bool> cutSmallerBody 
            = new PersistentToolOption<bool>("CutSmallerBody", false, true);

        public FixInterferenceHandler(IInteractionWindow window) : base(window) 
        { }

        protected override void ToolGuideFixComplete_Update(object sender, EventArgs e)
        {
            // Commands keep polling while the tool is inactive, so the command's state is left as
            // it is then.
            if (!IsActive)
                return;

            UICommand command = (UICommand)sender;

            bool validProblem = false;
            switch (Mode)
            {
                case SelectMode.SelectGeometry:
                    // In geometry mode at least two items must be selected; for example, a single
                    // selected body leaves the complete step disabled.
                    validProblem = ((IHasSelection)this.CurrentContext).Selection.Count > 1;
                    break;
                case SelectMode.SelectProblem:
                    // In problem mode, one problem area that is neither informational nor excluded
                    // is enough to enable the step.
                    foreach(IProblemArea pa in ProblemAreas)
                        if (!pa.IsInformational && !pa.IsExcluded)
                        {
                            validProblem = true;
                            break;
                        }
                    break;
            }

            // Even a valid selection stays disabled unless AllowFix is also true.
            command.Enabled = AllowFix && validProblem;
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set 
            {
                // Without this guard, a repeated set would add the preselection event handler a
                // second time.
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;

                // Runs on every real change of state, in both directions, before the handlers are
                // attached or detached.
                this.cutSmallerBody.TransferValue(this, value);

                if (value)
                {
                    this.SetCommandHandlers(true);
                    this.Window.PreselectionHitListChanged += new OnPreselectionHitListChangedEventHandler(Window_PreselectionHitListChanged);
                }
                else
                {
                    this.SetCommandHandlers(false);
                    // Unsubscribing with a new delegate instance works because delegates compare
                    // equal when their target and method match.
                    this.Window.PreselectionHitListChanged -= new OnPreselectionHitListChangedEventHandler(Window_PreselectionHitListChanged);
                }
            }
        }

        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            // Promotes hit faces to their bodies, which matches the Solid pick filter and
            // IsValidSelection accepting only INominalBody.
            ToolHelper.UpselectFacesToBodies(e);
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new FixInterferenceOptionsPanelGroup(optionsPanel, this);
            }
            // The disable call relies on an earlier enable call having created optionsGroup.
            if (!enable)
            {
                optionsGroup.Dispose();
            }
        }

        protected override RootProblemArea NeedRootProblemArea
        {
            // A new root problem area is built each time this property is read.
            get { return new RootInterferenceProblemArea(Window); }
        }

        protected override bool AlwaysForceRebuild
        {
            get
            {
                // A rebuild is forced whenever the tool is active.
                if (this.IsActive)
                    return true;
                else
                    return false;
            }
        }

        protected override void ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs args)
        {
            // Switching windows recomputes the problem areas, passing false.
            this.UpdateProblemAreas(false);
        }

        protected override FixArrayCommand FixWrapper(List<IFixCommand> commands, ICollection<ICollection<SelectionPoint>> excludedAreas)
        {
            return new FixInterferenceCommandWrapper(commands, ShowPopupProgressForm, excludedAreas);
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            // Sets both out flags to their starting values before the search begins.
            InitializeCheckInterrupt(out interrupted, out truncated);

            FindInterruptor findInterruptor = new FindInterruptor(this);

            List<IProblemArea> problemAreas = new List<IProblemArea>();

            foreach (IntersectHelper.VolumeIntersectionResult solution in FindFixHelper.FindInterferenceBodies(nomBodies, findInterruptor))
            {
                // Each result becomes one problem area that holds both its volume bodies and the
                // interfering bodies.
                problemAreas.Add(new InterferenceProblemArea(RootProblemArea, solution.VolumeBodies, solution.InterferingBodies));

                // Once the limit is reached, the list found so far is returned with truncated set,
                // and interrupted keeps its starting value.
                if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                    return problemAreas;
            }

            // An interruption is reported only after the loop finishes without hitting the limit.
            if (findInterruptor.Interrupted)
            {
                interrupted = true;
                return problemAreas;
            } 

            return problemAreas;
        }
        
        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            // The option's value is read when the command is created, so toggling it later does
            // not change a command that already exists.
            return new FixInterferenceCommand(Window, selectionPoints, CutSmallerBody);
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            // Only nominal bodies can be picked as geometry for this fix.
            if (!(selection is INominalBody))
                return false;

            return true;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Solid; }
        }

        /// <summary>
        /// Hints are chosen in priority order: preselection, then selected problem areas, then any
        /// problem areas, and finally the no-problems text.
        /// </summary>
        protected override string PostHint()
        {
            // Display the CAE interference specific hints
            if ((IEvaluation) CurrentContext.Preselection != null)
                return HintResources.CaeInterferencePreSelect;
            if (this.SelectedProblemAreas.Count > 0)
                return HintResources.CaeInterferenceComplete;
            if (this.ProblemAreas.Count > 0)
                return HintResources.CaeInterferenceSelect;
            return HintResources.CaeInterferenceNoProblems;
        }

        protected override string PreHint()
        {
            if (this.ProblemAreas.Count == 1)
                return HintResources.CAEInterferencePreHintSingle;
            // For example, three problem areas format the plural hint with the number 3; zero
            // areas produce an empty string.
            if(this.ProblemAreas.Count>0)
                return String.Format(HintResources.CAEInterferencePreHintPlural, this.ProblemAreas.Count);

            return string.Empty;
        }

        #region New DynamicToolWindow UI implementation
        /// <summary>
        /// DynamicToolWindow UI: Sets the command handler state of the commands implemented by this handler.
        /// </summary>
        /// <param name="add">true if the command handlers will be added, false if they will be removed.</param>
        protected void SetCommandHandlers(bool add)
        {
            // The command name matches the checkbox id created in
            // FixInterferenceOptionsPanelGroup, so the checkbox drives these handlers.
            UICommandHelper.SetCommandHandlers(
                "FixInterferenceCutSmallerBody",
                fixInterferenceCutSmallerBodyCommand_Execute,
                fixInterferenceCutSmallerBodyCommand_Update,
                add);
        }

        private void fixInterferenceCutSmallerBodyCommand_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            // Each execution flips the persisted option.
            CutSmallerBody = !CutSmallerBody;
        }

        private void fixInterferenceCutSmallerBodyCommand_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = (UICommand)sender;

            // Keeps the checkbox in step with the persisted value.
            command.Checked = CutSmallerBody;
        }
        #endregion
    }
}
