/*
 * Central contract for a document. It hands out ObjectIds for the definitions it holds, maps them
 * to PersistentIds, and keeps a replacement table linking original ids or monikers to survivor
 * ones. It also covers undo backups, modified and locked flags, per-key global update state,
 * update passes over definitions with update support, version and release history, inter-document
 * relationships, roots per DocSection, merging, properties and closing. Many members take or
 * return ObjectId, which serves both as a definition id and, through the UpdateState members, as a
 * change stamp.
 */
using System;
using System.Collections.Generic;
using OblaLio.Serialization;

namespace OblaLio
{
    public interface IDocument : IUndoable, IBranchableUndoable, ICloneable<IDocument>, ICloneable
    {
        #region Parasolid

        #region Users

        ImportData ImportData { get; set; }

        #endregion

        #endregion

        #region Family

        void BackupFamily(Family family);

        /// <summary>
        /// Both factories take the head IDefinition; the nested one also takes a parent Family, so
        /// a nested family is created under an existing one.
        /// </summary>
        Family CreateRootFamily(IDefinition head);
        Family CreateNestedFamily(Family parent, IDefinition head);

        #endregion

        #region ReplacementTable

        /// <summary>
        /// Records one original against a whole collection of survivors, by ObjectId or by
        /// IMoniker; AddReplacement records a single pair instead.
        /// </summary>
        void LogReplacement(ObjectId original, ICollection<ObjectId> survivors);
        void LogReplacement(IMoniker original, ICollection<IMoniker> survivors);

        /// <summary>
        /// This overload also passes the concrete Definition objects for the original and its
        /// survivors, next to their ids.
        /// </summary>
        void LogReplacement(ObjectId original, ICollection<ObjectId> survivors, Definition originalDef, ICollection<Definition> survivorDefs);

        void AddReplacement(ObjectId original, ObjectId survivor);
        void AddReplacement(IMoniker original, IMoniker survivor);

        void ChangeReplacement(ObjectId original, ObjectId survivor);

        IList<ObjectId> GetExplicitSurvivorsOnly(ObjectId id);
        /// <summary>
        /// Like GetExplicitSurvivorsOnly, but each ObjectId comes paired with an Int32 in a Tuple.
        /// </summary>
        IList<Tuple<ObjectId, int>> GetExplicitSurvivorsAndGenerationsOnly(ObjectId id);
        /// <summary>
        /// The lookups without the explicit-only restriction return IMoniker lists and accept
        /// either an ObjectId or an IMoniker as the start point.
        /// </summary>
        IList<IMoniker> GetSurvivors(ObjectId id);
        IList<IMoniker> GetSurvivors(IMoniker moniker);
        Boolean HasSurvivors(IMoniker moniker);

        IList<ObjectId> GetExplicitOriginalsOnly(ObjectId id);
        IList<IMoniker> GetOriginals(IMoniker id);

        /// <summary>
        /// Argument order matters: the first argument is tested as the original of the second.
        /// </summary>
        Boolean IsOriginalOf(ObjectId possibleOriginal, ObjectId possibleDescendant);

        #endregion

        #region Undo/Redo

        void BackupDefinition(IDefinition def);
        /// <summary>
        /// The undo action is passed as a Func factory, which leaves it to the callee whether to
        /// build it; ForceBackupDefinition instead takes an IUndoAction that is already built.
        /// </summary>
        void BackupDefinition(IDefinition def, Func<IUndoAction> createUndoAction);
        void ForceBackupDefinition(IDefinition def, IUndoAction undoAction);

        void AddUndoAction(IUndoAction action);

        Int32 CurrentUndoMarkSetCounter { get; }

        Boolean DefinitionIsMaximallyBackedUp(IDefinition def);
        Boolean DefinitionIsMinimallyBackedUp(IDefinition def);

        #endregion

        #region IsModified

        void ClearModified(ClearModifiedReason reason);

        /// <summary>
        /// SetModifiedUndoable takes an explicit Boolean, while SetModified takes none and
        /// ClearModified takes a ClearModifiedReason.
        /// </summary>
        void SetModifiedUndoable(Boolean modified);
        void SetModified();

        Boolean IsModified { get; }

        #endregion

        #region State

        /// <summary>
        /// State is addressed by a DefinitionGlobalUpdateStateKey plus a
        /// DefinitionGlobalUpdateStateIncrement. The Try form returns a Boolean and gives the state
        /// as an out value, while GetDefinitionGlobalUpdateState returns the state directly.
        /// </summary>
        void SetDefinitionGlobalUpdateState(DefinitionGlobalUpdateStateKey key, DefinitionGlobalUpdateStateIncrement flags, DefinitionGlobalUpdateState value);
        Boolean TryGetDefinitionGlobalUpdateState(DefinitionGlobalUpdateStateKey key, DefinitionGlobalUpdateStateIncrement flag, out DefinitionGlobalUpdateState state);
        DefinitionGlobalUpdateState GetDefinitionGlobalUpdateState(DefinitionGlobalUpdateStateKey key, DefinitionGlobalUpdateStateIncrement flag);

        #endregion

        #region Locking

        Boolean IsLocked { get; set; }

        #endregion

        #region Update

        #region Current implementation

        /// <summary>
        /// Generic over any class implementing IDefinitionWithUpdate, so callers get a typed
        /// collection, for example of IDefinitionWithPostUpdate.
        /// </summary>
        ICollection<TDefinitionWithUpdate> GetDefinitionsWithUpdate<TDefinitionWithUpdate>() where TDefinitionWithUpdate : class, IDefinitionWithUpdate;

