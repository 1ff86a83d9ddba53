using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using System.Text;

namespace OblaLio
{
    /// <summary>
    /// AttributeTableDef holds attributes for objects, keyed by the instance path and the master object,
    /// and attributes for layers, keyed by the layer name.
    /// </summary>
    [Serializable]
    public class AttributeTableDef : DefinitionWithUpdate, IAttributeTableDef
    {
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey 
            = AttributeTableDefUpdateWorker.StaticKey;

        /// <summary>
        /// Get the attribute for the specified id.  If none is found
        /// on the specified Id, it will also attempt an lookup on
        /// any Id where the specified Id is an explicit descendent.
        /// If a match is found there, it will be returned
        /// </summary>
        /// <param name="doc">Document the object lives in</param>
        /// <param name="id">Id of the object to job</param>
        /// <param name="attributeObjects">The dictonary holding which object to look on</param> 
        /// <typeparam name="T">Type of attribute to look for</typeparam>
        /// <returns></returns>
        public static T DoGetAttribute<T>(IDocument doc, ObjectId id
            , IDictionary<ObjectId, Dictionary<Type, IAttribute>> attributeObjects)
            where T : IAttribute
        {
            { // look directly
                Dictionary<Type, IAttribute> subTable;
                IAttribute obj;

                if (attributeObjects.TryGetValue(id, out subTable) && subTable.TryGetValue(typeof(T), out obj) &&
                    obj != null)
                {
                    return (T)obj;
                }
            }
            { // look by alternates
                foreach (var explicitOriginalAncestor in doc.GetExplicitOriginalsOnly(id))
                {
                    Dictionary<Type, IAttribute> subTable;
                    IAttribute obj;

                    if (attributeObjects.TryGetValue(explicitOriginalAncestor, out subTable) &&
                        subTable.TryGetValue(typeof(T), out obj) &&
                        obj != null)
                    {
                        return (T)obj;
                    }
                }
            }
            { // If we got here, nothing was found
                return default(T);
            }
        }

        /// <summary>
        /// This method removes any references to components that have been deleted.
        /// </summary>
        public static void RemoveDeletedLocalComponentReferences(IDictionary<System.Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc == null)
            {
                return;
            }
            if (isLightweight)
            {
                // Currently nothing to do if Serializing lightweight data!
                // Realistically, this a rearely hit code path.
                // The user would need to hit ctrl+s to serlize data, while hiding definitions.
                return;
            }
            var presentationAttributes = (doc as Document).WalkDefinitionsWithUpdate(definitionUpdateWorkerKey).Filter<AttributeTableDef>();
            foreach (var presentationAttributeTable in presentationAttributes)
            {
                presentationAttributeTable.RemoveAttributesForDeletedComponents();
            }
        }

        /// <summary>
        /// Paths are compared by their moniker items, not by list reference, so two separately
        /// built lists naming the same instances select the same entry.
        /// </summary>
        private static Dictionary<InstanceMonikerList, Dictionary<ObjectId, Dictionary<Type, IAttribute>>> CreateInstanceMonikerTable()
        {
            return new Dictionary<InstanceMonikerList, Dictionary<ObjectId, Dictionary<Type, IAttribute>>>(
                EquatableByItemListComparer<InstanceMonikerList, IMoniker<IInstance>>.Instance);
        }

        private static Dictionary<InstanceMonikerList, Dictionary<ObjectId, Dictionary<Type, IAttribute>>> CreateInstanceMonikerTable(int capacity)
        {
            return new Dictionary<InstanceMonikerList, Dictionary<ObjectId, Dictionary<Type, IAttribute>>>(capacity,
                EquatableByItemListComparer<InstanceMonikerList, IMoniker<IInstance>>.Instance);
        }

        private static Dictionary<ObjectId, Dictionary<Type, IAttribute>> CreateObjectIdTable()
        {
            return new Dictionary<ObjectId, Dictionary<Type, IAttribute>>(ObjectIdComparer.Instance);
        }

        private static Dictionary<ObjectId, Dictionary<Type, IAttribute>> CreateObjectIdTable(int capacity)
        {
            return new Dictionary<ObjectId, Dictionary<Type, IAttribute>>(capacity, ObjectIdComparer.Instance);
        }

        private Dictionary<InstanceMonikerList, Dictionary<ObjectId, Dictionary<Type, IAttribute>>> table = CreateInstanceMonikerTable();
        private Dictionary<string, Dictionary<Type, IAttribute>> layerTable = new Dictionary<string, Dictionary<Type, IAttribute>>();

        #region Public Global Update Api
        private sealed class GlobalUpdateStateTracker : DefinitionGlobalUpdateStateTracker<IAttributeTableDef>
        {
            private GlobalUpdateStateTracker()
            { }

            public static GlobalUpdateStateTracker Instance
            {
                get
                {
                    return Singleton<GlobalUpdateStateTracker>.Instance;
                }
            }
        }

        /// <summary>
        /// Keeps track of the latest global update state of AttributeTableDef in memory within this process.
        /// </summary>
        public static DefinitionGlobalUpdateState GlobalUpdateState
        {
            get { return GlobalUpdateStateTracker.Instance.UpdateState; }
        }

