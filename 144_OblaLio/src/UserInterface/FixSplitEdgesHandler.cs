/*
 * Runs a find-and-fix tool for split edges on nominal bodies. The search can be limited by a
 * maximum length and a minimum angle, and each limit has its own persisted on/off flag and value.
 * InitializeToolOptions creates the SplitEdgesOptionsPanelGroup and wires its events. IsEnabled
 * then moves the persisted values to and from that group's inputs, so the group must exist before
 * IsEnabled is set. Any change to a checkbox or value updates the properties and reruns
 * UpdateProblemAreas(true). FindProblemAreas searches one body at a time with progress reporting
 * and passes null for any limit that is switched off. Every Fix overload ends in
 * Fix(selectionPoints, edgePoints), which reads the current limits and builds a
 * FixSplitEdgesCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio;
using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Collections;
using System.Windows.Forms;
using Microsoft.Win32;

namespace OblaLio.UserInterface
{
    internal class FixSplitEdgesHandler : BaseFixHandler
    {
        // Variables used for UI
        public SplitEdgesOptionsPanelGroup optionsGroup;

        /// <summary>
        /// Flags for whether each limit is applied at all.
        /// </summary>
        private PersistentToolOption<bool> maxLengthEnabled;
        private PersistentToolOption<bool> minAngleEnabled;

        /// <summary>
        /// The limit values themselves, kept in text-input options that are also bound to the
        /// panel's inputs.
        /// </summary>
        private TextInputPersistentToolOption maxLength;
        private TextInputPersistentToolOption minAngle;

        public FixSplitEdgesHandler(IInteractionWindow window)
            : base(window)
        {
            // Both bounds start off; their values start at 1 mm and 5 degrees.
            maxLengthEnabled = new PersistentToolOption<bool>("FixSplitEdgesMaxLengthEnabled", false);
            minAngleEnabled = new PersistentToolOption<bool>("FixSplitEdgesMinAngleEnabled", false);
            maxLength = new TextInputPersistentToolOption("FixSplitEdgesMaxLength", 0.001);
            // The angle is held in radians: π/36 is about 0.0873.
            minAngle = new TextInputPersistentToolOption("FixSplitEdgesMinAngle", Math.PI / 36);
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // There is no unchanged-value guard here, so every set transfers again, and every
                // set dereferences optionsGroup.
                base.IsEnabled = value;
                maxLengthEnabled.TransferValue(this, value);
                minAngleEnabled.TransferValue(this, value);

                // Each value is transferred together with the matching panel input, so the input
                // and the persisted value stay in step.
                maxLength.TransferValue(this, this.optionsGroup.LengthInput, value);
                minAngle.TransferValue(this, this.optionsGroup.AngleInput, value);

                // The checkboxes are set from the persisted flags after the transfer, so they show
                // the restored state.
                this.optionsGroup.LengthInput.Checked = MaxLengthEnabled;
                this.optionsGroup.AngleInput.Checked = MinAngleEnabled;
            }
        }

        public bool MaxLengthEnabled
        {
            get { return maxLengthEnabled.CurrentValue; }
            set { maxLengthEnabled.CurrentValue = value; }
        }

        public bool MinAngleEnabled
        {
            get { return minAngleEnabled.CurrentValue; }
            set { minAngleEnabled.CurrentValue = value; }
        }

        public double MaxLength
        {
            get { return maxLength.CurrentValue; }
            set { maxLength.CurrentValue = value; }
        }

        public double MinAngle
        {
            get { return minAngle.CurrentValue; }
            set { minAngle.CurrentValue = value; }
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new SplitEdgesOptionsPanelGroup(optionsPanel, this);
                // Each subscription here is removed in the disable branch, where delegate equality
                // lets a new instance of the same handler detach it.
                optionsGroup.ValueChanged += new InputValueChangedEventHandler(optionsGroup_ValueChanged);
                optionsGroup.LengthInput.CheckedChanged += input_CheckBoxChanged;
                optionsGroup.AngleInput.CheckedChanged += AngleInput_CheckBoxChanged;

            }
            else
            {
                optionsGroup.ValueChanged -= new InputValueChangedEventHandler(optionsGroup_ValueChanged);
                optionsGroup.LengthInput.CheckedChanged -= input_CheckBoxChanged;
                optionsGroup.AngleInput.CheckedChanged -= AngleInput_CheckBoxChanged;

                // The group is disposed only after its events have been detached.
                optionsGroup.Dispose();
            }
        }

        private void AngleInput_CheckBoxChanged(object sender, EventArgs e)
        {
            bool value = ((ICheckBoxOption)sender).Checked;

            // When IsDisco is true the stored flag is the opposite of the checkbox, for example
            // checked true stores MinAngleEnabled false.
            if (ApplicationHelper.Instance.IsDisco)
                MinAngleEnabled = !value;
            else
                MinAngleEnabled = value;

            // The stored flag is written back to the checkbox, so the checkbox ends up showing
            // MinAngleEnabled.
            this.optionsGroup.AngleInput.Checked = MinAngleEnabled;
            // The search is rerun at once so that the problem list reflects the new limit.
            UpdateProblemAreas(true);
        }

        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            SplitEdgesOptionsPanelGroup senderGroup = (SplitEdgesOptionsPanelGroup)sender;
            // Both values are read from the sending group no matter which input changed.
            MaxLength = senderGroup.LengthInput.Value;
            MinAngle = senderGroup.AngleInput.Value;

            UpdateProblemAreas(true);
        }

        private void input_CheckBoxChanged(object sender, EventArgs e)
        {
            bool value = ((ICheckBoxOption)sender).Checked;

            if (ApplicationHelper.Instance.IsDisco)
                MaxLengthEnabled = !value;
            else
                MaxLengthEnabled = value;

            this.optionsGroup.LengthInput.Checked = MaxLengthEnabled;
            UpdateProblemAreas(true);
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);

            FindInterruptor findInterruptor = new FindInterruptor(this);

            List<IProblemArea> problemAreas = new List<IProblemArea>();

            // The progress task is sized to the body count and advances one step per body.
            using (ProgressTrackerTask task = new ProgressTrackerTask(nomBodies.Count, false))
            {
                foreach (INominalBody nomBody in nomBodies)
                {
                    task.Step(string.Format(Resources.ProcessingBody, CaptionHelper.GetName(nomBody, true)));

                    // A null limit tells the finder not to apply that bound.
                    double? maxLength = null;
                    if (this.MaxLengthEnabled)
                        maxLength = this.MaxLength;

                    double? minAngle = null;
                    if (MinAngleEnabled)
                        minAngle = this.MinAngle;

                    foreach (SplitEdgeResult result in FindFixHelper.FindSplitEdges(nomBody, findInterruptor, maxLength, minAngle))
                    {
                        // Each result becomes a problem area for one edge point and its edges,
                        // with this handler passed along.
                        problemAreas.Add(new SplitEdgeProblemArea(RootProblemArea, result.EdgePoint, result.Edges, this));

                        // Hitting the limit returns from inside the using block, so the progress
                        // task is still disposed.
                        if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                            return problemAreas;
                    }
                }
            }

            if (findInterruptor.Interrupted)
            {
                interrupted = true;
                return problemAreas;
            }

            return problemAreas;
        }

        protected override IFixCommand Fix(IProblemArea problemArea)
        {
            SplitEdgeProblemArea splitArea = problemArea as SplitEdgeProblemArea;
            // Any other kind of problem area is rejected with an ArgumentException.
            if (splitArea == null)
                throw new ArgumentException("Invalid split edge problem area");

            ICollection<SelectionPoint> selectionPoints;
            // With exactly one selection point, its SelectionInfo is reused for every nominal
            // edge; for example, three edges give three points that share it. Otherwise each point
            // has null info.
            if (splitArea.SelectionPoints != null && splitArea.SelectionPoints.Count == 1)
            {
                selectionPoints = (from edge in splitArea.NomEdges
                                   select new SelectionPoint(edge, splitArea.SelectionPoints.First().SelectionInfo)).ToList();
            }
            else
            {
                selectionPoints = (from edge in splitArea.NomEdges
                                   select new SelectionPoint(edge, null)).ToList();
            }

            // The single edge point is wrapped in a one-item list.
            return Fix(selectionPoints, ListHelper.List<IEdgePoint>(splitArea.EdgePoint));
        }

        protected override IFixCommand Fix(ICollection<IProblemArea> problemAreas)
        {
            Set<IEvaluation> evals = new Set<IEvaluation>();
            List<SelectionPoint> selectionPoints = new List<SelectionPoint>();
            ICollection<IEdgePoint> edgePoints = new List<IEdgePoint>();

            foreach (IProblemArea problemArea in problemAreas)
            {
                evals.AddRange(problemArea.Evals);

                SplitEdgeProblemArea splitArea = problemArea as SplitEdgeProblemArea;
                // One area of the wrong type aborts the whole batch with an exception, even after
                // earlier areas have been gathered.
                if (splitArea == null)
                    throw new ArgumentException("Invalid split edge problem area");

                if (splitArea.SelectionPoints != null && splitArea.SelectionPoints.Count == 1)
                {
                    selectionPoints.AddRange((from edge in splitArea.NomEdges
                                              select new SelectionPoint(edge, splitArea.SelectionPoints.First().SelectionInfo)).ToList());
                }
                else
                {
                    selectionPoints.AddRange((from edge in splitArea.NomEdges
                                              select new SelectionPoint(edge, null)).ToList());
                }

                // One edge point is added per area, in the same order as the areas.
                edgePoints.Add(splitArea.EdgePoint);
            }

            return Fix(selectionPoints, edgePoints);
        }

        protected override FixArrayCommand FixWrapper(List<IFixCommand> commands, ICollection<ICollection<SelectionPoint>> excludedAreas)
        {
            return new FixSplitEdgesCommandWrapper(commands, ShowPopupProgressForm, excludedAreas);
        }

        /// <summary>
        /// A fix of picked geometry: the picked edge points are the split points (IsValidSelection
        /// takes edge points and nominal edges).
        /// </summary>
        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            // Only the IEdgePoint evaluations become split points; picked nominal edges contribute
            // selection points but no edge points.
            return Fix(selectionPoints, SelectionPoint.Evaluations(selectionPoints).OfType<IEdgePoint>().ToList());
        }

        public IFixCommand Fix(ICollection<SelectionPoint> selectionPoints, ICollection<IEdgePoint> edgePoint)
        {
            // The limits are read when the command is built, and null is passed for any disabled
            // limit.
            double? maxLength = null;
            if (this.MaxLengthEnabled)
                maxLength = MaxLength;

            double? minAngle = null;
            if (this.MinAngleEnabled)
                minAngle = MinAngle;

            return new FixSplitEdgesCommand(Window, edgePoint, selectionPoints, maxLength, minAngle);
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            // Edge points and nominal edges are accepted, which matches the Unshaded pick filter.
            if (selection is IEdgePoint)
                return true;

            if (selection is INominalEdge)
                return true;

            return false;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Unshaded; }
        }

        protected override string PostHint()
        {
            // Don't show the problem select step for geometry 
            if (Mode == SelectMode.SelectGeometry && ModifierKeyHelper.IsPressed(Keys.Control))
                return HintResources.CaeSplitEdgesGeometryCtrlSelect;
            if (Mode == SelectMode.SelectGeometry && CurrentContext.Selection.Count > 0)
                return HintResources.CaeSplitEdgesComplete;
            if (Mode == SelectMode.SelectGeometry)
                return HintResources.CaeSplitEdgesGeometrySelect;

            // Display the split edges specific hints
            if ((IEvaluation)CurrentContext.Preselection != null)
                return HintResources.CaeSplitEdgesPreSelect;
            if (this.SelectedProblemAreas.Count > 0)
                return HintResources.CaeSplitEdgesComplete;
            if (this.ProblemAreas.Count > 0)
                return HintResources.CaeSplitEdgesSelect;
            return HintResources.CaeSplitEdgesNoProblems;
        }

        protected override string PreHint()
        {
            if (this.ProblemAreas.Count == 1)
                return  HintResources.CAESplitEdgesPreHintSingle;
            else if(this.ProblemAreas.Count>0)
                return String.Format(HintResources.CAESplitEdgesPreHintPlural, this.ProblemAreas.Count);

            return string.Empty;
        }
    }
}
