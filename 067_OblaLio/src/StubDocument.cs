/*
 * Implements IDocument for a document that carries only its identity: a Guid id and version fixed
 * at construction, plus two settable feature-track flags. Queries that can answer without content
 * return neutral results, such as a null definition, an empty object id, empty relationships, a
 * constant update state and a shared empty undo mark. Most members that would change content or
 * expose undo history, families, replacements or definition lists throw instead. IsComplete and
 * IsCompletable report true, so completion handlers run at once, and IsRemoved is read live from
 * the DocManager registry.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;


namespace OblaLio
{
    internal class StubDocument : DocumentBase, IDocument
    {
        /// <summary>
        /// The id and version given here are the only identity this document has; nothing later
        /// changes them.
        /// </summary>
        public StubDocument(Guid docId, Guid docVersion)
        {
            this.docId = docId;
            this.docVersion = docVersion;
        }
        /// <summary>
        /// Lets callers tell this document apart from a loaded one before calling members that
        /// throw.
        /// </summary>
        public bool IsStub { get { return true; } }

        #region IBranchableUndoable Members

        /// <summary>
        /// Change extraction and application throw, so this document cannot take part in branching
        /// or merging of undo state.
        /// </summary>
        public IDocument GetChanges(IUndoMark sinceMark)
        {
            throw Error.NotSupportedException(this);
        }

        public void ApplyChanges(IDocument changeDoc)
        {
            throw Error.NotSupportedException(this);
        }

        #endregion

        #region IDocument Members

        #region replacement methods

        /// <summary>
        /// All replacement logging overloads throw; no original-to-survivor table is kept, so
        /// nothing can be recorded here.
        /// </summary>
        public void LogReplacement(ObjectId original, ICollection<ObjectId> survivors)
        {
            throw Error.NotSupportedException(this);
        }

        public void LogReplacement(IMoniker original, ICollection<IMoniker> survivors)
        {
            throw Error.NotSupportedException(this);
        }

        public void LogReplacement(ObjectId original, ICollection<ObjectId> survivors, Definition originalDef, ICollection<Definition> survivorDefs)
        {
            throw Error.NotSupportedException(this);
        }

        public void AddReplacement(ObjectId original, ObjectId survivor)
        {
            throw Error.NotSupportedException(this);
        }

        public void AddReplacement(IMoniker original, IMoniker survivor)
        {
            throw new NotImplementedException();
        }

        public void ChangeReplacement(ObjectId original, ObjectId survivor)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Survivor and original lookups throw rather than returning empty lists, so a caller must
        /// check IsStub first if it needs to walk replacement history.
        /// </summary>
        public IList<ObjectId> GetExplicitSurvivorsOnly(ObjectId id)
        {
            throw Error.NotSupportedException(this);
        }

        public IList<Tuple<ObjectId, int>> GetExplicitSurvivorsAndGenerationsOnly(ObjectId id)
        {
            throw Error.NotSupportedException(this);
        }

        public IList<IMoniker> GetSurvivors(ObjectId id)
        {
            throw Error.NotSupportedException(this);
        }

        public IList<IMoniker> GetSurvivors(IMoniker moniker)
        {
            throw Error.NotSupportedException(this);
        }

        public bool HasSurvivors(IMoniker moniker)
        {
            throw Error.NotSupportedException(this);
        }

        public IList<ObjectId> GetExplicitOriginalsOnly(ObjectId id)
        {
            throw Error.NotSupportedException(this);
        }

        public IList<IMoniker> GetOriginals(IMoniker id)
        {
            throw Error.NotSupportedException(this);
        }

        public ICollection<ObjectId> GetOriginals(ObjectId id)
        {
            throw Error.NotSupportedException(this);
        }

        /// <summary>
        /// Unlike the other lineage queries this answers false instead of throwing, so an ancestry
        /// check against this document simply reports no relation.
        /// </summary>
        public bool IsOriginalOf(ObjectId possibleOriginal, ObjectId possibleDescendant)
        {
            return false;
        }

        /// <summary>
        /// Deletion status is not known here, so this throws rather than guess either way.
        /// </summary>
        public bool IdIsDeleted(ObjectId id)
        {
            throw Error.NotSupportedException(this);
        }

        #endregion

        #region family methods

        /// <summary>
        /// Family creation and backup throw because the document holds no definitions to group.
        /// </summary>
        public void BackupFamily(Family family)
        {
            throw Error.NotSupportedException(this);
        }

        public Family CreateRootFamily(IDefinition head)
        {
            throw Error.NotSupportedException(this);
        }

        public Family CreateNestedFamily(Family parent, IDefinition head)
        {
            throw Error.NotSupportedException(this);
        }

        /// <summary>
        /// Closing throws, and Closed always reports false, so this document never passes through a
        /// closed state.
        /// </summary>
        public void OnClose()
        {
            throw Error.NotSupportedException(this);
        }

        public bool Closed { get { return false; } }

        #endregion

        #region undo and update methods

        /// <summary>
        /// Every backup and undo-action entry point throws; no undo history exists to record into.
        /// </summary>
        public void BackupDefinition(IDefinition def)
        {
            throw Error.NotSupportedException(this);
        }

        public void BackupDefinition(IDefinition def, Func<IUndoAction> action)
        {
            throw Error.NotSupportedException(this);
        }

        public void ForceBackupDefinition(IDefinition def, IUndoAction action)
        {
            throw Error.NotSupportedException(this);
        }

        public bool DefinitionIsMaximallyBackedUp(IDefinition def)
        {
            throw Error.NotSupportedException(this);
        }

        public bool DefinitionIsMinimallyBackedUp(IDefinition def)
        {
            throw Error.NotSupportedException(this);
        }

        public void AddUndoAction(IUndoAction action)
        {
            throw Error.NotSupportedException(this);
        }

        /// <summary>
        /// Questions about root marks and mark ordering throw, while CurrentUndoMark below answers
        /// with the empty mark.
        /// </summary>
        public bool AnyChangesAfterRootMark
        {
            get { throw Error.NotSupportedException(this); }
        }

        public IUndoMark RootMark
        {
            get { throw Error.NotSupportedException(this); }
        }

        public int? CompareOrderOfMark(IUndoMark mark1, IUndoMark mark2)
        {
            throw Error.NotSupportedException(this);
        }

        public bool DoesContainUndoMark(IUndoMark mark)
        {
            throw Error.NotSupportedException(this);
        }

        public IList<IUndoMark> UndoMarks
        {
            get { throw Error.NotSupportedException(this); }
        }

        public IUndoMark CreateUndoMark()
        {
            throw Error.NotSupportedException(this);
        }

        /// <summary>
        /// An undo mark with no content: empty, never deleted, target 0, and not comparable with
        /// any other mark.
        /// </summary>
        private class EmptyUndoMark : IUndoMark
        {
            /// <summary>
            /// One shared instance serves every request, so all callers see the same mark object.
            /// </summary>
            public static readonly EmptyUndoMark Default = new EmptyUndoMark();

            public bool IsEmpty
            {
                get { return true; }
            }

            public bool IsDeleted
            {
                get { return false; }
            }

            public int Target
            {
                get { return 0; }
            }

            /// <summary>
            /// null means no ordering can be established with the other mark.
            /// </summary>
            public int? PartialCompareTo(IUndoMark other)
            {
                return null;
            }
        }

        /// <summary>
        /// Recovery and mark deletion throw, as there are no marks to recover or delete.
        /// </summary>
        public bool Recover()
        {
            throw Error.NotSupportedException(this);
        }

        public void DeleteMarkAndOlder(IUndoMark mark)
        {
            throw Error.NotSupportedException(this);
        }

        public void DeleteAllMarks(int target, bool force)
        {
            throw new NotImplementedException();
        }

        public void ReattachFutureMarks(Collections.LazyList<BasicUndoMark> futureMarks)
        {
            throw Error.NotImplementedException(this);
        }

        public void RemoveFutureMarks()
        {
            throw Error.NotImplementedException(this);
        }

        public Collections.LazyList<BasicUndoMark> DetachFutureMarks()
        {
            throw Error.NotImplementedException(this);
        }

        public ITransaction CreateTransaction()
        {
            throw Error.NotImplementedException(this);
        }

        #endregion

        #region undo
        /// <summary>
        /// Modified-flag setters throw, and IsModified always reports false, so this document never
        /// appears dirty.
        /// </summary>
        public void ClearModified(ClearModifiedReason reason)
        {
            throw Error.NotSupportedException(this);
        }

        public void SetModified()
        {
            throw Error.NotSupportedException(this);
        }

        public void SetModifiedUndoable(bool modified)
        {
            throw Error.NotSupportedException(this);
        }

        public bool IsModified
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the shared empty mark instead of throwing, so code that only reads the current
        /// mark still gets a usable object.
        /// </summary>
        public IUndoMark CurrentUndoMark
        {
            get { return EmptyUndoMark.Default; }
        }

        /// <summary>
        /// Fixed at 0 because the current mark is never reassigned.
        /// </summary>
        public int CurrentUndoMarkSetCounter
        {
            get { return 0; }
        }

        public void GotoMark(IUndoMark mark)
        {
            throw Error.NotSupportedException(this);
        }

        /// <summary>
        /// An explicit Update throws, whereas CheckUpdate further down does nothing, so routine
        /// update checks pass quietly.
        /// </summary>
        public void Update(bool force = false)
        {
            throw Error.NotSupportedException(this);
        }

        /// <summary>
        /// No usage counts exist, so initialization is a no-op.
        /// </summary>
        public void InitializeUsageCounts()
        {
        }

        /// <summary>
        /// Requeue requests are ignored; there is no update queue to join.
        /// </summary>
        public void RequeueForUpdate(IDefinitionWithUpdate def)
        {
        }

        /// <summary>
        /// Reports failure through TryGetHelper.Failed, so callers take their not-found path for
        /// every key.
        /// </summary>
        public bool TryGetDefinitionUpdateWorker<TDefinitionUpdateWorker>(DefinitionUpdateWorkerKey key, out TDefinitionUpdateWorker worker) where TDefinitionUpdateWorker : DefinitionUpdateWorker
        {
            return TryGetHelper.Failed(out worker);
        }

        public IEnumerable<IDefinitionWithUpdate> WalkDefinitionsWithUpdate(DefinitionUpdateWorkerKey key)
        {
            throw Error.NotSupportedException(this);
        }

        #endregion

        /// <summary>
        /// Id and Version just return the values captured by the constructor.
        /// </summary>
        public Guid Id { get { return this.docId; } }

        public Guid Version { get { return this.docVersion; } }

        private readonly Guid docId;
        private readonly Guid docVersion;

        #region luids

        /// <summary>
        /// Mapping to a persistent id throws, but the reverse mapping below returns ObjectId.Empty,
        /// so lookups by persistent id quietly find nothing.
        /// </summary>
        public PersistentId GetPersistentId(ObjectId id)
        {
            throw Error.NotSupportedException(this);
        }

        public ObjectId GetObjectId(PersistentId id)
        {
            return ObjectId.Empty;
        }

        #endregion

        /// <summary>
        /// These two auto-properties are the only settable state; nothing else in this class reads
        /// them.
        /// </summary>
        public bool IsFeatureTrackEnabled { get; set; }

        public bool IsFeatureTrackRegenerating { get; set; }

        /// <summary>
        /// The definition collection cannot be listed and throws, while single lookups through
        /// GetDefinition return null.
        /// </summary>
        public ICollection<IDefinition> Definitions { get { throw Error.NotSupportedException(this); } }

        public ICollection<TDefinitionWithUpdate> GetDefinitionsWithUpdate<TDefinitionWithUpdate>() where TDefinitionWithUpdate : class, IDefinitionWithUpdate
        {
            throw Error.NotSupportedException(this);
        }

        /// <summary>
        /// Always the shared empty collection, matching DependsOn returning false: this document
        /// links to no other.
        /// </summary>
        public ICollection<DocumentRelationship> Relationships
        {
            get { return EmptyCollection<DocumentRelationship>.Default; }
        }

        public bool DependsOn(IDocument otherDoc, DependencyNature nature)
        {
            return false;
        }



        #region Roots

        /// <summary>
        /// Adding roots or definitions throws; the one-argument AddDefinition forwards with a null
        /// id and so throws as well.
        /// </summary>
        public ObjectId AddRoot(DocSection section, IDefinition def)
        {
            throw Error.NotSupportedException(this);
        }

        #endregion

        #region Definitions

        public IDefinition GetRoot(DocSection section)
        {
            throw Error.NotSupportedException(this);
        }

        public ObjectId GetNewObjectId()
        {
            throw Error.NotSupportedException(this);
        }
        public void TryBumpingToObjectId(ObjectId objectId)
        {
            throw Error.NotSupportedException(this);
        }
        public ObjectId AddDefinition(IDefinition def)
        {
            return AddDefinition(def, null);
        }

        public ObjectId AddDefinition(IDefinition def, ObjectId? objectId)
        {
            throw Error.NotSupportedException(this);
        }

        public ObjectId AddDefinitionNoBackup(IDefinition def, ObjectId? objectId)
        {
            throw Error.NotSupportedException(this);
        }

        /// <summary>
        /// Every id resolves to null, so callers see the definition as absent rather than getting
        /// an exception.
        /// </summary>
        public IDefinition GetDefinition(ObjectId id)
        {
            return null;
        }

        public void ReplaceDefinition(IDefinition oldDef, IDefinition newDef)
        {
            throw Error.NotSupportedException(this);
        }

        public void ReplaceDefinitionId(IDefinition def, ObjectId newId)
        {
            throw Error.NotSupportedException(this);
        }

        #endregion

        #region update states

        public ObjectId CreateUpdateState(IDefinition def)
        {
            throw Error.NotSupportedException(this);
        }

        /// <summary>
        /// A fixed value built as ObjectId(0, 1) that never advances, so comparisons against a
        /// saved state always see no change.
        /// </summary>
        public ObjectId UpdateState
        {
            get { return new ObjectId(0, 1); }
        }

        public ObjectId NonUndoableUpdateState
        {
            get { return new ObjectId(0, 1); }
        }

        /// <summary>
        /// The last-added, last-removed and combined states all return UpdateState, so they are
        /// equal to it and to one another.
        /// </summary>
        public ObjectId LastDefinitionAddedUpdateState
        {
            get { return this.UpdateState; }
        }

        public ObjectId LastDefinitionRemovedUpdateState
        {
            get { return this.UpdateState; }
        }

        public ObjectId LastDefinitionAddedOrRemovedUpdateState
        {
            get { return this.UpdateState; }
        }

        /// <summary>
        /// Always false, so update loops never pick up this document.
        /// </summary>
        public bool NeedsUpdate
        {
            get { return false; }
        }
        public void SetDefinitionGlobalUpdateState(DefinitionGlobalUpdateStateKey key, DefinitionGlobalUpdateStateIncrement flags, DefinitionGlobalUpdateState value)
        {
            throw Error.NotSupportedException(this);
        }

        /// <summary>
        /// Sets the out value to DefinitionGlobalUpdateState.Empty and returns false for every key
        /// and flag.
        /// </summary>
        public bool TryGetDefinitionGlobalUpdateState(DefinitionGlobalUpdateStateKey key, DefinitionGlobalUpdateStateIncrement flag, out DefinitionGlobalUpdateState state)
        {
            state = DefinitionGlobalUpdateState.Empty;
            return false;
        }

        /// <summary>
        /// Because the try form always fails, this always returns
        /// DefinitionGlobalUpdateState.Empty.
        /// </summary>
        public DefinitionGlobalUpdateState GetDefinitionGlobalUpdateState(DefinitionGlobalUpdateStateKey key, DefinitionGlobalUpdateStateIncrement flag)
        {
            DefinitionGlobalUpdateState state;
            return this.TryGetDefinitionGlobalUpdateState(key, flag, out state) ? state : DefinitionGlobalUpdateState.Empty;
        }

        public DefinitionGlobalUpdateStateList DefinitionGlobalUpdateStates
        {
            get { throw Error.NotSupportedException(this); }
        }

        #endregion

        public DocumentVersionComparison CompareByAge(IDocument otherDocument)
        {
            throw Error.NotSupportedException(this);
        }

        /// <summary>
        /// Nothing here was saved by a future release, so both checks report false.
        /// </summary>
        public bool ObjectIdWasSavedFromFutureReleaseVersion(ObjectId id)
        {
            return false;
        }

        public bool WasSavedFromFutureReleaseVersion { get { return false; } }

        public IDictionary<Guid, int> HighestSavedFromReleaseVersionTable
        {
            // Reading gives the shared empty dictionary, so no release-version entries are ever
            // reported.
            get { return EmptyDictionary<Guid, int>.Default; }
            set { throw Error.NotImplementedException(this); }
        }

        public IList<DocumentVersion> VersionHistory
        {
            get { throw Error.NotSupportedException(this); }
        }

        public bool IsComplete { get { return true; } }

        public bool IsCompletable { get { return true; } }

        /// <summary>
        /// Computed on each read from DocManager.Instance, so the result changes as soon as the
        /// manager adds or drops this document.
        /// </summary>
        public bool IsRemoved
        {
            get { return !DocManager.Instance.ContainsDocument(this); }
        }

        /// <summary>
        /// Because the document already counts as complete, the handler runs immediately on the
        /// calling thread instead of being queued.
        /// </summary>
        public void WhenCompleted(Action<IDocument> handler)
        {
            handler(this);
        }

        public void ConvertToLightweight(bool isCompletable)
        {
            throw Error.NotSupportedException(this);
        }

        public void ConvertToFeatherweight(bool isCompletable)
        {
            throw Error.NotSupportedException(this);
        }

        public Converter<ObjectId, ObjectId> Merge(IDocument other, ObjectId[] mergeDefs, bool overrideDefinitionLock)
        {
            throw Error.NotSupportedException(this);
        }

        public DocumentProperties Properties { get { throw Error.NotSupportedException(this); } }

        public CustomDocumentProperties CustomProperties { get { throw Error.NotSupportedException(this); } }

        public ImportData ImportData
        {
            // Reading gives ImportData.Empty; assigning throws.
            get { return ImportData.Empty; }
            set { throw Error.NotSupportedException(this); }
        }

        /// <summary>
        /// Always unlocked, and the lock cannot be set.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return false;
            }
            set
            {
                throw Error.NotSupportedException(this);
            }
        }

        #region ICloneable<IDocument> Members

        public IDocument Clone()
        {
            throw Error.NotSupportedException(this);
        }

        /// <summary>
        /// The non-generic Clone forwards to the typed Clone, so it throws as well.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        #endregion
        
        /// <summary>
        /// No-op, so update checks succeed without work.
        /// </summary>
        public void CheckUpdate() { }

        public ChangedDefinitions ChangedDefinitions
        {
            get { throw Error.NotSupportedException(this); }
        }

        #endregion
    }
}
