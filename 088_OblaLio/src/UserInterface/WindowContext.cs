/*
 * Keeps the selection state of one graphics window: a dictionary of buckets (primary, secondary,
 * highlight and any added ones), each holding a SelectionList, plus the preselection and its hit.
 * Session events either mark the state as stale or run the cleanup of deleted objects at once.
 * Getters call CheckHandleUpdated first, so targets that were deleted are swapped for their
 * survivors before anyone reads them. Writes pass through dictionary views that are created on
 * each access and share the same selectionLists; a primary write runs a journaled command, while
 * other buckets record an UndoSelection. A snapshot for revert and a stack for up/out traversal
 * are kept beside the buckets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using System.Windows.Forms;
using OblaLio.Collections;
using SelectionBucketType = OblaLio.UserInterface.SelectionType;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Serves the IHasSelection interface for a single GraphicsWindow. The disposable base lets
    /// RemoveDeletedObjects do nothing once the context has been disposed.
    /// </summary>
    internal class WindowContext : DisposableWithNotify, IHasSelection
    {
        /// <summary>
        /// Every default bucket gets an empty SelectionList at this point, so later direct lookups
        /// such as selectionLists[SelectionBucket.Primary] never miss. Two session handlers are
        /// registered with this object as the owner: one runs before an update and one runs after
        /// it.
        /// </summary>
        public WindowContext(GraphicsWindow window)
        {
            // The window is checked before any list is built, because SelectionList and
            // UndoSelection read it later through this context.
            Argument.IsNotNull("window", window);
            this.window = window;
            selectionLists = new Dictionary<SelectionBucket, SelectionList>(); ;
            foreach (SelectionBucket bucket in DefaultBuckets)
            {
                selectionLists.Add(bucket, new SelectionList(this));
            }
            prevSelectionLists = new Dictionary<SelectionBucket, List<SelectionPoint>>();
            // When the session has finished updating, deleted targets are swapped for their
            // survivors at once, so the work does not wait for the next read.
            Session.Current.HandleUpdated(this, 
                delegate(object a, SessionCore.UpdatedEventArgs b)
            {
                ForceHandleUpdated();
            });
            // Before an update, the handler only sets updatePending; the next getter that calls
            // CheckHandleUpdated does the cleanup.
            Session.Current.HandlePreUpdated(this, 
                delegate(object a, EventArgs b)
            {
                updatePending = true;
            });
        }

        /// <summary>
        /// Runs RemoveDeletedObjects inside a SetFlag scope on handlingUpdated. The check on that
        /// flag stops a nested call from starting the cleanup again, since the cleanup raises
        /// window events and their handlers can read the selection. updatePending is cleared only
        /// after the cleanup has run.
        /// </summary>
        private void ForceHandleUpdated()
        {
            if (!handlingUpdated)
            {
                using (new SetFlag(handlingUpdated, true))
                {
                    RemoveDeletedObjects();
                    updatePending = false;
                }
            }
        }

        /// <summary>
        /// Getters call this cheap check first. It only does the cleanup when a pre-update or
        /// UpdateSelections has marked the state as stale.
        /// </summary>
        private void CheckHandleUpdated()
        {
            if (updatePending)
            {
                ForceHandleUpdated();
            }
        }

        /// <summary>
        /// Swaps a deleted preselection for the single survivor TryGetSingleMember gives, then
        /// swaps deleted points in each bucket for their last survivor. Each bucket that changed
        /// adds a private undo action holding its previous defining points. The SelectionType flags
        /// of the changed buckets decide which events fire, and each event fires at most once. For
        /// example, if both primary and secondary change, OnSelectionChanged is raised once with
        /// Removed.
        /// </summary>
        internal void RemoveDeletedObjects()
        {
            // Once disposed, the context adds no undo actions and raises no window events.
            if (IsDisposed)
            {
                return;
            }

            bool preselectionRemoved = false;

            if (preselection != null && preselection.IsDeleted)
            {
                // The boolean result is ignored, so preselection takes whatever the out parameter
                // holds. The new stamp and the preselection event follow whether or not a single
                // survivor was found.
                CollectionHelper.TryGetSingleMember<IEvaluation>(preselection.Survivors, out preselection);
                // A new unique stamp lets consumers that compare update states see that the
                // preselection changed.
                PreselectionUpdateState = SelectionUpdateState.CreateUniqueUpdateState();
                preselectionRemoved = true;
            }

            bool selectionChanged = false;
            bool secondarySelectionChanged = false;
            bool highlightChanged = false;

            foreach (KeyValuePair<SelectionBucket, SelectionList> kv in selectionLists)
            {
                ICollection<SelectionPoint> prevSel;
                // The out value holds the old defining points even when nothing changed; only a
                // bucket that actually changed gets an undo entry and sets these flags.
                if (kv.Value.RemoveDeletedSelectionPoints(out prevSel))
                {
                    // Add an undo action to remember that the selection was removed; this allows delete
                    // to be undone as selection is restored (and if a delete fails, the selection is
                    // restored properly).
                    Session.Current.AddUndoAction(
                        new UndoSelection(this.window, kv.Key, prevSel), UndoActionType.Private);

                    // SelectionType is a flag set, so one bucket can raise several of these
                    // booleans at the same time.
                    if (0 != (kv.Key.SelectionType & SelectionBucketType.Primary))
                    {
                        selectionChanged = true;
                    }

                    if (0 != (kv.Key.SelectionType & SelectionBucketType.Secondary))
                    {
                        secondarySelectionChanged = true;
                    }

                    if (0 != (kv.Key.SelectionType & SelectionBucketType.Highlight))
                    {
                        highlightChanged = true;
                    }

                    if (0 != (kv.Key.SelectionType & SelectionBucketType.Preselection))
                    {
                        preselectionRemoved = true;
                    }
                }
            }

            // A change to primary and a change to secondary share one OnSelectionChanged call with
            // the Removed action.
            if (selectionChanged || secondarySelectionChanged)
            {
                window.OnSelectionChanged(new SelectionEventArgs(SelectionAction.Removed));
            }

            if (highlightChanged)
            {
                window.OnHighlightChanged(EventArgs.Empty);
            }

            if (preselectionRemoved)
            {
                window.OnPreselectionChanged(EventArgs.Empty);
            }
        }

        #region Selection

        /// <summary>
        /// Reads go through a new SelectionBucketPointDictionary, which settles pending updates and
        /// returns the alive points, not the defining ones. Writes go through that dictionary's
        /// setter, which handles journaling, undo, the revert snapshot and events.
        /// </summary>
        public ICollection<SelectionPoint> SelectionPoints
        {
            get
            {
                return this.BucketSelectionPoints[SelectionBucket.Primary];
            }
            set
            {
                this.BucketSelectionPoints[SelectionBucket.Primary] = value;
            }
        }

        /// <summary>
        /// Evaluation view of the primary bucket. Unlike the SelectionPoints setter, this setter
        /// empties any existing power selections before the evaluations are turned into points and
        /// stored.
        /// </summary>
        public ICollection<IEvaluation> Selection
        {
            get
            {
                return this.BucketSelections[SelectionBucket.Primary];
            }
            set
            {
                if (powerSelections != null)
                    powerSelections.Clear();
                this.BucketSelections[SelectionBucket.Primary] = value;
            }
        }

        /// <summary>
        /// Stays null until the PowerSelections getter creates it, so the Selection setter checks
        /// for null before clearing it.
        /// </summary>
        public ICollection<OblaLio.Inference.IInferredRelationGroup> powerSelections;

        /// <summary>
        /// The getter creates an empty collection on first use. The setter ignores null, so the
        /// current collection is kept rather than dropped.
        /// </summary>
        public ICollection<OblaLio.Inference.IInferredRelationGroup> PowerSelections
        {
            get
            {
                return powerSelections ?? (powerSelections = new System.Collections.ObjectModel.Collection<OblaLio.Inference.IInferredRelationGroup>());
            }
            set
            {
                if (value != null)
                    powerSelections = value;
            }
        }

        /// <summary>
        /// The old defining points are captured before the delegate is built, so the undo entry
        /// records the state from before the change. Inside the delegate, RemoveDeletedObjects runs
        /// after the assignment, so deleted targets in newSelection are swapped for survivors
        /// before the change event. This path bypasses the dictionary setter, so it neither takes a
        /// revert snapshot nor clears the traversal stack.
        /// </summary>
        internal void SetSelection(ICollection<SelectionPoint> newSelection)
        {
            ICollection<SelectionPoint> oldSelection = selectionLists[SelectionBucket.Primary].DefiningSelectionPoints;

            Task task = new Task(delegate
            {
                selectionLists[SelectionBucket.Primary].DefiningSelectionPoints = newSelection;
                RemoveDeletedObjects();
                window.OnSelectionChanged(new SelectionEventArgs(SelectionAction.Changed,
                    SelectionBucket.Primary, oldSelection));
            });

            // While undo is rolling or an animation runs, the change is applied straight away and
            // no UndoSelection is recorded. Otherwise the session merges the undo entry with the
            // change.
            if (UndoManager.Instance.IsRolling || Animation.IsAnimating)
            {
                task();
                return;
            }

            Session.Current.AddUndoActionMergingWithTask(
                new UndoSelection(window, SelectionBucket.Primary, oldSelection), task);
        }

        public ICollection<SelectionPoint> SecondarySelectionPoints
        {
            get
            {
                return this.BucketSelectionPoints[SelectionBucket.Secondary];
            }
            set
            {
                this.BucketSelectionPoints[SelectionBucket.Secondary] = value;
            }
        }

        public ICollection<IEvaluation> SecondarySelection
        {
            get
            {
                return this.BucketSelections[SelectionBucket.Secondary];
            }
            set
            {
                this.BucketSelections[SelectionBucket.Secondary] = value;
            }
        }

        public ICollection<SelectionPoint> HighlightPoints
        {
            get
            {
                return this.BucketSelectionPoints[SelectionBucket.Highlight];
            }
            set
            {
                this.BucketSelectionPoints[SelectionBucket.Highlight] = value;
            }
        }

        public ICollection<IEvaluation> Highlight
        {
            get
            {
                return this.BucketSelections[SelectionBucket.Highlight];
            }
            set
            {
                this.BucketSelections[SelectionBucket.Highlight] = value;
            }
        }

        /// <summary>
        /// Returns the only alive primary point, or SelectionPoint.Empty when the bucket has none
        /// or more than one. For example, alive points {a, b} give Empty. The setter stores an
        /// empty value as an empty collection and any other value as a one-element array, both
        /// through the SelectionPoints setter.
        /// </summary>
        public SelectionPoint SingleSelectionPoint
        {
            get
            {
                CheckHandleUpdated();
                SelectionPoint onlyMember;
                if (CollectionHelper.TryGetSingleMember(
                    selectionLists[SelectionBucket.Primary].AliveSelectionPoints, out onlyMember))
                {
                    return onlyMember;
                }
                return SelectionPoint.Empty;
            }
            set
            {
                if (!value.IsEmpty)
                {
                    this.SelectionPoints = new[] { value };
                }
                else
                {
                    this.SelectionPoints = EmptyCollection<SelectionPoint>.Default;
                }
            }
        }
        /// <summary>
        /// Null whenever SingleSelectionPoint is Empty. Setting wraps the evaluation in a new
        /// SelectionPoint and stores it through SingleSelectionPoint.
        /// </summary>
        public IEvaluation SingleSelection
        {
            get
            {
                SelectionPoint point = SingleSelectionPoint;
                return point.IsEmpty ? null : point.Target;
            }
            set
            {
                SingleSelectionPoint = new SelectionPoint(value);
            }
        }

        /// <summary>
        /// A bucket that does not exist counts as empty. The test reads the defining points without
        /// CheckHandleUpdated or CheckUpdate, so it reflects what was last stored rather than the
        /// alive view.
        /// </summary>
        public bool IsSelectionEmpty(SelectionBucket bucket)
        {
            return (!this.selectionLists.ContainsKey(bucket))
                || (this.selectionLists[bucket].DefiningSelectionPoints.Count == 0);
        }

        /// <summary>
        /// Primary and secondary are snapshotted into prevSelectionLists first, so RevertSelection
        /// can bring them back. The clearing writes run with revertSelection off, so the setter
        /// does not overwrite that snapshot with in-between states. If Alt is held, primary is kept
        /// while secondary and highlight are still cleared.
        /// </summary>
        public void ClearSelection()
        {
            this.AddPreviousSelection(SelectionBucket.Primary);
            this.AddPreviousSelection(SelectionBucket.Secondary);

            using (new SetFlag(this.revertSelection, false))
            {
                if (!ModifierKeyHelper.IsPressed(Keys.Alt))
                {
                    this.SelectionPoints = EmptyCollection<SelectionPoint>.Default;
                }
                this.ClearSecondarySelection();
                this.ClearHighlight();
            }

            updatePending = true; // Because we don't want selection cleared to imply selection changed
        }

        /// <summary>
        /// Clears every bucket whose type carries the Secondary flag, which includes buckets added
        /// later with that flag and not only SelectionBucket.Secondary. Each write goes through the
        /// point dictionary setter, which skips buckets that are already empty.
        /// </summary>
        public void ClearSecondarySelection()
        {
            foreach(SelectionBucket bucket in SelectionBuckets)
            {
                if (0 != (bucket.SelectionType & SelectionBucketType.Secondary))
                {
                    this.BucketSelectionPoints[bucket] = EmptyCollection<SelectionPoint>.Default;
                }
            }
        }

        /// <summary>
        /// Goes through the HighlightPoints setter. For the highlight bucket, that setter records
        /// an undo entry whose old selection is always empty.
        /// </summary>
        public void ClearHighlight()
        {
            this.HighlightPoints = EmptyCollection<SelectionPoint>.Default;
        }

        /// <summary>
        /// Each access returns a new wrapper that holds this context, so every change made through
        /// any wrapper lands in the shared selectionLists.
        /// </summary>
        public ICollection<SelectionBucket> SelectionBuckets
        {
            get
            {
                return new SelectionBucketCollection(this);
            }
        }

        /// <summary>
        /// Like SelectionBuckets, this is a fresh view on each access rather than a copy; reads
        /// give alive points and writes run the full setter logic.
        /// </summary>
        public IDictionary<SelectionBucket, ICollection<SelectionPoint>> BucketSelectionPoints
        {
            get
            {
                return new SelectionBucketPointDictionary(this);
            }
        }

        /// <summary>
        /// Each access returns a fresh evaluation view that converts to and from the point
        /// dictionary, so it shares that dictionary's behaviour for reads and writes.
        /// </summary>
        public IDictionary<SelectionBucket, ICollection<IEvaluation>> BucketSelections
        {
            get
            {
                return new SelectionBucketEvalDictionary(this);
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for a bucket that is not present. Reading UpdateState runs
        /// CheckUpdate, so the returned stamp reflects any recomputed alive points.
        /// </summary>
        public SelectionUpdateState GetUpdateState(SelectionBucket bucket)
        {
            SelectionList selectionList;
            if (selectionLists.TryGetValue(bucket, out selectionList))
            {
                return selectionList.UpdateState;
            }
            throw new KeyNotFoundException();
        }
        #region private fields / helper functions

        /// <summary>
        /// The constructor creates these six buckets, and SelectionBucketCollection.Remove refuses
        /// to remove them.
        /// </summary>
        private static SelectionBucket[] DefaultBuckets = new[] { 
            SelectionBucket.Primary,
            SelectionBucket.Secondary,
            SelectionBucket.Highlight,
            SelectionBucket.Sweep,
            SelectionBucket.Rotate,
            SelectionBucket.Direction
        };

        /// <summary>
        /// Matches by reference, so a separate bucket instance that merely compares equal to a
        /// default one is not protected from removal.
        /// </summary>
        private static bool IsDefaultBucket(SelectionBucket bucket)
        {
            foreach (SelectionBucket k in DefaultBuckets)
            {
                if (ReferenceEquals(bucket, k))
                {
                    return true;
                }
            }

            return false;
        }

        private readonly GraphicsWindow window;

        /// <summary>
        /// Each bucket maps to one SelectionList for its whole life; a new list is created only
        /// when a key is first added, or by UndoSelection when the bucket is missing.
        /// </summary>
        private Dictionary<SelectionBucket, SelectionList> selectionLists;
        /// <summary>
        /// Holds per-bucket copies of the defining points, used by RevertSelection. A key exists
        /// only between AddPreviousSelection and a revert of that bucket.
        /// </summary>
        private Dictionary<SelectionBucket, List<SelectionPoint>> prevSelectionLists;

        /// <summary>
        /// Set by the pre-update handler, UpdateSelections and ClearSelection; cleared only at the
        /// end of ForceHandleUpdated.
        /// </summary>
        private bool updatePending;
        private Flag handlingUpdated = new Flag(false);

        /// <summary>
        /// Holds two arrays. definingSelections is what was assigned; aliveSelections is the view
        /// after deleted targets are swapped for all of their survivors. The documents reached from
        /// the alive points are watched through lastDocUpdateStateSet. When any of them changes,
        /// the next read recomputes the alive points and issues a new updateState only if the
        /// targets differ.
        /// </summary>
        [DebuggerDisplay("Count = {Count}")]
        private class SelectionList
        {
            public SelectionList(WindowContext windowContext)
            {
                this.windowContext = windowContext;
            }
            private WindowContext windowContext;

            private IInteractionWindow Window { get { return windowContext.window; } }
            private IEvalContext EvalContext { get { return Window.EvalContext; } }

            private SelectionPoint[] definingSelections = EmptyArray<SelectionPoint>.Default;
            private SelectionPoint[] aliveSelections = EmptyArray<SelectionPoint>.Default;
            private SelectionUpdateState updateState = SelectionUpdateState.CreateUniqueUpdateState();

            private DocumentUpdateStateSet lastDocUpdateStateSet = new DocumentUpdateStateSet();

            /// <summary>
            /// Only the documents reached by walking the alive points are watched, so changes in
            /// other documents do not lead to a recompute.
            /// </summary>
            private bool IsOutOfDate()
            {
                return lastDocUpdateStateSet.AnyChanged;
            }



            /// <summary>
            /// Compares position by position and only by target reference, ignoring the other
            /// SelectionPoint data. The same array, or two nulls, count as equal. For example, [a,
            /// b] and [b, a] are not equal.
            /// </summary>
            private static bool EqualSelectionLists(SelectionPoint[] list1, SelectionPoint[] list2)
            {
                if (list1 == list2)
                {
                    return true;
                }

                if (list1 == null || list2 == null)
                {
                    return false;
                }

                int count1 = list1.Length;
                int count2 = list2.Length;

                if (count1 != count2)
                {
                    return false;
                }

                for (int i = 0; i < count1; ++i)
                {
                    if (!ReferenceEquals(list1[i].Target, list2[i].Target))
                    {
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// When nothing is out of date, the only work is the optional purge of lightweight
            /// objects. Otherwise the alive points are recomputed with every survivor. updateState
            /// is renewed only when the targets differ, so consumers comparing stamps see no change
            /// for a recompute that found the same targets. The watched documents are rebuilt in
            /// either case.
            /// </summary>
            private void CheckUpdate()
            {
                if (!IsOutOfDate())
                {
                    if (IncubatorOptions.ValdanoPurgeDeletedLwcos)
                    {
                        PurgeDeletedLightweightObjects();
                    }
                    return;
                }

                // This takes every survivor, whereas RemoveDeletedSelectionPoints keeps only the
                // last. For example, a deleted target with survivors c and d shows both here until
                // the cleanup cuts the defining array down to d.
                SelectionPoint[] temp = GetAliveSelection(
                    EvalContext, definingSelections,
                    SurvivorChoice.All);

                if (!EqualSelectionLists(temp, aliveSelections))
                {
                    updateState = SelectionUpdateState.CreateUniqueUpdateState();
                    aliveSelections = temp;
                }

                lastDocUpdateStateSet.Clear();
                lastDocUpdateStateSet.AddRange(WalkDocumentsInSelectionSet(temp));
            }

            /// <summary>
            /// Acts only while undo is rolling and only when some defining target is an
            /// IImplicitCustomObject. Such targets that NominalHelper reports as not alive are
            /// dropped. Only aliveSelections is replaced; the defining array and updateState stay
            /// as they are.
            /// </summary>
            private void PurgeDeletedLightweightObjects()
            {
                if (!UndoManager.Instance.IsRolling)
                {
                    return;
                }

                if (!definingSelections.Any(s => IsLightweightCustomObject(s.Target)))
                {
                    return;
                }

                var alive = definingSelections.Where(s => !IsLightweightCustomObject(s.Target) || NominalHelper.IsAlive(s.Target)).ToArray();
                aliveSelections = alive;

            }

            private static bool IsLightweightCustomObject(IEvaluation eval)
            {
                return eval is IImplicitCustomObject;
            }

            /// <summary>
            /// For each point, this walks the chain of originals of its target and yields the
            /// document of each context. A context equal to the one just before it in the same
            /// chain is skipped. The same document can still be yielded again for another point, or
            /// when it appears in contexts that are not next to each other. The sequence is lazy
            /// and is read by AddRange.
            /// </summary>
            private static IEnumerable<IDocument> WalkDocumentsInSelectionSet(ICollection<SelectionPoint> selections)
            {
                if (selections == null)
                {
                    yield break;
                }

                foreach (SelectionPoint sel in selections)
                {
                    // Reset for each point, so the skip only merges repeats that sit next to each
                    // other within one point's chain.
                    IEvalContext lastContext = null;

                    foreach (IEvaluation eval in Occurrence.WalkOriginals<IEvaluation>(sel.Target))
                    {
                        IEvalContext newContext = eval.Context;
                        if (!ReferenceEquals(newContext, lastContext))
                        {
                            yield return newContext.Document;
                            lastContext = newContext;
                        }
                    }
                }
            }

            /// <summary>
            /// The getter returns the stored array itself as the collection. The setter copies the
            /// value into a new array, makes the alive view that same array, issues a new stamp and
            /// rebuilds the watched documents. It swaps no survivors, so callers such as
            /// SetSelection run RemoveDeletedObjects afterwards.
            /// </summary>
            public ICollection<SelectionPoint> DefiningSelectionPoints
            {
                get
                {
                    return definingSelections;
                }
                set
                {
                    definingSelections = CollectionHelper.ToArray(value);
                    aliveSelections = definingSelections;
                    updateState = SelectionUpdateState.CreateUniqueUpdateState();

                    lastDocUpdateStateSet.Clear();
                    lastDocUpdateStateSet.AddRange(WalkDocumentsInSelectionSet(aliveSelections));
                }
            }

            /// <summary>
            /// Runs CheckUpdate first, so a document change since the last read is reflected before
            /// the array is returned.
            /// </summary>
            public ICollection<SelectionPoint> AliveSelectionPoints
            {
                get
                {
                    CheckUpdate();
                    return aliveSelections;
                }
            }

            public SelectionUpdateState UpdateState
            {
                get
                {
                    CheckUpdate();
                    return updateState;
                }
            }

            /// <summary>
            /// Uses the Last survivor choice. GetAliveSelection hands back the same array when
            /// nothing was null or deleted, so a different reference means the bucket changed. The
            /// out value always holds the previous defining array, changed or not.
            /// </summary>
            public bool RemoveDeletedSelectionPoints(out ICollection<SelectionPoint> oldDefiningSelections)
            {
                oldDefiningSelections = definingSelections;
                SelectionPoint[] temp = GetAliveSelection(EvalContext,
                    definingSelections, SurvivorChoice.Last);
                bool changed = false;

                if (!ReferenceEquals(temp, definingSelections))
                {
                    definingSelections = temp;
                    updateState = SelectionUpdateState.CreateUniqueUpdateState();

                    aliveSelections = definingSelections;

                    lastDocUpdateStateSet.Clear();
                    lastDocUpdateStateSet.AddRange(WalkDocumentsInSelectionSet(aliveSelections));
                    changed = true;
                }

                return changed;
            }

            private enum SurvivorChoice { All, Last }

            /// <summary>
            /// Section curves always keep all of their survivors, even when the caller asked only
            /// for the last one.
            /// </summary>
            private static bool AlwaysReturnAllSurvivors(IEvaluation obj)
            {
                return (obj is Sketch.ISectionCurve);
            }
            /// <summary>
            /// Returns the input reference unchanged for null, for an empty array, or when no
            /// target is null or deleted; callers rely on that reference to detect "no change".
            /// Null targets are dropped. Each deleted target is replaced by points built from the
            /// original point and its survivors. For example, [a, b] with b deleted and survivors
            /// c, d gives [a, d'] with Last and [a, c', d'] with All.
            /// </summary>
            private static SelectionPoint[] GetAliveSelection(IEvalContext context, SelectionPoint[] selection,
                SurvivorChoice survivorChoice)
            {
                if (selection == null)
                {
                    return null;
                }

                if (selection.Length < 1)
                {
                    return selection;
                }

                // Sized to the input length; the count can grow past this when one deleted target
                // has several survivors.
                List<SelectionPoint> result = new List<SelectionPoint>(selection.Length);
                bool resetSelection = false;

                foreach (SelectionPoint sel in selection)
                {
                    IEvaluation eval = sel.Target;
                    if (eval == null)
                    {
                        resetSelection = true;
                        continue;
                    }

                    if (!eval.IsDeleted)
                    {
                        result.Add(sel);
                        continue;
                    }

                    // Set before the survivors are looked at, so a deleted target with no
                    // survivors still produces a new, shorter array.
                    resetSelection = true;


                    ICollection<IEvaluation> survivors = eval.Survivors;

                    SurvivorChoice choice = survivorChoice;
                    if (AlwaysReturnAllSurvivors(eval))
                    {
                        choice = SurvivorChoice.All;
                    }

                    switch (choice)
                    {
                        case SurvivorChoice.All:
                            foreach (IEvaluation survivor in survivors)
                            {
                                result.Add(new SelectionPoint(sel, survivor));
                            }
                            // continue inside the switch moves on to the next selection point in
                            // the foreach.
                            continue;

                        case SurvivorChoice.Last:
                            if (survivors.Count > 0)
                            {
                                result.Add(new SelectionPoint(sel, CollectionHelper.GetLastMember(survivors)));
                            }
                            continue;
                    }
                }
                if (resetSelection)
                {
                    return result.ToArray();
                }

                return selection;
            }
            #endregion
        }

        /// <summary>
        /// True while a snapshot exists for primary or secondary; RevertSelection removes both, so
        /// it turns false after a revert.
        /// </summary>
        public bool CanRevertSelection
        {
            get
            {
                if (this.prevSelectionLists.ContainsKey(SelectionBucket.Primary))
                {
                    return true;
                }
                if (this.prevSelectionLists.ContainsKey(SelectionBucket.Secondary))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Reuses the bucket's snapshot list and replaces its contents with the current defining
        /// points, not the alive ones. The plain dictionary lookup needs the bucket to exist;
        /// callers pass only Primary and Secondary, which are default buckets.
        /// </summary>
        private void AddPreviousSelection(SelectionBucket bucketKey)
        {
            List<SelectionPoint> prev;
            if (!this.prevSelectionLists.TryGetValue(bucketKey, out prev))
            {
                prev = new List<SelectionPoint>();
                this.prevSelectionLists.Add(bucketKey, prev);
            }
            prev.Clear();
            prev.AddRange(this.selectionLists[bucketKey].DefiningSelectionPoints);
        }

        /// <summary>
        /// Each snapshot is restored through the public setter with revertSelection off. Because of
        /// that, restoring primary does not overwrite the secondary snapshot that is read next. A
        /// new list is passed because AddPreviousSelection reuses the snapshot list. Removing the
        /// keys afterwards makes a second revert do nothing.
        /// </summary>
        public void RevertSelection()
        {
            List<SelectionPoint> prev;
            if (this.prevSelectionLists.TryGetValue(SelectionBucket.Primary, out prev))
            {
                using (new SetFlag(this.revertSelection, false))
                {
                    // traversingSelection is not set here, so this primary write also clears the
                    // traversal stack.
                    this.SelectionPoints = new List<SelectionPoint>(prev);
                }
                this.prevSelectionLists.Remove(SelectionBucket.Primary);
            }
            if (this.prevSelectionLists.TryGetValue(SelectionBucket.Secondary, out prev))
            {
                using (new SetFlag(this.revertSelection, false))
                {
                    this.SecondarySelectionPoints = new List<SelectionPoint>(prev);
                }
                this.prevSelectionLists.Remove(SelectionBucket.Secondary);
            }
        }

        /// <summary>
        /// On by default, so each primary or secondary write snapshots both buckets; ClearSelection
        /// and RevertSelection turn it off for their own writes.
        /// </summary>
        private Flag revertSelection = new Flag(true);
        /// <summary>
        /// Set only during TraverseSelection, so the primary setter keeps traversalPath intact
        /// instead of clearing it.
        /// </summary>
        private readonly Flag traversingSelection = new Flag(false);
        /// <summary>
        /// Primary point sets in the order they were left by Up, most recent on top. Any primary
        /// write made outside traversal empties it.
        /// </summary>
        private readonly Stack<ICollection<SelectionPoint>> traversalPath = new Stack<ICollection<SelectionPoint>>();

        /// <summary>
        /// Up is possible when some selected item has a selectable parent, and Out when the stack
        /// is not empty. Every other direction returns false.
        /// </summary>
        public bool CanTraverseSelection(SelectionTraversalDirection dir)
        {
            switch (dir)
            {
                case SelectionTraversalDirection.Up:
                    ICollection<IEvaluation> parents;
                    return TryGetSelectableParents(this.Selection, out parents);
                case SelectionTraversalDirection.Out:
                    return this.traversalPath.Count > 0;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Up pushes the current alive primary points and then selects their parents; Out pops and
        /// restores. For example, with selection {x} whose parent is p, Up pushes {x} and selects
        /// {p}, and Out restores {x} and empties the stack.
        /// </summary>
        public void TraverseSelection(SelectionTraversalDirection dir)
        {
            switch (dir)
            {
                case SelectionTraversalDirection.Up:
                    ICollection<IEvaluation> parents;
                    if (TryGetSelectableParents(this.Selection, out parents))
                    {
                        // Pushed before the new selection is set, so the points saved are the ones
                        // that Out must return to.
                        this.traversalPath.Push(this.SelectionPoints);
                        using (new SetFlag(this.traversingSelection, true))
                        {
                            this.Selection = parents;
                        }
                    }
                    break;
                case SelectionTraversalDirection.Out:
                    if (this.traversalPath.Count > 0)
                    {
                        using (new SetFlag(this.traversingSelection, true))
                        {
                            this.SelectionPoints = this.traversalPath.Pop();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// A sketch-curve container is skipped by taking its own parent. Under a part, an
        /// occurrence adds its immediate instance as IComponent, and any other item adds itself
        /// without counting as found. The set removes duplicates, so two siblings give one parent.
        /// Returns false with an empty collection when nothing was found. For example, a single
        /// non-occurrence item under a part returns false.
        /// </summary>
        private static bool TryGetSelectableParents(ICollection<IEvaluation> evals, out ICollection<IEvaluation> parents)
        {
            Set<IEvaluation> set = new Set<IEvaluation>();
            bool foundAny = false;
            foreach (IEvaluation eval in evals)
            {
                IEvaluation parent = eval.Parent;
                if (parent is Sketch.ISketchCurveContainer)
                {
                    parent = parent.Parent;
                }
                if (parent != null)
                {
                    if (parent is IPart)
                    {
                        IOccurrence occ = eval as IOccurrence;
                        if (occ != null)
                        {
                            IComponent impComp = occ.ImmediateInstance as IComponent;
                            set.Add(impComp);
                            foundAny = true;
                        }
                        else
                        {
                            set.Add(eval);
                        }
                    }
                    else
                    {
                        set.Add(parent);
                        foundAny = true;
                    }
                }
            }
            if (!foundAny)
            {
                parents = EmptyCollection<IEvaluation>.Default;
                return false;
            }
            parents = new List<IEvaluation>(set);
            return true;
        }
        #endregion
        #region Preselection

        /// <summary>
        /// Settles pending updates before returning the stored hit, so the preselection cleanup has
        /// already run.
        /// </summary>
        public SelectionHit PreselectionHit
        {
            get
            {
                CheckHandleUpdated();
                return preselectionHit;
            }
        }

        /// <summary>
        /// Replaces only the hit, leaving the preselected evaluation alone. It always issues a new
        /// stamp, raises the event and returns true, even when the hit is the same.
        /// </summary>
        internal bool SetPreselectionHitValue(SelectionHit value)
        {
            this.preselectionHit = value;

            this.PreselectionHitUpdateState = SelectionUpdateState.CreateUniqueUpdateState();

            window.OnPreselectionHitChanged(EventArgs.Empty);

            return true;
        }

        /// <summary>
        /// The hit, its stamp and its event are always updated. The preselection changes only when
        /// the hit targets a different evaluation by reference. In that case the preselection event
        /// fires before the hit event, after a cleanup that may swap in a survivor.
        /// </summary>
        internal void SetPreselectionAndPreselectionHitValue(SelectionHit value)
        {
            this.preselectionHit = value;

            this.PreselectionHitUpdateState = SelectionUpdateState.CreateUniqueUpdateState();

            if (!ReferenceEquals(value.TargetEvaluation, preselection))
            {
                this.preselection = value.TargetEvaluation;
                this.PreselectionUpdateState = SelectionUpdateState.CreateUniqueUpdateState();

                RemoveDeletedObjects();
                window.OnPreselectionChanged(EventArgs.Empty);
            }

            window.OnPreselectionHitChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Stores the sequence as given, with no copy, no stamp and no event.
        /// </summary>
        internal void SetPreselectionList(IEnumerable<IEvaluation> value)
        {
            this.preselectionList = value;
        }

        public IEnumerable<IEvaluation> PreselectionList
        {
            get
            {
                return this.preselectionList;
            }
        }

        /// <summary>
        /// Empty when there is no preselection. A plain point is returned when there is no hit, or
        /// when the hit targets another evaluation. Otherwise the hit is combined with Move-click
        /// info from the active view's cursor ray; the info stays null when there is no active
        /// window, view or ray.
        /// </summary>
        public SelectionPoint PreselectionPoint
        {
            get
            {
                IEvaluation preselection = Preselection;
                if (preselection == null)
                {
                    return SelectionPoint.Empty;
                }

                SelectionHit hit = PreselectionHit;
                if (hit == null || hit.IsEmpty)
                {
                    return new SelectionPoint(preselection);
                }

                if (!ReferenceEquals(preselection, hit.TargetEvaluation))
                {
                    return new SelectionPoint(preselection);
                }

                ISelectionInfo info = null;
                if (InteractionWindow.ActiveWindow != null
                    && InteractionWindow.ActiveWindow.ActiveView != null
                    && InteractionWindow.ActiveWindow.ActiveView.CursorRay != null)
                {
                    ICursorRay ray = InteractionWindow.ActiveWindow.ActiveView.CursorRay;
                    if (ray != null)
                    {
                        info = new SelectionInfo(ClickType.Move, ray.Ray, ray.PixelSize, ray.HitRadius);
                    }
                    else
                    {
                        info = new SelectionInfo(ClickType.Move, null, 0, 0);
                    }
                }

                return new SelectionPoint(hit, info);
            }
        }

        /// <summary>
        /// Normally settles pending updates first. While undo is rolling it skips that and returns
        /// null for a deleted preselection without changing the field. The setter ignores the same
        /// reference; otherwise it issues a new stamp, runs the cleanup and raises the event.
        /// </summary>
        public IEvaluation Preselection
        {
            get
            {
                if (!UndoManager.Instance.IsRolling)
                {
                    CheckHandleUpdated();
                    return preselection;
                }
                return (preselection != null && preselection.IsDeleted) ? null : preselection;
            }
            set
            {
                if (ReferenceEquals(value, preselection))
                {
                    return;
                }
                this.preselection = value;

                this.PreselectionUpdateState = SelectionUpdateState.CreateUniqueUpdateState();

                RemoveDeletedObjects();
                window.OnPreselectionChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// The preselection point takes precedence; if it is Empty, the single primary point is
        /// used, and when that is also missing the result is Empty.
        /// </summary>
        public SelectionPoint PreselectionOrSingleSelectionPoint
        {
            get
            {
                SelectionPoint sel = PreselectionPoint;
                if (sel.IsEmpty)
                {
                    sel = SingleSelectionPoint;
                }

                return sel;
            }
        }

        /// <summary>
        /// Same choice as the point version, but with evaluations: null when there is neither a
        /// preselection nor exactly one primary target.
        /// </summary>
        public IEvaluation PreselectionOrSingleSelection
        {
            get
            {
                IEvaluation preselect = Preselection;
                if (preselect == null)
                {
                    preselect = SingleSelection;
                }
                return preselect;
            }
        }

        #region private fields

        private IEnumerable<IEvaluation> preselectionList;
        private IEvaluation preselection;
        /// <summary>
        /// Starts as a unique stamp, so the first comparison by a consumer differs from any stamp
        /// it held before.
        /// </summary>
        private SelectionUpdateState preselectionUpdateState = SelectionUpdateState.CreateUniqueUpdateState();
        SelectionHit preselectionHit = SelectionHit.Empty;
        SelectionUpdateState preselectionHitUpdateState = SelectionUpdateState.CreateUniqueUpdateState();
        #endregion
        #endregion
        #region Selection Lists
        /// <summary>
        /// Removes every entry for obj from the primary and secondary defining points by repeating
        /// FindListIndex. Only a bucket that changed is written back, through the point setter, so
        /// undo and events apply. For example, primary [a, obj, b, obj] becomes [a, b] with a
        /// single write.
        /// </summary>
        public void Deselect(IEvaluation obj)
        {
            foreach (SelectionBucket bucket in Walk.Over(SelectionBucket.Primary, SelectionBucket.Secondary))
            {
                List<SelectionPoint> points = new List<SelectionPoint>(selectionLists[bucket].DefiningSelectionPoints);
                int start;
                bool changed = false;
                while ((start = SelectionPoint.FindListIndex(points, obj)) >= 0)
                {
                    points.RemoveAt(start);
                    changed = true;
                }
                if (changed)
                {
                    this.BucketSelectionPoints[bucket] = points;
                }
            }
        }

        /// <summary>
        /// Does not settle anything now; the next getter that calls CheckHandleUpdated runs the
        /// cleanup.
        /// </summary>
        public void UpdateSelections()
        {
            updatePending = true;
        }
        #endregion
        #region Helper functions (Dictionary vs List)

        /// <summary>
        /// Keeps the alive primary evaluations that are of type TEvaluation and returns them as a
        /// new collection.
        /// </summary>
        public ICollection<TEvaluation> FilterSelection<TEvaluation>() where TEvaluation : class, IEvaluation
        {
            return CollectionHelper.Create(Collections.Walk.Filter<TEvaluation>(Selection));
        }

        public ICollection<TEvaluation> FilterSecondarySelection<TEvaluation>() where TEvaluation : class, IEvaluation
        {
            return CollectionHelper.Create(Collections.Walk.Filter<TEvaluation>(SecondarySelection));
        }

        /// <summary>
        /// This group of converters returns its argument unchanged, since the context and the
        /// window use the same objects. TryConvertToWindow fails only for null.
        /// </summary>
        public TEvaluation ConvertToContext<TEvaluation>(TEvaluation eval) where TEvaluation : class, IEvaluation
        {
            return eval;
        }

        public SelectionHit ConvertToContext(SelectionHit hit)
        {
            return hit;
        }

        public SelectionPoint ConvertToContext(SelectionPoint sel)
        {
            return sel;
        }

        public bool TryConvertToWindow<TEvaluation>(TEvaluation eval, out TEvaluation windowEval) where TEvaluation : class, IEvaluation
        {
            windowEval = eval;
            return windowEval != null;
        }

        public TEvaluation ConvertToWindow<TEvaluation>(TEvaluation eval) where TEvaluation : class, IEvaluation
        {
            return eval;
        }
        public SelectionHit ConvertToWindow(SelectionHit hit)
        {
            return hit;
        }

        public SelectionPoint ConvertToWindow(SelectionPoint sel)
        {
            return sel;
        }
        #endregion
        #region Debugging

        /// <summary>
        /// Because of Conditional("DEBUG"), calls to either overload, and the evaluation of their
        /// arguments, are removed unless DEBUG is defined.
        /// </summary>
        [Conditional("DEBUG")]
        public void AssertValidSelection(IEnumerable<SelectionPoint> selPoints)
        {
        }

        [Conditional("DEBUG")]
        public void AssertValidSelection(IEnumerable<IEvaluation> objs)
        {
            // When this debug key is set, the check returns before walking the collection.
            if(DebugKeys.TestKey("AssertValidSelection", false))
            {
                return;
            }
            foreach (IEvaluation obj in objs)
            {
                if(obj.IsDeleted)
                {
                    ;
                }
            }
        }

        #endregion

        /// <summary>
        /// The private setter means only this class issues new hit stamps: each SetPreselection*
        /// call issues one.
        /// </summary>
        public SelectionUpdateState PreselectionHitUpdateState
        {
            get
            {
                return preselectionHitUpdateState;
            }

            private set
            {
                preselectionHitUpdateState = value;
            }
        }

        /// <summary>
        /// Renewed by the Preselection setter, by SetPreselectionAndPreselectionHitValue when the
        /// target changes, and by the cleanup when a deleted preselection is replaced.
        /// </summary>
        public SelectionUpdateState PreselectionUpdateState
        {
            get
            {
                return preselectionUpdateState;
            }

            private set
            {
                preselectionUpdateState = value;
            }
        }

        /// <summary>
        /// Reading this runs CheckUpdate on the primary list but does not call CheckHandleUpdated.
        /// </summary>
        public SelectionUpdateState SelectionUpdateState
        {
            get
            {
                return selectionLists[SelectionBucket.Primary].UpdateState;
            }
        }

        public SelectionUpdateState SecondarySelectionUpdateState
        {
            get
            {
                return selectionLists[SelectionBucket.Secondary].UpdateState;
            }
        }

        public SelectionUpdateState HighlightUpdateState
        {
            get
            {
                return selectionLists[SelectionBucket.Highlight].UpdateState;
            }
        }

        /// <summary>
        /// Gathers every bucket's stamp in dictionary order. A new combined stamp is issued only
        /// when ListHelper.Equals reports a difference from the last gathered list. For example, an
        /// unchanged second read returns the same stamp, and after one bucket changes the next read
        /// returns a new one.
        /// </summary>
        public SelectionUpdateState CombinedSelectionListUpdateState
        {
            get
            {
                List<SelectionUpdateState> newStates = new List<SelectionUpdateState>();
                foreach (KeyValuePair<SelectionBucket, SelectionList> bucketKV in selectionLists)
                {
                    newStates.Add(bucketKV.Value.UpdateState);
                }
                if (!ListHelper.Equals(oldStates, newStates))
                {
                    oldStates = newStates;
                    combinedState = SelectionUpdateState.CreateUniqueUpdateState();
                }
                return combinedState;
            }
        }

        /// <summary>
        /// Starts empty, so the first read with any buckets present issues a new combined stamp.
        /// </summary>
        private List<SelectionUpdateState> oldStates = new List<SelectionUpdateState>();
        private SelectionUpdateState combinedState = SelectionUpdateState.CreateUniqueUpdateState();

        /// <summary>
        /// A live view of the bucket keys. Add creates an empty list and ignores duplicates, and
        /// Remove refuses default buckets. Clear therefore leaves the six default buckets in place.
        /// </summary>
        private class SelectionBucketCollection : ICollection<SelectionBucket>
        {
            private readonly WindowContext context;

            public SelectionBucketCollection(WindowContext context)
            {
                this.context = context;
            }

            #region ICollection<SelectionBucket> Members

            public void Add(SelectionBucket item)
            {
                if (!context.selectionLists.ContainsKey(item))
                {
                    context.selectionLists[item] = new SelectionList(context);
                }
            }

            public void Clear()
            {
                // The keys are copied first because removing from a Dictionary while enumerating
                // its Keys would throw.
                foreach (SelectionBucket b in CollectionHelper.Copy(context.selectionLists.Keys))
                {
                    this.Remove(b);
                }
            }

            public bool Contains(SelectionBucket item)
            {
                return context.selectionLists.ContainsKey(item);
            }

            public void CopyTo(SelectionBucket[] array, int arrayIndex)
            {
                context.selectionLists.Keys.CopyTo(array, arrayIndex);
            }

            public int Count
            {
                get
                {
                    return context.selectionLists.Count;
                }
            }

            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }

            public bool Remove(SelectionBucket item)
            {
                // A default bucket short-circuits to false and never reaches the dictionary.
                return !IsDefaultBucket(item) && context.selectionLists.Remove(item);
            }
            #endregion

            #region IEnumerable<SelectionBucket> Members

            IEnumerator<SelectionBucket> IEnumerable<SelectionBucket>.GetEnumerator()
            {
                return context.selectionLists.Keys.GetEnumerator();
            }

            #endregion
            #region IEnumerable Members

            public IEnumerator GetEnumerator()
            {
                return ((IEnumerable<SelectionBucket>)this).GetEnumerator();
            }
            #endregion
        }

        /// <summary>
        /// Keeps the window id instead of the window, so Apply and GetRedoAction look the window up
        /// again and do nothing once it is gone. For the highlight bucket the old selection is
        /// always stored as empty, so undo clears the highlight rather than restoring it.
        /// </summary>
        private class UndoSelection : IUndoAction
        {
            private readonly int windowId;
            private readonly ICollection<SelectionPoint> oldSelection;
            private readonly SelectionBucket bucket;

            public UndoSelection(GraphicsWindow window, SelectionBucket bucket, ICollection<SelectionPoint> oldSelection)
            {
                this.windowId = window.Id;
                if (ReferenceEquals(bucket, SelectionBucket.Highlight))
                {
                    this.oldSelection = EmptyCollection<SelectionPoint>.Default;
                }
                else
                {
                    this.oldSelection = oldSelection;
                }
                this.bucket = bucket;
            }

            #region IUndoAction Members

            /// <summary>
            /// Captures the bucket's current defining points as the state to return to, and uses an
            /// empty selection when the bucket is missing. A missing window, or any exception,
            /// gives NullUndoAction.
            /// </summary>
            public IUndoAction GetRedoAction()
            {
                try
                {
                    GraphicsWindow window = GraphicsWindow.FromId(this.windowId);
                    if (window == null)
                    {
                        return NullUndoAction.Default;
                    }
                    SelectionList prevSelection;
                    if (window.InternalWindowContext.selectionLists.TryGetValue(bucket, out prevSelection))
                    {
                        return new UndoSelection(window, bucket, prevSelection.DefiningSelectionPoints);
                    }
                    return new UndoSelection(window, bucket, EmptyCollection<SelectionPoint>.Default);
                }
                catch (Exception)
                {
                    return NullUndoAction.Default;
                }
            }


            /// <summary>
            /// Recreates the bucket if it was removed, then assigns the stored points directly.
            /// This skips the dictionary setter, so no new undo entry, journal command, revert
            /// snapshot or cleanup happens. The highlight bucket raises the highlight event, and
            /// any other bucket raises the selection event, both with UndoRedo.
            /// </summary>
            public void Apply()
            {
                GraphicsWindow window = GraphicsWindow.FromId(this.windowId);
                if (window == null)
                {
                    return;
                }

                window.IsSuspended = true;
                SelectionList sl;
                if (!window.InternalWindowContext.selectionLists.TryGetValue(bucket, out sl))
                {
                    sl = new SelectionList(window.InternalWindowContext);
                    window.InternalWindowContext.selectionLists[bucket] = sl;
                }
                sl.DefiningSelectionPoints = oldSelection;

                if (bucket != null && bucket.IsHighlight)
                {
                    window.OnHighlightChanged(new SelectionEventArgs(SelectionAction.UndoRedo));
                }
                else
                {
                    window.OnSelectionChanged(
                        new SelectionEventArgs(SelectionAction.UndoRedo));
                }
            }

            /// <summary>
            /// If formatting the fields throws, the plain type name is returned instead.
            /// </summary>
            public override string ToString()
            {
                try
                {
                    return string.Format("{0}, windowId={1}, bucket={2}, oldSelection={3}",
                        base.ToString(), this.windowId, this.bucket, this.oldSelection);
                }
                catch (Exception)
                {
                    return this.GetType().Name;
                }
            }

            #endregion
        }

        /// <summary>
        /// Point-level view over the context's buckets. Reads settle pending updates and return the
        /// alive points; reading an unknown key gives an empty collection without creating the
        /// bucket. Writing to an unknown key creates it.
        /// </summary>
        private class SelectionBucketPointDictionary : IDictionary<SelectionBucket, ICollection<SelectionPoint>>
        {
            private readonly WindowContext context;

            public SelectionBucketPointDictionary(WindowContext context)
            {
                this.context = context;
            }

            #region IDictionary<SelectionBucket,ICollection<SelectionPoint>> Members

            public bool ContainsKey(SelectionBucket key)
            {
                return context.selectionLists.ContainsKey(key);
            }

            /// <summary>
            /// Dictionary.Add throws when the key already exists, which happens before the setter
            /// runs.
            /// </summary>
            public void Add(SelectionBucket key, ICollection<SelectionPoint> value)
            {
                context.selectionLists.Add(key, new SelectionList(context));
                this[key] = value;
            }

            /// <summary>
            /// Goes through the bucket collection, so default buckets cannot be removed here
            /// either.
            /// </summary>
            public bool Remove(SelectionBucket key)
            {
                return context.SelectionBuckets.Remove(key);
            }

            public bool TryGetValue(SelectionBucket key, out ICollection<SelectionPoint> value)
            {
                if (!context.selectionLists.ContainsKey(key))
                {
                    return TryGetHelper.Failed(out value);
                }

                value = this[key];
                return true;
            }

            public ICollection<SelectionPoint> this[SelectionBucket key]
            {
                get
                {
                    context.CheckHandleUpdated();
                    SelectionList sel;
                    if (!context.selectionLists.TryGetValue(key, out sel))
                    {
                        return EmptyCollection<SelectionPoint>.Default;
                    }
                    return sel.AliveSelectionPoints;
                }
                set
                {
                    if (!context.selectionLists.ContainsKey(key))
                    {
                        context.selectionLists.Add(key, new SelectionList(context));
                    }

                    // Exit early if we are setting a selection bucket that contains the exact same set of eval context selections
                    if (CollectionHelper.Equals<SelectionPoint>(context.selectionLists[key].DefiningSelectionPoints, value))
                    {
                        return;
                    }

                    // Either bucket triggers a snapshot of both, so reverting restores the pair as
                    // it stood before this write.
                    if (context.revertSelection)
                    {
                        if ((ReferenceEquals(key, SelectionBucket.Primary))
                            || ReferenceEquals(key, SelectionBucket.Secondary))
                        {
                            context.AddPreviousSelection(SelectionBucket.Primary);
                            context.AddPreviousSelection(SelectionBucket.Secondary);
                        }
                    }

                    if (!context.traversingSelection && ReferenceEquals(key, SelectionBucket.Primary))
                    {
                        context.traversalPath.Clear();
                    }

                    // Primary writes run as a journaled SetSelectionCommand: it is journaled
                    // first, then Prepare, Apply and Complete run in that order, and the change is
                    // logged.
                    if (ReferenceEquals(key, SelectionBucket.Primary))
                    {
                        Commands.SetSelectionCommand command = new Commands.SetSelectionCommand(context, value);
                        Session.Current.JournalCommand(command);
                        command.Prepare();
                        command.Apply();
                        command.Complete();

                        Session.Current.LogChange();
                    }
                    else
                    {
                        // No undo entry is added while undo is rolling, because the undo system is
                        // then applying one itself.
                        if (!UndoManager.Instance.IsRolling)
                        {
                            Session.Current.AddUndoAction(
                                new UndoSelection(context.window, key, context.selectionLists[key].DefiningSelectionPoints), UndoActionType.Private);
                        }

                        // The old points are taken before the assignment and passed to the change
                        // event as what the bucket held before.
                        ICollection<SelectionPoint> oldSelection = CollectionHelper.Copy(context.selectionLists[key].DefiningSelectionPoints);
                        context.selectionLists[key].DefiningSelectionPoints = value;
                        // The cleanup runs after the assignment, so deleted targets in the new
                        // value are swapped before events fire.
                        context.RemoveDeletedObjects();
                        // Highlight changes raise the highlight event and also ask the window to
                        // update its scenes; other buckets raise a Changed selection event with
                        // the old points.
                        if (key.IsHighlight)
                        {
                            context.window.OnHighlightChanged(EventArgs.Empty);
                            context.window.UpdateScenes();
                        }
                        else
                        {
                            context.window.OnSelectionChanged(new SelectionEventArgs(
                                SelectionAction.Changed, key, oldSelection));
                        }

                        if (ReferenceEquals(key, SelectionBucket.Secondary))
                        {
                            Session.Current.LogChange();
                        }
                    }
                }
            }

            public ICollection<SelectionBucket> Keys
            {
                get
                {
                    return context.selectionLists.Keys;
                }
            }

            /// <summary>
            /// Settles pending updates once, then maps each list to its alive points, which runs
            /// CheckUpdate per list.
            /// </summary>
            public ICollection<ICollection<SelectionPoint>> Values
            {
                get
                {
                    context.CheckHandleUpdated();
                    return CollectionHelper.ConvertAll<SelectionList, ICollection<SelectionPoint>>(context.selectionLists.Values,
                        delegate(SelectionList l) { return l.AliveSelectionPoints; });
                }
            }

            #endregion
            #region ICollection<KeyValuePair<SelectionBucket,ICollection<SelectionPoint>>> Members

            public void Add(KeyValuePair<SelectionBucket, ICollection<SelectionPoint>> item)
            {
                this.Add(item.Key, item.Value);
            }

            public void Clear()
            {
                context.SelectionBuckets.Clear();
            }

            /// <summary>
            /// Compares by reference with the alive array, so a different collection with the same
            /// points gives false.
            /// </summary>
            public bool Contains(KeyValuePair<SelectionBucket, ICollection<SelectionPoint>> item)
            {
                return ReferenceEquals(this[item.Key], item.Value);
            }

            /// <summary>
            /// Fills the array through the enumerator, one entry per bucket; the array's own bounds
            /// check is the only limit.
            /// </summary>
            public void CopyTo(KeyValuePair<SelectionBucket, ICollection<SelectionPoint>>[] array, int arrayIndex)
            {
                foreach (KeyValuePair<SelectionBucket, ICollection<SelectionPoint>> kv in this)
                {
                    array[arrayIndex++] = kv;
                }
            }

            public int Count
            {
                get
                {
                    return context.selectionLists.Count;
                }
            }

            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }

            public bool Remove(KeyValuePair<SelectionBucket, ICollection<SelectionPoint>> item)
            {
                return context.SelectionBuckets.Remove(item.Key);
            }

            #endregion
            #region IEnumerable<KeyValuePair<SelectionBucket,ICollection<SelectionPoint>>> Members

            /// <summary>
            /// Being an iterator, this settles pending updates on the first MoveNext, not when
            /// GetEnumerator is called. Changing the buckets during the loop makes the Dictionary
            /// enumerator throw.
            /// </summary>
            IEnumerator<KeyValuePair<SelectionBucket, ICollection<SelectionPoint>>> IEnumerable<KeyValuePair<SelectionBucket, ICollection<SelectionPoint>>>.GetEnumerator()
            {
                context.CheckHandleUpdated();
                foreach (KeyValuePair<SelectionBucket, SelectionList> kv in context.selectionLists)
                {
                    yield return new KeyValuePair<SelectionBucket, ICollection<SelectionPoint>>(
                        kv.Key, kv.Value.AliveSelectionPoints);
                }
            }

            #endregion
            #region IEnumerable Members

            public IEnumerator GetEnumerator()
            {
                return ((IEnumerable<KeyValuePair<SelectionBucket, ICollection<SelectionPoint>>>)this).GetEnumerator();
            }

            #endregion
        }

        /// <summary>
        /// Evaluation-level twin of the point dictionary. Reads convert the alive points to
        /// evaluations. Writes build points with SelectionPoint.CreateCollection and null as its
        /// second argument, then store them through the point setter, so the same undo, journal and
        /// event rules apply.
        /// </summary>
        private class SelectionBucketEvalDictionary : IDictionary<SelectionBucket,ICollection<IEvaluation>>
        {
            private WindowContext context;

            public SelectionBucketEvalDictionary(WindowContext context)
            {
                this.context = context;
            }

            #region IDictionary<SelectionBucket,ICollection<IEvaluation>> Members

            public bool ContainsKey(SelectionBucket key)
            {
                return this.context.selectionLists.ContainsKey(key);
            }

            public void Add(SelectionBucket key, ICollection<IEvaluation> value)
            {
                // Dictionary.Add throws for an existing key before the setter runs.
                this.context.selectionLists.Add(key, new SelectionList(context));
                this[key] = value;
            }

            public bool Remove(SelectionBucket key)
            {
                return this.context.SelectionBuckets.Remove(key);
            }

            public bool TryGetValue(SelectionBucket key, out ICollection<IEvaluation> value)
            {
                if (!this.context.selectionLists.ContainsKey(key))
                {
                    return TryGetHelper.Failed(out value);
                }

                value = this[key];
                return true;
            }

            /// <summary>
            /// Both directions go through context.BucketSelectionPoints, so an unknown key reads as
            /// empty and a write creates the bucket.
            /// </summary>
            public ICollection<IEvaluation> this[SelectionBucket key]
            {
                get
                {
                    return SelectionPoint.Evaluations(context.BucketSelectionPoints[key]);
                }
                set
                {
                    context.BucketSelectionPoints[key] = SelectionPoint.CreateCollection(value, null);
                }
            }

            public ICollection<SelectionBucket> Keys
            {
                get
                {
                    return context.selectionLists.Keys;
                }
            }

            public ICollection<ICollection<IEvaluation>> Values
            {
                get
                {
                    context.CheckHandleUpdated();
                    // Settles pending updates once, then converts each list's alive points to
                    // evaluations.
                    return CollectionHelper.ConvertAll<SelectionList, ICollection<IEvaluation>>(context.selectionLists.Values,
                        delegate(SelectionList l) { return SelectionPoint.Evaluations(l.AliveSelectionPoints); });
                }
            }

            #endregion
            #region ICollection<KeyValuePair<SelectionBucket,ICollection<IEvaluation>>> Members

            public void Add(KeyValuePair<SelectionBucket, ICollection<IEvaluation>> item)
            {
                this.Add(item.Key, item.Value);
            }

            public void Clear()
            {
                this.context.SelectionBuckets.Clear();
            }

            public bool Contains(KeyValuePair<SelectionBucket, ICollection<IEvaluation>> item)
            {
                // Compares by reference with what SelectionPoint.Evaluations returns for the
                // bucket's alive points.
                return ReferenceEquals(this[item.Key], item.Value);
            }

            public void CopyTo(KeyValuePair<SelectionBucket, ICollection<IEvaluation>>[] array, int arrayIndex)
            {
                foreach (KeyValuePair<SelectionBucket, ICollection<IEvaluation>> kv in this)
                {
                    array[arrayIndex++] = kv;
                }
            }

            public int Count
            {
                get
                {
                    return this.context.selectionLists.Count;
                }
            }

            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }

            public bool Remove(KeyValuePair<SelectionBucket, ICollection<IEvaluation>> item)
            {
                return this.context.SelectionBuckets.Remove(item.Key);
            }

            #endregion
            #region IEnumerable<KeyValuePair<SelectionBucket,ICollection<IEvaluation>>> Members

            /// <summary>
            /// Like the point enumerator, the pending-update check runs on the first MoveNext, and
            /// each pair carries the bucket's alive points converted to evaluations.
            /// </summary>
            IEnumerator<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> IEnumerable<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>>.GetEnumerator()
            {
                context.CheckHandleUpdated();
                foreach (KeyValuePair<SelectionBucket, SelectionList> kv in context.selectionLists)
                {
                    yield return new KeyValuePair<SelectionBucket, ICollection<IEvaluation>>(
                        kv.Key, SelectionPoint.Evaluations(kv.Value.AliveSelectionPoints));
                }
            }

            #endregion
            #region IEnumerable Members

            public IEnumerator GetEnumerator()
            {
                return ((IEnumerable<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>>)this).GetEnumerator();
            }

            #endregion
        }
    }
}