        /// <summary>
        /// Used to request access to <see cref="GlobalUpdateState"/>.
        /// </summary>
        public static DefinitionGlobalUpdateStateKey GlobalUpdateStateKey
        {
            get { return GlobalUpdateStateTracker.Instance.Key; }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the AttributeTableDef class on the given <paramref name="parent" />.
        /// </summary>
        /// <param name="parent">AttributeTableDef's parent definition, used for system dependency tracking.</param>
        /// <exception cref="ArgumentNullException"><paramref name="parent" /> is null.</exception>
        public AttributeTableDef(IHasAttributeTableDef parent)
            : base(parent)
        {
            // New tables start at version 600; clones and loaded tables take the stored value
            // instead.
            createdInVersion = 600;
        }

        /// <summary>
        /// Used for cloning.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="other" /> is null.</exception>
        protected AttributeTableDef(AttributeTableDef other)
            : base(other)
        {
            createdInVersion = other.createdInVersion;
            if (other.table == null && table != null)
            {
                table.Clear();
            }
            if (table == null)
            {
                table = CreateInstanceMonikerTable(other.table.Count);
            }
            else
            {
                table.Clear();
            }
            // Both the path entry and the object entry are skipped when empty, so the clone never
            // holds a key with nothing under it.
            foreach (var k in other.table)
            {
                if (k.Value == null || k.Value.Count == 0)
                {
                    continue;
                }
                var newV = CreateObjectIdTable(k.Value.Count);
                foreach (var subK in k.Value)
                {
                    if (subK.Value == null || subK.Value.Count < 1)
                    {
                        continue;
                    }
                    var newSub = new Dictionary<Type, IAttribute>(subK.Value.Count);
                    foreach (var atri in subK.Value)
                    {
                        newSub[atri.Key] = atri.Value;
                    }
                    newV[subK.Key] = newSub;
                }
                table[k.Key] = newV;
            }
            foreach (var layerEntry in other.layerTable)
            {
                if (layerEntry.Value == null || layerEntry.Value.Count == 0)
                {
                    continue;
                }
                layerTable[layerEntry.Key] = new Dictionary<Type, IAttribute>(layerEntry.Value);
            }
        }

        private static AttributeTableDef GetPresentationAttributeTable(IDocument doc)
        {
            IList<AttributeTableDef> attrTables = ((IPresentationDef)doc.GetRoot(Presentation.DocSection)).GetChildren<AttributeTableDef>();
            if (attrTables.Count == 1)
            {
                return attrTables[0];
            }
            return null;
        }

        /// <summary>
        /// Gathers statistics about the AttributeTableDefs of all documents in memory.
        /// </summary>
        /// <returns>A description of the statistics, or the error message if gathering failed.</returns>
        public static string DebugGetAllStatistics()
        {
            try
            {
                long documentCount = 0;
                long attributeTableCount = 0;
                long pathCount = 0;
                long objectCount = 0;
                long attributeCount = 0;
                // -1 stands for "no object seen yet"; if no object exists, both max and min stay
                // -1 in the report.
                long maxAttributes = -1;
                long minAttributes = -1;
                foreach (IDocument doc in DocManager.Instance.Documents)
                {
                    documentCount++;
                    foreach (AttributeTableDef attrTable in doc.Definitions.Filter<AttributeTableDef>())
                    {
                        attributeTableCount++;
                        var attrTableContents = attrTable.table;
                        if (attrTableContents == null)
                        {
                            continue;
                        }
                        foreach (var pathPair in attrTableContents)
                        {
                            pathCount++;
                            var scopedTable = pathPair.Value;
                            if (scopedTable == null)
                            {
                                continue;
                            }
                            foreach (var objectPair in scopedTable)
                            {
                                var attrs = objectPair.Value;
                                objectCount++;
                                // Assumes each per-object table is non-null; a null one throws and
                                // the catch returns only the exception message.
                                long size = attrs.Count;
                                attributeCount += size;
                                if (size > maxAttributes)
                                {
                                    maxAttributes = size;
                                }
                                if (minAttributes < 0 || size < minAttributes)
                                {
                                    minAttributes = size;
                                }
                            }
                        }
                    }
                }
                var sb = new StringBuilder();
                sb.AppendFormat("There are {0} documents in memory with a total of {1} AttributeTableDefs", documentCount, attributeTableCount);
                // The averages divide by pathCount and objectCount, which can be zero even when
                // tables exist, giving NaN in the text.
                if (attributeTableCount > 0)
                {
                    sb.AppendLine();
                    sb.AppendFormat("   There are a total of {0} instances of {1}, or {2} per container on average",
                        pathCount, DebugTypeName(typeof(Dictionary<ObjectId, Dictionary<Type, IAttribute>>)),
                        (double)pathCount / (double)attributeTableCount);
                    sb.AppendLine();
                    sb.AppendFormat("      There are a total of {0} instances of {1}, or {2} per container on average",
                        objectCount, DebugTypeName(typeof(Dictionary<Type, IAttribute>)),
                        (double)objectCount / (double)pathCount);
                    sb.AppendLine();
                    sb.AppendFormat("      The average size of each {0} is {1}.  The max size is {2} and the minimum size is {3}",
                        DebugTypeName(typeof(Dictionary<Type, IAttribute>)),
                        (double)attributeCount / (double)objectCount, maxAttributes, minAttributes);
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private static string DebugTypeName(Type type)
        {
            if (type == null)
            {
                return string.Empty;
            }
            return TypeHelper.GetSimpleName(type);
        }

        /// <inheritdoc/>
        protected internal override void Added(IDocument doc)
        {
            base.Added(doc);

            // Go through the document creation, no need to go through the update worker.
            GlobalUpdateStateTracker.Instance.OnAdded(doc);
        }

        /// <inheritdoc/>
        protected internal override void DeleteUnmanagedData()
        {
            var doc = Document;
            base.DeleteUnmanagedData();

            // Go through the document creation, no need to go through the update worker.
            GlobalUpdateStateTracker.Instance.OnDeleteUnmanagedData(doc);
        }

        /// <inheritdoc/>
        protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
        {
            base.DocumentChanged(oldDoc, newDoc);

            // Go through the document creation, no need to go through the update worker.
            GlobalUpdateStateTracker.Instance.OnDocumentChanged(oldDoc, newDoc);
        }

        /// <inheritdoc/>
        protected internal override bool ShouldMerge(IDocument newDoc)
        {
            // Always declines merging; entries are moved instead by PrepareForMerge into the
            // single attribute table of the target document.
            return false;
        }

        /// <inheritdoc/>
        protected internal override void PrepareForMerge(IDocument newDoc)
        {
            base.PrepareForMerge(newDoc);
            // Only a table whose parent is the presentation definition gets copied. If the target
            // presentation section holds zero or several attribute tables, nothing is copied.
            if (Parent is IPresentationDef)
            {
                AttributeTableDef attrTable = GetPresentationAttributeTable(newDoc);
                if (attrTable == null)
                {
                    return;
                }
                attrTable.AddEntries(this);
            }
        }

        /// <summary>
        /// Backup runs only when the other table has entries, so merging an empty table leaves no
        /// undo step.
        /// </summary>
        private void AddEntries(AttributeTableDef other)
        {
            if (other.table.Count == 0 && other.layerTable.Count == 0)
            {
                return;
            }

            Backup();

            foreach (var attributePair in other.table)
            {
                Dictionary<ObjectId, Dictionary<Type, IAttribute>> monikerScopedTable;
                if (!table.TryGetValue(attributePair.Key, out monikerScopedTable))
                {
                    // Nothing for Moniker path, take the whole table.
                    table[attributePair.Key] = attributePair.Value;
                    continue;
                }

                foreach (var scopedPair in attributePair.Value)
                {
                    // On a clash the other table's entry replaces this one for the same object id,
                    // and whole layer entries are replaced in the same way below.
                    monikerScopedTable[scopedPair.Key] = scopedPair.Value;
                }
            }

            foreach (var layerEntry in other.layerTable)
            {
                layerTable[layerEntry.Key] = layerEntry.Value;
            }
        }

        /// <inheritdoc/>
        protected internal override void WalkObjectIds(Action<ObjectId> action)
        {
            base.WalkObjectIds(action);
            // Walk only those object ids that point into this document.
            foreach (var attributePair in table)
            {
                // Paths with a moniker that crosses documents hold ids from another document, so
                // they are neither walked nor remapped.
                if (!attributePair.Key.Any(m => m.HasInterDocRelationship))
                {
                    foreach (var objectId in attributePair.Value.Keys)
                    {
                        action.Invoke(objectId);
                    }
                }
            }
        }

        /// <inheritdoc/>
        protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            base.AdjustObjectIds(convertOldIdToNewId);

            // Walk only those object ids that point into this document.
            var adjustment = CreateInstanceMonikerTable(table.Count);
            foreach (var pair in table)
            {
                // don't change paths with ExternalMoniker in them because then it would be pointing to something in
                // its own document and we would be changing where the sub-assembly points to
                if (pair.Key.Any(m => m.HasInterDocRelationship))
                {
                    adjustment[pair.Key] = pair.Value;
                }
                else
                {
                    adjustment[pair.Key] = GetAdjustedTable(pair.Value, convertOldIdToNewId);
                }
            }
            table = adjustment;
            // Go through the document creation, no need to go through the update worker.
            GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
        }

        private static Dictionary<ObjectId, Dictionary<Type, IAttribute>> GetAdjustedTable(
            Dictionary<ObjectId, Dictionary<Type, IAttribute>> table, Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            Dictionary<ObjectId, Dictionary<Type, IAttribute>> adjustment = CreateObjectIdTable(table.Count);
            foreach (var pair in table)
            {
                // If two old ids convert to the same new id, the later entry overwrites the
                // earlier one.
                adjustment[convertOldIdToNewId(pair.Key)] = pair.Value;
            }
            return adjustment;
        }

        /// <inheritdoc/>
        protected override void IdChanged(ObjectId oldId, ObjectId newId)
        {
            base.IdChanged(oldId, newId);
            // Go through the document creation, no need to go through the update worker.
            GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
        }

        /// <inheritdoc/>
        protected override void BackedUp()
        {
            base.BackedUp();

            // Go through the document creation, no need to go through the update worker.
            GlobalUpdateStateTracker.Instance.OnModified(Document);
        }

        /// <inheritdoc/>
        #region IAnnotationDef
        IAttributeTable IAttributeTableDef.GetEvaluation(IEvalContext context)
        {
            return (IAttributeTable)GetEvaluation(context);
        }
        #endregion

        IHasAttributeTableDef IAttributeTableDef.Parent
        {
            get { return (IHasAttributeTableDef)this.Parent; }
            set { Parent = (IDefinitionParent)value; }
        }

        /// <summary>
        /// Gets a collection of the InstanceMonikerLists for instances that have attributes.
        /// </summary>
        /// <value>The paths.</value>
        public ICollection<InstanceMonikerList> Paths
        {
            get { return table.Keys; }
        }

        /// <summary>
        /// Gets a collection of ObjectIds that have attributes for the InstanceMonikerList that points to the given
        /// instance.
        /// </summary>
        /// <param name="path">The InstanceMonikerList.</param>
        /// <returns>A collection of ObjectIds for the specified path, or an empty collection if the path is not found.</returns>
        public IDictionary<ObjectId, Dictionary<Type, IAttribute>> GetObjectIdsForPath(InstanceMonikerList path)
        {
            Dictionary<ObjectId, Dictionary<Type, IAttribute>> dict;

            if (!table.TryGetValue(path, out dict))
            {
                return EmptyDictionary<ObjectId, Dictionary<Type, IAttribute>>.Default;
            }
            return dict;
        }

        /// <summary>
        /// Gets a collection of ObjectIds that have attributes for the InstanceMonikerList that points to the given
        /// instance.
        /// </summary>
        /// <param name="path">The InstanceMonikerList.</param>
        /// <returns>A collection of ObjectIds for the specified path, or null if the path is not found.</returns>
        public IDictionary<ObjectId, Dictionary<Type, IAttribute>> GetObjectIdsForPathOrNull(InstanceMonikerList path)
        {
            Dictionary<ObjectId, Dictionary<Type, IAttribute>> dict;
            if (!table.TryGetValue(path, out dict))
            {
                return null;
            }
            return dict;
        }

        /// <summary>
        /// Gets a collection of <see cref="IAttribute" />s for the InstanceMonikerList that points to the given
        /// instance.
        /// </summary>
        /// <param name="path">The InstanceMonikerList.</param>
        /// <param name="masterObject">The master object.</param>
        /// <returns>A collection of IAttributes for the specified InstanceMonikerList/ObjectId
        /// combination, or an empty collection if the pair is not found.</returns>
        public ICollection<IAttribute> GetAttributes(InstanceMonikerList path, ObjectId masterObject)
        {
            Dictionary<ObjectId, Dictionary<Type, IAttribute>> idMap;

            if (!table.TryGetValue(path, out idMap))
            {
                return EmptyCollection<IAttribute>.Default;
            }

            Dictionary<Type, IAttribute> attrs;
            if (!idMap.TryGetValue(masterObject, out attrs))
            {
                return EmptyCollection<IAttribute>.Default;
            }

            return attrs.Values;
        }

        /// <summary>
        /// Gets a collection of <see cref="IAttribute" />s for the specified layer.
        /// </summary>
        /// <param name="layerName">The layer name.</param>
        /// <returns>A collection of IAttributes for the specified layer.</returns>
        public ICollection<IAttribute> GetAttributes(string layerName)
        {
            Dictionary<Type, IAttribute> attrs;

            if (!layerTable.TryGetValue(layerName, out attrs))
            {
                return EmptyCollection<IAttribute>.Default;
            }

            return attrs.Values;
        }

        /// <summary>
        /// Gets an <see cref="IAttribute" /> for the InstanceMonikerList that points to the given
        /// instance.
        /// </summary>
        /// <param name="path">The InstanceMonikerList.</param>
        /// <param name="masterObject">The master object.</param>
        /// <returns>The specified attribute for the specified InstanceMonikerList/ObjectId
        /// combination, or default if the combination is not found.</returns>
        public T GetAttribute<T>(InstanceMonikerList path, ObjectId masterObject)
            where T : IAttribute
        {
            Dictionary<ObjectId, Dictionary<Type, IAttribute>> idMap;

            if (!table.TryGetValue(path, out idMap))
                return default(T);

            Dictionary<Type, IAttribute> attrs;
            if (!idMap.TryGetValue(masterObject, out attrs))
                return default(T);

            IAttribute attribute;
            return attrs.TryGetValue(typeof (T), out attribute) ? (T)attribute : default(T);
        }

        /// <summary>
        /// Gets an <see cref="IAttribute" /> for the specified layer.
        /// </summary>
        /// <param name="layerName">The layer name.</param>
        /// <returns>The specified attribute for the specified layer, or default if the layer 
        /// is not found.</returns>
        public T GetAttribute<T>(string layerName)
        {
            Dictionary<Type, IAttribute> attrs;

            if (!layerTable.TryGetValue(layerName, out attrs))
                return default(T);

            IAttribute attribute;
            return attrs.TryGetValue(typeof (T), out attribute) ? (T)attribute : default(T);
        }

        /// <summary>
        /// Sets an <see cref="IAttribute" /> for the InstanceMonikerList that points to the given instance.
        /// </summary>
        /// <param name="path">The InstanceMonikerList.</param>
        /// <param name="masterObject">The master object.</param>
        /// <param name="attr">The attribute.</param>
        public void SetAttribute(InstanceMonikerList path, ObjectId masterObject, IAttribute attr)
        {
            Backup();
            SetAttributeNoBackup(path, masterObject, attr);
        }

        private void SetAttributeNoBackup(InstanceMonikerList path, ObjectId masterObject, IAttribute attr)
        {
            // Creates missing levels so the final indexer never sees an absent key. Attributes are
            // keyed by their runtime type, so setting a second attribute of the same type replaces
            // the first.
            if (!table.ContainsKey(path))
            {
                // Completely new path
                table[path] = CreateObjectIdTable();
                table[path][masterObject] = new Dictionary<Type, IAttribute>();
            }
            else if (!table[path].ContainsKey(masterObject))
            {
                // New assembly instance (but same path)
                table[path][masterObject] = new Dictionary<Type, IAttribute>();
            }
            table[path][masterObject][attr.GetType()] = attr;
        }

        /// <summary>
        /// Sets an <see cref="IAttribute" /> for the specified layer.
        /// </summary>
        /// <param name="layerName">The layer name.</param>
        /// <param name="attribute">The attribute.</param>
        public void SetAttribute(string layerName, IAttribute attribute)
        {
            Backup();
            SetAttributeNoBackup(layerName, attribute);
        }

        private void SetAttributeNoBackup(string layerName, IAttribute attribute)
        {
            if (!layerTable.ContainsKey(layerName))
            {
                layerTable[layerName] = new Dictionary<Type, IAttribute>();
            }

            layerTable[layerName][attribute.GetType()] = attribute;
        }

        /// <summary>
        /// Disassociates the specified <see cref="IAttribute" /> from the InstanceMonikerList 
        /// that points to the given instance.
        /// </summary>
        /// <param name="path">The InstanceMonikerList.</param>
        /// <param name="masterObject">The master object.</param>
        /// <param name="attribute">The attribute.</param>
        public void RemoveAttribute(InstanceMonikerList path, ObjectId masterObject, IAttribute attribute)
        {
            if (!table.ContainsKey(path))
                return;

            var idMap = table[path];

            if (!idMap.ContainsKey(masterObject))
                return;

            // Backup is taken only after both keys are found, so a no-op removal records no undo
            // step.
            Backup();
            var objAttributes = idMap[masterObject];

            // Removal is by type, not instance: any stored attribute of the same runtime type
            // goes. Emptied inner tables are deleted up the chain so no empty keys remain.
            if (objAttributes.Remove(attribute.GetType()) && objAttributes.Count == 0)
            {
                if (idMap.Remove(masterObject) && idMap.Count == 0)
                {
                    table.Remove(path);
                }
            }
        }

        /// <summary>
        /// Disassociates the specified <see cref="IAttribute" /> from the specified layer.
        /// </summary>
        /// <param name="layerName">The layer name.</param>
        /// <param name="attribute">The attribute.</param>
        public void RemoveAttribute(string layerName, IAttribute attribute)
        {
            if (!layerTable.ContainsKey(layerName))
                return;

            Backup();
            var objAttributes = layerTable[layerName];

            if (objAttributes.Remove(attribute.GetType()) && objAttributes.Count == 0)
            {
                layerTable.Remove(layerName);
            }
        }

        /// <summary>
        /// Removes all <see cref="IAttribute" />s for the InstanceMonikerList that points to the given instance.
        /// </summary>
        /// <param name="path">The InstanceMonikerList.</param>
        /// <param name="masterObject">The master object.</param>
        public void RemoveObjectInPath(InstanceMonikerList path, ObjectId masterObject)
        {
            if (!table.ContainsKey(path))
                return;
            
            Backup();
            var idMap = table[path];
            idMap.Remove(masterObject);
            if (idMap.Count == 0)
                table.Remove(path);
        }

        /// <summary>
        /// Removes all <see cref="IAttribute" />s for the specified layer.
        /// </summary>
        /// <param name="layerName">The layer name.</param>
        public void RemoveLayer(string layerName)
        {
            if (!layerTable.ContainsKey(layerName))
                return;

            Backup();
            layerTable.Remove(layerName);
        }

        /// <summary>
        /// Removes all <see cref="IAttribute" />s for the ObjectIds that are pointed at 
        /// by the InstanceMonikerList.
        /// </summary>
        /// <param name="path">The InstanceMonikerList.</param>
        public void RemovePath(InstanceMonikerList path)
        {
            // Backs up even when the path is absent, unlike the other removers.
            Backup();
            table.Remove(path);
        }

        /// <summary>
        /// Moves all <see cref="IAttribute" />s for one InstanceMonikerList to another for display purposes only
        /// </summary>
        /// <param name="oldPath">The old path to get the attributes from</param>
        /// <param name="newPath">The new path to assign the attributes to</param>
        public void ReplacePath(InstanceMonikerList oldPath, InstanceMonikerList newPath)
        {
            Dictionary<ObjectId, Dictionary<Type, IAttribute>> idMap;

            if (!table.TryGetValue(oldPath, out idMap))
                return;

            // If newPath already exists, its attributes are replaced outright, not merged.
            Backup();
            table.Remove(oldPath);
            table[newPath] = idMap;
        }

        /// <summary>
        /// Returns an enumerable providing overrides of the given type
        /// </summary>
        public IEnumerable<KeyValuePair<IMoniker<IEvaluation>, T>> WalkOverrideAttributes<T>(IEvalContext context) where T : IAttribute
        {
            if (table != null)
            {
                if (table.Count < 1)
                    yield break;

                IDocument doc = context.Document;
                foreach (KeyValuePair<InstanceMonikerList, Dictionary<ObjectId, Dictionary<Type, IAttribute>>> kvp in table)
                {
                    InstanceMonikerList moniker = kvp.Key;
                    var scopedTable = kvp.Value;
                    if (scopedTable != null && scopedTable.Count >= 1)
                    {
                        foreach (var kvpScoped in scopedTable)
                        {
                            var id = kvpScoped.Key;

                            foreach (IAttribute val in kvpScoped.Value.Values)
                            {
                                if (val is T)
                                {
                                    PersistentId persistentId = doc.GetPersistentId(id);
                                    if (persistentId != PersistentId.Empty)
                                        yield return new KeyValuePair<IMoniker<IEvaluation>, T>(moniker.CreateOccurrenceMoniker<IEvaluation>(persistentId), (T)val);
                                }

                            }
                        }
                    }
                }
            }
            yield break;
        }

        /// <summary>
        /// Returns an enumerable providing overrides of the given type, keyed by InstanceMonikerList and ObjectId
        /// </summary>
        public IEnumerable<KeyValuePair<Pair<InstanceMonikerList, ObjectId>, T>> WalkOverrideAttributesByObjectId<T>()
            where T : IAttribute
        {
            if (table != null)
            {
                if (table.Count < 1)
                    yield break;

                foreach (KeyValuePair<InstanceMonikerList, Dictionary<ObjectId, Dictionary<Type, IAttribute>>> kvp in table)
                {
                    InstanceMonikerList moniker = kvp.Key;
                    var scopedTable = kvp.Value;
                    if (scopedTable != null && scopedTable.Count >= 1)
                    {
                        foreach (var kvpScoped in scopedTable)
                        {
                            var id = kvpScoped.Key;

                            foreach (IAttribute val in kvpScoped.Value.Values)
                            {
                                if (val is T)
                                    yield return new KeyValuePair<Pair<InstanceMonikerList, ObjectId>, T>(new Pair<InstanceMonikerList, ObjectId>(moniker, id), (T)val);
                            }
                        }
                    }
                }
            }
            yield break;
        }

        /// <summary>
        /// Triggers a check for if any moniker paths have been deleted from the document
        /// This is done as an update worker task
        /// </summary>
        public void CheckForDeletedPathsRequired()
        {
            var doc = Document;
            if (doc != null)
            {
                AttributeTableDefUpdateWorker worker;
                if (doc.TryGetDefinitionUpdateWorker(definitionUpdateWorkerKey, out worker))
                {
                    worker.Invalidate(doc);
                }
            }

        }

        /// <inheritdoc/>
        public sealed override IDefinition Clone()
        {
            return new AttributeTableDef(this);
        }

        /// <inheritdoc/>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new AttributeTable(context, this);
        }

        /// <inheritdoc />
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return AttributeTableDefUpdateWorker.CreateWorker();
        }

        /// <inheritdoc/>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// Has Update worker for <see cref="AttributeTableDef"/>.
        /// Used to track if updates of moniker pahts are required or not 
        /// </summary>
        internal sealed class AttributeTableDefUpdateWorker : DefinitionUpdateWorker
        {
            /// <summary>
            /// Holds the instance update state seen at the last update; a different current state
            /// means instances may have been deleted since.
            /// </summary>
            private DefinitionGlobalUpdateState lastInstanceDeletedUpdateState = DefinitionGlobalUpdateState.Empty;
            /// <summary>
            /// Undo mark set counter at the last saved snapshot; at most one snapshot is pushed per
            /// mark set.
            /// </summary>
            private int currentMarkSetCounterAtLastBackup = -1;

            private AttributeTableDefUpdateWorker() : base(staticKey)
            { }

            private static readonly DefinitionUpdateWorkerKey staticKey = GetKey<AttributeTableDefUpdateWorker>();

            public int DebugPassCount
            {
                get { return 0; }
            }

            [Conditional("DEBUG_IDS")]
            private void IncrementDebugPassCount()
            {
            }

            public static DefinitionUpdateWorkerKey StaticKey
            {
                get { return staticKey; }
            }

            public static AttributeTableDefUpdateWorker CreateWorker()
            {
                return new AttributeTableDefUpdateWorker();
            }

            /// <inheritdoc/>
            public override DefinitionUpdateWorkerStatus GetStatus(IDocument doc)
            {
                DefinitionGlobalUpdateState updateState;
                // No global update state for instances means there is nothing to compare, so the
                // worker reports up to date.
                if (!doc.TryGetDefinitionGlobalUpdateState(InstanceDef.GlobalUpdateStateKey, DefinitionGlobalUpdateStateIncrement.Complex, out updateState))
                {
                    return DefinitionUpdateWorkerStatus.UpToDate;
                }
                else if (updateState != lastInstanceDeletedUpdateState)
                {
                    return DefinitionUpdateWorkerStatus.NeedsUpdate;
                }

                return DefinitionUpdateWorkerStatus.UpToDate;
            }

            /// <inheritdoc/>
            public override void Update(Document doc, ICollection<IDefinitionWithUpdate> defs)
            {
                if (defs == null)
                {
                    return;
                }
                foreach (var definition in defs)
                {
                    if (definition.IsDeleted)
                    {
                        continue;
                    }
                    CallUpdate(doc, definition);
                }
                // The state is recorded after all definitions are updated, so a throw part way
                // through leaves the worker still reporting NeedsUpdate.
                SetState(doc, doc.GetDefinitionGlobalUpdateState(InstanceDef.GlobalUpdateStateKey, DefinitionGlobalUpdateStateIncrement.Complex));
            }

            /// <inheritdoc/>
            public override void PostUpdate(Document doc, IEnumerable<IDefinitionWithUpdate> defs)
            { }

            /// <inheritdoc/>
            public override void OnDocumentContentsAssigned(IDocument doc, IEnumerable<IDefinitionWithUpdate> defs, bool lightweight)
            {
                base.OnDocumentContentsAssigned(doc, defs, lightweight);
                // During an undo roll the worker's state comes back through BackupState, so it is
                // not overwritten here.
                if (UndoManagerBase.Instance.IsRolling)
                {
                    // During roll, nothing to do.
                    return;
                }
                else if (lightweight)
                {
                    // Lightweight contents get the Empty state instead of the current instance
                    // state.
                    SetState(doc, DefinitionGlobalUpdateState.Empty);
                }
                else
                {
                    SetState(doc, doc.GetDefinitionGlobalUpdateState(InstanceDef.GlobalUpdateStateKey,
                                                                     DefinitionGlobalUpdateStateIncrement.Complex));
                }
            }

            /// <summary>
            /// The old state is snapshotted for undo before it is overwritten, so undo can restore
            /// it.
            /// </summary>
            private void SetState(IDocument doc, DefinitionGlobalUpdateState newInstanceDeletedUpdateState)
            {
                BackupIfNeeded(doc, newInstanceDeletedUpdateState);
                lastInstanceDeletedUpdateState = newInstanceDeletedUpdateState;
            }

            private void BackupStateIfNeeded(IDocument doc)
            {
                var counter = doc.CurrentUndoMarkSetCounter;
                if (counter != currentMarkSetCounterAtLastBackup)
                {
                    // We don't listen to each changed AttributeTableDef, rather the owning Document or the InstanceDef(s).
                    DocumentRelatedUndoableTable.Instance.AddUndoAction(new BackupState(this));
                    currentMarkSetCounterAtLastBackup = counter;
                }
            }

            private void BackupIfNeeded(IDocument doc, DefinitionGlobalUpdateState newInstanceDeletedUpdateState)
            {
                if (newInstanceDeletedUpdateState != lastInstanceDeletedUpdateState)
                {
                    BackupStateIfNeeded(doc);
                }
            }

            internal void Invalidate(IDocument doc)
            {
                SetState(doc, DefinitionGlobalUpdateState.Invalid);
            }

            /// <inheritdoc/>
            public override string ToString()
            {
                return base.ToString();
            }

            /// <summary>
            /// Undo snapshot of the worker's two fields; its redo action snapshots the current
            /// values before Apply overwrites them.
            /// </summary>
            private class BackupState : IUndoAction
            {
                private readonly AttributeTableDefUpdateWorker worker;
                private readonly DefinitionGlobalUpdateState lastInstanceDeletedUpdateState = DefinitionGlobalUpdateState.Empty;
                private readonly int currentMarkSetCounterAtLastBackup = -1;

                public BackupState(AttributeTableDefUpdateWorker worker)
                {
                    this.worker = worker;
                    this.lastInstanceDeletedUpdateState = worker.lastInstanceDeletedUpdateState;
                    this.currentMarkSetCounterAtLastBackup = worker.currentMarkSetCounterAtLastBackup;
                }

                /// <inheritdoc />
                public IUndoAction GetRedoAction()
                {
                    return new BackupState(worker);
                }

                /// <inheritdoc />
                public void Apply()
                {
                    worker.lastInstanceDeletedUpdateState = lastInstanceDeletedUpdateState;
                    worker.currentMarkSetCounterAtLastBackup = currentMarkSetCounterAtLastBackup;
                }

                /// <inheritdoc />
                public int DebugId
                {
                    get { return 0; }
                }

                /// <inheritdoc />
                public override string ToString()
                {
                    return base.ToString();
                }
            }
        }

        /// <inheritdoc/>
        public override bool Update()
        {
            // Pruning runs only when the base update reports success.
            if (!base.Update())
            {
                return false;
            }
            RemoveAttributesForDeletedComponents();
            return true;
        }

        /// <summary>
        /// Go the paths and see which ones require updates, remove the attributes for the deleted moniker paths from the table
        /// </summary>
        /// <returns></returns>
        public int RemoveAttributesForDeletedComponents()
        {
            int count = 0;
            var doc = Document;

            // Paths are collected first and removed afterwards, because removing inside the loop
            // over Paths would change the collection being enumerated.
            var deletedPaths = new LazyList<InstanceMonikerList>();
            foreach (var path in Paths)
            {
                if (!path.IsResolvable(doc))
                {
                    deletedPaths.Add(path);
                }
            }
            if (deletedPaths.Count > 0)
            {
                foreach (var path in deletedPaths)
                {
                    count++;
                    // Each RemovePath calls Backup separately. The return value is the number of
                    // paths removed.
                    RemovePath(path);
                }
            }
            return count;
        }

        /// <summary>
        /// For any ObjectId key in this AttributeTableDef, make sure it resolves to something in the document
        /// and if not, remove it from this AttributeTableDef.  This should be called when inserting this AttributeTableDef 
        /// from one document into another, since some of the ObjectIds might no longer resolve.
        /// </summary>
        public void RemoveAttributesForDeletedIds()
        {
            bool backedUp = false;
            // Removals go through the modifier so the table is not altered while the foreach
            // enumerates it.
            using (var tableModifier = table.GetModifier())
            {
                foreach (var pair1 in table)
                {
                    var origAlternative = Document;
                    // If the key is resolved by an external moniker InstanceMonikerList, PresentationEntry should be moved to that
                    // document, but its objectId (pair1.Key) should also resolve in that document
                    if (!pair1.Key.IsResolvableWithExternal(ref origAlternative) || origAlternative != Document)
                    {
                        continue;
                    }

                    // Go through the ObjectIds in the value and remove any that don't resolve
                    LazyList<ObjectId> idsToRemove = new LazyList<ObjectId>();
                    foreach (var objectId in pair1.Value.Keys)
                    {
                        var occMoniker = new BasicMoniker<IEvaluation>(origAlternative.GetPersistentId(objectId));
                        if (!occMoniker.IsResolvable(origAlternative, null))
                        {
                            idsToRemove.Add(objectId);
                        }
                    }
                    if (idsToRemove.Count == 0)
                    {
                        continue;
                    }
                    // At most one Backup runs, and only if something will really be removed.
                    if (!backedUp)
                    {
                        Backup();
                        backedUp = true;
                    }

                    // If every id under a path fails to resolve, the whole path is dropped so no
                    // empty inner table is left.
                    if (pair1.Value.Count == idsToRemove.Count)
                    {
                        tableModifier.Remove(pair1.Key);
                    }
                    else
                    {
                        foreach (var objectId in idsToRemove)
                        {
                            // Changing the inner table is safe here because the enumeration above
                            // is over the outer table only.
                            pair1.Value.Remove(objectId);
                        }
                    }
                }
            }
        }

        #region Serialization

        /// <summary>
        /// The created in version of this entry.  Pre-19.0 versions are set to 19.0, for any other
        /// version it is the version of the file where the entry was created.
        /// </summary>
        public BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get
            {
                return (BuildVersion.MajorReleaseVersions)createdInVersion;
            }
            protected set
            {
                if (createdInVersion == (int)value)
                {
                    return;
                }
                Backup();
                createdInVersion = (int)value;
            }
        }
        private int createdInVersion;

