/*
 * Tracks which faceted bodies of a document take part in a solution and, after each committed
 * command, works out which bodies must be added, updated or removed. The document constructor
 * subscribes to the session's Updated and CommandCompleted events. SessionUpdated records the
 * originator and refreshes datum changes. CommandCompleted screens out unwanted commands, then
 * calls AnyChangesToSend, which either returns cached results or rebuilds the current bodies
 * through GetCurrentBodies and compares them with trackedBodies; a true result refreshes the body
 * and face tables. Dispose unhooks the events and drops the document, tracked bodies and tracker.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
using Box = OblaLio.Geometry.Box;
using UpdatedEventArgs = OblaLio.SessionCore.UpdatedEventArgs;
using UpdatedOriginator = OblaLio.SessionCore.UpdatedOriginator;

namespace OblaLio
{
    public class BodyManagerBase : IDisposable
    {
        /// <summary>
        /// Leaves every field null and subscribes to nothing, so members that read document,
        /// trackedBodies, modelEnclosures or tracker depend on the document constructor having been
        /// used instead.
        /// </summary>
        public BodyManagerBase() { }


        /// <summary>
        /// The session holds delegates to this instance through the two subscriptions until
        /// RemoveEventHandlers or Dispose runs.
        /// </summary>
        public BodyManagerBase(IDocument document)
        {
            this.document = document;
            tracker = SrChangeTracker.Instance;
            trackedBodies = new Dictionary<IEvaluation, ISrFacetedBody>();
            modelEnclosures = new List<IEvaluation>();
            ((ISessionCore)UserInterface.Session.Current).Updated += SessionUpdated;
            ((ISessionCore)UserInterface.Session.Current).CommandCompleted += CommandCompleted;
        }

        /// <summary>
        /// Static map shared by all managers; nothing in this class adds entries to it or removes
        /// them.
        /// </summary>
        public static IDictionary<IDocument, BodyManagerBase> BodyManagers = new Dictionary<IDocument, BodyManagerBase>();

        /// <summary>
        /// Removes the same two handlers the document constructor added, going through
        /// Session.Current again; Dispose(true) calls it.
        /// </summary>
        internal void RemoveEventHandlers()
        {
            ((ISessionCore)UserInterface.Session.Current).Updated -= SessionUpdated;
            ((ISessionCore)UserInterface.Session.Current).CommandCompleted -= CommandCompleted;
        }

        #region properties
        public IDocument Document => document;
        public Box CachedTotalBoundingBox => cachedTotalBoundingBox;

        public bool HasNoEnclosure()
        {
            // ActiveSolutionBodies is virtual, so the result follows whatever body list a subclass
            // supplies.
            return BodyManagerHelper.HasNoEnclosure(ActiveSolutionBodies);
        }

        public ICollection<IEvaluation> ModelEnclosures => modelEnclosures;
        #endregion
        #region Events

        /// <summary>
        /// Runs on every session update, not only on command completion.
        /// </summary>
        private void SessionUpdated(object sender, UpdatedEventArgs e)
        {
            lastUpdateOriginator = e.Originator;
            SrChangeTracker.Instance.UpdateDatumChanges();
        }

        protected virtual void CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            // Only outermost commands on this manager's document are processed: another active
            // document, the static ignore flag or a nesting level above 1 all return early.
            if (!IsActiveDocument || IgnoreSessionCommandCompleted || ((ISessionCore)UserInterface.Session.Current).NestingLevel > 1)
                return;
            // Commands that added no undo step return before tracker.Clear, so the collected
            // changes remain.
            if (!e.UndoStepAdded)
                return;
            double secondsTick = SwissClock.SecondsTick;
            // The tracked changes are refreshed before HasOnlyDatumChanges is read, because that
            // check depends on them.
            SrChangeTracker.Instance.UpdateTrackedChanges();
            
            // A datum-only change also returns before Clear, so it stays recorded for the next
            // command.
            if (tracker.HasOnlyDatumChanges)
            {
                return;
            }

            bool isEnclosure = false;
            Box totalBox = default;
            Box enclBox = default;
            IDictionary<IEvaluation, ISrFacetedBody> currentBodies;
            ICollection<ISrFacetedBody> bodiesToAdd = default;
            ICollection<ISrFacetedBody> bodiesToUpdate = default;
            ICollection<uint> bodiesToRemove = default;
            // Only the returned flag is used here; the call also refreshes the cached bodies,
            // boxes and enclosure flag as a side effect.
            if (AnyChangesToSend(out currentBodies, out bodiesToAdd, out bodiesToUpdate, out bodiesToRemove, out totalBox, out enclBox, out isEnclosure))
            {
                UpdateBodyAndFaceTable();
            }
            // Clearing after processing lets the next command start from an empty change set.
            tracker.Clear();
        }

        /// <summary>
        /// Refreshes the first body table and the first face table under the active window's root
        /// part, and returns quietly when there is no window or root part.
        /// </summary>
        protected void UpdateBodyAndFaceTable()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }

            IPart rootPart = CurrentPartHelper.GetRootPart(window);
            if (rootPart == null)
            {
                return;
            }
            var table = rootPart.GetChildren<ISpecialResultsBodyTable>().FirstOrDefault();
            // Each table is refreshed only when IsAlive reports it alive.
            if (table.IsAlive())
            {
                table.Definition.UpdateTable();
            }
            var faceTable = rootPart.GetChildren<ISpecialResultsFaceTable>().FirstOrDefault();
            if (faceTable.IsAlive())
            {
                faceTable.Definition.UpdateTable(false);
            }
        }

        #endregion

        /// <summary>
        /// Compare current evaluations with those in the tracker,
        /// updating lists of additions, updates and removals.
        /// Return true if any body needs to be added, updated or removed.
        /// </summary>
        public virtual bool AnyChangesToSend(out IDictionary<IEvaluation, ISrFacetedBody> currentBodies,
            out ICollection<ISrFacetedBody> bodiesToAdd,
            out ICollection<ISrFacetedBody> bodiesToUpdate,
            out ICollection<uint> bodiesToRemove,
            out Box totalBox,
            out Box enclBox, out bool isEnclosure)
        {
            // Start time for the trace written before returning.
            double secondsTick = SwissClock.SecondsTick;
            // Sets make repeated adds of the same body collapse to one entry.
            bodiesToAdd = new HashSet<ISrFacetedBody>();
            bodiesToUpdate = new HashSet<ISrFacetedBody>();
            bodiesToRemove = new HashSet<uint>();
            // Shortcut: the option is on, an update manager exists for this document, it does not
            // ask for the simulation to be invalidated, and it reports no added, removed or
            // changed bodies. In that case the last cached results are returned with false. Moved
            // bodies alone never force a rebuild.
            if (UseSessionUpdatedDataInDiscoBodyManager)
            {
                UpdateBodyManager updateManager;
                if (UpdateBodyManager.TryGetUpdateBodyManager(this.document, out updateManager))
                {
                    if (!updateManager.InvalidateSimulation)
                    {
                        List<IEvaluation> addedBodies;
                        List<IEvaluation> removedBodies;
                        List<IEvaluation> changedBodies;
                        List<IEvaluation> movedBodies;
                        List<IEvaluation> oldParentEvals;
                        updateManager.GetChanges(out addedBodies, out removedBodies, out changedBodies, out movedBodies, out oldParentEvals);
                        if (addedBodies.Count == 0 && removedBodies.Count == 0 && changedBodies.Count == 0)
                        {
                            currentBodies = cachedCurrentBodies;
                            totalBox = cachedTotalBoundingBox;
                            enclBox = cachedEnclBox;
                            isEnclosure = cachedIsEnclosure;
                            return false;
                        }
                    }
                }
            }
            // Full path: rebuilds the current bodies and stores all four results, which later
            // shortcut calls return.
            currentBodies = cachedCurrentBodies = GetCurrentBodies(out totalBox, out enclBox, out isEnclosure);
            cachedTotalBoundingBox = totalBox;
            cachedEnclBox = enclBox;
            cachedIsEnclosure = isEnclosure;

            var isFluidSolution = IsFluidSolution;
            // First pass: an active current body whose evaluation is not a key of trackedBodies is
            // an addition; inactive current bodies are ignored.
            foreach (var currentPair in currentBodies)
            {
                if(!currentPair.Value.ActiveInSolution)
                {
                    continue;
                }
                if (!trackedBodies.TryGetValue(currentPair.Key, out var trackedBody))
                {
                    bodiesToAdd.AddUnique(currentPair.Value);
                }
            }

            HashSet<INominalBoundaryCondition> allBcs = null;

            // Second pass, keyed by trackedBody.Body. A body that has vanished is removed if it
            // was active. If its activity flipped, it is removed or added. If it is still active,
            // it goes through the deletion, visibility and update checks. A body inactive both
            // before and now yields nothing.
            foreach (var trackedPair in trackedBodies)
            {
                var trackedBody = trackedPair.Value;
                if (!currentBodies.TryGetValue(trackedBody.Body, out var currentBody))
                {
                    if (trackedBody.ActiveInSolution)
                    {
                        bodiesToRemove.Add(trackedBody.Id);
                    }
                }
                else if (trackedBody.ActiveInSolution != currentBody.ActiveInSolution)
                {
                    if (!currentBody.ActiveInSolution)
                    {
                        bodiesToRemove.Add(trackedBody.Id);
                    }
                    else
                    {
                        bodiesToAdd.Add(currentBody);
                    }
                }
                else if (trackedBody.ActiveInSolution)
                {
                    // A deleted source body is removed before any other check is tried.
                    if (trackedBody.IsSourceBodyDeleted)
                    {
                        bodiesToRemove.Add(trackedBody.Id);
                    }
                    else if (isFluidSolution && !trackedBody.IsFluid && !ActiveSolutionBodies.Contains(trackedBody.Body) &&
                             trackedBody.VisibleChanged
                        )
                    {
                        // In a fluid solution, a non-fluid body outside ActiveSolutionBodies whose
                        // visibility changed is added when it is now visible and removed
                        // otherwise.
                        if (currentBody.IsVisible)
                            bodiesToAdd.Add(currentBody);
                        else
                            bodiesToRemove.Add(trackedBody.Id);
                    }
                    else
                    {
                        // See if MeshBcs need to be updated
                        if (trackedBody.Body is IMesh && (!trackedBody.Inverted || trackedBody.IsVisible))
                        {
                            // The set of added boundary conditions plus changed ones in the active
                            // solution is built once, on the first mesh body, and reused for the
                            // rest.
                            if (allBcs == null)
                            {
                                allBcs = new HashSet<INominalBoundaryCondition>(tracker.AddedBcs);
                                allBcs.AddUnique(tracker.ChangedBcs.Where(b => b.IsInActiveSolution));
                            }

                            bool macrosEvaluated = false;
                            foreach (var bc in allBcs)
                            {
                                // Default conditions and conditions not on a mesh are skipped, so
                                // they cannot mark this mesh.
                                if (bc.IsDefaultBc || !bc.IsOnMesh) 
                                    continue;

                                foreach (var eval in bc.Evals)
                                {
                                    // An evaluation matches when it is the mesh itself or a
                                    // non-persistent mesh point whose Parent is the mesh; a
                                    // persistent mesh point resolves to null and never matches.
                                    IMesh bcMesh = eval as IMesh ?? (eval is IPersistentMeshPoint ? null : (eval as IMeshPoint)?.Parent);
                                    if (bcMesh != null && bcMesh == trackedBody.Body)
                                    {
                                        bodiesToUpdate.AddUnique(currentBody);
                                        // The first match ends both loops through macrosEvaluated.
                                        macrosEvaluated = true;
                                        break;
                                    }
                                }
                                if (macrosEvaluated) 
                                    break;

                            }

                            // A body already queued because of a boundary condition skips the
                            // NeedUpdate and inversion checks below.
                            if (macrosEvaluated)
                                continue;
                        }

                        // Otherwise the body is updated when it is flagged NeedUpdate or when its
                        // Inverted flag differs from the freshly computed one, for example a
                        // cutter that GetCurrentBodies has just inverted.
                        if (trackedBody.NeedUpdate)
                        {
                            bodiesToUpdate.AddUnique(currentBody);
                        }
                        else if (trackedBody.Inverted != currentBody.Inverted)
                        {
                            bodiesToUpdate.AddUnique(currentBody);
                        }
                    }
                }
            }

            Trace.WriteLine(string.Format("Total time for getting changes: {0:#.####} s",
                SwissClock.SecondsTick - secondsTick));
            // True when at least one of the three sets is non-empty.
            return bodiesToAdd.Any() || bodiesToUpdate.Any() || bodiesToRemove.Any();
        }

        protected bool IsActiveDocument
        {
            get
            {
                // True only when an active window exists and its document Id equals this manager's
                // document Id.
                var window = InteractionWindow.ActiveWindow;
                if (window == null || window.Document.Id != document.Id)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// The base class always treats the solution as non-fluid; subclasses can override this.
        /// </summary>
        protected virtual bool IsFluidSolution => false;

        #region disposable pattern

        protected IDocument document;

        /// <summary>
        /// Captured from SrChangeTracker.Instance in the constructor. Clear and HasOnlyDatumChanges
        /// go through this field, while the Update calls go through Instance.
        /// </summary>
        protected SrChangeTracker tracker;

        /// <summary>
        /// Results of the last full GetCurrentBodies run, returned unchanged by the shortcut path
        /// of AnyChangesToSend.
        /// </summary>
        protected IDictionary<IEvaluation, ISrFacetedBody> cachedCurrentBodies;
        protected Box cachedTotalBoundingBox;
        protected Box cachedEnclBox;
        protected bool cachedIsEnclosure;

        protected IDictionary<IEvaluation, ISrFacetedBody> trackedBodies;
        /// <summary>
        /// Emptied and refilled on each GetCurrentBodies call with every body reporting
        /// IsTrueEnclosure, active or not.
        /// </summary>
        protected ICollection<IEvaluation> modelEnclosures;
        protected UpdatedOriginator lastUpdateOriginator;

        /// <summary>
        /// Runs inside a SetFlag scope on UndoManagerBase.Instance.HintHeavyUpdate, which ends when
        /// the using block exits.
        /// </summary>
        internal virtual IDictionary<IEvaluation, ISrFacetedBody> GetCurrentBodies(out Box bBox, out Box enclBox,
            out bool isEnclosure)
        {
            using (new SetFlag(UndoManagerBase.Instance.HintHeavyUpdate, true, true))
            {
                // Both boxes start empty and grow with each added box. In a fluid solution enclBox
                // grows with bBox, and isEnclosure turns true at the first active body. In a
                // mechanical solution enclBox stays empty and isEnclosure stays false.
                bBox = Box.Empty;
                enclBox = bBox;
                isEnclosure = false;
                var fluidSolution = IsFluidSolution;
                var allBodyEvals = BodyManagerHelper.GetAllBodyEvals(document, fluidSolution);
                var currentBodies = new Dictionary<IEvaluation, ISrFacetedBody>();
                var checkForInsideFluidBodies = new HashSet<IEvaluation>();
                var activeSolutionBodies = ActiveSolutionBodies;
                // Null means the material check was not made; it is made only for non-fluid
                // solutions with BetaOptions enabled.
                bool? hasMaterialForSolutionCutter = null;
                if (!fluidSolution && UserSettings.Default.BetaOptions)
                {
                    // material is supported as boolean cutter in mechanical solution if all
                    // part bodies and cutter have the same material
                    hasMaterialForSolutionCutter = SpecialResultsMaterialHelper.AllBodiesHaveSameMaterial();
                }

                modelEnclosures.Clear();
                foreach (var body in allBodyEvals) 
                {
                    // && binds tighter than ||, so UseAllBodies activates every body only in a
                    // non-fluid solution. Example: with UseAllBodies true in a fluid solution, a
                    // body missing from activeSolutionBodies stays inactive.
                    var isActiveInSolution = UseAllBodies && !fluidSolution || activeSolutionBodies.Contains(body);
                    var srBody = new SrFacetedBody(body, isActiveInSolution, false);
                    if (srBody.IsTrueEnclosure)
                        modelEnclosures.Add(body);
                    
                    if (isActiveInSolution)
                    {
                        if (fluidSolution)
                        {
                            // hide fluid internal to external
                            if (srBody.IsExternalFluid)
                            {
                                // External fluids are collected for a second pass, which runs once
                                // every body is in currentBodies.
                                checkForInsideFluidBodies.Add(body);
                            }

                            bBox = bBox + srBody.BoundingBox;
                            enclBox = enclBox + srBody.BoundingBox;
                            isEnclosure = true;
                        }
                        else
                        {
                            // When all bodies share one material, an active cutter is inverted but
                            // still adds its box.
                            if (hasMaterialForSolutionCutter.HasValue && hasMaterialForSolutionCutter.Value && SrBodyAttributeHelper.IsCutter(srBody.Body))
                                srBody.Inverted = true;

                            bBox = bBox + srBody.BoundingBox;
                        }
                    }
                    else
                    {
                        // An inactive cutter under the same material condition becomes active and
                        // inverted, yet its box is not added to bBox.
                        if (!fluidSolution && hasMaterialForSolutionCutter.HasValue && hasMaterialForSolutionCutter.Value && SrBodyAttributeHelper.IsCutter(srBody.Body))
                        {
                            srBody.Inverted = true;
                            srBody.ActiveInSolution = true;
                        }
                    }
                    // Dictionary.Add throws if GetAllBodyEvals yields the same evaluation twice.
                    currentBodies.Add(body, srBody);
                }

                // Mark any bodies in an external fluid as hidden
                foreach (var fluid in checkForInsideFluidBodies)
                {
                    // Visible bodies inside an external fluid become active and inverted and
                    // extend bBox but not enclBox; bodies missing from currentBodies are skipped.
                    foreach (var insideBody in BodyManagerHelper.GetBodiesInFluid(fluid, document, true))
                    {
                        if (currentBodies.TryGetValue(insideBody, out var srBody))
                        {
                            if (srBody.IsVisible)
                            {
                                bBox = bBox + srBody.BoundingBox;
                                srBody.ActiveInSolution = true;
                                srBody.Inverted = true;
                            }
                        }
                    }
                }

                return currentBodies;
            }
        }

        /// <summary>
        /// Read only by GetCurrentBodies, where it matters only for non-fluid solutions.
        /// </summary>
        public bool UseAllBodies { get; set; }

        public virtual ICollection<IComponent> ActiveSolutionComponents => EmptyCollection<IComponent>.Default;

        /// <summary>
        /// Builds a new list on every read, so each access repeats the lookup.
        /// </summary>
        public virtual ICollection<IEvaluation> ActiveSolutionBodies => BodyManagerHelper.GetAllBodyEvals(document, false).ToList();

        /// <summary>
        /// Returns the tracked body's Inverted flag, which GetCurrentBodies sets for bodies inside
        /// an external fluid and also for cutters; an untracked body gives false.
        /// </summary>
        public bool IsBodyEnclosedByFluid(IEvaluation body)
        {
            if (!trackedBodies.TryGetValue(body, out var trackedBody))
            {
                return false;
            } 

            return trackedBody.Inverted;
        }
        #endregion

        /// <summary>
        /// Static, so setting it makes CommandCompleted ignore commands for every manager.
        /// </summary>
        internal static Flag IgnoreSessionCommandCompleted = false;
        /// <summary>
        /// Needs both the incubator option and the application check; when true, it enables the
        /// shortcut in AnyChangesToSend.
        /// </summary>
        public static bool UseSessionUpdatedDataInDiscoBodyManager => IncubatorOptions.SessionUpdatedDataInDiscoBodyManager && ApplicationHelper.Instance.IsDisco;


        #region IDisposable Support
        /// <summary>
        /// Makes repeated disposal a no-op.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Only the disposing path does any work. Afterwards document, trackedBodies and tracker
        /// are null, so members that read them must not be called.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    RemoveEventHandlers();
                    document = null;
                    trackedBodies = null;
                    tracker = null;
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
        }
        #endregion
    }
}
