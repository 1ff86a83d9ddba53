/*
 * Defines a serializable named view definition that holds a view matrix, a name, a shortcut and
 * some flags, optional per-layer lists taken from a presentation, and an optional entity
 * visibility table that maps instance moniker paths to per-master-object visibility values.
 * Property setters call Backup before they change state, and the BackedUp override then tells a
 * per-class singleton tracker that the document was modified; the lifecycle and id-change
 * overrides notify the same tracker. A nested update worker watches the document's InstanceDef
 * instance-deleted global state and, when it differs from the last value it saw, runs Update on
 * each live definition, which prunes visibility paths that no longer resolve. Serialization
 * flattens the visibility table into path, master id and attribute arrays and reads them back from
 * a NamedViewDef_v1.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.Serialization;
using System.Linq;
using OblaLio.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Named view definition whose mutable state changes only through setters that call Backup
    /// first, so each change goes through the definition's backup path before the field is written.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "CREO-4050 To be properly fixed in onwards releases.")]
    [Serializable]
    public class NamedViewDef : DefinitionWithUpdate, INamedViewDef, ISerializable
    {
        #region private fields

        /// <summary>
        /// Cached once per type so UpdateWorkerKey and RemoveDeletedLocalComponentReferences both
        /// use the same worker key without asking the worker again.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = NamedViewDefUpdateWorker.StaticKey;

        private Matrix matrix;
        private bool isCustom;
        private string name;
        private bool autoscale;
        private ExtensibleEnum<RestoreVisibilityBehavior>? restoreBehavior;

        #endregion

        #region Definition Global State related

        /// <summary>
        /// Both static members read from the one GlobalUpdateStateTracker singleton, so every
        /// NamedViewDef shares a single global update state and key.
        /// </summary>
        public static DefinitionGlobalUpdateState GlobalUpdateState
        {
            get { return GlobalUpdateStateTracker.Instance.UpdateState; }
        }
        public static DefinitionGlobalUpdateStateKey GlobalUpdateStateKey
        {
            get { return GlobalUpdateStateTracker.Instance.Key; }
        }

        /// <inheritdoc />
        protected internal override void Added(IDocument doc)
        {
            base.Added(doc);
            // The base call runs first, so the tracker hears about the addition only after the
            // base has finished attaching the definition to doc.
            GlobalUpdateStateTracker.Instance.OnAdded(doc);
        }

        /// <inheritdoc />
        protected internal override void DeleteUnmanagedData()
        {
            // Document is read before the base call so the tracker gets the document this
            // definition belonged to, even if the base call detaches it.
            var doc = Document;
            base.DeleteUnmanagedData();
            GlobalUpdateStateTracker.Instance.OnDeleteUnmanagedData(doc);
        }

        /// <inheritdoc />
        protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
        {
            base.DocumentChanged(oldDoc, newDoc);
            GlobalUpdateStateTracker.Instance.OnDocumentChanged(oldDoc, newDoc);
        }

        #endregion

        #region DefinitionActionItem overrides

        /// <inheritdoc />
        protected internal override bool ShouldMerge(IDocument newDoc)
        {
            // Named view definitions always answer false, whatever newDoc is.
            return false;
        }

        /// <inheritdoc />
        protected internal override void WalkObjectIds(Action<ObjectId> action)
        {
            // After the base ids, yields every master object id held in the visibility table,
            // except those under paths that cross into another document.
            base.WalkObjectIds(action);

            if (entityVisibilityTable != null)
            {
                foreach (var item in entityVisibilityTable)
                {
                    // If the named view, vs or view representation, is overridden by inter-doc, the master object id 
                    // points to another document and should not be walked. These get resolved, as needed, by the 
                    // actual master object because const named view doesn't holds and doesn't keep them.  
                    if (item.Key.Any(m => ((IMoniker)m).HasInterDocRelationship)) continue;

                    foreach (var masterObject in item.Value.Keys)
                        action(masterObject);
                }
            }
        }

        /// <inheritdoc />
        protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            base.AdjustObjectIds(convertOldIdToNewId);

            if (entityVisibilityTable != null)
            {
                // A new table is built rather than editing keys in place, because the inner
                // dictionaries are keyed by ObjectId and a key cannot be changed while it sits in
                // a dictionary.
                var newTable = CreateInstanceMonikerTable(entityVisibilityTable.Count);
                foreach (var item in entityVisibilityTable)
                {
                    // Inter-document entries keep their inner table as is, since their ids belong
                    // to another document and must not go through this document's converter.
                    if (item.Key.Any(m => ((IMoniker)m).HasInterDocRelationship))
                        newTable[item.Key] = item.Value;
                    else
                        newTable[item.Key] = GetAdjustedTable(item.Value, convertOldIdToNewId);
                }
                entityVisibilityTable = newTable;
            }

            // Runs even when there is no visibility table, so any id remapping counts as a change
            // to the shared global state.
            GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
        }

        /// <summary>
        /// Copies one inner table with each key run through the converter. If two old ids map to
        /// the same new id, the value of the one enumerated later wins, because the indexer
        /// overwrites.
        /// </summary>
        private static Dictionary<ObjectId, bool?> GetAdjustedTable(Dictionary<ObjectId, bool?> table, Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            var newSubTable = CreateObjectIdTable(table.Count);
            foreach (var item in table)
                newSubTable[convertOldIdToNewId(item.Key)] = item.Value;
            return newSubTable;
        }

        /// <inheritdoc />
        protected override void IdChanged(ObjectId oldId, ObjectId newId)
        {
            // Any id change of this definition is also reported to the shared tracker as a change
            // of the document's state.
            base.IdChanged(oldId, newId);

            GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
        }

        /// <inheritdoc />
        protected override void BackedUp()
        {
            base.BackedUp();

            // Backup is the common path before every mutation here, so hooking BackedUp marks the
            // document as modified for the tracker after each setter that actually changes
            // something.
            GlobalUpdateStateTracker.Instance.OnModified(Document);
        }

        /// <summary>
        /// Private constructor plus Singleton&lt;T&gt; means there is one tracker for all
        /// NamedViewDef instances, which the static GlobalUpdateState and GlobalUpdateStateKey read
        /// from.
        /// </summary>
        private sealed class GlobalUpdateStateTracker : DefinitionGlobalUpdateStateTracker<INamedViewDef>
        {
            private GlobalUpdateStateTracker() { }

            /// <summary>
            /// Gets the singleton instance of this class.
            /// </summary>
            public static GlobalUpdateStateTracker Instance { get { return Singleton<GlobalUpdateStateTracker>.Instance; } }
        }
        #endregion

        #region Update Worker

        /// <inheritdoc />
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            // Each call returns a new worker; only the key is shared through the static field.
            return NamedViewDefUpdateWorker.CreateWorker();
        }

        /// <inheritdoc />
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <inheritdoc />
        public override bool Update()
        {
            // When the base update fails, pruning is skipped and false is passed on to the caller.
            if (!base.Update())
                return false;

            // Paths whose components were deleted are dropped only after a successful base update.
            RemoveVisibilityEntriesForDeletedComponents();

            return true;
        }

        /// <summary>
        /// Update worker that records the last InstanceDef instance-deleted state it processed and
        /// compares it with the document's current one to decide whether the named views need their
        /// visibility tables pruned.
        /// </summary>
        internal sealed class NamedViewDefUpdateWorker : DefinitionUpdateWorker
        {
            /// <summary>
            /// Obtained once from GetKey for this worker type, shared by StaticKey and the private
            /// constructor.
            /// </summary>
            private static DefinitionUpdateWorkerKey staticKey = GetKey<NamedViewDefUpdateWorker>();
            /// <summary>
            /// Always returns 0, and IncrementDebugPassCount has an empty body that is compiled in
            /// only when DEBUG_IDS is defined.
            /// </summary>
            public int DebugPassCount { get { return 0; } }

            [Conditional("DEBUG_IDS")]
            private void IncrementDebugPassCount()
            {
            }

            public static DefinitionUpdateWorkerKey StaticKey { get { return staticKey; } }
            public static NamedViewDefUpdateWorker CreateWorker() { return new NamedViewDefUpdateWorker(); }

            /// <summary>
            /// Starts Empty, so the first GetStatus reports work whenever the document already has
            /// a non-Empty instance-deleted state.
            /// </summary>
            private DefinitionGlobalUpdateState lastInstanceDeletedUpdateState = DefinitionGlobalUpdateState.Empty;
            /// <summary>
            /// Undo mark-set counter at the last backup; -1 stands for no backup recorded yet, so
            /// the first backup is taken when the document's counter differs from -1.
            /// </summary>
            private int currentMarkSetCounterAtLastBackup = -1;

            private NamedViewDefUpdateWorker() : base(staticKey) { }

            /// <summary>
            /// Undo action that snapshots the worker's two state fields at construction and writes
            /// them back in Apply, which keeps the worker's view of the instance-deleted state in
            /// step with undo and redo.
            /// </summary>
            private class BackupState : IUndoAction
            {
                private readonly NamedViewDefUpdateWorker worker;
                /// <summary>
                /// The initializers are overwritten in the constructor; only the snapshot copied
                /// from the worker is ever applied.
                /// </summary>
                private readonly DefinitionGlobalUpdateState lastInstanceDeletedUpdateState = DefinitionGlobalUpdateState.Empty;
                private readonly int currentMarkSetCounterAtLastBackup = -1;

                public BackupState(NamedViewDefUpdateWorker worker)
                {
                    this.worker = worker;
                    this.lastInstanceDeletedUpdateState = worker.lastInstanceDeletedUpdateState;
                    this.currentMarkSetCounterAtLastBackup = worker.currentMarkSetCounterAtLastBackup;
                }

                public IUndoAction GetRedoAction()
                {
                    // Captures the worker's values at the moment it is called, so the returned
                    // action restores whatever state the worker had then, not the state this
                    // action holds.
                    return new BackupState(this.worker);
                }

                public void Apply()
                {
                    worker.lastInstanceDeletedUpdateState = lastInstanceDeletedUpdateState;
                    worker.currentMarkSetCounterAtLastBackup = currentMarkSetCounterAtLastBackup;
                }

                public int DebugId { get { return 0; } }

                public override string ToString()
                {
                    return base.ToString();
                }
            }

            /// <summary>
            /// Adds at most one BackupState per undo mark set: once the document's counter has been
            /// recorded, later changes within the same mark set add no further undo actions.
            /// </summary>
            private void BackupStateIfNeeded(IDocument doc)
            {
                var currentMarkSetCounter = doc.CurrentUndoMarkSetCounter;
                if (currentMarkSetCounter != currentMarkSetCounterAtLastBackup)
                {

                    DocumentRelatedUndoableTable.Instance.AddUndoAction(new BackupState(this));

                    // The counter is recorded only after the undo action has been added, so a
                    // failing AddUndoAction leaves the worker free to try again.
                    currentMarkSetCounterAtLastBackup = currentMarkSetCounter;

                }
            }

            /// <summary>
            /// Backs up our current state if needed.
            /// </summary>
            private void BackupIfNeeded(IDocument doc, DefinitionGlobalUpdateState newInstanceDeletedUpdateState)
            {
                // An unchanged state adds no undo action, which keeps undo history free of no-op
                // entries.
                if (newInstanceDeletedUpdateState != lastInstanceDeletedUpdateState)
                {
                    BackupStateIfNeeded(doc);
                }
            }

            /// <summary>
            /// The backup happens before the assignment, so the snapshot holds the old state that
            /// undo must restore.
            /// </summary>
            private void SetState(IDocument doc, DefinitionGlobalUpdateState newInstanceDeletedUpdateState)
            {
                BackupIfNeeded(doc, newInstanceDeletedUpdateState);
                lastInstanceDeletedUpdateState = newInstanceDeletedUpdateState;
            }

            internal void Invalidate(IDocument doc)
            {
                // After this, GetStatus reports that an update may be needed whenever the
                // document's instance-deleted state is anything other than Invalid.
                SetState(doc, DefinitionGlobalUpdateState.Invalid);
            }

            #region DefinitionUpdateWorker
            /// <summary>
            /// A document without an InstanceDef instance-deleted state is always skipped.
            /// Otherwise an update may be needed only when that state differs from the one recorded
            /// after the last Update or contents assignment.
            /// </summary>
            public override DefinitionUpdateWorkerStatus GetStatus(IDocument doc)
            {
                DefinitionGlobalUpdateState docInstanceDeletedUpdateState;
                if (!doc.TryGetDefinitionGlobalUpdateState(InstanceDef.GlobalUpdateStateKey, DefinitionGlobalUpdateStateIncrement.InstanceDeleted, out docInstanceDeletedUpdateState))
                    return DefinitionUpdateWorkerStatus.SkipDesignUpdate;

                if (docInstanceDeletedUpdateState != lastInstanceDeletedUpdateState)
                    return DefinitionUpdateWorkerStatus.DesignUpdateMayBeNeeded;
                return DefinitionUpdateWorkerStatus.SkipDesignUpdate;
            }

            public override void Update(Document doc, ICollection<IDefinitionWithUpdate> defs)
            {
                // A null collection returns at once and, unlike an empty one, does not record the
                // current state, so GetStatus keeps reporting that an update may be needed.
                if (defs == null)
                    return;
                foreach (var def in defs)
                {
                    // Deleted definitions are skipped, so pruning runs only on live named views.
                    if (def.IsDeleted)
                        continue;
                    CallUpdate(doc, def);
                }
                // The document's current state is recorded only after every definition has been
                // updated; GetStatus then skips until another instance deletion changes it.
                SetState(doc, doc.GetDefinitionGlobalUpdateState(InstanceDef.GlobalUpdateStateKey, DefinitionGlobalUpdateStateIncrement.InstanceDeleted));
            }

            public override void PostUpdate(Document doc, IEnumerable<IDefinitionWithUpdate> defs)
            {

            }

            /// <summary>
            /// While the undo stack is rolling, the recorded state is left alone, since the
            /// BackupState actions being replayed restore it.
            /// </summary>
            public override void OnDocumentContentsAssigned(IDocument doc, IEnumerable<IDefinitionWithUpdate> defs, bool lightweight)
            {
                base.OnDocumentContentsAssigned(doc, defs, lightweight);

                if (!UndoManagerBase.Instance.IsRolling)
                {
                    if (lightweight)
                    {
                        // there are no named views, so there can not be any instance references
                        SetState(doc, DefinitionGlobalUpdateState.Empty);
                    }
                    else
                    {
                        // Full assignments take the document's current state as already processed,
                        // so loading alone does not cause a pruning pass.
                        SetState(doc, doc.GetDefinitionGlobalUpdateState(InstanceDef.GlobalUpdateStateKey, DefinitionGlobalUpdateStateIncrement.InstanceDeleted));
                    }
                }
            }
            #endregion

            public override string ToString()
            {
                return base.ToString();
            }
        }

        #endregion

        #region entity visibility path helpers

        /// <summary>
        /// Returns the live key collection of the table, or a shared empty collection when there is
        /// none; callers must not remove paths while they enumerate it.
        /// </summary>
        public ICollection<InstanceMonikerList> VisibilityPaths
        {
            get
            {
                if (entityVisibilityTable == null)
                {
                    return EmptyCollection<InstanceMonikerList>.Default;
                }
                return entityVisibilityTable.Keys;
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "CREO-4050 To be properly fixed in onwards releases.")]
        private void RemoveVisibilityPath(InstanceMonikerList path)
        {
            // A null table means nothing was stored, so there is no Backup and no change.
            if (entityVisibilityTable == null)
                return;

            // Backup is called for each path removed, so pruning n paths calls it n times.
            Backup();
            entityVisibilityTable.Remove(path);
        }


        // This method simply removes visibility entries for paths that can not be resolved. This does not update
        //  any positional data in the path itself. The only way this can happen is if the user deletes an object.
        //  This should not create any update while rolling the undo stack.
        //
        //  This method is used by two things:
        //   - The update method, which is compatible with rolling the undo stack as long as it gets called 
        //     correctly
        //   - The call stack in response to instance deletions. This is acceptable because it does not 
        //     occur while rolling the undo stack.
        /// <returns>The number of entries that were removed, 0 if nothing needed updating.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "CREO-4050 To be properly fixed in onwards releases.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "CREO-4050 To be properly fixed in onwards releases.")]
        private int RemoveVisibilityEntriesForDeletedComponents()
        {
            // Returns 0 without calling Backup when no entity visibility is stored.
            if (entityVisibilityTable == null)
                return 0;

            var count = 0;
            var doc = Document;
            // we can't update the path while walking the keys list, so cache the deleted paths
            LazyList<InstanceMonikerList> removedPaths = new LazyList<InstanceMonikerList>();
            foreach (InstanceMonikerList path in VisibilityPaths)
            {
                if (!path.IsResolvable(doc))
                {
                    removedPaths.Add(path);
                }
            }
            // If no path is unresolvable, Backup is never called, so an update that finds nothing
            // leaves no history.
            if (removedPaths.Count > 0)
            {
                foreach (var path in removedPaths)
                {
                    count++;
                    RemoveVisibilityPath(path);
                }
            }

            return count;
        }

        /// <summary>
        /// Prunes unresolvable visibility paths from every NamedViewDef that the document lists
        /// under this class's update worker key; only doc and isLightweight affect what it does.
        /// </summary>
        public static void RemoveDeletedLocalComponentReferences(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            // If the document is null, there are no definitions to update - and no definitions
            //  ever reference the document.
            if (doc == null)
                return;

            // Lightweight documents are skipped and their named views are left untouched.
            if (isLightweight)
                return;

            // doc is cast to the concrete Document type, which WalkDefinitionsWithUpdate needs;
            // Filter keeps only NamedViewDef instances.
            foreach (var viewDef in ((Document)doc).WalkDefinitionsWithUpdate(definitionUpdateWorkerKey).Filter<NamedViewDef>())
            {
                viewDef.RemoveVisibilityEntriesForDeletedComponents();
            }
        }

        #endregion

        #region Dictionary helpers

        /// <summary>
        /// Outer tables use EquatableByItemListComparer instead of default equality for
        /// InstanceMonikerList keys, and every outer table in this class is built through these
        /// helpers or copied with the same comparer.
        /// </summary>
        public static Dictionary<InstanceMonikerList, Dictionary<ObjectId, bool?>> CreateInstanceMonikerTable()
        {
            return new Dictionary<InstanceMonikerList, Dictionary<ObjectId, bool?>>(EquatableByItemListComparer<InstanceMonikerList, IMoniker<IInstance>>.Instance);
        }
        public static Dictionary<InstanceMonikerList, Dictionary<ObjectId, bool?>> CreateInstanceMonikerTable(int capacity)
        {
            return new Dictionary<InstanceMonikerList, Dictionary<ObjectId, bool?>>(capacity, EquatableByItemListComparer<InstanceMonikerList, IMoniker<IInstance>>.Instance);
        }

        /// <summary>
        /// Inner tables key master objects with ObjectIdComparer; the copy constructor, the
        /// EntityVisibilityTable setter and GetAdjustedTable all build inner tables through these
        /// helpers.
        /// </summary>
        private static Dictionary<ObjectId, bool?> CreateObjectIdTable()
        {
            return new Dictionary<ObjectId, bool?>(ObjectIdComparer.Instance);
        }
        private static Dictionary<ObjectId, bool?> CreateObjectIdTable(int capacity)
        {
            return new Dictionary<ObjectId, bool?>(capacity, ObjectIdComparer.Instance);
        }

        /// <summary>
        /// Sets the attribute value in the table.
        /// </summary>
        /// <param name="table">The table to set the attribute in.</param>
        /// <param name="path">The path of the attribute. This must already be in the table.</param>
        /// <param name="masterObject">The object to cache the attribute on.</param>
        /// <param name="visible">The value of the attribute, or null to remove the attribute.</param>
        public static void SetAttributeNoBackup(IDictionary<InstanceMonikerList, Dictionary<ObjectId, bool?>> table, InstanceMonikerList path, ObjectId masterObject, bool? visible)
        {
            // A missing path first gets a fresh ObjectId table; the value is then assigned,
            // overwriting any earlier value for that master object, and null is stored as a null
            // value.
            if (!table.ContainsKey(path))
            {
                // table doesn't have the path, initialize new table for instance
                table[path] = CreateObjectIdTable();
                table[path][masterObject] = visible;
            }
            // table already has the path
            table[path][masterObject] = visible;
        }

        #endregion

        public NamedViewDef(IDefinition parent, IPresentation presentation, string name, Matrix matrix, bool isCustom, 
                bool isAutoscale, bool storeEntityVisibility, bool storeEntityAppearance, bool storeLayerVisibility, 
                bool storeLayerGraphics, RestoreVisibilityBehavior? restoreBehavior, IList<IHasVisibility> objects) : base(parent)
        {
            // The version is stored as a plain int and read back as
            // BuildVersion.MajorReleaseVersions through CreatedInVersion.
            this.createdInVersion = 600;

            // matrix types
            this.matrix = matrix;
            this.isCustom = isCustom;
            this.name = name;
            this.autoscale = isAutoscale;
            // The nullable enum is wrapped in ExtensibleEnum for storage; RestoreBehavior casts it
            // back when it is read.
            this.restoreBehavior = (ExtensibleEnum<RestoreVisibilityBehavior>?)restoreBehavior;

            // LayerData
            this.layerVisibilityList = null;
            this.layerColorList = null;
            this.layerLinestyleList = null;
            this.layerLineweightList = null;

            // object data
            this.entityVisibilityTable = null;
            this.shortcut = -1;

            // store data
            this.storeEntityVisibility = storeEntityVisibility;

            // All five layer attributes are read from presentation.Layers in one pass, so every
            // stored list shares the index order of layerNamesList. layerNamesList is filled only
            // in this branch and otherwise stays the empty list from its field initializer.
            if (storeLayerGraphics || storeLayerVisibility)
            {
                List<bool> visibility = new List<bool>();
                List<Color> colors = new List<Color>();
                List<LineStyleId> linestyles = new List<LineStyleId>();
                List<LineWeight> lineweights = new List<LineWeight>();
                foreach (var layerData in presentation.Layers)
                {
                    layerNamesList.Add(layerData.Name);
                    visibility.Add(layerData.IsVisible);
                    colors.Add(layerData.Color);
                    linestyles.Add(layerData.LineStyle.StyleId);
                    lineweights.Add(layerData.LineWeight);
                }
                if (storeLayerVisibility)
                {
                    // Only the groups that were asked for are kept; the others stay null even
                    // though their values were read.
                    this.layerVisibilityList = new List<bool>(visibility);
                }
                if (storeLayerGraphics)
                {
                    this.layerColorList = new List<Color>(colors);
                    this.layerLineweightList = new List<LineWeight>(lineweights);
                    this.layerLinestyleList = new List<LineStyleId>(linestyles);
                }
            }

            if (storeEntityVisibility)
            {
                // Entity visibility is captured from presentation and objects only when asked for;
                // otherwise the table stays null and HasEntityVisibility is false.
                this.entityVisibilityTable = NamedView.GetEntityVisibilityTable(presentation, objects);
            }

        }

        /// <summary>
        /// Copy constructor used by Clone. Every list and table is rebuilt rather than shared, so
        /// editing the clone never changes other.
        /// </summary>
        protected NamedViewDef(NamedViewDef other) : base(other)
        {
            createdInVersion = other.createdInVersion;

            // matrix types
            matrix = other.matrix;
            isCustom = other.isCustom;
            name = other.name;
            autoscale = other.autoscale;

            // object data
            shortcut = other.shortcut;

            // store data
            restoreBehavior = other.restoreBehavior;

            // A null list in the source stays null in the copy, so the HasLayer properties report
            // the same result on both objects.
            this.layerNamesList = null;
            if (other.layerNamesList != null)
            {
                layerNamesList = new List<string>(other.layerNamesList.Count);
                foreach (var b in other.layerNamesList)
                {
                    this.layerNamesList.Add(b);
                }
            }
            // LayerData struct
            this.layerVisibilityList = null;
            if (other.layerVisibilityList != null)
            {
                this.layerVisibilityList = new List<bool>(other.layerVisibilityList.Count);
                foreach (var b in other.layerVisibilityList)
                {
                    this.layerVisibilityList.Add(b);
                }
            }
            this.layerColorList = null;
            if (other.layerColorList != null)
            {
                this.layerColorList = new List<Color>(other.layerColorList.Count);
                foreach (var c in other.layerColorList)
                {
                    this.layerColorList.Add(c);
                }
            }
            this.layerLinestyleList = null;
            if (other.layerLinestyleList != null)
            {
                this.layerLinestyleList = new List<LineStyleId>(other.layerLinestyleList.Count);
                foreach (var l in other.layerLinestyleList)
                {
                    this.layerLinestyleList.Add(l);
                }
            }
            this.layerLineweightList = null;
            if (other.layerLineweightList != null)
            {
                this.layerLineweightList = new List<LineWeight>(other.layerLineweightList.Count);
                foreach (var l in other.layerLineweightList)
                {
                    this.layerLineweightList.Add(l);
                }
            }
            // entity visibility
            this.entityVisibilityTable = null;
            if (other.entityVisibilityTable != null)
            {
                // The copy uses the item-list comparer and differs from the source in two ways:
                // paths with a null or empty inner table are dropped, and master objects whose
                // visibility is null are left out.
                entityVisibilityTable = CreateInstanceMonikerTable(other.entityVisibilityTable.Count);
                foreach (var entityPathTable in other.entityVisibilityTable)
                {
                    if (entityPathTable.Value == null || entityPathTable.Value.Count < 1)
                        continue;
                    var entityTable = CreateObjectIdTable(entityPathTable.Value.Count);
                    foreach (var visibleData in entityPathTable.Value)
                    {
                        if (visibleData.Value.HasValue)
                            entityTable[visibleData.Key] = visibleData.Value;
                    }
                    entityVisibilityTable[entityPathTable.Key] = entityTable;
                }
            }
            // The flag is copied as is, so a source that stores visibility but whose paths were
            // all dropped yields an empty but non-null table.
            storeEntityVisibility = other.storeEntityVisibility;
        }

        /// <summary>
        /// Gets the named view's evaluation using the specified context.
        /// </summary>
        public new INamedView GetEvaluation(IEvalContext context)
        {
            // Casts the base evaluation to INamedView; CreateEvaluation always builds a NamedView,
            // which the cast needs.
            return (INamedView)base.GetEvaluation(context);
        }

        /// <summary>
        /// Don't call this. Call GetEvaluation instead.
        /// This is implemented to satisfy the base interface; it has internal access.
        /// </summary>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new NamedView(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new NamedViewDef(this);
        }

        /// <summary>
        /// Deserialization constructor; the fields are filled afterwards from a NamedViewDef_v1
        /// through SetObjectData.
        /// </summary>
        protected internal NamedViewDef(IDeserializationProxy proxy) : base(proxy) { }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("createdInVersion", this.createdInVersion);
            info.AddValue("name", name);
            info.AddValue("matrix", matrix);
            info.AddValue("isCustom", isCustom);
            info.AddValue("shortcut", shortcut);
            info.AddValue("autoscale", autoscale);
            info.AddValue("storeEntityVisibility", this.storeEntityVisibility);
            // Restore behavior, layer names, layer visibility and the entity table are written
            // only when entity visibility is stored. Layer color, line style and line weight are
            // never written, and SetObjectData sets them to null.
            if (this.storeEntityVisibility)
            {
                info.AddValue("restoreBehavior", this.restoreBehavior);

                // LayerData
                if (this.layerNamesList != null)
                {
                    // Each layer name is written as a pair with a null second value; SetObjectData
                    // reads back only First.
                    var deleted = new List<Pair<string, int?>>();
                    foreach (var value in this.layerNamesList)
                    {
                        deleted.Add(new Pair<string, int?>(value, null));
                    }
                    info.AddValue("layerNamesList", deleted.ToArray());
                }
                if (this.layerVisibilityList != null)
                {
                    info.AddValue("layerVisibilityList", this.layerVisibilityList.ToArray());
                }
                if (this.entityVisibilityTable != null)
                {
                    // Flattens the table into three arrays. Example: paths A → {m1: true, m2:
                    // null} and empty → {m1: false} give paths [A], masterIds [m1, m2] and
                    // attributes [[0,0,true], [0,1,null], [-1,0,false]].
                    List<IMoniker<IInstance>[]> paths = new List<IMoniker<IInstance>[]>();
                    List<ObjectId> masterIds = new List<ObjectId>();
                    List<object[/* int:path index, int:master id index, bool? */]> attributes = new List<object[/* int:path index, int:master id index, bool? */]>();

                    foreach (var path in this.entityVisibilityTable.Keys)
                    {
                        // An empty path gets no entry in paths and is written with index -1, which
                        // SetObjectData turns back into InstanceMonikerList.Empty.
                        var noPath = (path.Count == 0);
                        var pathIndex = -1;

                        if (!noPath)
                        {
                            paths.Add(new IMoniker<IInstance>[path.Count]);
                            pathIndex = paths.Count - 1;
                            for (var p = 0; p < path.Count; p++)
                            {
                                paths[pathIndex][p] = path[p];
                            }
                        }
                        foreach (var masterId in this.entityVisibilityTable[path].Keys)
                        {
                            // IndexOf removes duplicate master ids across paths, so each id is
                            // written once and attributes refer to it by position; this search is
                            // linear for each entry.
                            var masterIdIndex = masterIds.IndexOf(masterId);
                            if (masterIdIndex == -1)
                            {
                                masterIds.Add(masterId);
                                masterIdIndex = masterIds.Count - 1;
                            }

                            attributes.Add(new object[3] { pathIndex, masterIdIndex, this.entityVisibilityTable[path][masterId] });
                        }
                    }

                    var masterIdsArray = new ObjectId[masterIds.Count];
                    masterIds.CopyTo(masterIdsArray);
                    var attributesArray = new object[attributes.Count][];
                    attributes.CopyTo(attributesArray);
                    var pathArrays = new IMoniker<IInstance>[paths.Count][];
                    paths.CopyTo(pathArrays);

                    info.AddValue("paths", pathArrays);
                    info.AddValue("masterIds", masterIdsArray);
                    info.AddValue("attributes", attributesArray);
                }
            }
            // Tags the stream with NamedViewDef_v1, the type whose fields SetObjectData reads
            // back.
            DeserializationProxy.SetType(info, typeof(NamedViewDef_v1));
        }

        internal void SetObjectData(NamedViewDef_v1 data)
        {
            // fields
            this.createdInVersion = data.createdInVersion;
            this.name = data.name;
            this.matrix = data.matrix;

            // matrix types
            this.isCustom = data.isCustom;
            this.shortcut = data.shortcut;
            this.autoscale = data.autoscale;

            // store data
            this.restoreBehavior = data.restoreBehavior;

            // Data without the flag turns on entity visibility exactly when there is at least one
            // attribute.
            if (data.storeEntityVisibility.HasValue)
            {
                this.storeEntityVisibility = data.storeEntityVisibility.Value;
            }
            else
            {
                this.storeEntityVisibility = (data.attributes != null) && (data.attributes.Length != 0);
            }

            this.entityVisibilityTable = null;
            if (this.storeEntityVisibility && (data.attributes != null))
            {
                this.entityVisibilityTable = CreateInstanceMonikerTable();
                // Each attribute builds its own InstanceMonikerList, so attributes with the same
                // path index end up under one key only through the table's item-list comparer.
                foreach (var attribute /* path index, master id index, visible */ in data.attributes)
                {
                    InstanceMonikerList path;
                    // If no path in master was present, don't bother getting the path data.
                    if ((((int)attribute[0]) == -1)) // v1.0.0 doesn't support multiple paths so path index may be -1.
                        path = InstanceMonikerList.Empty;
                    else
                        path = InstanceMonikerList.Create(data.paths[(int)attribute[0]]);

                    // Indices are used without bounds checks, so attribute indices must be valid
                    // for the paths and masterIds arrays that were written with them.
                    ObjectId masterId = data.masterIds[(int)attribute[1]];

                    SetAttributeNoBackup(this.entityVisibilityTable, path, masterId, (bool?)attribute[2]);
                }
            }

            this.layerNamesList = null;
            if (data.layerNamesList != null)
            {
                // Only the names are kept from each pair; the second value written by
                // GetObjectData is dropped.
                layerNamesList = new List<string>();
                foreach (var layerData in data.layerNamesList)
                {
                    this.layerNamesList.Add(layerData.First);
                }
            }
            // layer data
            this.layerVisibilityList = null;
            if (data.layerVisibilityList != null)
            {
                this.layerVisibilityList = new List<bool>();
                this.layerVisibilityList.AddRange(data.layerVisibilityList);
            }
            // V1.0.0 named views do not store this information any longer, so clear it.
            this.layerColorList = null;
            this.layerLinestyleList = null;
            this.layerLineweightList = null;

            NamedView.LogNamedViewFirstEncountered();
            return;
        }

        /// <summary>
        /// Also calls Backup.
        /// </summary>
        public void ReplacePath(InstanceMonikerList oldPath, InstanceMonikerList newPath)
        {
            Dictionary<ObjectId, bool?> attributesForOldPath;
            // Requires a non-null entityVisibilityTable. An unknown oldPath returns without
            // Backup; an existing newPath entry is overwritten by the old path's attributes.
            if (!this.entityVisibilityTable.TryGetValue(oldPath, out attributesForOldPath))
                return;

            Backup();

            this.entityVisibilityTable.Remove(oldPath);
            this.entityVisibilityTable[newPath] = attributesForOldPath;
        }

        public BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get
            {
                return (BuildVersion.MajorReleaseVersions)this.createdInVersion;
            }
            protected set
            {
                // Setting the same version is a no-op and does not call Backup.
                if (this.createdInVersion == (int)value)
                    return;
                Backup();
                this.createdInVersion = (int)value;
            }
        }

        private int createdInVersion;

        /// <summary>
        /// Sets a list from a value; a null value clears the list and sets it to null.
        /// </summary>
        /// <typeparam name="T">The type of data stored in the list.</typeparam>
        /// <param name="l">The list to set the data in.</param>
        /// <param name="value">The value to copy into the list.</param>
        private void TrySetListFromValue<T>(ref List<T> l, IList<T> value)
        {
            // Backup is skipped only when both are null; any other call calls Backup, even when
            // the contents are equal.
            if (l == null && value == null)
                return;

            Backup();
            if (value == null)
            {
                l.Clear();
                l = null;
                return;
            }
            // value is copied before l is cleared, because the caller may pass the very list that
            // l refers to, and clearing first would empty it.
            var items = new List<T>(value);
            if (l == null)
            {
                l = new List<T>();
            }
            else
            {
                l.Clear();
            }
            l.AddRange(items);
        }

        public RestoreVisibilityBehavior? RestoreBehavior
        {
            get { return (RestoreVisibilityBehavior?)restoreBehavior; }
            set
            {
                // If both values are null or equal, don't do anything - it would just produce noise for history
                if (((this.restoreBehavior == null && value == null) || (((RestoreVisibilityBehavior?)this.restoreBehavior) == value)))
                    return;

                Backup();

                this.restoreBehavior = (ExtensibleEnum<RestoreVisibilityBehavior>?)value;
            }
        }

        /// <summary>
        /// The getter hands out the live list, so changes made through it bypass Backup; only the
        /// setter backs up.
        /// </summary>
        public IList<string> LayerNamesList
        {
            get
            {
                return this.layerNamesList;
            }
            set
            {
                TrySetListFromValue(ref this.layerNamesList, value);
            }
        }

        /// <summary>
        /// True when layer visibility was stored, even if the list is empty.
        /// </summary>
        public bool HasLayerVisibility
        {
            get
            {
                return this.layerVisibilityList != null;
            }

        }
        public IList<bool> LayerVisibilityList
        {
            get
            {
                return this.layerVisibilityList;
            }
            set
            {
                TrySetListFromValue(ref this.layerVisibilityList, value);
            }
        }

        public bool HasLayerColor
        {
            get
            {
                return this.layerColorList != null;
            }
        }
        public IList<Color> LayerColorList
        {
            get
            {
                return this.layerColorList;
            }
            set
            {
                TrySetListFromValue(ref this.layerColorList, value);
            }
        }

        public bool HasLayerLineStyle
        {
            get
            {
                return this.layerLinestyleList != null;
            }
        }
        public IList<LineStyleId> LayerLineStyleList
        {
            get
            {
                return this.layerLinestyleList;
            }
            set
            {
                TrySetListFromValue(ref this.layerLinestyleList, value);
            }
        }

        public bool HasLayerLineWeight
        {
            get
            {
                return this.layerLineweightList != null;
            }
        }
        public IList<LineWeight> LayerLineWeightList
        {
            get
            {
                return this.layerLineweightList;
            }
            set
            {
                TrySetListFromValue(ref layerLineweightList, value);
            }
        }

        /// <summary>
        /// Initialized to an empty list, unlike the other layer lists, so a definition that stored
        /// no layers has an empty name list rather than null; the copy constructor and
        /// SetObjectData can still make it null.
        /// </summary>
        private List<string> layerNamesList = new List<string>();
        private List<bool> layerVisibilityList;
        private List<Color> layerColorList;
        private List<LineStyleId> layerLinestyleList;
        private List<LineWeight> layerLineweightList;

        public bool HasEntityVisibility
        {
            get
            {
                // Both conditions are required: a table without the flag, or the flag without a
                // table, counts as no entity visibility.
                return this.entityVisibilityTable != null && this.storeEntityVisibility;
            }
        }
        /// <summary>
        /// The getter returns the live table; changing it directly bypasses Backup.
        /// </summary>
        public IDictionary<InstanceMonikerList, Dictionary<ObjectId, bool?>> EntityVisibilityTable
        {
            get
            {
                return this.entityVisibilityTable;
            }
            set
            {
                // Returns early only when there is nothing to clear: no table, a null value and
                // the flag already off.
                if (this.entityVisibilityTable == null && value == null && !this.storeEntityVisibility)
                    return;

                Backup();

                if (value == null)
                {
                    if (entityVisibilityTable != null)
                        entityVisibilityTable.Clear();
                    // A null value clears the table and turns storage off, so HasEntityVisibility
                    // and GetObjectData then treat the view as having no entity visibility.
                    entityVisibilityTable = null;
                    storeEntityVisibility = false;
                    return;
                }
                storeEntityVisibility = true;
                // The input is copied before the table is cleared, so passing back the table from
                // the getter does not wipe its own contents.
                value = new Dictionary<InstanceMonikerList, Dictionary<ObjectId, bool?>>(value);

                if (this.entityVisibilityTable == null)
                {
                    this.entityVisibilityTable = CreateInstanceMonikerTable(value.Count);
                }
                else
                    this.entityVisibilityTable.Clear();

                foreach (var entityPathTable in value)
                {
                    // Paths with null or empty inner tables are dropped, but null visibility
                    // values inside a kept path are copied, unlike in the copy constructor.
                    if (entityPathTable.Value == null || entityPathTable.Value.Count < 1)
                        continue;

                    var entityTable = CreateObjectIdTable(entityPathTable.Value.Count);
                    foreach (var visibleData in entityPathTable.Value)
                    {
                        entityTable[visibleData.Key] = visibleData.Value;
                    }
                    this.entityVisibilityTable[entityPathTable.Key] = entityTable;
                }
            }
        }

        private bool storeEntityVisibility;
        private IDictionary<InstanceMonikerList, Dictionary<ObjectId, bool?>> entityVisibilityTable;

        public Matrix Matrix
        {
            get { return matrix; }
            set
            {
                // Equal matrices are a no-op and do not call Backup.
                if (value == matrix)
                    return;

                Backup();

                matrix = value;
            }
        }

        public bool IsCustom { get { return isCustom; } }

        public string Name
        {
            get { return name; }
            set
            {
                // Null, empty and whitespace-only names are ignored silently, so a view keeps its
                // previous name instead of taking a blank one.
                if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(value.Trim()))
                    return;

                if (name == value)
                    return;

                Backup();
                name = value;
            }
        }

        public int Shortcut
        {
            get { return shortcut; }
            set
            {
                // Only -1 through 9 are accepted; values outside that range and the current value
                // are ignored without calling Backup.
                if (shortcut == value || value < -1 || value > 9)
                    return;

                Backup();
                shortcut = value;
            }
        }

        /// <summary>
        /// Read-only; only the constructors and SetObjectData set autoscale.
        /// </summary>
        public bool AutoScale
        {
            get { return autoscale; }
        }

        /// <summary>
        /// -1 is the lowest value the Shortcut setter accepts and the value both constructors start
        /// from.
        /// </summary>
        private int shortcut = -1;
    }
}