        protected internal AttributeTableDef(IDeserializationProxy proxy) : base(proxy) { }

        /// <summary>
        /// Packs a sorted id array into version numbers plus id ranges. Each range is either
        /// {versionIndex, startId} for a single id, or {versionIndex, startId, delta, count}
        /// meaning count further ids each delta after the previous. Example: ids 5,6,7 in one
        /// version give {0,5,1,2}; ids 5,6,9 give {0,5,1,1} then {0,9}.
        /// </summary>
        private static void CompactIds(ObjectId[] ids, out int[] versionNumbers, out int[][] idRanges)
        {
            List<int> compactVersionNumbers = new List<int>();
            List<int[]> compactIdRanges = new List<int[]>();
            // ids is already sorted
            // each range item is pair of versionNumberSetIndex, startId, then 2 more for a range of ids from startId + 3
            // but if the increment between ids ever changes from 1, start a new one (unlikely)
            int curVersionNumber = -1;
            int curVersionNumberSetIndex = -1;
            int[] curIdRange = null;
            int prevId = -1;
            for (int i = 0; i < ids.Length; i++)
            {
                int version = ids[i].VersionIndex;
                int id = ids[i].Value;
                // Relies on the input being sorted, so each version appears in one run; an
                // unsorted array would list the same version again under a new index.
                if (curVersionNumber == -1 || curVersionNumber != version)
                {
                    curVersionNumber = version;
                    // based on sorting, should be one greater than previous one
                    compactVersionNumbers.Add(version);
                    curVersionNumberSetIndex++;
                    curIdRange = null;
                }
                // prevId carries across version boundaries; the delta is only used once a range
                // has at least two ids, and a version change always starts a new range, so the
                // carried value never ends up stored.
                int delta = id - prevId;
                // A four-element range whose step differs from this delta is closed and a new one
                // started, so each range keeps a constant step.
                if (curIdRange == null || (curIdRange.Length == 4 && curIdRange[2] != delta))
                {
                    curIdRange = new int[] { curVersionNumberSetIndex, id };
                    compactIdRanges.Add(curIdRange);
                }
                else if (curIdRange.Length == 2)
                {
                    // The resized array is a new instance, so the list slot must be replaced or
                    // the stored range would stay two elements long.
                    Array.Resize(ref curIdRange, 4);
                    compactIdRanges[compactIdRanges.Count - 1] = curIdRange;
                    curIdRange[2] = delta;
                    curIdRange[3] = 1;
                }
                else
                {
                    curIdRange[3]++;
                }
                prevId = id;
            }
            versionNumbers = compactVersionNumbers.ToArray();
            idRanges = compactIdRanges.ToArray();
        }

