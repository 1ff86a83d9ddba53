/*
 * Proposes automatic sketch constraints for datums or selected curves and lets the user exclude
 * curves before they are generated. FindProblemAreas builds a deduced-constraint manager for each
 * datum from its master-relative curves, applies the constraint-type filters and turns each
 * deduced constraint into a problem area. The exclusion methods rebuild that manager's constraints
 * without the excluded curves, and Fix wraps the manager in a generate command. cachedManager is
 * the state these calls share, and it is replaced whenever a new manager is created. Eight
 * persistent boolean options, toggled through UI commands registered while the tool is enabled,
 * decide which constraint kinds appear.
 */
using System.Collections.Generic;
using System.Linq;

using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class AutoconstraintHandler : BaseFixHandler
    {
        private AutoconstraintToolCurveOptionsPanelGroup curveOptionsGroup;
        private AutoconstraintToolConstraintOptionsPanelGroup constraintOptionsGroup;
        /// <summary>
        /// Null until FindProblemAreas or Fix creates one. With several datums, FindProblemAreas
        /// leaves the manager of the last datum it processed. ProcessFilters does nothing while
        /// this is null, but the exclusion methods use it directly, so a manager must exist before
        /// they run.
        /// </summary>
        private IDeducedConstraintManagerProxy cachedManager;
        /// <summary>
        /// Points and axes are passed straight to CreateDeducedConstraints. The six options that
        /// follow reach the manager only as type filters added by ProcessFilters.
        /// </summary>
        private readonly PersistentToolOption<bool> isAllowPoints;
        private readonly PersistentToolOption<bool> isAllowAxes;
        private readonly PersistentToolOption<bool> isAllowCoincident;
        private readonly PersistentToolOption<bool> isAllowTangent;
        private readonly PersistentToolOption<bool> isAllowParallel;
        private readonly PersistentToolOption<bool> isAllowPerpendicular;
        private readonly PersistentToolOption<bool> isAllowEqualRadius;
        private readonly PersistentToolOption<bool> isAllowConcentric;

        /// <summary>
        /// Collects curves excluded by clicking, across clicks, with duplicates removed after each
        /// addition. It is cleared after a fix, and also on fix-complete updates unless the mode is
        /// ExcludeProblems.
        /// </summary>
        private IList<ISketchCurve> ExcludedCurves { get; set; }

        public AutoconstraintHandler(IInteractionWindow window)
            : base(window)
        {
            // Every kind of constraint is allowed at first.
            isAllowPoints = new PersistentToolOption<bool>("AutoconstraintAllowPoints", true);
            isAllowAxes = new PersistentToolOption<bool>("AutoconstraintAllowAxes", true);
            isAllowCoincident = new PersistentToolOption<bool>("AutoconstraintAllowCoincident", true);
            isAllowTangent = new PersistentToolOption<bool>("AutoconstraintAllowTangent", true);
            isAllowParallel = new PersistentToolOption<bool>("AutoconstraintAllowParallel", true);
            isAllowPerpendicular = new PersistentToolOption<bool>("AutoconstraintAllowPerpendicular", true);
            isAllowEqualRadius = new PersistentToolOption<bool>("AutoconstraintAllowEqualRadius", true);
            isAllowConcentric = new PersistentToolOption<bool>("AutoconstraintAllowConcentric", true);
            ExcludedCurves = new List<ISketchCurve>();
        }

        /// <summary>
        /// Each IsAllow property reads and writes its option's CurrentValue. Setting one does not
        /// regenerate constraints; the command execute handlers call UpdateProblemAreas after
        /// toggling.
        /// </summary>
        public bool IsAllowPoints
        {
            get
            {
                return this.isAllowPoints.CurrentValue;
            }
            set
            {
                this.isAllowPoints.CurrentValue = value;
            }
        }
        public bool IsAllowAxes
        {
            get
            {
                return this.isAllowAxes.CurrentValue;
            }
            set
            {
                this.isAllowAxes.CurrentValue = value;
            }
        }
        public bool IsAllowCoincident
		{
			get
			{
				return this.isAllowCoincident.CurrentValue;
			}
			set
			{
				this.isAllowCoincident.CurrentValue = value;
                
			}
		}
        public bool IsAllowTangent
		{
			get
			{
				return this.isAllowTangent.CurrentValue;
			}
			set
			{
				this.isAllowTangent.CurrentValue = value;
			}
		}
        public bool IsAllowParallel
		{
			get
			{
				return this.isAllowParallel.CurrentValue;
			}
			set
			{
				this.isAllowParallel.CurrentValue = value;
			}
		}
        public bool IsAllowPerpendicular
		{
			get
			{
				return this.isAllowPerpendicular.CurrentValue;
			}
			set
			{
				this.isAllowPerpendicular.CurrentValue = value;
			}
		}
        public bool IsAllowEqualRadius
		{
			get
			{
				return this.isAllowEqualRadius.CurrentValue;
			}
			set
			{
				this.isAllowEqualRadius.CurrentValue = value;
			}
		}
        public bool IsAllowConcentric
		{
			get
			{
				return this.isAllowConcentric.CurrentValue;
			}
			set
			{
				this.isAllowConcentric.CurrentValue = value;
			}
		}

        /// <summary>
        /// Bodies never yield problem areas here; only the datum overload produces any. Both flags
        /// are reported false.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            interrupted = false;
            truncated = false;
            return Collections.EmptyCollection<IProblemArea>.Default;
        }
		
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<IDatum> datums, out bool interrupted, out bool truncated)
        {
            // Sets the starting flag values. The interruptor is then polled after each problem
            // area is added.
            this.InitializeCheckInterrupt(out interrupted, out truncated);
            FindInterruptor findInterruptor = new FindInterruptor(this);
            IDesignContext activeContext = base.Window.GetActiveContext<IDesignContext>();
            // With no active design context nothing is searched and an empty collection is
            // returned.
            if (activeContext == null)
            {
                return Collections.EmptyCollection<IProblemArea>.Default;
            }
            List<IProblemArea> list = new List<IProblemArea>();
            foreach (IDatum datum in datums)
            {
                // Works on the master datum so that every occurrence of it shares one set of
                // deduced constraints.
                IDatum masterDatum = Occurrence.GetMaster<IDatum>(datum);
                IList<ISketchCurveContainer> children = masterDatum.GetChildren<ISketchCurveContainer>();
                // Only the first container's provider decides whether this datum is processed; if
                // that provider is null, the datum is skipped entirely.
                IDCMProviderProxy dCMProviderProxy = children.First<ISketchCurveContainer>().DCMProviderProxy;
                if (dCMProviderProxy != null)
                {
                    // A fresh manager replaces cachedManager for every datum that has a provider,
                    // discarding constraints deduced for any earlier datum.
                    this.cachedManager = DeducedConstraintManager.Create(dCMProviderProxy, masterDatum, ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext);
                    List<ISketchCurve> masterCurves = new List<ISketchCurve>();
                    foreach (ISketchCurveContainer sketchCurveContainer in children)
                    {
                        // Gathers the curves of every container, each mapped to its evaluation
                        // relative to the master datum, so that they match the manager built on
                        // that datum.
                        foreach (ISketchCurve sketchCurve in DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(sketchCurveContainer, masterDatum).GetChildren<ISketchCurve>())
                        {
                            ISketchCurve item = (ISketchCurve)(DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(sketchCurve, masterDatum));
                            masterCurves.Add(item);
                        }
                    }
                    foreach (IProblemArea evaluation in ProblemAreas)
                    {
                    }
                    // The filters must be added after creation, because ProcessFilters works on
                    // the manager that was just assigned.
                    cachedManager.CreateDeducedConstraints(masterCurves, IsAllowPoints, IsAllowAxes);
                    ProcessFilters();
                    // Produces one problem area per deduced constraint, holding the curves that
                    // constraint involves.
                    foreach (DeducedConstraint deducedConstraint in cachedManager.GetDeducedConstraints())
                    {
                        IList<ISketchCurve> sketchCurves = deducedConstraint.GetSketchCurves();
                        SketchCurveProblemArea sketchCurveProblemArea = new SketchCurveProblemArea(this.RootProblemArea, sketchCurves, this);
                        list.Add(sketchCurveProblemArea);
                        // On interruption the areas built so far are returned, with interrupted
                        // set to true. truncated is never set true in this method.
                        if (findInterruptor.Interrupted)
                        {
                            interrupted = true;
                            return list;
                        }
                    }
                    // Catches an interruption for a datum that produced no constraints, before
                    // moving on to the next datum.
                    if (findInterruptor.Interrupted)
                    {
                        interrupted = true;
                        return list;
                    }
                }
            }
            return list;
        }

        protected override void ToolGuideFixComplete_Update(object sender, System.EventArgs e)
        {
            // Exclusions survive this update only while the user is still in ExcludeProblems mode.
            if(this.Mode != SelectMode.ExcludeProblems)
            {
                this.ExcludedCurves.Clear();
            }
            base.ToolGuideFixComplete_Update(sender, e);
        }

        protected override void FixProblems(ICollection<IProblemArea> problemAreas, bool fromSelection)
        {
            // After the base fix runs, the exclusions are reset and the mode returns to
            // FixProblems, so the next search starts from every curve.
            base.FixProblems(problemAreas, fromSelection);
            this.ExcludedCurves.Clear();
            this.Mode = SelectMode.FixProblems;

        }

        /// <summary>
        /// The loop body runs once and break serves as an early exit. After the base click
        /// handling, the active tool's selected handle is inspected. If it is a problem area marked
        /// excluded, its curves join ExcludedCurves and the manager's constraints are rebuilt from
        /// every curve of the parent datum minus all curves excluded so far.
        /// </summary>
        public override void StartClickExcludeProblems()
        {
            while (true)
            {
                base.StartClickExcludeProblems();
                IProblemArea problemArea = (((IHandleSite)((IHostWindow)Window).ActiveTool).SelectedHandle) as IProblemArea;
                if (problemArea is null || !problemArea.IsExcluded)
                    break;

                var curves = problemArea.Evals.Select(eval => eval as ISketchCurve).ToList();
                // A problem area with no evaluations leaves the manager untouched.
                if (CollectionHelper.IsEmpty(curves))
                    return;

                CollectionHelper.AddRange(this.ExcludedCurves, curves);
                // Distinct builds a new list, so clicking the same area twice does not store its
                // curves twice.
                this.ExcludedCurves = this.ExcludedCurves.Distinct().ToList();

                // The parent datum comes from the first curve only. Its containers are read from
                // that datum but evaluated relative to the master, like in FindProblemAreas.
                IDatum parentDatum = CollectionHelper.GetFirstMember(curves).GetParent<IDatum>();
                IDatum masterDatum = Occurrence.GetMaster<IDatum>(parentDatum);
                IList<IDCMSketchCurveContainer> children = parentDatum.GetChildren<IDCMSketchCurveContainer>();

                // Clearing first stops constraints from the previous pass from staying alongside
                // the rebuilt ones.
                this.cachedManager.ClearDeducedConstraints();
                List<ISketchCurve> curvesToAutoConstrain = new List<ISketchCurve>();

                foreach (IDCMSketchCurveContainer sketchCurveContainer in children)
                {
                    IEvaluation datumRelativeEvaluation = DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(sketchCurveContainer, masterDatum);
                    curvesToAutoConstrain.AddRange(datumRelativeEvaluation.GetChildren<ISketchCurve>().Select(sketchCurve => (ISketchCurve)DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(sketchCurve, masterDatum)));
                }
                // Each exclusion is removed by its master curve, matching the master-relative
                // curves gathered above. List.Remove drops only the first equal entry and does
                // nothing if there is no match.
                foreach (var curve in this.ExcludedCurves)
                    curvesToAutoConstrain.Remove(Occurrence.GetMaster<ISketchCurve>(curve));
                this.cachedManager.CreateDeducedConstraints(curvesToAutoConstrain, IsAllowPoints, IsAllowAxes);
                break;
            }

        }

        /// <summary>
        /// Unlike the click path, this takes exclusions from every problem area currently marked
        /// excluded and ignores ExcludedCurves. If none are marked, it returns without touching the
        /// manager.
        /// </summary>
        public void ProcessExcludeBoxSelection()
        {
            List<ISketchCurve> curvesToExclude = new List<ISketchCurve>();
            foreach (IProblemArea problemArea in ProblemAreas)
            {
                if (problemArea.IsExcluded)
                {
                    CollectionHelper.AddRange(curvesToExclude, problemArea.Evals.Select(eval => eval as ISketchCurve));
                }
            }
            if (CollectionHelper.IsEmpty(curvesToExclude))
                return;

            IDatum parentDatum = CollectionHelper.GetFirstMember(curvesToExclude).GetParent<IDatum>();
            IDatum masterDatum = Occurrence.GetMaster<IDatum>(parentDatum);
            IList<IDCMSketchCurveContainer> children = parentDatum.GetChildren<IDCMSketchCurveContainer>();

            // Same rebuild as the click path: clear, gather every master-relative curve of the
            // datum, remove the excluded ones, then deduce again.
            this.cachedManager.ClearDeducedConstraints();
            List<ISketchCurve> curvesToAutoConstrain = new List<ISketchCurve>();

            foreach(IDCMSketchCurveContainer sketchCurveContainer in children)
            {
                IEvaluation datumRelativeEvaluation = DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(sketchCurveContainer, masterDatum);
                curvesToAutoConstrain.AddRange(datumRelativeEvaluation.GetChildren<ISketchCurve>().Select(sketchCurve => (ISketchCurve)DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(sketchCurve, masterDatum)));
            }
            foreach(var curve in curvesToExclude)
                curvesToAutoConstrain.Remove(Occurrence.GetMaster<ISketchCurve>(curve));
            this.cachedManager.CreateDeducedConstraints(curvesToAutoConstrain, IsAllowPoints, IsAllowAxes);
        }

        /// <summary>
        /// Collects every constraint type whose option is off and passes them in one
        /// AddConstraintFilter call. For example, with Tangent and Concentric off, the list is
        /// [Tangent, Concentric]. With all six on, or with no manager, no filter is added. The loop
        /// runs once and break acts as an early return.
        /// </summary>
        private void ProcessFilters()
        {
            while(true)
            {
                var list = new List<ConstraintType>();
                if (!IsAllowCoincident)
                    list.Add(ConstraintType.Coincident);
                if (!IsAllowTangent)
                    list.Add(ConstraintType.Tangent);
                if (!IsAllowParallel)
                    list.Add(ConstraintType.Parallel);
                if (!IsAllowPerpendicular)
                    list.Add(ConstraintType.Perpendicular);
                if (!IsAllowEqualRadius)
                    list.Add(ConstraintType.EqualRadius); 
                if (!IsAllowConcentric)
                    list.Add(ConstraintType.Concentric);
                if(list.Count > 0)
                {
                    var manager = this.cachedManager;
                    if (manager is null)
                        break;

                    manager.AddConstraintFilter(list);
                }
                break;
            }
        }

        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            // In SelectGeometry mode, or when no manager exists yet, a new manager is built from
            // the selected sketch curves. Otherwise the cached manager is reused, keeping any
            // exclusions applied to it.
            if (this.Mode == SelectMode.SelectGeometry || cachedManager == null)
            {
                ICollection<ISketchCurve> selectedCurves = new List<ISketchCurve>(Walk.Filter<ISketchCurve>(SelectionPoint.Evaluations(selectionPoints)));
                // First requires at least one selected sketch curve. The datum and provider both
                // come from that first curve and its parent container.
                IDatum masterDatum = selectedCurves.First().GetParent<IDatum>();
                IDCMProviderProxy dCMProviderProxy = selectedCurves.First().Parent.DCMProviderProxy;
                this.cachedManager = DeducedConstraintManager.Create(dCMProviderProxy, masterDatum, ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext);

                this.cachedManager.CreateDeducedConstraints(selectedCurves, IsAllowPoints, IsAllowAxes);

                ProcessFilters();
                return new FixGenerateAutoconstraintsCommand(base.Window, this.cachedManager);
            }
            else
            {
                return new FixGenerateAutoconstraintsCommand(base.Window, this.cachedManager);
            }
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            // Only sketch curves count as a valid selection for this handler.
            return selection as ISketchCurve != null;
        }

        public override PickBoxFilter PickBoxFilter
        {
			get
			{
				return PickBoxFilter.FrameCurves;
			}
		}

        protected override string PreHint()
        {
            return string.Empty;
        }

        protected override string PostHint()
        {
            return string.Empty;
        }

        /// <summary>
        /// The loop runs once. Enabling creates both option groups and subscribes to them.
        /// Disabling unsubscribes from and disposes the groups created by the last enable, so
        /// disabling must follow an enable or the fields are still null.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            while (true)
            {
                if (enable)
                {
                    this.curveOptionsGroup = new AutoconstraintToolCurveOptionsPanelGroup(optionsPanel, this);
                    this.constraintOptionsGroup = new AutoconstraintToolConstraintOptionsPanelGroup(optionsPanel, this);
                }
                if (enable)
                {
                    this.curveOptionsGroup.ValueChanged += new InputValueChangedEventHandler(this.curveOptionsGroup_ValueChanged);
                    this.constraintOptionsGroup.ValueChanged += new InputValueChangedEventHandler(this.ConstraintOptionsGroup_ValueChanged);
                }
                else
                {
                    this.curveOptionsGroup.ValueChanged -= new InputValueChangedEventHandler(this.curveOptionsGroup_ValueChanged);
                    this.constraintOptionsGroup.ValueChanged -= new InputValueChangedEventHandler(this.ConstraintOptionsGroup_ValueChanged);
                }
                if (!enable)
                {
                    this.curveOptionsGroup.Dispose();
                    this.constraintOptionsGroup.Dispose();
                }
                break;
            }
        }

        public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			// Passes the enable state to all eight persistent options through TransferValue. It
			// then hands value to SetCommandHandlers for each of the eight command names, pairing
			// each name with its execute and update handlers.
			set
			{
                while(true)
                {
                    base.IsEnabled = value;
                    this.isAllowPoints.TransferValue(this, value);
                    this.isAllowAxes.TransferValue(this, value);
                    this.isAllowCoincident.TransferValue(this, value);
                    this.isAllowTangent.TransferValue(this, value);
                    this.isAllowParallel.TransferValue(this, value);
                    this.isAllowPerpendicular.TransferValue(this, value);
                    this.isAllowEqualRadius.TransferValue(this, value);
                    this.isAllowConcentric.TransferValue(this, value);
                    UICommandHelper.SetCommandHandlers("AdvSkAutoConstrainAllowPoints", new UICommandEventHandler(this.AdvSkAutoConstrainAllowPoints_Execute), new System.EventHandler(this.AdvSkAutoConstrainAllowPoints_Update), value);
                    UICommandHelper.SetCommandHandlers("AdvSkAutoConstrainAllowAxes", new UICommandEventHandler(this.AdvSkAutoConstrainAllowAxes_Execute), new System.EventHandler(this.AdvSkAutoConstrainAllowAxes_Update), value);
                    UICommandHelper.SetCommandHandlers("AdvSkAutoConstrainAllowCoincident", new UICommandEventHandler(this.AdvSkAutoConstrainAllowCoincident_Execute), new System.EventHandler(this.AdvSkAutoConstrainAllowCoincident_Update), value);
                    UICommandHelper.SetCommandHandlers("AdvSkAutoConstrainAllowTangent", new UICommandEventHandler(this.AdvSkAutoConstrainAllowTangent_Execute), new System.EventHandler(this.AdvSkAutoConstrainAllowTangent_Update), value);
                    UICommandHelper.SetCommandHandlers("AdvSkAutoConstrainAllowParallel", new UICommandEventHandler(this.AdvSkAutoConstrainAllowParallel_Execute), new System.EventHandler(this.AdvSkAutoConstrainAllowParallel_Update), value);
                    UICommandHelper.SetCommandHandlers("AdvSkAutoConstrainAllowPerpendicular", new UICommandEventHandler(this.AdvSkAutoConstrainAllowPerpendicular_Execute), new System.EventHandler(this.AdvSkAutoConstrainAllowPerpendicular_Update), value);
                    UICommandHelper.SetCommandHandlers("AdvSkAutoConstrainAllowEqualRadius", new UICommandEventHandler(this.AdvSkAutoConstrainAllowEqualRadius_Execute), new System.EventHandler(this.AdvSkAutoConstrainAllowEqualRadius_Update), value);
                    UICommandHelper.SetCommandHandlers("AdvSkAutoConstrainAllowConcentric", new UICommandEventHandler(this.AdvSkAutoConstrainAllowConcentric_Execute), new System.EventHandler(this.AdvSkAutoConstrainAllowConcentric_Update), value);
                    break;
                }
			}
		}

        private void curveOptionsGroup_ValueChanged(object sender, InputValueChangedEventArgs e)
        {
        }

        private void ConstraintOptionsGroup_ValueChanged(object sender, InputValueChangedEventArgs e)
        {
        }

        public override bool IsValid(IEvaluation selection)
        {
            // Constraint tips are accepted in addition to whatever the base handler treats as
            // valid.
            return selection is ISketchConstraintTip || base.IsValid(selection);
        }

        /// <summary>
        /// Each update handler sets its command's check mark from the matching option, but only
        /// while the tool is active. When inactive, the mark is left as it was.
        /// </summary>
        private void AdvSkAutoConstrainAllowAxes_Update(object sender, System.EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = this.IsAllowAxes;
        }

        private void AdvSkAutoConstrainAllowAxes_Execute(object sender, UICommandEventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            // Each execute handler flips its option and then asks for the problem areas to be
            // updated, so the new setting is applied.
            this.IsAllowAxes = !this.IsAllowAxes;
            base.UpdateProblemAreas(true);
        }

        private void AdvSkAutoConstrainAllowPoints_Update(object sender, System.EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = this.IsAllowPoints;
        }

        private void AdvSkAutoConstrainAllowPoints_Execute(object sender, UICommandEventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            // Points and axes take effect when CreateDeducedConstraints is next called, because
            // they are passed straight to it rather than added as filters.
            this.IsAllowPoints = !this.IsAllowPoints;
            base.UpdateProblemAreas(true);
        }

        private void AdvSkAutoConstrainAllowCoincident_Update(object sender, System.EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = this.IsAllowCoincident;
        }

        private void AdvSkAutoConstrainAllowCoincident_Execute(object sender, UICommandEventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            // This option and the five after it reach the manager only through ProcessFilters,
            // which runs in FindProblemAreas and in Fix after a new manager is built.
            this.IsAllowCoincident = !this.IsAllowCoincident;
            base.UpdateProblemAreas(true);
        }

        private void AdvSkAutoConstrainAllowTangent_Update(object sender, System.EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = this.IsAllowTangent;
        }

        private void AdvSkAutoConstrainAllowTangent_Execute(object sender, UICommandEventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            this.IsAllowTangent = !this.IsAllowTangent;
            base.UpdateProblemAreas(true);
        }

        private void AdvSkAutoConstrainAllowParallel_Update(object sender, System.EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = this.IsAllowParallel;
        }

        private void AdvSkAutoConstrainAllowParallel_Execute(object sender, UICommandEventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            this.IsAllowParallel = !this.IsAllowParallel;
            base.UpdateProblemAreas(true);
        }

        private void AdvSkAutoConstrainAllowPerpendicular_Update(object sender, System.EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = this.IsAllowPerpendicular;
        }

        private void AdvSkAutoConstrainAllowPerpendicular_Execute(object sender, UICommandEventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            this.IsAllowPerpendicular = !this.IsAllowPerpendicular;
            base.UpdateProblemAreas(true);
        }

        private void AdvSkAutoConstrainAllowEqualRadius_Update(object sender, System.EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = this.IsAllowEqualRadius;
        }

        private void AdvSkAutoConstrainAllowEqualRadius_Execute(object sender, UICommandEventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            this.IsAllowEqualRadius = !this.IsAllowEqualRadius;
            base.UpdateProblemAreas(true);
        }

        private void AdvSkAutoConstrainAllowConcentric_Update(object sender, System.EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = this.IsAllowConcentric;
        }

        private void AdvSkAutoConstrainAllowConcentric_Execute(object sender, UICommandEventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            this.IsAllowConcentric = !this.IsAllowConcentric;
            base.UpdateProblemAreas(true);
        }
    }
}
