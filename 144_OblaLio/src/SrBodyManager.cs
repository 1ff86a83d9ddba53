/*
 * Keeps the special-results assembly in step with the document's bodies. After each committed
 * top-level command, CommandCompleted compares the current faceted bodies with trackedBodies,
 * deletes and transfers what changed, discretizes, and then stores the current set as the new
 * tracked state. For fluid solutions it first finds live volume bodies that overlap changed bodies
 * and regenerates them through nested RegenerateVolumeBodyCommand calls, deferring that work while
 * no solver runs and no result is displayed. The constructor subscribes to solution switching and
 * to discretization completion, and Dispose unsubscribes from both once.
 */
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace OblaLio
{
    public class SrBodyManager : BodyManagerBase
    {
        /// <summary>
        /// Taken from SrSolutionManager.Manager at construction; supplies the current solution's
        /// bodies and components and the fluid flag.
        /// </summary>
        private ISpecialResultsSolutionManager solutionManager;
        /// <summary>
        /// Set after each non-ignored committed command so that ActiveSolutionBodies rebuilds
        /// cachedAllBodies on its next read while UseAllBodies holds.
        /// </summary>
        private bool refreshCachedAllBodies;
        private ICollection<IEvaluation> cachedAllBodies;
        /// <summary>
        /// Volume bodies whose regeneration threw CommandException; UpdateFluidVolume skips them
        /// until a committed RegenerateVolumeBodyCommand makes CommandCompleted clear the map.
        /// </summary>
        private IDictionary<INominalVolumeBody, bool> volumesFailedUpdate;
        /// <summary>
        /// True after a fluid volume update was deferred because SkipVolumeUpdate held; while it is
        /// set, CommandCompleted stops after the volume step instead of sending body changes.
        /// </summary>
        private bool volumeUpdatePending;
        /// <summary>
        /// Lets Dispose remove the event handlers only once.
        /// </summary>
        private bool isDisposed = false;

        /// <summary>
        /// Tracks the document's bodies for the results' solution manager (the one the module reads), listening
        /// for solution switches and finished discretizations until it is disposed.
        /// </summary>
        public SrBodyManager(IDocument document)
            : base(document)
        {
            this.solutionManager = SrSolutionManager.Manager;
            this.cachedAllBodies = new List<IEvaluation>();
            this.refreshCachedAllBodies = true;
            this.volumesFailedUpdate = new Dictionary<INominalVolumeBody, bool>();
            this.solutionManager.BeforeSwitchingSolution += this.BeforeSwitchingSolutions;
            SpecialResultsAssemblyHelper.DiscretizeComplete += this.DiscretizeComplete;
        }

        internal ISpecialResultsSolutionManager SolutionManager
        {
            get { return this.solutionManager; }
        }

        protected override bool IsFluidSolution
        {
            get
            {
                return solutionManager.IsFluidSolution();
            }
        }

        /// <summary>
        /// Ignores commands outside the active document, ignored sessions, and nesting levels above
        /// one, so nested commands such as volume regeneration do not re-enter it. The steps run in
        /// order: clear everything without a solve session, skip unchanged models, refresh change
        /// tracking, handle ignored commands and fluid volumes, then send body differences and
        /// refresh solution items and calculators.
        /// </summary>
        protected override void CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            if (!this.IsActiveDocument || BodyManagerBase.IgnoreSessionCommandCompleted || Session.Current.NestingLevel > 1)
            {
                return;
            }

            // Without an active solve session, the tracked state, the assembly bodies and the
            // inflation preview are all dropped.
            if (ApolloAdapter.ApolloSolveSession.ActiveSession == null)
            {
                this.tracker.Clear();
                this.trackedBodies.Clear();
                SpecialResultsAssemblyHelper.ClearBodies();
                MainForm.Instance.SpecialResults.ClearTopoOptInflationPreview();
                return;
            }

            if (e.UndoStepAdded == false)
            {
                // Do not do anything if the model did not change.
                return;
            }

            // Start time for the trace written at the end.
            double t1 = SwissClock.SecondsTick;

            // update the change tracker
            SrChangeTracker.Instance.UpdateTrackedChanges();

            bool isFluid = MainForm.Instance.SpecialResults.SolutionManager.IsFluidSolution();
            Session session = sender as Session;
            bool anyVolumesUpdated = false;
            if (session != null)
            {
                var committedCommand = session.CommittedCommand;

                // Item1 is used as possibleVisibleChange and Item2 as isIgnoredCommand.
                Tuple<bool, bool> cmdinfo = BodyManagerHelper.IsVisibleChangeOrIgnoredCommand(committedCommand);
                bool possibleVisibleChange = cmdinfo.Item1;
                bool isIgnoredCommand = cmdinfo.Item2;
                if (isIgnoredCommand)
                {
                    this.tracker.Clear();
                    return; // nothing to do here
                }

                // Any other command may add or remove bodies, so the all-bodies cache is rebuilt
                // on its next read.
                this.refreshCachedAllBodies = true;
                if (isFluid)
                {
                    // A committed regeneration gives volumes that failed before another attempt.
                    if (committedCommand is Commands.RegenerateVolumeBodyCommand)
                    {
                        this.volumesFailedUpdate.Clear();
                    }
                    ICollection<INominalVolumeBody> updatedVolumes;
                    // Creating or regenerating a volume is itself volume work, so only other
                    // commands start a regeneration check.
                    if (committedCommand != null &&
                        !(committedCommand is Commands.CreateVolumeExtractBodyCommand) &&
                        !(committedCommand is Commands.RegenerateVolumeBodyCommand) &&
                        this.FluidVolumesRequireUpdate(out updatedVolumes))
                    {
                        anyVolumesUpdated = this.UpdateFluidVolume(InteractionWindow.ActiveWindow, updatedVolumes);
                    }
                    // While an update is deferred, the method returns here and leaves the tracker
                    // and trackedBodies as they were.
                    if (volumeUpdatePending)
                    {
                        if (anyVolumesUpdated)
                        {
                            this.UpdateBodyAndFaceTable();
                        }
                        return;
                    }
                }
                else
                {
                    // In a non-fluid solution, a command that may have changed only visibility
                    // needs no transfer unless some active body is a cut target.
                    bool anyCut = this.ActiveSolutionBodies.Any(b => SrBodyAttributeHelper.IsCutTarget(b));
                    if (!anyCut)
                    {
                        if (possibleVisibleChange)
                        {
                            this.tracker.Clear();
                            return;
                        }
                    }
                }
            }

            IDictionary<IEvaluation, ISrFacetedBody> currentBodies;
            ICollection<ISrFacetedBody> bodiesToAdd, bodiesToUpdate;
            ICollection<uint> bodiesToRemove;
            Box box;
            Box totalEnclosureBoundingBox;

            // AnyChangesToSend fills every output and also overwrites isFluid; currentBodies
            // becomes trackedBodies below even when nothing is sent.
            if (this.AnyChangesToSend(out currentBodies,
                                      out bodiesToAdd,
                                      out bodiesToUpdate,
                                      out bodiesToRemove,
                                      out box,
                                      out totalEnclosureBoundingBox,
                                      out isFluid))
            {
                if (!anyVolumesUpdated)
                {
                    this.UpdateBodyAndFaceTable(); // We only need update body and face table when volume not update.
                }

                this.Update(currentBodies, bodiesToAdd, bodiesToUpdate, bodiesToRemove, totalEnclosureBoundingBox, isFluid);

                // With topology optimization enabled, the inflation preview is rebuilt now if it
                // is visible, and otherwise marked for a later rebuild.
                if (SpecialResultsFoundation.TopologyOptimization.ApolloTopologyOptimizationInstance.IsEnabled)
                {
                    var specialResultsModule = MainForm.Instance.SpecialResults;
                    if (specialResultsModule.IsTopoOptInflationPreviewVisible())
                    {
                        specialResultsModule.GenerateInflationPreviewMeshes();
                    }
                    else
                    {
                        specialResultsModule.TopoOptInflationPreviewPendingUpdate = true;
                    }
                }
            }

            SpecialResultsModule.UpdateSpecialResultsSolutionItems(this.document, true);

            SpecialResultsModule.UpdateCalculators(this.document);

            // Clearing the tracker and replacing trackedBodies makes the next command compare
            // against this state.
            this.tracker.Clear();
            this.trackedBodies = currentBodies;

            Trace.WriteLine(string.Format("Total time for command completed update: {0:#.####} s", SwissClock.SecondsTick - t1));
        }

        /// <summary>
        /// Tracked bodies and the assembly are cleared before the switch only when some tracked key
        /// is a mesh. The loop body returns on its first pass, so it acts as a null check.
        /// </summary>
        private void BeforeSwitchingSolutions(object sender, EventArgs e)
        {
            while (this.trackedBodies != null)
            {
                if (this.trackedBodies.Any(k => k.Key is IMesh))
                {
                    this.trackedBodies.Clear();
                    SpecialResultsAssemblyHelper.ClearBodies();
                }
                return;
            }
        }

        /// <summary>
        /// Forwards the helper's discretization-complete event as the static
        /// BodyConversionCompleted event, with this manager as sender.
        /// </summary>
        private void DiscretizeComplete(object sender, EventArgs e)
        {
            this.OnBodyConversionCompleted();
        }

        /// <summary>
        /// Returns a shared empty collection rather than null when there is no solution manager or
        /// no current solution.
        /// </summary>
        public override ICollection<IComponent> ActiveSolutionComponents
        {
            get
            {
                if (solutionManager == null)
                {
                    return Collections.EmptyCollection<IComponent>.Default;
                }

                var solution = solutionManager.CurrentSolution;

                if (solution == null)
                {
                    return Collections.EmptyCollection<IComponent>.Default;
                }
                else
                {
                    return solution.Components;
                }
            }
        }

        public override ICollection<IEvaluation> ActiveSolutionBodies
        {
            get
            {
                // UseAllBodies switches from the solution's own bodies to every body in the
                // document; in a fluid solution only fluid bodies are kept.
                if (UseAllBodies)
                {
                    // The cache is emptied and filled again here on each refresh.
                    if (refreshCachedAllBodies)
                    {
                        cachedAllBodies.Clear();
                        bool isFluid = IsFluidSolution;
                        foreach (var body in BodyManagerHelper.GetAllBodyEvals(this.document, isFluid))
                        {
                            if (!isFluid || SrFacetedGeometryHelper.IsFluidBody(body))
                            {
                                cachedAllBodies.Add(body);
                            }
                        }
                        refreshCachedAllBodies = false;
                    }

                    // The same list instance is returned each time, so a caller's reference
                    // changes contents on the next refresh.
                    return this.cachedAllBodies;
                }
                else
                {
                    if (solutionManager == null)
                    {
                        return Collections.EmptyCollection<IEvaluation>.Default;
                    }

                    var solution = solutionManager.CurrentSolution;

                    if (solution == null)
                    {
                        return Collections.EmptyCollection<IEvaluation>.Default;
                    }
                    else
                    {
                        return solution.Bodies;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds trackedBodies from scratch and replaces the whole assembly instead of sending
        /// differences; with no active bodies it clears the assembly.
        /// </summary>
        internal void ForceUpdate()
        {
            this.trackedBodies.Clear();

            bool isFluid = false;
            Box totalEnclosureBoundingBox, enclBox;
            foreach (KeyValuePair<IEvaluation, ISrFacetedBody> pair in this.GetCurrentBodies(out enclBox, out totalEnclosureBoundingBox, out isFluid))
            {
                this.trackedBodies.Add(pair);
            }

            // For example, a hidden, active, non-fluid body is left out in a fluid solution but
            // kept in any other solution.
            var bodies = this.IsFluidSolution ?
                this.trackedBodies.Values.Where(b => b.ActiveInSolution && (b.IsVisible || b.IsFluid)).ToList() :
                this.trackedBodies.Values.Where(b => b.ActiveInSolution).ToList();

            if (!bodies.Any())
            {
                SrBodyManagerHelper.ClearBodies();
            }
            else
            {
                SpecialResultsAssemblyHelper.ReplaceBodies(this.document, bodies, totalEnclosureBoundingBox, isFluid);
            }
        }

        /// <summary>
        /// Sends differences like CommandCompleted, but without its command filters, fluid volume
        /// work or solution item refresh; trackedBodies is replaced even when no change was sent.
        /// </summary>
        internal void Update()
        {
            bool isFluid = false;
            Box box;
            Box totalEnclosureBoundingBox;
            IDictionary<IEvaluation, ISrFacetedBody> currentBodies;
            ICollection<ISrFacetedBody> bodiesToAdd;
            ICollection<ISrFacetedBody> bodiesToUpdate;
            ICollection<uint> bodiesToRemove;
            if (this.AnyChangesToSend(out currentBodies,
                                      out bodiesToAdd,
                                      out bodiesToUpdate,
                                      out bodiesToRemove,
                                      out box,
                                      out totalEnclosureBoundingBox,
                                      out isFluid))
            {
                this.Update(currentBodies, bodiesToAdd, bodiesToUpdate, bodiesToRemove, totalEnclosureBoundingBox, isFluid);
            }
            this.trackedBodies = currentBodies;
        }

        /// <summary>
        /// When no current body is active, the tracked set and the assembly are cleared. Otherwise
        /// any removal, or a transfer that returns true, marks the assembly for discretization, so
        /// a single removal is enough to discretize again.
        /// </summary>
        private void Update(IDictionary<IEvaluation, ISrFacetedBody> currentBodies,
                            ICollection<ISrFacetedBody> bodiesToAdd,
                            ICollection<ISrFacetedBody> bodiesToUpdate,
                            ICollection<uint> bodiesToRemove,
                            Box enclBox,
                            bool isEnclosure)
        {
            if (currentBodies.Any(f => f.Value.ActiveInSolution))
            {
                bool discretize = false;

                foreach (uint id in bodiesToRemove)
                {
                    discretize = true;
                    SpecialResultsAssemblyHelper.DeleteBody(id);
                }

                if (bodiesToAdd.Any() || bodiesToUpdate.Any())
                {
                    if (SpecialResultsAssemblyHelper.Transfer(bodiesToAdd, bodiesToUpdate))
                    {
                        discretize = true;
                    }
                }

                if (discretize)
                {
                    this.Discretize(enclBox, isEnclosure);
                }
            }
            else
            {
                this.trackedBodies.Clear();
                SrBodyManagerHelper.ClearBodies();
            }
        }

        private void Discretize(Box totalEnclosureBoundingBox, bool isEnclosure)
        {
            SpecialResultsAssemblyHelper.Discretize(this.document, totalEnclosureBoundingBox, isEnclosure);
        }

        /// <summary>
        /// Occurs when body conversion is completed.
        /// </summary>
        public static event EventHandler BodyConversionCompleted;

        private void OnBodyConversionCompleted()
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list.
            EventHandler handler = SrBodyManager.BodyConversionCompleted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #region Fluid only definitions

        // Skip updating fluid volumes when the solver is not running and no results are displayed.
        internal bool SkipVolumeUpdate
        {
            get
            {
                return !MainForm.Instance.SpecialResults.IsSolverRunning &&
                       !MainForm.Instance.SpecialResults.ResultDisp.AnyDisplayOn;
            }
        }

        /// <summary>
        ///  Check if any fluid volume need regenerate.
        /// Check more recently changes and volume extractions(after volumes created).
        /// </summary>
        internal bool FluidVolumesRequireUpdate(out ICollection<INominalVolumeBody> volumesToRegen)
        {
            // volumesToRegen stays null whenever false is returned early.
            volumesToRegen = null;
            if (!MainForm.Instance.SpecialResults.SolutionManager.IsFluidSolution())
                return false;

            double t1 = SwissClock.SecondsTick;

            // We need enclosure to update the flow Volume
            ICollection<INominalVolumeBody> volumes = null;
            ICollection<IEvaluation> solBodies = this.ActiveSolutionBodies;
            
            if (solBodies.Any())
            {
                volumes = solBodies.OfType<INominalVolumeBody>().Where(b => NominalHelper.IsAlive(b)).ToList();                
            }

            // With no live volume bodies nothing can be pending, so a deferred update is dropped.
            if (!solBodies.Any() || volumes == null || !volumes.Any())
            {
                this.volumeUpdatePending = false;
                return false;
            }

            // While an update is still deferred and skipping still applies, true is returned
            // before any overlap check, and volumesToRegen stays null.
            if (volumeUpdatePending && SkipVolumeUpdate)
                return true;

            IDictionary<INominalVolumeBody, ICollection<ISrFacetedBody>> volumeRelatedBodies = GetVolumeAndRelatedBodies();
            volumesToRegen = new HashSet<INominalVolumeBody>();
            foreach (var item in volumeRelatedBodies)
            {
                foreach (ISrFacetedBody body in item.Value)
                {
                    // One deleted, visibility-changed, update-needing or untracked related body is
                    // enough to mark the volume, hence the break.
                    if (body.IsSourceBodyDeleted || body.VisibleChanged || body.NeedUpdate || !trackedBodies.Keys.Contains(body.Body))
                    {
                        volumesToRegen.Add(item.Key);
                        break;
                    }
                }
            }
            
            Trace.WriteLine(string.Format("Total time for checking volume update required: {0:#.####} s", SwissClock.SecondsTick - t1));

            return volumesToRegen.Any();
        }

        /// <summary>
        /// Volumes missing from the map count as not failed.
        /// </summary>
        private bool HasVolumeUpdateFailed(INominalVolumeBody volumeBody)
        {
            bool updateFailed;
            if(!volumesFailedUpdate.TryGetValue(volumeBody, out updateFailed))
                return false;

            return updateFailed;
        }

        /// <summary>
        /// Deferred while SkipVolumeUpdate holds: the pending flag is set and false is returned.
        /// Otherwise the pending flag is cleared, and every regeneration runs inside one appended
        /// command, skipping volumes that failed before.
        /// </summary>
        internal bool UpdateFluidVolume(IInteractionWindow window, IEnumerable<INominalVolumeBody> volumeBodies)
        {
            if (SkipVolumeUpdate)
            {
                volumeUpdatePending = true;
                return false;
            }

            double timer = OblaLio.SwissClock.SecondsTick;

            volumeUpdatePending = false;

            bool anyVolumesUpdated = false;

            // The SetFlag scope surrounds the appended command; CommandCompleted returns early
            // while IgnoreSessionCommandCompleted is true.
            using (new SetFlag(BodyManagerBase.IgnoreSessionCommandCompleted, true, true))
            {
                var regenType = Commands.RegenerateVolumeBodyCommand.RegenerationType.BoundingBoxOfCells;
                Session.Current.AppendCommand(Commands.RegenerateVolumeBodyCommand.CommandName, new Task(() =>
                {                    
                    foreach (INominalVolumeBody body in volumeBodies)
                    {
                        if (!this.HasVolumeUpdateFailed(body))
                        {
                            try
                            {
                                if (Session.Current.ExecuteCommand(new Commands.RegenerateVolumeBodyCommand(window, body, regenType)))
                                {
                                    anyVolumesUpdated = true;
                                }
                            }
                            catch (CommandException)
                            {
                                // Recording the failure makes later calls skip this volume instead
                                // of retrying it on every command.
                                volumesFailedUpdate.Add(body, true);
                            }
                        }
                    }
                }));
            }

            Trace.WriteLine(string.Format("Total time for checking volume regeneration {0:#.####} s", OblaLio.SwissClock.SecondsTick - timer));

            if (anyVolumesUpdated)
            {
                UpdateBodyAndFaceTable();
            }

            return anyVolumesUpdated;
        }

        /// <summary>
        /// Get volume and its related bodies.
        /// </summary>
        internal IDictionary<INominalVolumeBody, ICollection<ISrFacetedBody>> GetVolumeAndRelatedBodies()
        {
            // Returns null outside fluid solutions or when no volume body is alive. Otherwise it
            // maps each live volume to the faceted bodies whose bounding boxes overlap it: deleted
            // tracked bodies, valid current bodies, and tracked bodies cut back by the volume
            // extract.
            if (!MainForm.Instance.SpecialResults.SolutionManager.IsFluidSolution())
            {
                return null;
            }

            // We need enclosure to update the flow Volume
            ICollection<IEvaluation> evals = this.ActiveSolutionBodies;
            ICollection<INominalVolumeBody> volumes = new HashSet<INominalVolumeBody>();
            if (evals.Any())
            {
                volumes = evals.OfType<INominalVolumeBody>().Where(b => NominalHelper.IsAlive(b)).ToList();
            }

            if (!evals.Any() || !volumes.Any())
            {
                return null;
            }

            Box enclBox, totalEnclosureBoundingBox;
            bool isFluid;
            // Get ALL bodies in the part, to update the computational volume manager assembly.
            IDictionary<IEvaluation, ISrFacetedBody> currentBodies = GetCurrentBodies(out enclBox, out totalEnclosureBoundingBox, out isFluid);

            Dictionary<INominalVolumeBody, ICollection<ISrFacetedBody>> retItem = new Dictionary<INominalVolumeBody, ICollection<ISrFacetedBody>>();

            foreach (INominalVolumeBody volBody in volumes)
            {
                Box volBox = BodyManagerHelper.GetBoundingBox(volBody);

                retItem.Add(volBody, new HashSet<ISrFacetedBody>());

                // Add deleted tracked bodies
                foreach (var trackedBody in this.trackedBodies)
                {
                    // A volume is never listed as related to itself.
                    if (!ReferenceEquals(trackedBody.Key, volBody))
                    {
                        if (!trackedBody.Value.IsSourceBodyDeleted)
                        {
                            continue;
                        }
                        Box trakingBodyBox = trackedBody.Value.BoundingBox;
                        if (volBox.Overlaps(trakingBodyBox))
                        {
                            retItem[volBody].Add(trackedBody.Value);
                        }
                    }
                }

                // Add or update tracked bodies and related
                foreach (var curBody in currentBodies)
                {
                    if (ReferenceEquals(curBody.Key, volBody))
                        continue;

                    if (BodyManagerHelper.IsValidBody(curBody.Key, true))
                    {
                        // Need add or update
                        ISrFacetedBody fBody;
                        // The tracked faceted body is preferred when it overlaps; otherwise the
                        // current one is tested, so a body that moved into the volume still
                        // counts.
                        if (this.trackedBodies.TryGetValue(curBody.Key, out fBody))
                        {
                            if (fBody.BoundingBox.Overlaps(volBox))
                            {
                                retItem[volBody].Add(fBody);
                                continue;
                            }
                        }

                        // Add the tracked body
                        if (curBody.Value.BoundingBox.Overlaps(volBox))
                            retItem[volBody].Add(curBody.Value);
                    }
                }

                ICollection<IEvaluation> cutbackedBodies, volCutBackedBodies;
                cutbackedBodies = BodyManagerHelper.GetBodiesInVolumeExtract(volBody, out volCutBackedBodies);

                // Merges lists.
                Collections.CollectionHelper.AddUnique(cutbackedBodies, volCutBackedBodies);

                // Only tracked cut-back bodies are considered: deleted ones are tested by their
                // box, and live fluid bodies are skipped.
                foreach (IEvaluation body in cutbackedBodies)
                {
                    ISrFacetedBody fBody;
                    if (this.trackedBodies.TryGetValue(body, out fBody))
                    {
                        if (fBody.IsSourceBodyDeleted)
                        {
                            Box boudingBox = fBody.BoundingBox;
                            if (volBox.Overlaps(boudingBox))
                                retItem[volBody].Add(fBody);
                        }
                        else if (BodyManagerHelper.IsValidBody(body, true))
                        {
                            if (SrFacetedGeometryHelper.IsFluidBody(body))
                                continue;

                            Box boudingBox = fBody.BoundingBox;
                            if (volBox.Overlaps(boudingBox))
                                retItem[volBody].Add(fBody);
                        }
                    }
                }
            }
            return retItem;
        }
        #endregion Fluid only definitions

        /// <summary>
        /// Detaches the handlers subscribed in the constructor only on the first disposing call,
        /// then always calls the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.isDisposed)
            {
                if (disposing)
                {
                    this.solutionManager.BeforeSwitchingSolution -= this.BeforeSwitchingSolutions;

                    SpecialResultsAssemblyHelper.DiscretizeComplete -= this.DiscretizeComplete;
                }
                this.isDisposed = true;
            }
            base.Dispose(disposing);
        }
    }
}
