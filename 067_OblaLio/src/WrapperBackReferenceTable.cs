/*
 * Keeps, for one parent definition, a map from each subject's id to the id of the child wrapper
 * definition that wraps it, and exposes that map as read-only dictionaries.
 * WrapperDefBackReferenceTable is the store: every read first calls CheckUpdate, which compares
 * the parent's update state with the one last seen and then either rebuilds the map from the
 * parent's children or replays the add, delete and general change states recorded on the parent
 * since the last update. The static GetChangeStateOn methods create those change states.
 * WrapperBackReferenceTable and WrapperEvalToDefBackReferenceTable sit over the same store through
 * OutputDictionary, turning keys into evaluations and values into wrapper evaluations or wrapper
 * definitions. CheckUpdateAndSuspend brings the store up to date, then turns checks off under a
 * read traversal lock until the returned handle is disposed.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Keys come out as the evaluations of subject ids in the context, and values as wrapper
    /// evaluations cast to TWrapper, so a value whose evaluation is not a TWrapper comes out null.
    /// </summary>
    public class
        WrapperBackReferenceTable<TParentDef, TWrapperDef, TWrapper> : OutputDictionary<ObjectId,
            ObjectId<TWrapperDef>, IEvaluation, TWrapper>
        where TParentDef : class, IDefinition
        where TWrapperDef : class, IWrapperDef
        where TWrapper : class, IWrapper
    {
        private readonly IEvalContext context;

        protected WrapperDefBackReferenceTable<TParentDef, TWrapperDef> Dictionary
        {
            // The cast holds because the constructor hands the store to the base class.
            get { return (WrapperDefBackReferenceTable<TParentDef, TWrapperDef>) base.Dictionary; }
        }

        public WrapperBackReferenceTable(IEvalContext context,
            WrapperDefBackReferenceTable<TParentDef, TWrapperDef> wrapperIdTable)
            : base(wrapperIdTable)
        {
            this.context = context;
        }

        protected override IEvaluation GetOutputKey(ObjectId inputKey)
        {
            return context.GetEvaluation(inputKey);
        }

        protected override ObjectId GetInputKey(IEvaluation outputKey)
        {
            // Deleted or implicit evaluations map to ObjectId.Empty instead of their own id.
            if (outputKey.IsDeleted || outputKey.IsImplicit)
                return ObjectId.Empty;
            return outputKey.Id;
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void GetInputKeyValidateArguments(IEvaluation outputKey)
        {
            try
            {
                var _ = outputKey.Context != context;
            }
            catch (System.Exception)
            {
            }
        }

        protected override TWrapper GetOutputValue(ObjectId<TWrapperDef> inputValue)
        {
            // The wrapper is looked up by the definition id, in the same context as the keys.
            return context.GetEvaluation(inputValue.Id) as TWrapper;
        }

        protected override ObjectId<TWrapperDef> GetInputValue(TWrapper outputValue)
        {
            // As with keys, deleted or implicit wrappers map to the empty id.
            if (outputValue.IsDeleted || outputValue.IsImplicit)
                return ObjectId<TWrapperDef>.Empty;
            return new ObjectId<TWrapperDef>(outputValue.Id);
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void GetInputValueValidateArguments(TWrapper outputValue)
        {
            try
            {
                var occurrence = outputValue as IOccurrence;
                var _ = outputValue.Context != context;
            }
            catch (System.Exception)
            {
            }
        }

        public System.IDisposable CheckUpdateAndSuspend()
        {
            // Returns null when the store is already suspended; otherwise checks stay off until
            // the returned handle is disposed.
            return Dictionary.CheckUpdateAndSuspend();
        }
        
    }

    public partial class WrapperDefBackReferenceTable<TParentDef, TWrapperDef> :
        IDictionary<ObjectId, ObjectId<TWrapperDef>>, IReplayWrapperBackRefTable
        where TParentDef : class, IDefinition
        where TWrapperDef : class, IWrapperDef
    {
        /// <summary>
        /// Subject id to wrapper definition id; UpdateWrapperTable removes entries by value, and
        /// ContainsValue searches the values.
        /// </summary>
        private readonly Association<ObjectId, ObjectId<TWrapperDef>> wrapperIdTable;
        private readonly IDocument doc;
        private readonly ObjectId parentId;
        /// <summary>
        /// The parent's UpdateState when the table was last refreshed; while it stays the same,
        /// CheckUpdate does no work.
        /// </summary>
        private ObjectId lastParentUpdateState;
        /// <summary>
        /// Where the next incremental walk of parent changes starts; null means there is no earlier
        /// result and forces a full rebuild.
        /// </summary>
        private ChangeState lastParentChangeState;
        /// <summary>
        /// Document completeness seen at the last check; a change in it makes the next refresh a
        /// full rebuild.
        /// </summary>
        private bool lastDocCompleteState;

        /// <summary>
        /// While true, CheckUpdate still registers the table with the replay map but leaves its
        /// contents as they are.
        /// </summary>
        private bool isCheckUpdateSuspended;

        private ReplayIdMap _replayIdMap;
        private TParentDef lastParent;
        /// <summary>
        /// The replay map's UpdateState at the last rebuild triggered by it; a higher value in the
        /// map causes another full rebuild.
        /// </summary>
        private int replayUpdateState;

        /// <summary>
        /// An empty table of the wrappers that the parent's document holds under the parent.
        /// </summary>
        public WrapperDefBackReferenceTable(TParentDef parent)
        {
            // Only the document and the parent id are kept, so Parent re-resolves the parent when
            // the cached one is no longer current.
            doc = parent.Document;
            parentId = parent.Id;
            wrapperIdTable = new Association<ObjectId, ObjectId<TWrapperDef>>();
        }

        /// <summary>
        /// Returns true if the specified change corresponds to an addition or removal of a wrapper, or a
        /// change to one of the parent's children (which may have changed arbitrarily into another wrapper def).
        /// </summary>
        public static bool IsTrackingChange(ChangeState state)
        {
            // Matches add, delete and general child changes, since all three derive from this
            // base.
            return state is WrapperTrackingChangeBase;
        }

        #region IReplayWrapperBackRefTable Implementation
        void IReplayWrapperBackRefTable.UpdateIds(Dictionary<ObjectId, ObjectId> oldToNewMap)
        {
            var parent = Parent;
            var replayParent = parent as IReplayDefinition;
            // Nothing happens unless some old id is a subject key in the table, and then only if
            // the parent still resolves.
            if (!System.Linq.Enumerable.Any(oldToNewMap.Keys, k => wrapperIdTable.ContainsKey(k)))
                return;
            if (parent == null)
                return;
            if (replayParent != null)
                replayParent.AdjustIds(oldToNewMap);
            {
                // The parent and each of its TWrapperDef children that are replay definitions
                // rewrite their ids before the table is refreshed.
                foreach (var child in parent.GetChildren<TWrapperDef>())
                {
                    var replayDef = child as IReplayDefinition;
                    if (replayDef != null)
                        replayDef.AdjustIds(oldToNewMap);
                }
            }
            // Called directly, so it runs even while checks are suspended and leaves
            // lastParentUpdateState as it was.
            this.UpdateWrapperTable(false);
        }

        #endregion

        public static ChangeState GetChangeStateOnChildAdded(IDefinition child)
        {
            // Returns no change state while the undo manager is rolling, or when the child is not
            // a TWrapperDef.
            if (!UndoManagerBase.Instance.IsRolling && child is TWrapperDef)
                return new AddWrapperChange(child.Id);
            return null;
        }

        public static ChangeState GetChangeStateOnChildRemoved(IDefinition child)
        {
            // Mirror of the add case: no change state while rolling or for children that are not
            // wrappers.
            if (!UndoManagerBase.Instance.IsRolling && child is TWrapperDef)
                return new DeleteWrapperChange(child.Id);
            return null;
        }
        
        public static ChangeState GetChangeStateOnGeneralChildChange()
        {
            // When found during an incremental walk, this change makes UpdateWrapperTable stop and
            // rebuild the whole table.
            return new GeneralChildChange();
        }

        #region ReadOnlyWrapperDefBackReferenceTable Implementation

        public System.IDisposable CheckUpdateAndSuspend()
        {
            // Create repeats this check, so nested calls return null and only the outermost handle
            // turns checks back on.
            if (isCheckUpdateSuspended) return null;
            return WrapperDefBackReferenceTableSuspendCheckUpdate.Create(this);
        }
        
        private TParentDef Parent
        {
            get
            {
                var updateState = doc.UpdateState;
                // The cached parent is reused while it is current; otherwise it is looked up by id
                // and may come back null once the parent is gone.
                if (lastParent != null && lastParent.IsCurrent)
                    return lastParent;
                lastParent = doc.GetDefinition(parentId) as TParentDef;
                return lastParent;
            }
        }

        private void CheckUpdate()
        {
            // The replay map is cached after the first non-null lookup, and registration is
            // repeated on every call, even while suspended.
            if (_replayIdMap == null)
                _replayIdMap = ReplayIdMap.Instance(doc);
            _replayIdMap?.RegisterTable(this);
            if (isCheckUpdateSuspended) return;
            // A write traversal lock is held for the whole refresh, so the parent and its children
            // are read under one lock.
            using (new Document.TraversalLock(LockType.Write))
            {
                var parent = Parent;
                var docCompleteState = doc.IsComplete;
                if (parent == null)
                {
                    // Empty out the tables if our parent is gone.
                    if (wrapperIdTable.Count > 0)
                        wrapperIdTable.Clear();
                }
                else
                {
                    ObjectId parentState = parent.UpdateState;
                    // An unchanged parent UpdateState skips all work. If completeness flipped, for
                    // example the document was incomplete at the last check and is complete now,
                    // force is true and the table is rebuilt.
                    if (parentState != lastParentUpdateState)
                    {
                        UpdateWrapperTable(lastDocCompleteState != docCompleteState);
                        lastParentUpdateState = parentState;
                    }
                }
                // Recorded on every pass, including passes where the parent is gone or unchanged.
                lastDocCompleteState = docCompleteState;
            }
        }

        private void CompletelyRebuildWrapperTable()
        {

            // We can reset the entire table; no previous state is any good.
            var parent = Parent;
            // Both callers have already seen a non-null parent before calling this.
            var children = parent.GetChildren<TWrapperDef>();

            wrapperIdTable.Clear();
            foreach (var def in children)
            {
                // Children without a subject are left out of the table.
                IDefinition subject = def.Subject;
                if (def != null && subject != null)
                {
                    // Add replaces the entry of a subject already in the table, so the last child
                    // wrapping a subject is kept.
                    wrapperIdTable.Add(subject.Id, new ObjectId<TWrapperDef>(def));
                }
            }
        }

        private void UpdateWrapperTable(bool force)
        {
            // The cast to IDefinition gives access to ChangeState and WalkChanges.
            var parent = (IDefinition)Parent;
            var currentParentChangeState = parent.ChangeState;
            if (force || lastParentChangeState == null)
            {
                // No previous result; can't do incremental update
                CompletelyRebuildWrapperTable();
            }
            else
            {
                // Walk all changes that map the last state to the current state.
                bool needToCompletelyRebuild = false;
                // Replays the recorded changes in order; for example, adding wrapper A and then
                // deleting wrapper B adds A's subject entry and removes the entry whose value is
                // B.
                foreach (var state in parent.WalkChanges(lastParentChangeState))
                {
                    if (state is GeneralChildChange)
                    {
                        needToCompletelyRebuild = true;
                        break;
                    }

                    var changeState = state as AddWrapperChange;
                    if (changeState != null)
                    {
                        // Added ids that no longer resolve to a TWrapperDef, or whose wrapper has
                        // no subject, are skipped.
                        var wrapperDef = doc.GetDefinition(changeState.WrapperId) as TWrapperDef;
                        if (wrapperDef != null)
                        {
                            var subject = wrapperDef.Subject;
                            if (subject != null)
                            {
                                ObjectId<TWrapperDef> existingId;
                                // At least once we've gotten into a state where there are two wrappers for the same
                                // subject. We're now bailing out early and rebuilding the list, but we're still observing
                                // back references to the subject. At least in the undo replay case, that subject no longer
                                // makes sense because the original wrapper def no longer exists. So hopefully by bailing
                                // here we avoid ever hitting the last debug fail.
                                if (wrapperIdTable.TryGetValue(subject.Id, out existingId) &&
                                    existingId.Id != changeState.WrapperId)
                                {
                                    // This happens if we replaced a definition. Rebuild the entire table
                                    needToCompletelyRebuild = true;
                                    break;
                                }
                                // Same wrapper re-added for a subject, or a new subject: the entry
                                // is set to this wrapper.
                                wrapperIdTable.Add(subject.Id, new ObjectId<TWrapperDef>(changeState.WrapperId));
                            }
                        }
                    }
                    else
                    {
                        var removeChangeState = state as DeleteWrapperChange;
                        if (removeChangeState != null)
                        {
                            // The entry is removed by its wrapper id, whatever subject key it sits
                            // under.
                            wrapperIdTable.RemoveValue(new ObjectId<TWrapperDef>(removeChangeState.WrapperId));
                        }
                    }
                }

                var replayMap = ReplayIdMap.Instance(doc);
                // A full rebuild follows the walk if a general change or a second wrapper for one
                // subject was found, or if the replay map has moved on since the last rebuild.
                if (needToCompletelyRebuild ||
                    (replayMap != null && replayUpdateState < replayMap.UpdateState))
                {
                    CompletelyRebuildWrapperTable();
                    if (replayMap != null)
                        replayUpdateState = replayMap.UpdateState;
                }
            }
            // Recorded after both full and incremental updates, so the next walk starts from the
            // current change state.
            lastParentChangeState = currentParentChangeState;
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void AssertValid()
        {
            // The debug key turns this check off entirely.
            if (DebugKeys.ContainsKey("WrapperDefBackReferenceTable_SkipAssertValid"))
                return;
            foreach (var entry in wrapperIdTable)
            {
                TWrapperDef def = entry.Value.Resolve(doc);
                if (def == null)
                {
                    // Dead value; should be evicted on next table update
                    continue;
                }
                var subject = def.Subject;
                if (subject == null || subject.Id != entry.Key)
                {
                    // Dead value; should be evicted on next table update
                    continue;
                }
            }
        }

        public bool ContainsValue(ObjectId<TWrapperDef> wrapperId)
        {
            // Every read path calls CheckUpdate first, so results match the parent's current
            // children unless checks are suspended.
            CheckUpdate();
            return wrapperIdTable.ContainsValue(wrapperId);
        }

        #endregion

        #region ReadOnlyDictionary Implementation

        public void Add(ObjectId key, ObjectId<TWrapperDef> value)
        {
            // All mutators throw, so the table changes only through CheckUpdate and UpdateIds.
            throw Error.ReadOnly;
        }

        public bool ContainsKey(ObjectId key)
        {
            ObjectId<TWrapperDef> value;
            // Going through TryGetValue means ContainsKey also triggers CheckUpdate.
            return TryGetValue(key, out value);
        }

        public System.Collections.Generic.ICollection<ObjectId> Keys
        {
            get
            {
                CheckUpdate();
                return wrapperIdTable.Keys;
            }
        }

        public bool Remove(ObjectId key)
        {
            throw Error.ReadOnly;
        }

        public bool TryGetValue(ObjectId key, out ObjectId<TWrapperDef> value)
        {
            CheckUpdate();
            if (wrapperIdTable.TryGetValue(key, out value))
            {
                return true;
            }
            return false;
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void ValidateReturnedWrapperId(ObjectId key, ObjectId<TWrapperDef> value)
        {
            try
            {
                // A missing document ends the check early; keys and values are only resolved when
                // both are non-empty.
                if (doc == null)
                {
                    // the doc here isn't serialized back in, so we can still hit this.
                    return;
                }
                if (!value.IsEmpty && !key.IsEmpty)
                {
                    var wrapperDef = value.Resolve(doc);
                    if (wrapperDef != null)
                    {
                        var d = doc.GetDefinition(key);
                        var def = wrapperDef.Subject;
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        #region ReadOnlyEvaluationDictionary Implementation

        public System.Collections.Generic.ICollection<ObjectId<TWrapperDef>> Values
        {
            get
            {
                CheckUpdate();
                return wrapperIdTable.Values;
            }
        }

        #endregion

        #region ReadOnlyDictionary<uint,EvaluationId<TWrapperDef>> Implementation

        public ObjectId<TWrapperDef> this[ObjectId key]
        {
            get
            {
                ObjectId<TWrapperDef> value;
                if (TryGetValue(key, out value))
                {
                    return value;
                }
                // Unlike TryGetValue, a missing key throws, with the key in the message.
                throw new System.Collections.Generic.KeyNotFoundException(string.Format("Key {0} was not found", key));
            }
            set { throw Error.ReadOnly; }
        }
        #endregion

        #region ReadOnlyCollection<KeyValuePair<ObjectId,ObjectId<TWrapperDef>>> Members

        public void Add(System.Collections.Generic.KeyValuePair<ObjectId, ObjectId<TWrapperDef>> item)
        {
            throw Error.ReadOnly;
        }

        public void Clear()
        {
            throw Error.ReadOnly;
        }

        public bool Contains(System.Collections.Generic.KeyValuePair<ObjectId, ObjectId<TWrapperDef>> item)
        {
            ObjectId<TWrapperDef> value;
            if (!TryGetValue(item.Key, out value))
            {
                return false;
            }
            // A pair matches only if its key is present and the stored wrapper id equals its
            // value.
            return value == item.Value;
        }

        public void CopyTo(System.Collections.Generic.KeyValuePair<ObjectId, ObjectId<TWrapperDef>>[] array,
            int arrayIndex)
        {
            // Writes Count entries starting at arrayIndex; an array that is too short throws at
            // the first index past its end.
            CheckUpdate();
            foreach (var item in this)
            {
                array[arrayIndex++] = item;
            }
        }

        public int Count
        {
            get
            {
                CheckUpdate();
                return wrapperIdTable.Count;
            }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool Remove(System.Collections.Generic.KeyValuePair<ObjectId, ObjectId<TWrapperDef>> item)
        {
            throw Error.ReadOnly;
        }

        #endregion

        #region ReadOnlyEnumerable<KeyValuePair<ObjectId,ObjectId<TWrapperDef>>> Members

        public IEnumerator<System.Collections.Generic.KeyValuePair<ObjectId, ObjectId<TWrapperDef>>> GetEnumerator()
        {
            CheckUpdate();
            // Enumerates the association directly after the refresh, in the association's own
            // order.
            return wrapperIdTable.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        private partial class WrapperDefBackReferenceTableSuspendCheckUpdate : Disposable
        {
            private readonly WrapperDefBackReferenceTable<TParentDef, TWrapperDef> parent;
            private readonly Document.TraversalLock traversalLock;
            private readonly System.IDisposable undoDebugKey;
            private readonly ObjectId docUpdateState;
            /// <summary>
            /// Create builds an instance only when checks are not suspended, so the value saved
            /// here is false.
            /// </summary>
            private readonly bool oldIsCheckUpdateSuspended;

            /// <summary>
            /// Brings the table up to date, then holds a read traversal lock, so the document does
            /// not change while checks are off.
            /// </summary>
            private WrapperDefBackReferenceTableSuspendCheckUpdate(WrapperDefBackReferenceTable<TParentDef, TWrapperDef> parent)
            {
                // The table is refreshed before the flag is set, so it is current at the moment
                // checks stop.
                parent.CheckUpdate();
                this.parent = parent;
                this.traversalLock = new Document.TraversalLock(LockType.Read);
                this.docUpdateState = parent.doc.UpdateState;
                this.oldIsCheckUpdateSuspended = parent.isCheckUpdateSuspended;
                // The flag is set last, after the lock is taken and the document's update state is
                // recorded.
                parent.isCheckUpdateSuspended = true;
            }

            internal static WrapperDefBackReferenceTableSuspendCheckUpdate Create(
                WrapperDefBackReferenceTable<TParentDef, TWrapperDef> parent)
            {
                // A null handle is harmless in a using statement, which skips disposing null.
                if (parent.isCheckUpdateSuspended)
                    return null;
                return new WrapperDefBackReferenceTableSuspendCheckUpdate(parent);
            }

            protected override void Dispose(bool disposing)
            {
                try
                {
                    // The flag is restored on both dispose paths, but the locks are released only
                    // on an explicit Dispose.
                    if (parent != null)
                        parent.isCheckUpdateSuspended = oldIsCheckUpdateSuspended;
                    if (disposing)
                    {
                        if (undoDebugKey != null)
                            undoDebugKey.Dispose();
                        if (traversalLock != null)
                            traversalLock.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// This shared base lets IsTrackingChange recognize all three kinds of change.
        /// </summary>
        private abstract class WrapperTrackingChangeBase : ChangeState
        {
            protected WrapperTrackingChangeBase()
            {
            }
        }


        private class AddWrapperChange : WrapperTrackingChangeBase
        {
            private readonly ObjectId wrapperId;

            public AddWrapperChange(ObjectId wrapperId)
            {
                this.wrapperId = wrapperId;
            }

            public ObjectId WrapperId
            {
                get { return wrapperId; }
            }

            public override ChangeState GetReverse()
            {
                // The reverse of an add is a delete of the same wrapper id, so walking reversed
                // changes removes what was added.
                return new DeleteWrapperChange(wrapperId);
            }

            public override string ToString()
            {
                return base.ToString() + ", wrapperId=" + wrapperId;
            }
        }

        private class DeleteWrapperChange : WrapperTrackingChangeBase
        {
            private readonly ObjectId wrapperId;

            public DeleteWrapperChange(ObjectId wrapperId)
            {
                this.wrapperId = wrapperId;
            }

            public ObjectId WrapperId
            {
                get { return wrapperId; }
            }

            public override ChangeState GetReverse()
            {
                // Likewise, the reverse of a delete re-adds the same wrapper id.
                return new AddWrapperChange(wrapperId);
            }

            public override string ToString()
            {
                return base.ToString() + ", wrapperId=" + wrapperId;
            }
        }

        private class GeneralChildChange : WrapperTrackingChangeBase
        {
            public override ChangeState GetReverse()
            {
                // A general change reverses to another general change, so either direction forces
                // a full rebuild.
                return new GeneralChildChange();
            }
        }
    }
    /// <summary>
    /// Given a WrapperBackReferenceTable, remaps it to a table of all of the wrapping definitions of that input
    /// definition.
    /// </summary>
    public class WrapperEvalToDefBackReferenceTable<TParentDef, TWrapperDef> : OutputDictionary<ObjectId,
        ObjectId<TWrapperDef>, IEvaluation, TWrapperDef>
        where TParentDef : class, IDefinition
        where TWrapperDef : class, IWrapperDef
    {
        private readonly IEvalContext context;

        protected WrapperDefBackReferenceTable<TParentDef, TWrapperDef> Dictionary
        {
            get { return (WrapperDefBackReferenceTable<TParentDef, TWrapperDef>)base.Dictionary; }
        }

        public WrapperEvalToDefBackReferenceTable(IEvalContext context,
            WrapperDefBackReferenceTable<TParentDef, TWrapperDef> wrapperIdTable)
            : base(wrapperIdTable)
        {
            this.context = context;
        }

        protected override IEvaluation GetOutputKey(ObjectId inputKey)
        {
            // Keys are handled as in WrapperBackReferenceTable; only the values differ.
            return context.GetEvaluation(inputKey);
        }

        protected override ObjectId GetInputKey(IEvaluation outputKey)
        {
            if (outputKey.IsDeleted || outputKey.IsImplicit)
                return ObjectId.Empty;
            return outputKey.Id;
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void GetInputKeyValidateArguments(IEvaluation outputKey)
        {
            try
            {
                var _ = outputKey.Context != context;
            }
            catch (System.Exception)
            {
            }
        }

        protected override TWrapperDef GetOutputValue(ObjectId<TWrapperDef> inputValue)
        {
            // Values resolve against the context's document and come out null when the id no
            // longer resolves.
            return inputValue.Resolve(context.Document);
        }

        protected override ObjectId<TWrapperDef> GetInputValue(TWrapperDef outputValue)
        {
            // Unlike WrapperBackReferenceTable, values are not checked for being deleted or
            // implicit; the definition's own id is always used.
            return new ObjectId<TWrapperDef>(outputValue.Id);
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void GetInputValueValidateArguments(TWrapperDef outputValueDef)
        {
            // nothing to validate in this case
            try
            {
                var _ = outputValueDef;
            }
            catch (System.Exception)
            {
            }
        }

        public System.IDisposable CheckUpdateAndSuspend()
        {
            // Shares the store's suspension, so suspending through any of the views suspends them
            // all.
            return Dictionary.CheckUpdateAndSuspend();
        }
        
    }
}
