/*
 * Groups a sequence of undo actions into one step that can be applied backwards, turned into its
 * redo counterpart, merged with another step, or replayed once for recovery. Each action carries
 * an index from UndoManagerBase.CreateNextActionIndex. The splice in AddUndoAction leaves the
 * index sequence of the list's slots unchanged, and Merge sorts by index to interleave two steps.
 * Reverse and Recover both apply actions newest first, holding back deferrable actions that cannot
 * yet be undone until a later application frees them. Reverse also builds the opposite-direction
 * list and flips undoable, while Recover just empties the step. The mergeable flag, the document
 * list and the cached position of the last contiguous action are state these methods keep in step
 * with the list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using OblaLio.Collections;

namespace OblaLio
{
    internal partial class UndoStep : Base, IDebugPrint, IDebugToString
    {
        /// <summary>
        /// Immutable pairing of an action with the document, target and type it was recorded with,
        /// plus an ordering index; entries are replaced whole rather than edited, as the splice in
        /// AddUndoAction shows.
        /// </summary>
        internal struct IndexedUndoAction
        {
            /// <summary>
            /// Draws a new index from the undo manager, so every call of this constructor consumes
            /// one value of that shared sequence, including the calls made in Reverse.
            /// </summary>
            public IndexedUndoAction(IUndoAction action, IDocument document, int target, UndoActionType type)
            {
                this.action = action;
                this.document = document;
                this.target = target;
                this.type = type;
                index = UndoManagerBase.Instance.CreateNextActionIndex();
            }

            /// <summary>
            /// Takes the index as given; AddUndoAction uses this to put a different action into an
            /// existing slot without changing that slot's index.
            /// </summary>
            public IndexedUndoAction(IUndoAction action, int index, IDocument document, int target, UndoActionType type)
            {
                this.action = action;
                this.index = index;
                this.document = document;
                this.target = target;
                this.type = type;
            }

            public IUndoAction Action => action;

            public int Index => index;

            public IDocument Document => document;

            public int Target => target;

            public UndoActionType Type => type;

            public class IndexComparer : IComparer<IndexedUndoAction>
            {
                IndexComparer()
                { }

                public static IndexComparer Instance
                {
                    [DebuggerStepThrough]
                    get => Singleton<IndexComparer>.Instance;
                }

                /// <summary>
                /// Orders by ascending index; Merge sorts with it, so actions from two steps end up
                /// in the order of their indices.
                /// </summary>
                public int Compare(IndexedUndoAction x, IndexedUndoAction y)
                {
                    return x.index - y.index;
                }
            }

            public override string ToString()
            {
                return string.Format("{0}, index = {1}", Action, index);
            }

            readonly IUndoAction action;
            readonly int index;
            readonly IDocument document;
            readonly int target;
            readonly UndoActionType type;
        }

        /// <summary>
        /// True only when the step holds at least one document-adding action and at least one
        /// design-window-creating undo action; because of the else-if, an action implementing both
        /// interfaces counts only as an add.
        /// </summary>
        public bool OpeningDocuments
        {
            get
            {
                var sawAddDocument = 0;
                var sawCreateDesignWindow = 0;
                foreach (var action in undoActions)
                {
                    if (action.Action is IUndoAddDocument)
                        sawAddDocument++;
                    else if (action.Action is IUndoCreateDesignWindow)
                        sawCreateDesignWindow++;
                }

                if (sawAddDocument > 0 && sawCreateDesignWindow > 0)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Same test as OpeningDocuments, but on document-removal undo actions paired with redo
        /// window-creation actions; one of each is enough.
        /// </summary>
        public bool ClosingDocuments
        {
            get
            {
                var sawRemoveDocument = 0;
                var sawCreateDesignWindow = 0;
                foreach (var action in undoActions)
                {
                    if (action.Action is IUndoRemoveDocument)
                        sawRemoveDocument++;
                    else if (action.Action is IRedoCreateDesignWindow)
                        sawCreateDesignWindow++;
                }

                if (sawRemoveDocument > 0 && sawCreateDesignWindow > 0)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// True as soon as one redo window-creation action is present; the counter is only compared
        /// with zero.
        /// </summary>
        public bool ClosingWindows
        {
            get
            {
                var sawCreateDesignWindow = 0;
                foreach (var action in undoActions)
                {
                    if (action.Action is IRedoCreateDesignWindow)
                        sawCreateDesignWindow++;
                }

                if (sawCreateDesignWindow > 0)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// ShowReplay is the negation of IgnoreReplay and has no storage of its own.
        /// </summary>
        public bool ShowReplay => !IgnoreReplay;
        public bool IgnoreReplay { get; set; }
        public bool Skipped { get; set; }
        public List<IDocument> ActionDocuments { get; private set; }
        public bool Ignore { get; private set; }
        public IDocument Tag { get => tag; set => tag = value; }
        public int Target { get => target; set => target = value; }
        public bool Undoable { get => undoable; set => undoable = value; }
        public bool AutoComplete { get => autoComplete; set => autoComplete = value; }

        /// <summary>
        /// Stops at the first window-changing action; an empty step returns false.
        /// </summary>
        public bool ChangesWindow()
        {
            bool changeWind = false;
            foreach (var action in undoActions)
            {
                if (action.Action is IWindowChangeUndoAction)
                {
                    changeWind = true;
                    break;
                }
            }
            return changeWind;
        }

        /// <summary>
        /// An empty step: undoable and mergeable until an action says otherwise.
        /// </summary>
        public UndoStep(string name)
        {
            this.name = name;
            rolling = new Flag(false);
            mergeable = true;
            undoable = true;
            undoActions = new LazyList<IndexedUndoAction>();
            ActionDocuments = new List<IDocument>();
        }

        /// <summary>
        /// Tag and autoComplete are only stored here; the chained constructor has already set up
        /// the empty lists and flags.
        /// </summary>
        public UndoStep(string name, IDocument document, bool autoComplete) : this(name)
        {
            tag = document;
            this.autoComplete = autoComplete;
        }

        /// <summary>
        /// A null command leaves ReplayableCommandInitializer null, which lets Merge later adopt
        /// the other step's initializer.
        /// </summary>
        public UndoStep(string name, IHasExecutableCommand commandReplyable) : this(name)
        {
            if (commandReplyable != null)
            {
                if (commandReplyable != null)
                {
                    ReplayableCommandInitializer = commandReplyable;
                }
            }
        }

        public bool Deletable { get; set; }

        public IHasExecutableCommand ReplayableCommandInitializer { get; set; }

        public string Name { get=>name; set=>name=value; }

        public int Id { get; set; }

        /// <summary>
        /// Returns the action in the last list position, or null for an empty step.
        /// </summary>
        public IUndoAction LastUndoAction
        {
            get
            {
                if (undoActions.List.TryGetTail(out var tail))
                    return tail.Action;
                return null;
            }
        }

        /// <summary>
        /// Scores each step by its last action's index, -1 for an empty step, and lets GetBestItem
        /// choose among them. It returns the chosen step's last action, or null when the collection
        /// is empty or the chosen step has no actions.
        /// </summary>
        public static IUndoAction GetLastUndoAction(ICollection<UndoStep> undoStepList)
        {
            if (undoStepList.Count == 0)
                return null;

            var mostRecentUndoStep = undoStepList.GetBestItem(
                u =>
                {
                    if (u.undoActions.List.TryGetTail(out var tail))
                        return tail.Index;
                    return -1;
                });

            if (mostRecentUndoStep.undoActions.List.TryGetTail(out var mostRecentIndexedUndoAction))
                return mostRecentIndexedUndoAction.Action;

            return null;
        }

        /// <summary>
        /// A command's action makes the step unmergeable; mergeable and transparent actions leave
        /// mergeability as it is.
        /// </summary>
        public void AddUndoAction(IUndoAction action, UndoActionType actionType, IDocument document, int target)
        {
            switch (actionType)
            {
                case UndoActionType.Command:
                    mergeable = false;
                    break;
                case UndoActionType.Mergeable:
                case UndoActionType.Transparent:
                    break;
            }

            // Contiguity comes from the attribute on the action's runtime type, checked without
            // inheritance.
            var isContiguousAction = IsContiguousUndoAction(action);

            // Only the background loading thread splices; on any other thread contiguous actions
            // are appended like the rest.
            if (BackgroundLoading.IsBackgroundLoadingThread && isContiguousAction)
            {
                // null means the position is unknown, so it is found by scanning back from the
                // last existing action; -1 means there is none.
                if (!lastContiguousUndoActionIndex.HasValue)
                    lastContiguousUndoActionIndex = FindLastContiguousUndoActionIndex(undoActions.Count - 1);

                // Appending grows the list by one slot with a fresh index; the loop below then
                // shifts entries into that slot.
                undoActions.Add(CreateAction(action, document, target, actionType));

                if (lastContiguousUndoActionIndex.Value >= 0)
                {
                    // Each slot after the splice point takes the entry before it but keeps its own
                    // index. Example: [C#1, A#2, B#3] with the last contiguous action at position
                    // 0 and new N appended as #4: slot 3 becomes B#4, slot 2 becomes A#3, then
                    // slot 1 becomes N#2, giving [C#1, N#2, A#3, B#4] with the position advanced
                    // to 1.
                    for (var iAction = undoActions.Count - 1; iAction > lastContiguousUndoActionIndex.Value + 1; --iAction)
                    {
                        // The shifted entries keep the document, target and type of the action
                        // being moved.
                        undoActions[iAction] = new IndexedUndoAction(undoActions[iAction - 1].Action, undoActions[iAction].Index, undoActions[iAction - 1].Document,
                            undoActions[iAction - 1].Target, undoActions[iAction - 1].Type);
                    }

                    {
                        // The new action goes right after the previous contiguous one and takes
                        // over that slot's index, so the list's sequence of indices is unchanged
                        // by the splice.
                        var spliceIndex = lastContiguousUndoActionIndex.Value + 1;
                        undoActions[spliceIndex] = CreateAction(action, document, target, actionType, undoActions[spliceIndex].Index);
                    }

                    lastContiguousUndoActionIndex++;
                }
                else
                    lastContiguousUndoActionIndex = undoActions.Count - 1;
            }
            else
            {
                // A known position moves to the slot the new action is about to take. An unknown
                // one stays null for a later scan, and non-contiguous actions leave the position
                // as it is.
                if (isContiguousAction && lastContiguousUndoActionIndex.HasValue)
                    lastContiguousUndoActionIndex = undoActions.Count;

                undoActions.Add(CreateAction(action, document, target, actionType));
            }
        }

        /// <summary>
        /// Builds the entry with a fresh index unless one is supplied, and records its document in
        /// ActionDocuments.
        /// </summary>
        IndexedUndoAction CreateAction(IUndoAction action, IDocument doc, int target, UndoActionType type, int? index = null)
        {
            IndexedUndoAction usa = index == null ? new IndexedUndoAction(action, doc, target, type) : new IndexedUndoAction(action, index.Value, doc, target, type);
            // A null document sets Ignore on the whole step and adds nothing to ActionDocuments.
            if (doc == null)
            {
                Ignore = true;
                return usa;
            }
            var lastDoc = ActionDocuments.LastOrDefault();
            // Only consecutive repeats are dropped: documents A, A, B, A give ActionDocuments [A,
            // B, A].
            if (lastDoc == null || lastDoc != doc)
                ActionDocuments.Add(doc);
            return usa;
        }

        /// <summary>
        /// Returns the position of the nearest contiguous action at or before lastIndex, or -1 if
        /// there is none; with lastIndex -1 the loop does not run.
        /// </summary>
        int FindLastContiguousUndoActionIndex(int lastIndex)
        {
            for (var iAction = lastIndex; iAction >= 0; --iAction)
                if (IsContiguousUndoAction(undoActions[iAction].Action))
                    return iAction;
            return -1;
        }

        static bool IsContiguousUndoAction(IUndoAction action) =>
            action.GetType().IsDefined(typeof(ContiguousUndoActionAttribute), false);

        internal IEnumerable<IUndoAction> WalkUndoActions => undoActions.Select(undoAction => undoAction.Action);

        internal IEnumerable<Tuple<IDocument, IndexedUndoAction>> WalkUndoActionsWithDoc => undoActions.Select(undoAction => new Tuple<IDocument, IndexedUndoAction>(undoAction.Document, undoAction));

        /// <summary>
        /// -1 rather than null records that the empty list is known to hold no contiguous action,
        /// so no scan is needed.
        /// </summary>
        public void ClearUndoActions() { undoActions.Clear(); lastContiguousUndoActionIndex = -1; }

        /// <summary>
        /// Builds a fresh list on every read, holding each entry's text: the action followed by its
        /// index.
        /// </summary>
        public IList<string> UndoActions
        {
            get
            {
                var list = new LazyList<string>();
                foreach (var action in undoActions)
                    list.Add(action.ToString());
                return list.List;
            }
        }

        /// <summary>
        /// Calls to this method are removed outside DEBUG builds, and any exception raised while
        /// checking is caught here.
        /// </summary>
        [Conditional("DEBUG")]
        void AssertValid()
        {
            try
            {
                {
                    var lastIndex = undoActions.Count - 1;
                    for (var iAction = 0; iAction < lastIndex; ++iAction)
                        IndexedUndoAction.IndexComparer.Instance.Compare(undoActions[iAction], undoActions[iAction + 1]);
                }

                var lastMarkIndex = undoActions.Count - 2;

                for (var iAction = 0; iAction < lastMarkIndex; ++iAction)
                {
                    if (!(undoActions[iAction].Action is IUndoMarkUndoAction action1))
                        continue;
                    var target1 = action1.TargetMark;
                    if (target1 == null)
                        continue;
                    var undoable1 = action1.Undoable;
                    if (undoable1 == null)
                        continue;

                    for (var jAction = iAction + 1; jAction <= lastMarkIndex; ++jAction)
                    {
                        // Look for anything that might be out of running order

                        if (!(undoActions[jAction].Action is IUndoMarkUndoAction action2))
                            continue;
                        var target2 = action2.TargetMark;
                        if (target2 == null)
                            continue;
                        if (undoable1 != action2.Undoable)
                            continue;

                        var order = undoable1.CompareOrderOfMark(target1, target2);
                        if (order == null)
                            continue;
                        if (order.GetValueOrDefault() == 0)
                            continue;

                        if (undoable && order.GetValueOrDefault() < 0
                            || !undoable && order.GetValueOrDefault() > 0)
                        {
                            // Out of order - this is true both for normal and rolling undo steps.
                        }
                    }
                }

                if (lastContiguousUndoActionIndex.HasValue)
                    FindLastContiguousUndoActionIndex(undoActions.Count - 1);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moves, rather than copies, the other step's actions into this one; other ends up empty
        /// and mergeable.
        /// </summary>
        public void Merge(UndoStep other)
        {
            if (other == null || other == this)
                return;

            // Captured before the move, because other is empty once its actions are cleared below.
            var wasEmpty = other.IsEmpty;

            ActionDocuments.AddUnique(other.ActionDocuments);

            undoActions.AddRange(other.undoActions);
            other.undoActions.Clear();
            other.lastContiguousUndoActionIndex = -1;

            // Sorting by index interleaves the two steps' actions. The cached contiguous position
            // no longer matches the list, so it is set to null and rescanned when next needed.
            undoActions.Sort(IndexedUndoAction.IndexComparer.Instance);
            lastContiguousUndoActionIndex = null;

            // An empty but unmergeable other does not pass its state on: other with no actions and
            // mergeable false leaves this step mergeable.
            if (!other.mergeable)
            {
                if (!wasEmpty)
                    mergeable = false;
                other.mergeable = true;
            }

            // This step's own initializer wins; other's is only taken when this step has none.
            if (ReplayableCommandInitializer == null)
                ReplayableCommandInitializer = other.ReplayableCommandInitializer;
        }

        public bool IsMode { get; set; }

        public bool IsMergeable => mergeable;

        internal void SetNotMergeable() => mergeable = false;

        internal void SetMergeable() => mergeable = true;

        public bool IsEmpty => undoActions.Count == 0;

        /// <summary>
        /// Reverses integer order (y - x), so the deferred-action dictionaries enumerate from the
        /// highest index down.
        /// </summary>
        class BackwardsIntegerComparer : IComparer<int>
        {
            BackwardsIntegerComparer()
            { }

            public static BackwardsIntegerComparer Instance
            {
                [DebuggerStepThrough]
                get => Singleton<BackwardsIntegerComparer>.Instance;
            }

            public int Compare(int x, int y)
            {
                return y - x;
            }
        }

        /// <summary>
        /// Applies the action now, or parks it under its index if it is deferrable and not yet
        /// undoable; each immediate application is followed by a retry of the parked actions.
        /// </summary>
        static void ApplyAction(IndexedUndoAction action, SortedDictionary<int, IDeferrableUndoAction> deferredActions,
            bool recovering)
        {
            if (action.Action == null)
                return;
            if (action.Action is IDeferrableUndoAction deferrableAction && !deferrableAction.CanBeUndone)
            {
                // defer apply of this action until a later action is applied
                deferredActions[action.Index] = deferrableAction;
            }
            else
            {
                action.Action.Apply();
                ApplyDeferredActions(deferredActions, recovering);
            }
        }

        /// <summary>
        /// Applies one ready deferred action per pass, highest index first, then restarts the scan
        /// because applying it may make others undoable. Removal happens after leaving the foreach,
        /// since a SortedDictionary cannot be changed while it is enumerated. The loop ends when a
        /// pass finds nothing ready.
        /// </summary>
        static void ApplyDeferredActions(SortedDictionary<int, IDeferrableUndoAction> deferredActions, bool recovering)
        {
            if (deferredActions == null) return;
            if (deferredActions.Count < 1) return;

            while (true)
            {
                var foundIndexToErase = -1;
                foreach (var kvp in deferredActions)
                {
                    if (kvp.Value.CanBeUndone)
                    {
                        foundIndexToErase = kvp.Key;
                        kvp.Value.Apply();
                        break;
                    }
                }
                if (foundIndexToErase > 0)
                    deferredActions.Remove(foundIndexToErase);
                else
                    break;

            }

        }

        /// <summary>
        /// Undoes every action newest first without building redo actions, then empties the step;
        /// it returns false only when there was nothing to apply.
        /// </summary>
        public bool Recover()
        {
            if (undoActions.Count == 0)
                return false;
            var deferredActions = new SortedDictionary<int, IDeferrableUndoAction>(BackwardsIntegerComparer.Instance);
            {
                // The reversed sequence is copied into a List before any action runs, so the loop
                // works on a fixed snapshot.
                foreach (var action in new List<IndexedUndoAction>(undoActions.List.InReverse()))
                    ApplyAction(action, deferredActions, true);
            }

            // Actions still parked after the last application could not be undone and are told so
            // through HandleUndoFailure.
            if (deferredActions.Count > 0)
            {
                foreach (var action in deferredActions.Values)
                    action.HandleUndoFailure();
            }

            undoActions.Clear();
            lastContiguousUndoActionIndex = -1;
            // The emptied step is reset to mergeable, and its contiguous position to none.
            mergeable = true;
            return true;
        }

        /// <summary>
        /// Applies the actions newest first and replaces them with their redo actions in that same
        /// order. Example: [a1, a2, a3] runs a3, a2, a1 and becomes [r3, r2, r1], so a second
        /// Reverse runs r1, r2, r3.
        /// </summary>
        public void Reverse()
        {
            // IsRolling reports true while this block runs.
            using (new SetFlag(rolling, true, true))
            {
                var deferredActions = new SortedDictionary<int, IDeferrableUndoAction>(BackwardsIntegerComparer.Instance);
                {
                    var newUndoActions = new LazyList<IndexedUndoAction>(undoActions.Count);
                    var newLastContiguousUndoActionIndex = -1;
                    foreach (var action in undoActions.List.InReverse())
                    {
                        // The redo action is obtained before the original is applied. Each redo
                        // entry gets a fresh index and keeps the original's document, target and
                        // type. It bypasses CreateAction, so ActionDocuments and Ignore are
                        // unchanged.
                        var redo = action.Action.GetRedoAction();
                        newUndoActions.Add(new IndexedUndoAction(redo, action.Document, action.Target, action.Type));
                        // Tracks the position of the last contiguous redo action, so the new list
                        // comes with a correct cached position.
                        if (IsContiguousUndoAction(redo))
                            newLastContiguousUndoActionIndex = newUndoActions.Count - 1;

                        ApplyAction(action, deferredActions, false);
                    }

                    if (deferredActions.Count > 0)
                    {
                        foreach (var action in deferredActions.Values)
                            action.HandleUndoFailure();
                    }

                    // The step now represents the opposite direction; the mark-order check in
                    // AssertValid reads this flag.
                    undoable = !undoable;
                    undoActions = newUndoActions;
                    lastContiguousUndoActionIndex = newLastContiguousUndoActionIndex;
                }
            }
        }

        public bool IsRolling => (bool)rolling;

        /// <summary>
        /// Does nothing unless Deletable is set; only actions implementing IDeletableUndoAction are
        /// touched, and the others are skipped.
        /// </summary>
        public void Delete()
        {
            if (!Deletable)
                return;

            foreach (var action in undoActions)
            {
                if (action.Action is IDeletableUndoAction deletableUndoAction)
                    deletableUndoAction.Delete();
            }
        }

        /// <summary>
        /// Extends the base description with the name (empty if null), mergeability, the tag when
        /// present and the action count.
        /// </summary>
        protected override StringFormat StringFormat
        {
            get
            {
                var format = base.StringFormat;
                format.AddProperty("name", name ?? string.Empty);
                format.AddProperty("IsMergeable", IsMergeable);
                if (tag != null)
                    format.AddProperty("tag", tag);
                format.AddStatement(string.Format("Actions[{0}]", undoActions.Count));
                return format;
            }
        }
        public string DebugToString()
        {
            return Debug.DebugToStringFromDump((IDebugPrint)this);
        }

        public void DebugWrite()
        {
            Debug.DebugWriteFromDump((IDebugPrint)this);
        }

        /// <summary>
        /// Writes the step's own text, then each action on its own line, indented by prefix plus
        /// twelve spaces and numbered from zero. An exception while listing is reported through
        /// Error.DumpException instead of propagating.
        /// </summary>
        public void DebugDump(StringBuilder sb, string label, string prefix)
        {
            sb.Append(prefix);
            sb.Append(ToString());
            try
            {
                var actions = UndoActions;
                sb.Append(": ");
                sb.AppendLine();
                for (int i = 0; i < actions.Count; i++)
                {
                    sb.Append(prefix);
                    sb.Append("      ");
                    sb.Append("      ");
                    sb.AppendFormat("[{0}]: ", i);
                    sb.Append(actions[i]);
                    sb.AppendLine();
                }

            }
            catch (Exception e)
            {
                Error.DumpException(e, "Exception caught in DebugDump.");
            }
        }

        string name;
        IDocument tag;
        /// <summary>
        /// volatile, so each read sees the latest write from any thread; AddUndoAction can run on
        /// the background loading thread.
        /// </summary>
        volatile bool mergeable;
        /// <summary>
        /// Raised only for the duration of Reverse and read by IsRolling.
        /// </summary>
        readonly Flag rolling;
        /// <summary>
        /// Starts true and is flipped by each Reverse.
        /// </summary>
        bool undoable;
        bool autoComplete;
        int target;
        LazyList<IndexedUndoAction> undoActions;
        /// <summary>
        /// null means the position is unknown and is rescanned on demand; -1 means there is no
        /// contiguous action; any other value is the list position of the last contiguous action.
        /// </summary>
        int? lastContiguousUndoActionIndex;
    }
}
