/*
 * Decides when the definitions handled by one update worker need recomputing by keeping three
 * stamps from its last run: the document's last-definition-removed state, the document update
 * state, and the global update state under the worker's own key. GetStatus compares the removed
 * and global stamps with the document's. Update calls CallUpdate on definitions that changed since
 * the stored document stamp, or on all of them after a removal, and marks the rest updated. Every
 * stamp change passes through SetState, which first adds a BackupState undo action so that undo
 * and redo restore the stamps along with the document.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace OblaLio
{
    public abstract partial class ResolvableDeterminantDefinitionUpdateWorker : DefinitionUpdateWorker
    {
        protected abstract DefinitionGlobalUpdateStateKey MyDefinitionGlobalUpdateStateKey { get; }

        public int DebugPassCount => 0;

        [Conditional("DEBUG_IDS")]
        private void IncrementDebugPassCount()
        {
        }

        private ObjectId lastDefinitionRemovedUpdateState = ObjectId.Empty;
        private ObjectId lastDocUpdateState = ObjectId.Empty;
        private DefinitionGlobalUpdateState myLastDefinitionGlobalUpdateState = DefinitionGlobalUpdateState.Empty;
        /// <summary>
        /// The undo mark set counter at the last backup; -1 makes the first change take a backup
        /// whenever the document's counter is not -1.
        /// </summary>
        private int currentMarkSetCounterAtLastBackup = -1;

        protected ResolvableDeterminantDefinitionUpdateWorker(DefinitionUpdateWorkerKey key) : base(key)
        {
        }

        private void BackupStateIfNeeded(IDocument doc)
        {
            var currentMarkSetCounter = doc.CurrentUndoMarkSetCounter;
            // At most one snapshot per undo mark set: later changes within the same mark set rely
            // on the first snapshot, which holds the values from before any of them.
            if (currentMarkSetCounter != this.currentMarkSetCounterAtLastBackup)
            {
                var undoableTable = DocumentRelatedUndoableTable.Instance;
                undoableTable.AddUndoAction(new BackupState(this));
                this.currentMarkSetCounterAtLastBackup = currentMarkSetCounter;
            }
        }

        private void BackupIfNeeded(IDocument doc, ObjectId newDefinitionRemovedUpdateState, ObjectId newDocUpdateState, DefinitionGlobalUpdateState myNewDefinitionGlobalUpdateState)
        {
            // Nothing is recorded when all three stamps equal the stored ones, so an Update that
            // finds no change adds no undo action.
            if (newDefinitionRemovedUpdateState != this.lastDefinitionRemovedUpdateState ||
                newDocUpdateState != lastDocUpdateState ||
                myNewDefinitionGlobalUpdateState != myLastDefinitionGlobalUpdateState)
                this.BackupStateIfNeeded(doc);
        }

        private void SetState(IDocument doc, ObjectId newDefinitionRemovedUpdateState, ObjectId newDocUpdateState, DefinitionGlobalUpdateState myNewDefinitionGlobalUpdateState)
        {
            // The backup must run before the assignments below so that the snapshot holds the old
            // stamps.
            this.BackupIfNeeded(doc, newDefinitionRemovedUpdateState, newDocUpdateState, myNewDefinitionGlobalUpdateState);
            this.lastDefinitionRemovedUpdateState = newDefinitionRemovedUpdateState;
            this.lastDocUpdateState = newDocUpdateState;
            this.myLastDefinitionGlobalUpdateState = myNewDefinitionGlobalUpdateState;
        }

        public void Invalidate(IDocument doc)
        {
            // Stores Empty in all three stamps; the next Update then treats a removal as having
            // happened and calls CallUpdate on every live definition, unless the document's
            // removed stamp is itself Empty.
            this.SetState(doc, ObjectId.Empty, ObjectId.Empty, DefinitionGlobalUpdateState.Empty);
        }

        public override DefinitionUpdateWorkerStatus GetStatus(IDocument doc)
        {
            // A change in the document update state alone does not affect the status; only a
            // removal or a change in this worker's global state selects the first pass.
            if (doc.LastDefinitionRemovedUpdateState != this.lastDefinitionRemovedUpdateState)
            {
                return DefinitionUpdateWorkerStatus.DeferUpdateForFirstPass;
            }
            if (this.myLastDefinitionGlobalUpdateState !=
                doc.GetDefinitionGlobalUpdateState(this.MyDefinitionGlobalUpdateStateKey, DefinitionGlobalUpdateStateIncrement.Any))
            {
                return DefinitionUpdateWorkerStatus.DeferUpdateForFirstPass;
            }
            return DefinitionUpdateWorkerStatus.DeferUpdateForOnePass;
        }

        public override void Update(Document doc, ICollection<IDefinitionWithUpdate> defs)
        {
            if (defs == null)
            {
                return;
            }
            var updateState = doc.UpdateState;
            var definitionRemovedUpdateState = doc.LastDefinitionRemovedUpdateState;
            var definitionRemoved = definitionRemovedUpdateState != this.lastDefinitionRemovedUpdateState;
            foreach (var def in defs)
            {
                if (!def.IsDeleted)
                {
                    // Deleted definitions are skipped entirely; a definition stamped after the
                    // stored document state is recomputed, and one at or before it is only marked
                    // updated.
                    if (definitionRemoved || def.UpdateState > this.lastDocUpdateState)
                    {
                        this.CallUpdate(doc, def);
                    }
                    else
                    {
                        this.MarkUpdated(doc, def);
                    }
                }
            }
            // The document and removed stamps were read before the loop, but the global state is
            // read after it, so changes that CallUpdate makes to the document update state are
            // still seen as newer next time.
            this.SetState(doc, definitionRemovedUpdateState, updateState, doc.GetDefinitionGlobalUpdateState(this.MyDefinitionGlobalUpdateStateKey, DefinitionGlobalUpdateStateIncrement.Any));
        }

        public override void OnDocumentContentsAssigned(IDocument doc, IEnumerable<IDefinitionWithUpdate> defs, bool lightweight)
        {
            base.OnDocumentContentsAssigned(doc, defs, lightweight);

            // Skipped while the undo manager is rolling; in that case BackupState actions restore
            // the stamps.
            if (!UndoManagerBase.Instance.IsRolling)
            {
                if (lightweight)
                {
                    // A lightweight assignment stores Empty for the document update stamp and the
                    // global state, so the next Update calls CallUpdate on each definition whose
                    // UpdateState is above Empty.
                    this.SetState(doc, doc.UpdateState, ObjectId.Empty, DefinitionGlobalUpdateState.Empty);
                }
                else
                {
                    this.SetState(doc, doc.UpdateState, doc.LastDefinitionRemovedUpdateState,
                                  doc.GetDefinitionGlobalUpdateState(this.MyDefinitionGlobalUpdateStateKey, DefinitionGlobalUpdateStateIncrement.Any));
                }
            }
        }

        public override string ToString()
        {
            return base.ToString();
        }

        private partial class BackupState : IUndoAction
        {
            private readonly ResolvableDeterminantDefinitionUpdateWorker worker;
            private readonly ObjectId lastDefinitionRemovedUpdateState;
            private readonly ObjectId lastDocUpdateState;
            private readonly DefinitionGlobalUpdateState myLastDefinitionGlobalUpdateState;
            private readonly int currentMarkSetCounterAtLastBackup;

            /// <summary>
            /// Copies all four fields, the mark set counter included, so Apply also puts the
            /// worker's counter back to its earlier value.
            /// </summary>
            public BackupState(ResolvableDeterminantDefinitionUpdateWorker worker)
            {
                this.worker = worker;
                this.lastDefinitionRemovedUpdateState = worker.lastDefinitionRemovedUpdateState;
                this.lastDocUpdateState = worker.lastDocUpdateState;
                this.myLastDefinitionGlobalUpdateState = worker.myLastDefinitionGlobalUpdateState;
                this.currentMarkSetCounterAtLastBackup = worker.currentMarkSetCounterAtLastBackup;
            }

            /// <summary>
            /// The redo action saves the worker's current stamps in a new BackupState.
            /// </summary>
            public IUndoAction GetRedoAction()
            {
                return new BackupState(this.worker);
            }

            public void Apply()
            {
                this.worker.lastDefinitionRemovedUpdateState = this.lastDefinitionRemovedUpdateState;
                this.worker.lastDocUpdateState = this.lastDocUpdateState;
                this.worker.myLastDefinitionGlobalUpdateState = this.myLastDefinitionGlobalUpdateState;
                this.worker.currentMarkSetCounterAtLastBackup = this.currentMarkSetCounterAtLastBackup;
            }

            public int DebugId => 0;

            public override string ToString()
            {
                return base.ToString();
            }
        }
    }
}