        /// <summary>
        /// Inverse of CompactIds: the start id is emitted, then range[3] more ids each range[2]
        /// beyond the last. Example: {0,5,1,2} with versionNumbers {v} yields (v,5),(v,6),(v,7).
        /// </summary>
        private static IList<ObjectId> UncompactIds(int[] versionNumbers, int[][] ranges)
        {
            List<ObjectId> ids = new List<ObjectId>();
            foreach (int[] range in ranges)
            {
                int versionNumber = versionNumbers[range[0]];
                int startId = range[1];
                ids.Add(new ObjectId(versionNumber, startId));
                if (range.Length == 4)
                {
                    // this means that delta was not 1 in at least one case, so the list of ints includes that increment and the count of ids in this range
                    // though the increment could have changed back to 1, so this is not the best way to compact for size
                    for (int j = 0; j < range[3]; j++)
                    {
                        startId += range[2];
                        ids.Add(new ObjectId(versionNumber, startId));
                    }
                }
            }
            return ids;
        }

        /// <inheritdoc/>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes a flattened form read back through AttributeTableDef_v1: a path array, the
            // sorted master ids in compacted form, a list of distinct attribute instances, and
            // "keys" rows of the form {pathIndex, attributeIndex, masterIdIndex...}.
            base.GetObjectData(info, context);