        /// <summary>
        /// force defaults to false, and the default is bound from the static type at the call site.
        /// </summary>
        void Update(Boolean force = false);
        void RequeueForUpdate(IDefinitionWithUpdate def);
        void InitializeUsageCounts();

        #endregion

        #region DefinitionUpdateWorker

        /// <summary>
        /// Keyed by the same DefinitionUpdateWorkerKey that IDefinitionWithUpdate.UpdateWorkerKey
        /// exposes; the generic worker type must derive from DefinitionUpdateWorker.
        /// </summary>
        Boolean TryGetDefinitionUpdateWorker<TDefinitionUpdateWorker>(DefinitionUpdateWorkerKey key, out TDefinitionUpdateWorker worker)
            where TDefinitionUpdateWorker : DefinitionUpdateWorker;

        IEnumerable<IDefinitionWithUpdate> WalkDefinitionsWithUpdate(DefinitionUpdateWorkerKey key);

        #endregion

        void CheckUpdate();

        #endregion

        #region Changed definitions

        ChangedDefinitions ChangedDefinitions { get; }

        #endregion

        #region Historical

        Guid Id { get; }

        Guid Version { get; }

        /// <summary>
        /// GetPersistentId and GetObjectId convert in opposite directions between ObjectId and
        /// PersistentId.
        /// </summary>
        PersistentId GetPersistentId(ObjectId id);
        ObjectId GetObjectId(PersistentId id);

        Boolean ObjectIdWasSavedFromFutureReleaseVersion(ObjectId id);
        Boolean WasSavedFromFutureReleaseVersion { get; }

        /// <summary>
        /// Has the same dictionary shape, Guid to Int32, as the release tables passed through
        /// IDocPackage.SetVersionAndReleaseHistory and GetVersionAndReleaseHistory.
        /// </summary>
        IDictionary<Guid, Int32> HighestSavedFromReleaseVersionTable { get; set; }

        DocumentVersionComparison CompareByAge(IDocument otherDocument);

        /// <summary>
        /// Same IList&lt;DocumentVersion&gt; type as IDocPackage.VersionHistory.
        /// </summary>
        IList<DocumentVersion> VersionHistory { get; }

        #endregion

        #region FeatureTrack
        Boolean IsFeatureTrackEnabled { get; set; }
        Boolean IsFeatureTrackRegenerating { get; set; }
        #endregion

        #region Runtime key

        RuntimeDocumentKey RuntimeKey { get; }

        #endregion

        #region DocumentRelationships

        ICollection<IDefinition> Definitions { get; }
        ICollection<DocumentRelationship> Relationships { get; }
        Boolean DependsOn(IDocument otherDoc, DependencyNature nature);

        #endregion

        #region Root management

        /// <summary>
        /// AddRoot returns an ObjectId; GetRoot here and IEvalContext.GetRoot both look a root up
        /// by the same DocSection key.
        /// </summary>
        ObjectId AddRoot(DocSection docSection, IDefinition def);
        IDefinition GetRoot(DocSection docSection);

        #endregion

        #region Definition management

        ObjectId GetNewObjectId();
        void TryBumpingToObjectId(ObjectId objectId);

        ObjectId AddDefinition(IDefinition def);
        /// <summary>
        /// objectIdToUse is nullable, so callers may pass null instead of an id; the NoBackup
        /// variant exists only in this two-argument form.
        /// </summary>
        ObjectId AddDefinition(IDefinition def, ObjectId? objectIdToUse);
        ObjectId AddDefinitionNoBackup(IDefinition def, ObjectId? objectIdToUse);
        IDefinition GetDefinition(ObjectId id);

        void ReplaceDefinition(IDefinition oldDef, IDefinition newDef);
        /// <summary>
        /// Takes one definition and a new ObjectId, whereas ReplaceDefinition takes an old
        /// definition and a new one.
        /// </summary>
        void ReplaceDefinitionId(IDefinition def, ObjectId newId);

        #endregion

        #region UpdateState management

        /// <summary>
        /// Update stamps share the ObjectId type with definition ids, as IDefinition.UpdateState
        /// does.
        /// </summary>
        ObjectId CreateUpdateState(IDefinition def);

        ObjectId UpdateState { get; }
        ObjectId NonUndoableUpdateState { get; }

        /// <summary>
        /// Three separate read-only stamps: one for additions, one for removals, and one for
        /// either.
        /// </summary>
        ObjectId LastDefinitionAddedUpdateState { get; }
        ObjectId LastDefinitionRemovedUpdateState { get; }
        ObjectId LastDefinitionAddedOrRemovedUpdateState { get; }

        #endregion

        #region IsComplete


        Boolean NeedsUpdate { get; }

        Boolean IsComplete { get; }

        Boolean IsCompletable { get; }

        Boolean IsRemoved { get; }

        void WhenCompleted(Action<IDocument> action);

        #endregion

        #region Conversion to lightweight

        void ConvertToLightweight(Boolean isCompletable);

        #endregion

        #region Merge

        /// <summary>
        /// Returns a System.Converter delegate from ObjectId to ObjectId, so the caller receives a
        /// mapping function rather than a table; the definitions to merge are passed as an ObjectId
        /// array.
        /// </summary>
        Converter<ObjectId, ObjectId> Merge(IDocument other, ObjectId[] mergeDefs, Boolean overrideDefinitionLock);

        #endregion

        #region Properties

        DocumentProperties Properties { get; }
        CustomDocumentProperties CustomProperties { get; }
        
        #endregion

        #region Closing

        void OnClose();

        Boolean Closed { get; }

        #endregion

        Boolean IsStub { get; }
    }

}
