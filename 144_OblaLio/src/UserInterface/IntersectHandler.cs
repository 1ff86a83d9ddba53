/*
 * Runs the interactive Intersect tool. The user picks target bodies, then cutters (datums,
 * transient planes, components, patterns or bodies), and can then remove or merge the regions that
 * result. Four persisted boolean options, together with the base class's MakeCurves flag, decide
 * which BodyCombineHelper command gets built; SetCommandHandlers wires the option toggles and
 * tool-guide entries to UI commands. The State property works out the current step from a forced
 * state, ToolStateHint and the live Ctrl key, and IsValidCore, Render and PreselectionChanged all
 * read it. When script recording is on and the active API version is 16, each operation writes a
 * generated script into the record buffer before its command runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Api.V16.ScriptGeneration;

namespace OblaLio.UserInterface
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    internal class IntersectHandler : SplitIntersectBaseHandler
    {
        /// <summary>
        /// Each option is stored under its own persistent key and starts as false; the public
        /// properties below only read and write its CurrentValue.
        /// </summary>
        private readonly PersistentToolOption<bool> keepCutters;
        private readonly PersistentToolOption<bool> imprintAsEdges;
        private readonly PersistentToolOption<bool> makeAllRegions;
        private readonly PersistentToolOption<bool> extendEdges;

        public IntersectHandler(IInteractionWindow window)
            : base(window)
        {
            keepCutters = new PersistentToolOption<bool>("IntersectKeepCutters", false);
            imprintAsEdges = new PersistentToolOption<bool>("IntersectImprintAsEdges", false);
            makeAllRegions = new PersistentToolOption<bool>("IntersectMakeAllRegions", false);
            extendEdges = new PersistentToolOption<bool>("IntersectExtendEdges", false);
        }


        /// <summary>
        /// Set to true for the whole of SelectTools through a SetFlag scope, and reset when that
        /// scope is disposed, including on early returns.
        /// </summary>
        private readonly Flag ignoreSelection = new Flag(false);

        /// <summary>
        /// Used only when making solids. Its toggle is disabled while MakeCurves is true, and the
        /// value goes to the make-solids command and script.
        /// </summary>
        public bool KeepCutters
        {
            get
            {
                return this.keepCutters.CurrentValue;
            }
            set
            {
                this.keepCutters.CurrentValue = value;
            }
        }

        /// <summary>
        /// Used only in make-curves mode. Its toggle is enabled only while MakeCurves is true, and
        /// the value goes to the curve and datum intersect commands.
        /// </summary>
        public bool ImprintAsEdges
        {
            get
            {
                return this.imprintAsEdges.CurrentValue;
            }
            set
            {
                this.imprintAsEdges.CurrentValue = value;
            }
        }

        /// <summary>
        /// Make-solids only. When it is true and every target is a solid, DoIntersectBody deletes
        /// any non-solid result body that is not a cutter.
        /// </summary>
        public bool MakeAllRegions
        {
            get
            {
                return this.makeAllRegions.CurrentValue;
            }
            set
            {
                this.makeAllRegions.CurrentValue = value;
            }
        }

        /// <summary>
        /// Goes to both the make-curves and make-solids body intersections, and its toggle is never
        /// disabled.
        /// </summary>
        public bool ExtendEdges
        {
            get
            {
                return this.extendEdges.CurrentValue;
            }
            set
            {
                this.extendEdges.CurrentValue = value;
            }
        }

        /// <summary>
        /// The setter runs in this order: base state, then clearing the preselection override when
        /// disabling, then handing the enabled state to each persisted option, and last the
        /// keep-cutters override.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;
                // Disabling removes any red preselection style that PreselectionChanged set during
                // RemoveRegion, so it does not stay on the window after the tool ends.
                if (!value)
                {
                    ((IHostWindow)base.Window).PreSelectionStyleOverride = null;
                }
                // All four options receive the new enabled value before the check below, so the
                // forced false for keep-cutters is applied last and stays in force.
                this.keepCutters.TransferValue(this, value);
                this.imprintAsEdges.TransferValue(this, value);
                this.makeAllRegions.TransferValue(this, value);
                this.extendEdges.TransferValue(this, value);
                // Keep-cutters is forced off after the transfer when the legacy 1.254 behaviour is
                // active or the license is SyreVex, so a persisted true value never takes effect
                // in those cases.
                if (LegacyBehavior.IsLegacy(1.254) || License.Instance.IsSyreVex)
                {
                    // Writing through the property sets the option's CurrentValue, so the toggle's
                    // Update handler also shows it as unchecked.
                    KeepCutters = false;
                }
            }
        }

        /// <summary>
        /// Passing add as true registers every Execute and Update pair, and false removes them;
        /// base handlers are registered first in both cases.
        /// </summary>
        protected override void SetCommandHandlers(bool add)
        {
            base.SetCommandHandlers(add);
            UICommandHelper.SetCommandHandlers("IntersectKeepSurfaces", new UICommandEventHandler(this.intersectKeepSurfaces_Execute), new EventHandler(this.intersectKeepSurfaces_Update), add);
            UICommandHelper.SetCommandHandlers("IntersectMakeCurves", new UICommandEventHandler(this.intersectMakeCurves_Execute), new EventHandler(this.intersectMakeCurves_Update), add);
            UICommandHelper.SetCommandHandlers("IntersectImprintAsEdges", new UICommandEventHandler(this.intersectImprintAsEdges_Execute), new EventHandler(this.intersectImprintAsEdges_Update), add);
            UICommandHelper.SetCommandHandlers("IntersectMakeSolids", new UICommandEventHandler(this.intersectMakeSolids_Execute), new EventHandler(this.intersectMakeSolids_Update), add);
            UICommandHelper.SetCommandHandlers("IntersectExtendEdges", new UICommandEventHandler(this.intersectExtendEdges_Execute), new EventHandler(this.intersectExtendEdges_Update), add);
            UICommandHelper.SetCommandHandlers("IntersectMakeAllRegions", new UICommandEventHandler(this.intersectMakeAllRegions_Execute), new EventHandler(this.intersectMakeAllRegions_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideIntersectTarget", new UICommandEventHandler(this.toolGuideIntersectTarget_Execute), new EventHandler(this.toolGuideIntersectTarget_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideIntersectCutter", new UICommandEventHandler(this.toolGuideIntersectCutter_Execute), new EventHandler(this.toolGuideIntersectCutter_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideIntersectMerge", new UICommandEventHandler(this.toolGuideIntersectMerge_Execute), new EventHandler(this.toolGuideIntersectMerge_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideIntersectRegion", new UICommandEventHandler(this.toolGuideIntersectRegion_Execute), new EventHandler(this.toolGuideIntersectRegion_Update), add);
        }

        /// <summary>
        /// Every Execute and Update handler in this class does nothing while the handler is not
        /// active, so shared UI commands cannot change this tool's options or state from outside.
        /// </summary>
        private void intersectKeepSurfaces_Execute(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            this.KeepCutters = !this.KeepCutters;
        }

        /// <summary>
        /// The keep-surfaces command is disabled in make-curves mode, which matches KeepCutters
        /// only affecting the make-solids path.
        /// </summary>
        private void intersectKeepSurfaces_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            ((UICommand)sender).Enabled = !MakeCurves;
            ((UICommand)sender).Checked = this.KeepCutters;
        }

        /// <summary>
        /// Make Curves and Make Solids behave as a radio pair. Each sets MakeCurves to a fixed
        /// value, and their Update handlers check opposite values of it.
        /// </summary>
        private void intersectMakeCurves_Execute(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            MakeCurves = true;
        }

        private void intersectMakeCurves_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = MakeCurves;
        }

        /// <summary>
        /// Flips the imprint option. The flip is only reachable while MakeCurves is true, because
        /// that is when the Update handler enables the command.
        /// </summary>
        private void intersectImprintAsEdges_Execute(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            this.ImprintAsEdges = !this.ImprintAsEdges;
        }

        /// <summary>
        /// Enabled only in make-curves mode, the reverse of the keep-surfaces and make-all-regions
        /// toggles.
        /// </summary>
        private void intersectImprintAsEdges_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            ((UICommand)sender).Enabled = MakeCurves;
            ((UICommand)sender).Checked = this.ImprintAsEdges;
        }

        /// <summary>
        /// Picks make-solids mode by clearing MakeCurves; it is the counterpart of
        /// intersectMakeCurves_Execute.
        /// </summary>
        private void intersectMakeSolids_Execute(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            MakeCurves = false;
        }

        private void intersectMakeSolids_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = !MakeCurves;
        }

        /// <summary>
        /// Flips ExtendEdges whatever the mode, since both intersect paths use it.
        /// </summary>
        private void intersectExtendEdges_Execute(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            this.ExtendEdges = !this.ExtendEdges;
        }

        private void intersectExtendEdges_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = this.ExtendEdges;
        }

        /// <summary>
        /// Flips MakeAllRegions; the result is only used by the make-solids branch of
        /// DoIntersectBody.
        /// </summary>
        private void intersectMakeAllRegions_Execute(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            this.MakeAllRegions = !this.MakeAllRegions;
        }

        private void intersectMakeAllRegions_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            ((UICommand)sender).Enabled = !MakeCurves;
            ((UICommand)sender).Checked = this.MakeAllRegions;
        }

        /// <summary>
        /// Forces the target-selection step, then refreshes transient dimming so the display
        /// matches the new step.
        /// </summary>
        private void toolGuideIntersectTarget_Execute(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            ExecuteToolGuide(ForcedToolState.SelectingTarget);
            UpdateTransientDimming();
        }

        private void toolGuideIntersectTarget_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            UpdateToolGuide((UICommand)sender, ToolState.SelectingTarget, ForcedToolState.SelectingTarget);
        }

        /// <summary>
        /// Forces the cutter-selection step. The Update handler keeps this entry disabled until at
        /// least one target exists.
        /// </summary>
        private void toolGuideIntersectCutter_Execute(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            ExecuteToolGuide(ForcedToolState.SelectingTool);
            UpdateTransientDimming();
        }

        private void toolGuideIntersectCutter_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            UICommand cmd = (UICommand)sender;
            // Choosing cutters needs at least one target, so with zero target bodies this guide
            // entry is disabled.
            cmd.Enabled = TargetBodies.Count > 0;
            UpdateToolGuide(cmd, ToolState.SelectingTool, ForcedToolState.SelectingTool);
        }

        /// <summary>
        /// Acts as a toggle. If Merging is already forced, a click goes back to no forced state;
        /// otherwise it forces Merging and at once merges the current targets.
        /// </summary>
        private void toolGuideIntersectMerge_Execute(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            if (ForcedToolState == ForcedToolState.Merging)
            {
                ForcedToolState = ForcedToolState.None;
            }
            else
            {
                ForcedToolState = ForcedToolState.Merging;
                // The script is recorded before MergeTargets runs, so the buffer holds the merge
                // even if the merge then fails.
                if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled && Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion == 16)
                {
                    Session.Current.ScriptingContext.ScriptRecordManager.Buffer = CombineScriptGenerator.GenerateForMerge(TargetBodies, EmptyCollection<IEvaluation>.Default);
                }

                // Passes false for tryMergeDatum and no extra evaluations, unlike
                // InitFromSelectionCore, which passes true.
                MergeTargets(TargetBodies, false, EmptyCollection<IEvaluation>.Default);
            }
            UpdateTransientDimming();
        }

        /// <summary>
        /// Enabled only when targets exist, since a merge with no targets has nothing to combine.
        /// </summary>
        private void toolGuideIntersectMerge_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            UICommand cmd = (UICommand)sender;
            cmd.Enabled = TargetBodies.Count > 0;
            UpdateToolGuide(cmd, ToolState.MergeRegion, ForcedToolState.Merging);
        }

        /// <summary>
        /// Clears any forced state, so State falls back on ToolStateHint, which operations set to
        /// RemoveRegion after producing several bodies.
        /// </summary>
        private void toolGuideIntersectRegion_Execute(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            ForcedToolState = ForcedToolState.None;
            UpdateTransientDimming();
        }

        private void toolGuideIntersectRegion_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }

            UICommand cmd = (UICommand)sender;
            // Enabled only after an operation has set the RemoveRegion hint. The checked mark
            // follows State, so holding Ctrl, which turns RemoveRegion into SelectingTool, clears
            // it.
            cmd.Enabled = ToolStateHint == ToolState.RemoveRegion;
            cmd.Checked = State == ToolState.RemoveRegion;
        }

        protected override string InvalidMixedRootPartErrorMessage
        {
            get { return Resources.CannotCombineBodiesInDifferentRootParts; }
        }

        /// <summary>
        /// Sets up the tool from the selection it was started with, and returns whether it took
        /// anything from that selection.
        /// </summary>
        protected override bool InitFromSelectionCore(ICollection<IEvaluation> selection)
        {
            INominalBody openFormBody;
            ICollection<INominalFace> faces;
            // An open body with faces that can be repaired takes priority; the repair command runs
            // and none of the intersect setup below happens.
            if (RepairOpenBodyCommand.TryGetArguments(selection, out openFormBody, out faces))
            {
                return Session.Current.ExecuteCommand(new RepairOpenBodyCommand(Window, openFormBody, faces));
            }

            List<INominalBody> bodies = new List<INominalBody>();
            // Faces count through their parent body. Locked bodies are skipped, and the Contains
            // check stops duplicates when a face and its own body are both selected, or several
            // faces share a body.
            foreach (INominalFace face in CurrentContext.FilterSelection<INominalFace>())
            {
                INominalBody body = face.Parent;
                if (!bodies.Contains(body) && !body.IsLocked)
                {
                    bodies.Add(body);
                }
            }

            foreach (INominalBody body in CurrentContext.FilterSelection<INominalBody>())
            {
                if (!bodies.Contains(body) && !body.IsLocked)
                {
                    bodies.Add(body);
                }
            }

            // Datums only choose the branch. One body with no datums becomes the sole target,
            // while one body with any datum goes to the merge path, which has tryMergeDatum set to
            // true.
            List<IDatum> datums = new List<IDatum>(CurrentContext.FilterSelection<IDatum>());

            // With no usable body, for example only locked bodies or only datums selected, false
            // is returned and no target is set.
            if (bodies.Count == 0)
            {
                return false;
            }
            else if (bodies.Count == 1 && datums.Count == 0)
            {
                AddTarget(bodies.GetFirstMember());
                ToolStateHint = ToolState.SelectingTool;
                return true;
            }
            else
            {
                // The body GetBestItem picks by face count is moved to index 0, so MergeTargets
                // receives it first among the bodies.
                INominalBody targetBody = bodies.GetBestItem(nomBody => nomBody.Faces.Count);
                bodies.Remove(targetBody);
                bodies.Insert(0, targetBody);
                if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled && 
                    Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion == 16)
                {
                    Session.Current.ScriptingContext.ScriptRecordManager.Buffer = CombineScriptGenerator.GenerateForMerge(bodies, EmptyCollection<IEvaluation>.Default);
                }

                return MergeTargets(bodies, true, EmptyCollection<IEvaluation>.Default);
            }
        }

        /// <summary>
        /// Builds a merge command through BodyCombineHelper and runs it in stages, with the handler
        /// state captured first for undo. A null command or a failed run returns false, and moves
        /// the hint back to SelectingTool if targets remain.
        /// </summary>
        private bool MergeTargets(ICollection<INominalBody> targets, bool tryMergeDatum, ICollection<IEvaluation> additionalMergeEvals)
        {
            while (true)
            {
                HandlerUndoState oldState = GetState();
                CommandResults results = new CommandResults();
                ICommand mergeCommand = BodyCombineHelper.MergeTargets(Window, targets, tryMergeDatum, additionalMergeEvals, results);
                if (mergeCommand == null || !ExecuteCommandInStages(mergeCommand, oldState, results))
                {
                    if (TargetBodies.Count > 0)
                    {
                        ToolStateHint = ToolState.SelectingTool;
                    }
                    return false;
                }
                else
                {
                    // On success, more than one result body means there are regions to remove, so
                    // the hint becomes RemoveRegion; exactly one result returns to cutter
                    // selection, and zero results leave the hint as it was.
                    if (results.NominalBodies.Count > 1)
                    {
                        ToolStateHint = ToolState.RemoveRegion;
                    }
                    else if (results.NominalBodies.Count == 1)
                    {
                        ToolStateHint = ToolState.SelectingTool;
                    }

                    return true;
                }
            }
        }

        /// <summary>
        /// Targets come from the evaluations' nominal bodies. An empty set resets the whole
        /// handler, and otherwise the hint moves to SelectingTool only when AddOrRemoveTargets
        /// reports true.
        /// </summary>
        protected override void SelectTargets(ICollection<IEvaluation> evals)
        {
            ICollection<INominalBody> bodies = BodyCombineHelper.GetNominalBodies(evals);

            if (bodies.Count == 0)
            {
                Reset();
                return;
            }

            if (AddOrRemoveTargets(bodies))
            {
                ToolStateHint = ToolState.SelectingTool;
            }
        }

        /// <summary>
        /// Applies the chosen cutters to the current targets. With an empty collection it does
        /// nothing except raise and lower the flag.
        /// </summary>
        protected override void SelectTools(ICollection<IEvaluation> evals)
        {
            using (new SetFlag(this.ignoreSelection, true, true))
            {
                if (evals.Count == 0)
                {
                    return;
                }

                // The script generator that is picked follows MakeCurves, just as DoIntersectBody
                // does, so the recorded script uses the same options as the command that runs.
                if (MakeCurves)
                {
                    if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled && Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion == 16)
                    {
                        Session.Current.ScriptingContext.ScriptRecordManager.Buffer = CombineScriptGenerator.GenerateForMakeCurvesIntersect(TargetBodies, evals, ImprintAsEdges, ExtendEdges);
                    }
                }
                else
                {
                    if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled && Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion == 16)
                    {
                        Session.Current.ScriptingContext.ScriptRecordManager.Buffer = CombineScriptGenerator.GenerateForMakeSolidsIntersect(TargetBodies, evals, this.KeepCutters, MakeAllRegions, ExtendEdges);
                    }
                }

                // Only the first evaluation's type picks the branch. The datum branch still
                // collects every datum in evals, and the body branch passes all of evals on.
                IEvaluation eval = evals.GetFirstMember();
                IDatum datum = eval as IDatum;
                IComponent component = eval as IComponent;
                TransientPlane plane = eval as TransientPlane;
                IEvaluationPattern pattern = eval as IEvaluationPattern;
                if (datum != null)
                {
                    // A Shift-click on a patterned datum only stores it in ShiftedDatum and waits.
                    // Both this early return and the next one skip UpdateHighlighting at the end
                    // of the method.
                    bool doSlice = ModifierKeyHelper.IsPressed(Keys.Shift);
                    IEvaluationPattern patternComponent = PatternCommandHelper.GetPattern(new List<IEvaluation>() { datum }) as IEvaluationPattern;
                    if (doSlice && ShiftedDatum == null && patternComponent != null)
                    {
                        ShiftedDatum = datum;
                        return;
                    }
                    else if (ShiftedDatum != null && SliceBodyByDatumCommand.CollectDatums(patternComponent, ShiftedDatum, datum, out ICollection<IDatum> collectedDatums))
                    {
                        ShiftedDatum = null;
                        DoIntersectDatum(collectedDatums);
                        return;
                    }
                    else
                    {
                        // Otherwise every datum in evals is used, put into a Set so that
                        // duplicates count once.
                        Set<IDatum> datums = new Set<IDatum>(evals.Filter<IDatum>());
                        DoIntersectDatum(datums);
                        ShiftedDatum = null;
                    }
                }
                else if (component != null)
                {
                    // A component is replaced by every body that WalkAllBodies yields for its
                    // source occurrence, and those bodies cut as one tool set.
                    ICollection<IEvaluation> bodies = new List<IEvaluation>();
                    foreach (INominalBody nomBody in component.SourceOccurrence.WalkAllBodies)
                    {
                        bodies.Add(nomBody);
                    }

                    DoIntersectBody(bodies);
                    ShiftedDatum = null;
                }
                else if (plane != null)
                {
                    // A transient plane splits the targets directly. On success the tool list is
                    // emptied and the step moves to region removal; on failure ShiftedDatum is
                    // kept.
                    if (DoSplitBodyByPlane(TargetBodies, plane.Plane, GetState(), null))
                    {
                        this.Tools.Clear();
                        ToolStateHint = ToolState.RemoveRegion;
                        ShiftedDatum = null;
                    }
                }
                else if (pattern != null)
                {
                    // A pattern cuts with all of its datums, gathered by
                    // SliceBodyByDatumCommand.CollectDatums.
                    ICollection<IDatum> datums = SliceBodyByDatumCommand.CollectDatums(pattern);
                    DoIntersectDatum(datums);
                    ShiftedDatum = null;
                }
                else
                {
                    // Any other selection is widened to all instances of the picked bodies
                    // (argument true) before it is used as cutter bodies.
                    ICollection<IEvaluation> bodies = BodyCombineHelper.UpSelectToAllInstances(Window, CurrentContext as IDesignContext, evals, true);
                    DoIntersectBody(bodies);
                    ShiftedDatum = null;
                }
                
                UpdateHighlighting();
            }
        }

        /// <summary>
        /// Merges the clicked regions or bodies into the targets. The script is recorded first,
        /// whichever path below is then taken.
        /// </summary>
        protected override void MergeRegions(ICollection<IEvaluation> evals)
        {
            if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled && Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion == 16)
            {
                Session.Current.ScriptingContext.ScriptRecordManager.Buffer = CombineScriptGenerator.GenerateForMerge(TargetBodies, evals);
            }

            // A single component with members is expanded into its bodies. With zero bodies
            // nothing happens, one body goes through DoMerge, and several go to MergeTargets as
            // extra evaluations.
            if (evals.Count == 1)
            {
                var eval = evals.GetFirstMember();
                IComponent component = eval as IComponent;
                if (component != null && component.SourceOccurrence.Members.Count > 0)
                {
                    var bodies = new List<IEvaluation>();
                    foreach (var nomBody in component.SourceOccurrence.WalkAllBodies)
                    {
                        bodies.Add(nomBody);
                    }

                    if (bodies.Count == 0)
                    {
                        return;
                    }
                    else if (bodies.Count == 1)
                    {
                        var firstBody = bodies.GetFirstMember();
                        DoMerge(firstBody);
                    }
                    else
                    {
                        MergeTargets(TargetBodies, false, bodies);
                    }

                    return;
                }


                // A single evaluation that is not a component, or is a component with no members,
                // goes through DoMerge.
                DoMerge(eval);
            }
            else
            {
                // Several evaluations go straight to MergeTargets without the open-form checks in
                // DoMerge.
                MergeTargets(TargetBodies, false, evals);
            }

        }

        /// <summary>
        /// Tries three strategies in a fixed order: open form with a datum, then open forms, then
        /// solids. A strategy that builds no command or fails to run lets the next one try.
        /// </summary>
        private void DoMerge(IEvaluation eval)
        {
            if (TryMergeOpenFormWithDatum(eval))
            {
                return;
            }

            if(TryMergeOpenForms(eval))
            {
                return;
            }

            // Outside forced Merging, a clicked body that overlaps no target is added as a target;
            // in forced Merging mode such a click does nothing.
            MergeSolids(eval, ForcedToolState != ForcedToolState.Merging);
        }

        /// <summary>
        /// Wraps the single body in a collection and widens it to its instances with the final
        /// argument false, where SelectTools passes true. Render uses the result to prehighlight
        /// each instance.
        /// </summary>
        private IEnumerable<INominalBody> UpSelectToAllInstances(INominalBody nomBody)
        {
            return BodyCombineHelper.UpSelectToAllInstances(Window, CurrentContext as IDesignContext, nomBody.Collection(), false).Filter<INominalBody>();
        }


        /// <summary>
        /// Returns false both when the helper builds no command and when staged execution fails, so
        /// DoMerge moves on in either case. Success with more than one result body sets
        /// RemoveRegion; otherwise the hint is unchanged.
        /// </summary>
        private bool TryMergeOpenFormWithDatum(IEvaluation eval)
        {
            while (true)
            {
                CommandResults results = new CommandResults();
                var mergeCommand = BodyCombineHelper.TryMergeOpenFormWithDatum(Window, TargetBodies, eval, results);
                if (mergeCommand == null)
                {
                    return false;
                }

                if (!ExecuteCommandInStages(mergeCommand, GetState(), results))
                {
                    return false;
                }

                if (results.NominalBodies.Count > 1)
                {
                    ToolStateHint = ToolState.RemoveRegion;
                }

                return true;
            }
        }

        /// <summary>
        /// Follows the same pattern as TryMergeOpenFormWithDatum, but through
        /// BodyCombineHelper.TryMergeOpenForms.
        /// </summary>
        private bool TryMergeOpenForms(IEvaluation eval)
        {
            while (true)
            {
                CommandResults results = new CommandResults();
                var mergeCommand = BodyCombineHelper.TryMergeOpenForms(Window, TargetBodies, eval, results);
                if (mergeCommand == null)
                {
                    return false;
                }

                if (!ExecuteCommandInStages(mergeCommand, GetState(), results))
                {
                    return false;
                }

                if (results.NominalBodies.Count > 1)
                {
                    ToolStateHint = ToolState.RemoveRegion;
                }

                return true;
            }
        }

        /// <summary>
        /// Resolves the evaluation to a body and finds the targets that can be merged with it. If
        /// none qualify, the body is at most added as a new target; otherwise all of them are
        /// merged together with it, and the hint becomes MergeRegion on success.
        /// </summary>
        private void MergeSolids(IEvaluation eval, bool addTargetIfNotOverlapping)
        {
            while (true)
            {
                INominalBody nomBody = BodyCombineHelper.GetNominalBody(eval);
                if (nomBody == null)
                {
                    return;
                }

                var targets = new List<INominalBody>(BodyCombineHelper.GetMergeableNomBodies(nomBody, TargetBodies));

                if (targets.Count == 0)
                {
                    if (addTargetIfNotOverlapping)
                    {
                        AddTarget(nomBody);
                    }
                    return;
                }

                // The clicked body is added after the mergeable targets, so it comes last in the
                // list given to MergeBodiesCommand.
                targets.Add(nomBody);

                CommandResults results = new CommandResults();
                var mergeCommand = new MergeBodiesCommand(((IHasRootContext)base.Window).RootContext, targets, results, true);

                if (!ExecuteCommandInStages(mergeCommand, GetState(), results))
                {
                    return;
                }

                ToolStateHint = ToolState.MergeRegion;
                return;
            }
        }

        /// <summary>
        /// Computed on each read because the Ctrl key is sampled live. A forced state wins over the
        /// hint, and Ctrl switches between merging and the nearby selection steps. For example,
        /// hint RemoveRegion with Ctrl held gives SelectingTool, so another cutter can be picked.
        /// </summary>
        public override ToolState State
        {
            get
            {
                while (true)
                {
                    bool ctrlDown = ModifierKeyHelper.IsPressed(Keys.Control);
                    ToolState? forcedState = GetForcedState();
                    if (forcedState != null)
                    {
                        // With a forced state, Ctrl only changes SelectingTarget or SelectingTool
                        // into MergeRegion; forced Merging or other forced states are returned
                        // unchanged.
                        if (ctrlDown)
                        {
                            switch (forcedState.Value)
                            {
                                case ToolState.SelectingTarget:
                                case ToolState.SelectingTool:
                                    return ToolState.MergeRegion;
                            }
                        }
                        return forcedState.Value;
                    }
                    else
                    {
                        switch (this.ToolStateHint)
                        {
                            case ToolState.None:
                            case ToolState.SelectingTarget:
                                if (ctrlDown)
                                {
                                    return ToolState.MergeRegion;
                                }
                                return ToolState.SelectingTarget;
                            case ToolState.SelectingTool:
                                // In the cutter step, Ctrl means merge only when nothing is
                                // selected or the single selection is a body; any other selection
                                // stays in SelectingTool.
                                if (ctrlDown)
                                {
                                    if (CurrentContext.Selection.Count == 0 || CurrentContext.SingleSelection is INominalBody)
                                    {
                                        return ToolState.MergeRegion;
                                    }
                                }
                                return ToolState.SelectingTool;
                            case ToolState.MergeRegion:
                                return ToolState.MergeRegion;
                            case ToolState.RemoveRegion:
                                if (ctrlDown)
                                {
                                    return ToolState.SelectingTool;
                                }
                                return ToolState.RemoveRegion;
                        }
                        // Any hint not handled above falls back to target selection.
                        return ToolState.SelectingTarget;
                    }
                }
            }
        }

        /// <summary>
        /// Clears earlier overlays, then tints each target with the scene's primary selection color
        /// (green unless the scene supplies another) blended into the body's own color with the
        /// argument 64. The base highlighting runs last.
        /// </summary>
        protected override void UpdateHighlighting()
        {
            IInteractionWindow window = Window;
            var scene = ((IHostWindow)window).ActiveView;

            OverlayAppearanceTracker.Clear(window);

            foreach (INominalBody body in TargetBodies)
            {
                Color primaryColor = Color.Green;
                scene.GetBodyColor(body, SelectionStyle.Primary, ref primaryColor);
                primaryColor = ColorHelper.BlendColors(body.GetColor(window.VisualOverrides), primaryColor, 64);
                OverlayAppearance appDark = new OverlayAppearance(null, primaryColor, null, null, false);
                OverlayAppearanceTracker.SetOverlayAppearance(window, body, appDark);
            }

            base.UpdateHighlighting();
        }

        protected override void SelectionChanged(object sender, SelectionEventArgs eventArgs)
        {
            base.SelectionChanged(sender, eventArgs);

            if (eventArgs.Originator != SelectionAction.External)
            {
                return;
            }

            if (UndoManagerBase.Instance.IsRolling)
            {
                return;
            }
        }

        /// <summary>
        /// A fixed reddish preselection style appears only when hovering a body during
        /// RemoveRegion, and the selection type follows the dark or light highlight scheme. In
        /// every other case the override is cleared so it does not linger.
        /// </summary>
        protected override void PreselectionChanged(object sender, EventArgs eventArgs)
        {
            base.PreselectionChanged(sender, eventArgs);

            if (State == ToolState.RemoveRegion && CurrentContext.Preselection is INominalBody)
            {
                ((IHostWindow)base.Window).PreSelectionStyleOverride = new SelectionStyle(((GraphicsScene.HighlightColorScheme == HighlightColorScheme.Dark) ? SelectionType.Preselect : SelectionType.Prehighlight), Color.FromArgb(255, 120, 120));
            }
            else
            {
                ((IHostWindow)base.Window).PreSelectionStyleOverride = null;
            }
        }

        /// <summary>
        /// Lets ToolHelper up-select face hits to their bodies, replacing the base handling of the
        /// hit list.
        /// </summary>
        protected override void PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            ToolHelper.UpselectFacesToBodies(e);
        }

        /// <summary>
        /// Adds a prehighlight of every instance of the hovered body, only in SelectingTool and
        /// only when that body is not already a target. Every other case draws just the base
        /// rendering.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            while (true)
            {
                IEvaluation preselection = CurrentContext.Preselection;
                INominalFace face = preselection as INominalFace;
                INominalBody nomBody = preselection as INominalBody;
                if (face == null && nomBody == null)
                {
                    return base.Render(render, pixelSize, highLight);
                }

                ToolState state = State;
                switch (state)
                {
                    case ToolState.SelectingTool:
                        if (nomBody == null)
                        {
                            // When a face is hovered, its parent body is the one whose instances
                            // get drawn.
                            nomBody = face.Parent;
                        }
                        if (!IsTarget(nomBody))
                        {
                            foreach (INominalBody instancesOfNomBody in UpSelectToAllInstances(nomBody))
                            {
                                render.DrawBody(instancesOfNomBody, SelectionStyle.Prehighlight, false);
                            }
                        }
                        return base.Render(render, pixelSize, highLight);
                    default:
                        return base.Render(render, pixelSize, highLight);
                }
            }
        }

        /// <summary>
        /// Acceptance rules are checked in order. Null targets and subdivision faces are always
        /// rejected, and subdivision bodies are rejected unless the incubator option allows them.
        /// While a selection filter is being created, faces, bodies and datums are accepted in
        /// every state.
        /// </summary>
        protected override bool IsValidCore(IInteractionContext nativeContext, IEvaluation target, bool preselection)
        {
            if (target == null)
            {
                return false;
            }

            if (target is INominalFace nomFace && nomFace.ModelerFace is ISubDivFace)
            {
                return false;
            }

            if(!IncubatorOptions.SubDCreateCompositFromTopoOpt
                && target is INominalBody nomBody && nomBody.Form.Body is ISubDivBody)
            {
                return false;
            }

            if (CreatingSelectionFilter)
            {
                return target is INominalFace || target is INominalBody || target is IDatum;
            }
            INominalFace face = target as INominalFace;
            INominalBody body = target as INominalBody;
            // After those checks, the rules depend on State: any face or body for targets,
            // non-target geometry for merging or cutting, and only target geometry for region
            // removal.
            switch (State)
            {
                case ToolState.SelectingTarget:
                    return face != null || target is INominalBody;
                case ToolState.MergeRegion:
                    if (face != null)
                    {
                        return !IsTarget(face.Parent);
                    }
                    else if (body != null)
                    {
                        return !IsTarget(body);
                    }
                    else if (target is IDatum)
                    {
                        // A datum can only be merged when there is exactly one target and that
                        // target's body is not closed.
                        if(TargetBodies.Count != 1)
                        {
                            return false;
                        }
                        
                        var firstTargetBody = TargetBodies.GetFirstMember();
                        return !firstTargetBody.Form.Body.IsClosedBody;
                    }
                    return false;
                case ToolState.SelectingTool:
                    {
                        // In the cutter step, progressive cutters, datums and transient planes are
                        // accepted, and faces or bodies only when they do not belong to a target.
                        if (IsProgressiveCutter(target))
                        {
                            return true;
                        }
                        TransientPlane plane = target as TransientPlane;

                        if (target is IDatum)
                        {
                            return true;
                        }
                        else if (face != null)
                        {
                            return !IsTarget(face.Parent);
                        }
                        else if (body != null)
                        {
                            return !IsTarget(body);
                        }
                        else if (plane != null)
                        {
                            return true;
                        }

                        return false;
                    }
                case ToolState.RemoveRegion:
                    // IsInCurrentPart returns true for every body, so in RemoveRegion only
                    // membership in the targets decides.
                    if (face != null && IsTarget(face.Parent) && IsInCurrentPart(face.Parent))
                    {
                        return true;
                    }

                    if (body != null && IsTarget(body) && IsInCurrentPart(body))
                    {
                        return true;
                    }

                    return false;
                // States without a rule of their own accept any target that passed the checks
                // above.
                default:
                    return true;
            }
        }

        private static bool IsInCurrentPart(INominalBody nomBody)
        {
            return true;
        }

        /// <summary>
        /// Shows a wait cursor and captures the handler state before the datums are added to Tools,
        /// so undo goes back to the state without them. The command is built from the current mode
        /// and imprint option.
        /// </summary>
        private void DoIntersectDatum(ICollection<IDatum> datums)
        {
            while (true)
            {
                Cursor.Current = Cursors.WaitCursor;

                HandlerUndoState oldState = GetState();
                this.Tools.AddRange(datums);
                CommandResults results = new CommandResults();
                ICommand cmd = BodyCombineHelper.DoIntersectDatum(Window, TargetBodies, datums, MakeCurves, ImprintAsEdges, results);

                if (!ExecuteCommandInStages(cmd, oldState, results))
                {
                    return;
                }

                // When more than one target body exists after the cut, for example a block sliced
                // into two pieces, the step moves to region removal.
                if (TargetBodies.Count > 1)
                {
                    ToolStateHint = ToolState.RemoveRegion;
                }
                return;
            }
        }

        /// <summary>
        /// BodyCombineHelper.GetToolBodies turns the picked evaluations into cutter bodies, given
        /// the current targets and tools; if it yields none, nothing runs and no state changes.
        /// </summary>
        private void DoIntersectBody(ICollection<IEvaluation> tools)
        {
            while (true)
            {
                Set<INominalBody> toolNomBodies = BodyCombineHelper.GetToolBodies(Targets, this.Tools, tools);
                if (toolNomBodies.Count > 0)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    var oldState = GetState();
                    this.Tools.AddRange(toolNomBodies);
                    CommandResults results = new CommandResults();
                    ICommand cmd = null;
                    if (MakeCurves)
                    {
                        cmd = BodyCombineHelper.DoIntersectBodyForMakeCurves(Window, TargetBodies, toolNomBodies, ImprintAsEdges, ExtendEdges, results);
                    }
                    else
                    {
                        cmd = BodyCombineHelper.DoIntersectBodyForMakeSolids(Window, TargetBodies, toolNomBodies, MakeAllRegions, KeepCutters, ExtendEdges, results);
                    }

                    // This path calls Session.Current.ExecuteCommandInStages with its own stage
                    // callback, unlike the other paths. The callback adds each result body that is
                    // neither deleted nor a cutter as a target, then records a UI undo step from
                    // the earlier handler state to the new one.
                    if (!Session.Current.ExecuteCommandInStages(cmd, delegate
                    {
                        ICollection<INominalBody> addedTargets = new List<INominalBody>();
                        foreach (INominalBody nomBody in results.NominalBodies)
                        {
                            if (!nomBody.IsDeleted
                                && !toolNomBodies.Contains(nomBody))
                            {
                                addedTargets.Add(nomBody);
                            }
                        }
                        AddTargets(addedTargets);

                        UIStateChangeHelper.AddUIStateUndoAction(this, oldState, GetState());
                        return true;
                    }))
                    {
                        return;
                    }

                    if (!MakeCurves)
                    {
                        // The solid check covers TargetBodies as they are after execution,
                        // including any result bodies the stage callback added as targets.
                        bool allTargetsAreSolid = true;
                        foreach (INominalBody nomBody in TargetBodies)
                        {
                            if (nomBody.Type != DesignBodyType.Solid)
                            {
                                allTargetsAreSolid = false;
                                break;
                            }
                        }

                        if (MakeAllRegions && allTargetsAreSolid)
                        {
                            // With MakeAllRegions on and all targets solid, non-solid result
                            // bodies that are not cutters are deleted, so only solid regions
                            // remain.
                            foreach (INominalBody nomBody in results.NominalBodies)
                            {
                                if (nomBody.Type != DesignBodyType.Solid && !toolNomBodies.Contains(nomBody))
                                {
                                    nomBody.Delete();
                                }
                            }
                        }
                    }

                    // Several targets after the cut means there are regions to pick from, so the
                    // hint moves to RemoveRegion.
                    if (TargetBodies.Count > 1)
                    {
                        ToolStateHint = ToolState.RemoveRegion;
                    }
                }
                return;
            }
        }
    }
}