            // Change into a serialization format
            var paths = new List<IMoniker<IInstance>[]>();
            var masterIds = new HashSet<ObjectId>();
            var attributes = new Dictionary<Type, Dictionary<IAttribute, List<Tuple<int, ObjectId>>>>();
            foreach (var pair1 in table)
            {
                var path = pair1.Key;
                var scopedTable = pair1.Value;

                // A path with no monikers is stored as index -1 instead of being added to the
                // paths array; SetObjectData maps -1 back to InstanceMonikerList.Empty.
                int pathIndex = -1;
                if (path.Count != 0)
                {
                    paths.Add(path.ToArray());
                    pathIndex = paths.Count - 1;
                }

                foreach (var pair2 in scopedTable)
                {
                    ObjectId masterId = pair2.Key;
                    // The HashSet collapses a master id used under several paths into one entry,
                    // so each id is written once and referenced by index.
                    masterIds.Add(masterId);
                    var subTable = pair2.Value;

                    foreach (var pair3 in subTable)
                    {
                        Dictionary<IAttribute, List<Tuple<int, ObjectId>>> attrDict;
                        if (!attributes.TryGetValue(pair3.Key, out attrDict))
                        {
                            attrDict = new Dictionary<IAttribute, List<Tuple<int, ObjectId>>>();
                            attributes[pair3.Key] = attrDict;
                        }
                        List<Tuple<int, ObjectId>> usages;
                        // Usages are grouped by attribute instance as the dictionary key, so one
                        // attribute shared by many objects is serialized once with several
                        // references.
                        if (!attrDict.TryGetValue(pair3.Value, out usages))
                        {
                            usages = new List<Tuple<int, ObjectId>>();
                            attrDict.Add(pair3.Value, usages);
                        }
                        usages.Add(new Tuple<int, ObjectId>(pathIndex, masterId));
                    }
                }
            }
            ObjectId[] masterIdArray = masterIds.ToArray();
            // Sorting is required by CompactIds, and the index each id gets here is the one
            // written into the key rows, so the sort and the inverse map must happen before the
            // key rows are built.
            Array.Sort(masterIdArray);
            var inverse = new Dictionary<ObjectId, int>();
            for (int i = 0; i < masterIdArray.Length; i++)
            {
                inverse.Add(masterIdArray[i], i);
            }
            // Do this after the ids, because the order is important
            var attributeList = new List<IAttribute>();
            var flatAttributes = new Dictionary<Tuple<int, int>, List<int>>();
            foreach (var pair2 in attributes.Values)
            {
                foreach (var pair in pair2)
                {
                    attributeList.Add(pair.Key);
                    int attributeIndex = attributeList.Count - 1;
                    foreach (var usage in pair.Value)
                    {
                        var key = new Tuple<int, int>(usage.Item1, attributeIndex);
                        List<int> idRefs;
                        if (!flatAttributes.TryGetValue(key, out idRefs))
                        {
                            idRefs = new List<int>();
                            flatAttributes[key] = idRefs;
                        }
                        // The stored index points into the sorted masterIdArray, which
                        // UncompactIds rebuilds in the same order on load.
                        idRefs.Add(inverse[usage.Item2]);
                    }
                }
            }
            info.AddValue("paths", paths.ToArray());
            int[] versionNumbers;
            int[][] idRanges;
            CompactIds(masterIdArray, out versionNumbers, out idRanges);
            info.AddValue("versionNumbers", versionNumbers);
            info.AddValue("idRanges", idRanges);
            info.AddValue("attributeIndex", attributeList.ToArray());
            var keys = new int[flatAttributes.Count][];
            int keyIndex = 0;
            // flatten out the int lists for the keys, which we can only look up in bulk
            foreach (var kvp in flatAttributes)
            {
                // Example: path 2, attribute 7, used by sorted master ids 0 and 4, gives the row
                // {2,7,0,4}.
                int[] keyArray = new int[kvp.Value.Count + 2];
                keyArray[0] = kvp.Key.Item1;
                keyArray[1] = kvp.Key.Item2;
                kvp.Value.CopyTo(keyArray, 2);
                keys[keyIndex++] = keyArray;
            }
            info.AddValue("keys", keys);

