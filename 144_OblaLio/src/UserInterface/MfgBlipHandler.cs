/*
 * Runs a tool that finds edges on nominal bodies and, as its fix, creates blips with a chosen
 * radius and clearance on the selected edges. Three persistent options hold the
 * include-external-corners flag, the cut radius and the clearance, each under its own key with an
 * initial value. InitializeToolOptions builds the find and fix option panels. The IsEnabled setter
 * then transfers option values to or from those panels and attaches or detaches the
 * include-external-corners command. Toggling that command reruns the find, which lists one
 * EdgeProblemArea per edge, and Fix reads the current panel values to build an
 * MfgCreateBlipCommand.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class MfgBlipHandler : BaseFixHandler
    {
        #region Constructor
        /// <summary>
        /// Created when tool options are enabled and disposed when they are disabled; the fix group
        /// supplies the radius and clearance inputs that IsEnabled and Fix read.
        /// </summary>
        private MfgBlipFindOptionsPanelGroup findOptionsGroup;
        private MfgBlipFixOptionsPanelGroup fixOptionsGroup;

        /// <summary>
        /// Initial values handed to the cut radius and clearance options in the constructor.
        /// </summary>
        const double initialRadius = 0.00254;
        const double initialClearance = 0.000127;
        private readonly PersistentToolOption<bool> includeExternalCorners;
        private readonly TextInputPersistentToolOption cutRadius;
        private readonly TextInputPersistentToolOption clearance;

        public MfgBlipHandler(IInteractionWindow window)
            : base(window)
        {
            includeExternalCorners = new PersistentToolOption<bool>("MfgBlipIncludeExternalCorners", false);
            cutRadius = new TextInputPersistentToolOption("MfgBlipCutRadius", initialRadius);
            clearance = new TextInputPersistentToolOption("MfgBlipClearance", initialClearance);
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Reads and writes the persistent option's current value; both the find and the command's
        /// check mark go through here.
        /// </summary>
        private bool IncludeExternalCorners
        {
            get { return includeExternalCorners.CurrentValue; }
            set { includeExternalCorners.CurrentValue = value; }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // The setter dereferences fixOptionsGroup, so InitializeToolOptions with enable
                // true must have run first. It does not skip an unchanged value, so every set
                // transfers the options and attaches or detaches the command handlers again.
                base.IsEnabled = value;

                // Each option gets value, telling it whether the tool is being enabled; radius and
                // clearance are tied to their fix-panel inputs.
                includeExternalCorners.TransferValue(this, value);
                cutRadius.TransferValue(this, fixOptionsGroup.RadiusInput, value);
                clearance.TransferValue(this, fixOptionsGroup.ClearanceInput, value);

                UICommandHelper.SetCommandHandlers(
                    "MfgBlipIncludeExternalCorners",
                    MfgBlipIncludeExternalCorners_Execute, MfgBlipIncludeExternalCorners_Update,
                    value);
            }
        }

        /// <summary>
        /// Puts the select-problem command in its own horizontal button group, then adds the
        /// exclude and complete buttons after it.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            List<UICommand> commands = new List<UICommand>();
            commands.Add(UICommandManager.Instance.GetUICommand("ToolGuideFixSelectProblem"));
            dialog.AddButtonGroup(commands, ButtonGroupAlignment.Horizontal);

            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFixExcludeProblem"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFixComplete"));
        }

        /// <summary>
        /// With enable true, builds both option groups and sets zero as the lowest accepted radius
        /// and clearance; with enable false, disposes both, which assumes an earlier call with
        /// enable true built them.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                findOptionsGroup = new MfgBlipFindOptionsPanelGroup(optionsPanel, this);
                fixOptionsGroup = new MfgBlipFixOptionsPanelGroup(optionsPanel, this);

                // Set minimums on options
                fixOptionsGroup.RadiusInput.MinimumValue = (double?)0;
                fixOptionsGroup.ClearanceInput.MinimumValue = (double?)0;
            }
            else
            {
                findOptionsGroup.Dispose();
                fixOptionsGroup.Dispose();
            }
        }

        #endregion

        #region UI Commands

        /// <summary>
        /// Execute handler for "MfgBlipIncludeExternalCorners" command.
        /// </summary>
        /// <param name="sender">Command raising event.</param>
        /// <param name="e">Command arguments.</param>
        private void MfgBlipIncludeExternalCorners_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            // Flips the stored flag; the rerun below sees the new value because FindProblemAreas
            // reads IncludeExternalCorners for every body.
            IncludeExternalCorners = !IncludeExternalCorners;

            // Automatically redo find with the new include external corners option
            UpdateProblemAreas(true);
        }

        /// <summary>
        /// Update handler for "MfgBlipIncludeExternalCorners" command.
        /// </summary>
        /// <param name="sender">Command raising event.</param>
        /// <param name="e">Command state arguments.</param>
        private void MfgBlipIncludeExternalCorners_Update(object sender, EventArgs e)
        {
            // Leaves the check mark unchanged while the tool is inactive.
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = IncludeExternalCorners;
        }
        #endregion

        #region Find Implementation

        /// <summary>
        /// Takes one progress step per body. Each edge that FindEdgesForBlipTool returns for the
        /// current IncludeExternalCorners value becomes its own EdgeProblemArea. Reaching the limit
        /// returns at once and skips the interrupted check.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(
            ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            FindInterruptor interruptor = new FindInterruptor(this);

            int processed = nomBodies.Count;
            List<IProblemArea> result = new List<IProblemArea>();
            using (ProgressTrackerTask progressTask = new ProgressTrackerTask(processed))
            {
                foreach (INominalBody nomBody in nomBodies)
                {
                    progressTask.Step(string.Format(Properties.Resources.ProcessingBody, CaptionHelper.GetName(nomBody)));
                    foreach (INominalEdge nomEdge in FindFixHelper.FindEdgesForBlipTool(nomBody, IncludeExternalCorners, interruptor))
                    {
                        result.Add(new EdgeProblemArea(RootProblemArea, CollectionHelper.Collection(nomEdge), this));
                        if (CheckLimitAndRefreshDisplay(result, out truncated))
                        {
                            return result;
                        }
                    }
                }
            }

            // Marks the result as partial when the interruptor shared with every
            // FindEdgesForBlipTool call reports an interruption.
            if (interruptor.Interrupted)
            {
                interrupted = true;
                return result;
            }

            return result;
        }

        /// <summary>
        /// Keeps only the INominalEdge evaluations behind the selection points. Radius and
        /// clearance are read from the fix panel at call time, so the panel must exist.
        /// </summary>
        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            // Convert selection points to edge list
            ICollection<INominalEdge> edges = new List<INominalEdge>(Walk.Filter<INominalEdge>(SelectionPoint.Evaluations(selectionPoints)));
            return new MfgCreateBlipCommand(Window, edges, fixOptionsGroup.RadiusInput.Value, fixOptionsGroup.ClearanceInput.Value);
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            INominalEdge nomEdge = selection as INominalEdge;
            if (nomEdge == null)
            {
                return false;
            }

            // A selection passes only when it is a nominal edge whose modeler edge is linear, not
            // smooth and concave; failing any one of these tests rejects it.
            ILine line;
            // this avoids issues when selecting tangencies or edges at PCB board interfaces
            if (!EdgeHelper.IsLinearEdge(nomEdge.ModelerEdge, out line)
                || EdgeHelper.EdgeIsSmooth(nomEdge.ModelerEdge)
                || nomEdge.ModelerEdge.Convexity != EdgeConvexity.Concave)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Static properties and methods

        /// <summary>
        /// Picking in the view is limited to edges.
        /// </summary>
        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Edge; }
        }

        /// <summary>
        /// The checks run in a fixed order and the first match wins. In geometry-select mode, a
        /// held Control key shows the geometry-select hint even when something is selected;
        /// otherwise a non-empty selection shows the complete hint. Outside that mode, a
        /// preselection decides first, then selected problem areas, then found problem areas, and
        /// the no-problems hint is the fallback.
        /// </summary>
        protected override string PostHint()
        {
            if (Mode == SelectMode.SelectGeometry &&
                ModifierKeyHelper.IsPressed(Keys.Control))
            {
                return Properties.HintResources.MfgBlipGeometrySelect;
            }

            if (Mode == SelectMode.SelectGeometry &&
                CurrentContext.Selection.Count > 0)
            {
                return Properties.HintResources.MfgBlipComplete;
            }

            if (Mode == SelectMode.SelectGeometry)
            {
                return Properties.HintResources.MfgBlipGeometrySelect;
            }

            if (CurrentContext.Preselection != null)
            {
                return Properties.HintResources.CaeSmallFacesPreSelect;
            }

            if (SelectedProblemAreas.Count > 0)
            {
                return Properties.HintResources.MfgBlipComplete;
            }

            if (ProblemAreas.Count > 0)
            {
                return Properties.HintResources.MfgBlipFoundEdgesSelect;
            }

            return Properties.HintResources.MfgBlipNoProblems;
        }

        /// <summary>
        /// One problem area gives the singular hint, more give the plural hint formatted with the
        /// count, and none gives an empty string.
        /// </summary>
        protected override string PreHint()
        {
            if (ProblemAreas.Count == 1)
            {
                return Properties.HintResources.MfgBlipPreHintSingle;
            }
            else if (ProblemAreas.Count > 0)
            {
                return string.Format(Properties.HintResources.MfgBlipPreHintPlural, ProblemAreas.Count);
            }
            return string.Empty;
        }
        #endregion
    }
}
