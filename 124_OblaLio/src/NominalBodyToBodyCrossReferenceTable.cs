/*
 * Records which nominal body definition, identified by document key and object id, owns each
 * modeler solid body, and answers lookups from a body to that definition. The mapping is one
 * static association shared by every table, while a separate table exists per target number only
 * to carry its own undo history. Instance hands out the table for ActiveTarget, creating it on
 * first use, and ChangingTarget moves pending undo actions into the next target's table before the
 * target switches. Each add and remove on the mapping can record an undo action from the partial
 * Undo file, and replaying those actions goes back through the same add and remove paths with
 * recording turned off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;
using System.Diagnostics;
namespace OblaLio {
    /// <summary>
    /// Nominal body to body cross reference table.
    /// </summary>
public sealed partial class NominalBodyToBodyCrossReferenceTable : DocumentRelatedUndoable
{
        #region Fields
        /// <summary>
        /// Static, so every per-target table reads and writes this same map. Entries are looked up
        /// by body key (TryGetValue) and also by their document and definition pair (TryGetKey,
        /// RemoveValue).
        /// </summary>
        private static readonly Association<Key<ISolidBody>, Pair<RuntimeDocumentKey, ObjectId<INominalBodyDef>>> modelerBodyToNomBodyDictionary = modelerBodyToNomBodyDictionary = new Association<Key<ISolidBody>, Pair<RuntimeDocumentKey, ObjectId<INominalBodyDef>>>();
        /// <summary>
        /// One table per target number, created on demand by Instance or ChangingTarget; no shown
        /// code removes an entry.
        /// </summary>
        private static Dictionary<int, NominalBodyToBodyCrossReferenceTable> targetMap = new Dictionary<int, NominalBodyToBodyCrossReferenceTable>();
        /// <summary>
        /// Guards targetMap, so lazy creation in Instance and the undo move in ChangingTarget
        /// cannot interleave.
        /// </summary>
        private static object padlock = new object();
        #endregion

        #region Constructor
        /// <summary>
        /// Private, so tables are only made by Instance or ChangingTarget, and both add the new
        /// table to targetMap at once.
        /// </summary>
        private NominalBodyToBodyCrossReferenceTable(int forTarget) : base(forTarget)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        ///  Gets the one and only instance of this class, one 
        /// per ActiveTarget
        /// </summary>
        public static NominalBodyToBodyCrossReferenceTable Instance
        {
            get
            {
                lock (padlock)
                {
                    // ActiveTarget is read inside the lock, so the lookup and any insertion below
                    // use the same key.
                    int targetKey = ActiveTarget;
                    NominalBodyToBodyCrossReferenceTable instance = null;
                    if (!targetMap.TryGetValue(targetKey, out instance))
                    {
                        instance = new NominalBodyToBodyCrossReferenceTable(targetKey);
                        targetMap.Add(targetKey, instance);
                    }
                    return instance;
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Dump Instance.
        /// </summary>
        /// <returns></returns>
        public static string DumpInstance()
        {
            // This reads targetMap under padlock. Each table dumps the same shared association,
            // so entries repeat once per target.
            lock (padlock)
            {
                // The header gives the number of target tables, not the number of bodies.
                string ret = string.Format("{0} Tables:\n", targetMap.Count);
                foreach (var item in targetMap)
                {
                    // Formatting item.Value calls ToString, which adds the target and the total
                    // body count of the shared association.
                    ret += string.Format("Target {0} {1} Table {2} :\n", item.Key, item.Key == ActiveTarget ? "(Active)" : "", item.Value);
                    ret += item.Value.Dump();
                }
                return ret;
            }
        }

        /// <summary>
        /// Dump table.
        /// </summary>
        /// <returns></returns>
        public string Dump()
        {
            string ret = "";
            foreach (var entry in modelerBodyToNomBodyDictionary)
            {
                // The key's value, the owning document key and the raw definition id make one
                // tab-indented line per mapping.
                ret += string.Format("\tSolidBody {0}, Target {1}, Objectid {2}\n", entry.Key.Value, entry.Value.First, entry.Value.Second.Id.Value);
            }
            return ret;
        }

        /// <summary>
        /// Called when ActiveTarget is about to change.
        /// </summary>
        /// <param name="toTarget"></param>
        public void ChangingTarget(int toTarget)
        {
            lock (padlock)
            {
                // Switching to the target that is already active moves nothing.
                if (ActiveTarget != toTarget)
                {
                    NominalBodyToBodyCrossReferenceTable other = null;
                    // The destination table is created here if needed, so the moved actions always
                    // have a table to go to.
                    if (!targetMap.TryGetValue(toTarget, out other))
                    {
                        other = new NominalBodyToBodyCrossReferenceTable(toTarget);
                        targetMap.Add(toTarget, other);
                    }
                    if (!CurrentUndoMark.IsEmpty)
                    {
                        // The current mark is handled as a BasicUndoMark so its list of actions
                        // can be read and cleared.
                        BasicUndoMark mine = CurrentUndoMark as BasicUndoMark;

                        // Actions are copied one at a time in their list order, so they keep the
                        // order in which they were recorded.
                        var toBeMoved = mine.UndoActions;
                        for (int i = 0; i < toBeMoved.Count; i++)
                        {
                            other.AddUndoAction(toBeMoved[i]);
                        }
                        // Clearing after the copy leaves each action held by the destination table
                        // only, so it is not undone from both targets.
                        mine.Clear();
                        // This next line makes sure that any references to the mark don't change
                        CurrentUndoMark = mine;
                    }
                }
            }
        }

        #region Find the NominalBodyDef associated with a SolidBody in a ModelerBody
        /// <summary>
        /// A null body fails at once; otherwise the lookup goes by the body's key.
        /// </summary>
        internal bool TryGetExistingNominalBodyIdAndDocumentFromModelerBody(ISolidBody body, out RuntimeDocumentKey docKey, out ObjectId id)
        {
            if (body == null)
                return TryGetHelper.Failed<RuntimeDocumentKey, ObjectId>(out docKey, out id);

            return this.TryGetExistingNominalBodyIdAndDocumentFromModelerBody(body.Key, out docKey, out id);
        }

        /// <summary>
        /// Unlike GetExistingNominalBodyDefFromModelerBody, this reads the association without
        /// Lock() and does not check that the document or definition still exists; it gives back
        /// the untyped ObjectId held inside the typed one.
        /// </summary>
        internal bool TryGetExistingNominalBodyIdAndDocumentFromModelerBody(Key<ISolidBody> bodyKey, out RuntimeDocumentKey docKey, out ObjectId id)
        {
            Pair<RuntimeDocumentKey, ObjectId<INominalBodyDef>> docID = default;
            if (!modelerBodyToNomBodyDictionary.TryGetValue(bodyKey, out docID))
                return TryGetHelper.Failed<RuntimeDocumentKey, ObjectId>(out docKey, out id);

            docKey = docID.First;
            id = docID.Second.Id;
            return true;
        }
        /// <summary>
        /// Given an IDocument 
        /// assert every NominalBodyDef's RawFormTemplate existing in the map.
        /// </summary>
        /// <param name="doc"></param>
        [Conditional("DEBUG")]
        void AssertValidForward(IDocument doc)
        {
            // Only compiled into calls when DEBUG is defined. It walks the document's nominal body
            // definitions and looks up the body of each one that has a RawFormTemplate.
            if (doc == null)
                return;

            foreach (INominalBodyDef nomBodyDef in Walk.Filter<INominalBodyDef>(doc.Definitions))
            {
                if (nomBodyDef.RawFormTemplate != null)
                {
                    ISolidBody body = nomBodyDef.RawFormTemplate.Body;
                    INominalBodyDef nomBodyDef2 = this.GetExistingNominalBodyDefFromModelerBody(body);
                }
            }
        }

        /// <summary>
        /// For each Modeler body in our table
        /// assert the NominalBodyDef associate exists in "doc"
        /// </summary>
        /// <param name="doc"></param>
        [Conditional("DEBUG")]
        void AssertValidBackward(IDocument doc)
        {
            if (doc == null)
                return;

            foreach (var item in modelerBodyToNomBodyDictionary)
            {
                var key = item.Key;
                var docId = item.Value;

                // Entries owned by other documents are skipped, since their ids cannot be resolved
                // in this one.
                if (docId.First != doc.RuntimeKey)
                {
                    continue;
                }
                var id = docId.Second;
                var def = id.Resolve(doc);

                if (def != null)
                {
                    if (def.RawFormTemplate != null)
                    {
                        if (def.RawFormTemplate.Body != null)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls to this method are dropped from builds without DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        public void AssertValid(IDocument doc)
        {
            if (doc == null)
                return;

            try
            {
                return;
            }
            catch (Exception ex)
            {
                return;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Passes no definition being changed, so the body-key consistency check in the core
        /// overload is skipped.
        /// </summary>
        public INominalBodyDef GetExistingNominalBodyDefFromModelerBody(ISolidBody body)
        {
            return GetExistingNominalBodyDefFromModelerBody(body, null);
        }

        /// <summary>
        /// A null body gives null instead of a failed key lookup.
        /// </summary>
        internal INominalBodyDef GetExistingNominalBodyDefFromModelerBody(ISolidBody body, INominalBodyDef nomBodyDefBeingChanged)
        {
            if (body == null)
                return null;
            else
                return GetExistingNominalBodyDefFromModelerBody(body.Key, nomBodyDefBeingChanged);
        }
        internal INominalBodyDef GetExistingNominalBodyDefFromModelerBody(Key<ISolidBody> bodyKey)
        {
            return GetExistingNominalBodyDefFromModelerBody(bodyKey, null);
        }
        /// <summary>
        /// When the mapping exists but its document is no longer known to DocManager, this returns
        /// false even though id has already been set from the mapping.
        /// </summary>
        internal bool TryGetExistingNominalBodyDocumentFromModelerBody(Key<ISolidBody> bodyKey, out IDocument doc, out ObjectId<INominalBodyDef> id)
        {
            Pair<RuntimeDocumentKey, ObjectId<INominalBodyDef>> docId = default;
            if (!modelerBodyToNomBodyDictionary.TryGetValue(bodyKey, out docId))
                return TryGetHelper.Failed<IDocument, ObjectId<INominalBodyDef>>(out doc, out id);

            doc = DocManager.Instance.GetDocumentByRuntimeKey(docId.First);
            id = docId.Second;
            return doc != null;
        }

        /// <summary>
        /// Only compiled into calls when DEBUG is defined.
        /// </summary>
        [Conditional("DEBUG")]
        void AssertCorrectDocument(Key<ISolidBody> bodyKey, IDocument doc)
        {
            this.GetExistingNominalBodyDefFromModelerBody(bodyKey);
        }
        /// <summary>
        /// Core lookup, run under Lock(): body key to pair, pair to document through DocManager,
        /// then the id is resolved in that document, with null at the first step that fails.
        /// </summary>
        internal INominalBodyDef GetExistingNominalBodyDefFromModelerBody(Key<ISolidBody> bodyKey, INominalBodyDef nomBodyDefBeingChanged)
        {
            using (Lock())
            {
                Pair<RuntimeDocumentKey, ObjectId<INominalBodyDef>> docId = default;
                if (!modelerBodyToNomBodyDictionary.TryGetValue(bodyKey, out docId))
                    return null;

                IDocument doc = DocManager.Instance.GetDocumentByRuntimeKey(docId.First);
                if (doc == null)
                    return null;

                INominalBodyDef nomBodyDef = docId.Second.Resolve(doc);
                // The mapping names a definition that no longer resolves in its document, so null
                // is returned.
                if (nomBodyDef == null)
                    return nomBodyDef;

                // check during changes
                if (nomBodyDefBeingChanged != null)
                {
                    // While a definition is being changed, any other definition found here is only
                    // trusted if its template body still has this key. For example, if key K maps
                    // to definition A but A's template now holds a body with another key, the
                    // lookup gives null.
                    if (nomBodyDef != nomBodyDefBeingChanged)
                    {
                        if (nomBodyDef.RawFormTemplate == null || nomBodyDef.RawFormTemplate.Body == null || nomBodyDef.RawFormTemplate.Body.Key != bodyKey)
                            return null;
                    }
                }
                return nomBodyDef;
            }
        }
        #endregion Find the NominalBodyDef associated with a SolidBody in a ModelerBody

        #region Remove an old reference from a NominalBodyDef to a ModelerBody
        /// <summary>
        /// Public path for removal; it always records an undo action when something is removed.
        /// </summary>
        internal void RemoveModelerBodyBackReference(IDocument doc, ObjectId id)
        {
            this.RemoveModelerBodyBackReference(doc, id, true);
        }
        void RemoveModelerBodyBackReference(IDocument doc, ObjectId id, bool doBackup)
        {
            // A null document is ignored, and no undo action is recorded.
            if (doc == null)
                return;

            this.RemoveModelerBodyBackReference(doc.RuntimeKey, id, doBackup);
        }
        void RemoveModelerBodyBackReference(RuntimeDocumentKey docKey, ObjectId id, bool doBackup)
        {
            using (Lock())
            {
                // The removal goes by the owning document and definition, so the pair is built
                // first and used to find the body key it maps from.
                Pair<RuntimeDocumentKey, ObjectId<INominalBodyDef>> docId = new Pair<RuntimeDocumentKey, ObjectId<INominalBodyDef>>(docKey, new ObjectId<INominalBodyDef>(id));
                Key<ISolidBody> bodyKey;
                // If no body is mapped to this definition, nothing changes and no undo action is
                // recorded.
                if (!modelerBodyToNomBodyDictionary.TryGetKey(docId, out bodyKey))
                    return;

                bool ok = modelerBodyToNomBodyDictionary.RemoveValue(docId);
                // doBackup is false when an undo action replays this, so replaying does not record
                // a new action.
                if (doBackup)
                    base.AddUndoAction(new UndoRemoveModelerBodyBackReference(docKey, id, bodyKey));
            }
        }
        #endregion Remove an old reference from a NominalBodyDef to a ModelerBody

        #region Add a new reference from a ModelerBody to a NominalBodyDef

        /// <summary>
        /// body must not be null because its key is read here; the change is always recorded for
        /// undo.
        /// </summary>
        internal void AddModelerBodyBackReference(IDocument doc, ObjectId id, ISolidBody body)
        {
            this.AddModelerBodyBackReference(doc, id, body.Key, true);
        }

        void AddModelerBodyBackReference(IDocument doc, ObjectId id, Key<ISolidBody> key, bool doBackup)
        {
            // A null document is ignored, and no undo action is recorded.
            if (doc == null)
                return;

            this.AddModelerBodyBackReference(doc.RuntimeKey, id, key, doBackup);
        }

        void AddModelerBodyBackReference(RuntimeDocumentKey docKey, ObjectId id, Key<ISolidBody> bodyKey, bool doBackup)
        {
            using (Lock())
            {
                Pair<RuntimeDocumentKey, ObjectId<INominalBodyDef>> docId = new Pair<RuntimeDocumentKey, ObjectId<INominalBodyDef>>(docKey, new ObjectId<INominalBodyDef>(id));
                
                // What happens when the body key is already mapped depends on Association.Add.
                modelerBodyToNomBodyDictionary.Add(bodyKey, docId);

                // The recorded action removes this mapping again when it is applied.
                if (doBackup)
                    base.AddUndoAction(new UndoAddModelerBodyBackReference(docKey, id, bodyKey));
            }
        }
        #endregion Add a new reference from a ModelerBody to a NominalBodyDef

        #region Debug
        /// <summary>
        /// Debug FaceCount.
        /// </summary>
        public int DebugFaceCount
        {
            // Sums the faces of each mapped body the modeler still finds by key; bodies it cannot
            // find add nothing. As the map is shared, this covers every target.
            get
            {
                int count = 0;
                foreach (Key<ISolidBody> key in modelerBodyToNomBodyDictionary.Keys)
                {
                    // A key holds both the body's value and the modeler it belongs to, and both
                    // are needed to fetch the body.
                    ISolidBody solid = DefaultModeler.Modeler.GetByKey<ISolidBody>(key.Value, key.Modeler);
                    if (solid != null)
                        count += solid.Faces.Count;
                }
                return count;
            }
        }

        /// <summary>
        /// Debug EdgeCount.
        /// </summary>
        public int DebugEdgeCount
        {
            // Same walk as DebugFaceCount, summing edges instead.
            get
            {
                int count = 0;
                foreach (Key<ISolidBody> key in modelerBodyToNomBodyDictionary.Keys)
                {
                    ISolidBody solid = DefaultModeler.Modeler.GetByKey<ISolidBody>(key.Value, key.Modeler);
                    if (solid != null)
                        count += solid.Edges.Count;
                }
                return count;
            }
        }
        #endregion // Debug

        /// <summary>
        /// ToString.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The body count is that of the shared association, so it is the same for every
            // target's table.
            return "NominalBodyToBodyCrossReferenceTable - Target : " + base.Target + ", Total bodies: " + modelerBodyToNomBodyDictionary.Count;
        }
        #endregion

}
}