            var layerNames = new Pair<String, int>[layerTable.Count];
            var layerAttributes = new IAttribute[layerTable.Count][];
            int layerIndex = 0;
            foreach (var item in layerTable)
            {
                // The integer half of the layer name pair is always written as 0; only the name is
                // read back.
                layerNames[layerIndex] = new Pair<string, int>(item.Key, 0);
                IAttribute[] attrs = item.Value.Values.ToArray();
                layerAttributes[layerIndex] = attrs;
                layerIndex++;
            }
            info.AddValue("layerNames", layerNames);
            info.AddValue("layerAttributes", layerAttributes);

            info.AddValue("createdInVersion", createdInVersion);
            // Redirects deserialization to the AttributeTableDef_v1 proxy type, which then fills
            // this object through SetObjectData.
            DeserializationProxy.SetType(info, typeof(AttributeTableDef_v1));
        }

        /// <summary>
        /// Rebuilds the tables without Backup calls, since this runs while loading, not as a user
        /// edit.
        /// </summary>
        internal void SetObjectData(AttributeTableDef_v1 data)
        {
            IList<ObjectId> masterIds;
            // A non-empty masterIds array is used directly; otherwise the ids come from the
            // compacted versionNumbers/idRanges written by GetObjectData.
            if (data.masterIds.Length != 0)
                masterIds = data.masterIds;
            else
                masterIds = UncompactIds(data.versionNumbers, data.idRanges);

            foreach (var keyList in data.keys)
            {
                var path = InstanceMonikerList.Empty;
                // -1 marks the empty path, matching the pathIndex written for paths with no
                // monikers.
                if (keyList[0] != -1)
                {
                    path =
                        InstanceMonikerList.Create(data.paths[keyList[0]]);
                }

                var attribute = data.attributeIndex[keyList[1]];

                // Entries from index 2 onward are indexes into masterIds, one per object that
                // carries this attribute.
                for (int i = 2; i < keyList.Length; i++)
                {
                    SetAttributeNoBackup(path, masterIds[keyList[i]], attribute);
                }
            }
            // Second input form: each entry is {pathIndex, masterIdIndex, attribute}, indexing the
            // uncompacted data.masterIds array directly.
            foreach (object[] pair in data.attributes)
            {
                InstanceMonikerList path;
                if ((int)pair[0] == -1)
                    path = InstanceMonikerList.Empty;
                else
                    path =
                        InstanceMonikerList.Create(data.paths[(int)pair[0]]);

                ObjectId masterId = data.masterIds[(int)pair[1]];

                SetAttributeNoBackup(path, masterId, (IAttribute)pair[2]);
            }

            // layerNames and layerAttributes are parallel arrays, so entry i of one belongs to
            // entry i of the other.
            for (int i = 0; i < data.layerNames.Length; i++)
            {
                string name = data.layerNames[i].First;
                foreach (var layerAttr in data.layerAttributes[i])
                {
                    SetAttributeNoBackup(name, layerAttr);
                }
            }
            createdInVersion = data.createdInVersion;
        }

        /// <summary>
        /// static method used to optimize monquer paths to save memory and reduce the file size
        /// </summary>
        /// <param name="paths"></param>
        private static void OptimizeMonikerPaths(IMoniker<IInstance>[][] paths)
        {
            if (paths == null || paths.Length < 1)
                return;
            Dictionary<IMoniker<IInstance>, IMoniker<IInstance>> dict = new Dictionary<IMoniker<IInstance>, IMoniker<IInstance>>();
            foreach (var arr in paths)
            {
                if (arr == null || arr.Length < 1)
                    continue;
                for (int i = 0; i < arr.Length; i++)
                {
                    IMoniker<IInstance> moniker = arr[i];
                    if (moniker == null)
                        continue;
                    IMoniker<IInstance> storedItem;
                    if (dict.TryGetValue(moniker, out storedItem) && storedItem != null)
                    {
                        // An equal moniker is only substituted when its runtime type also matches,
                        // so equality across different moniker types never swaps an instance for
                        // one of another type.
                        if (storedItem.GetType() == moniker.GetType())
                        {
                            // The exact same thing.  We can assume all of the parserd moniker data is the same 
                            arr[i] = storedItem;
                        }
                    }
                    else
                    {
                        dict[moniker] = moniker;
                    }
                }
            }
        }
        #endregion
    }
}
