using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.Serialization;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Definition containing the information used to create the body of a <see cref="NominalThread"/>.
    /// </summary>
    /// <seealso cref="NominalThread"/>
    /// <seealso cref="NominalThread.Create(Part,IMoniker{NominalEdge},NominalThreadSizeChoice)"/>
    /// <seealso cref="NominalThread.Create(Part,IMoniker{NominalEdge},double?,NominalThreadSizeChoice)"/>
    [Serializable]
    public class NominalThreadDef : NominalBodyDef, INominalThreadDef, IHasLayerDef, IDefinitionWithPostUpdate, ISerializable, IHasDefinitionId
    {
        [XmlIntroducedIn(BuildVersion.MajorReleaseVersions._2009_Sp1)]
        private int createdInVersion;
        // NB: added "effective" field types for backward compatibility after OblaLio/FDM 3246 (Seed Naming).
        private ExtensibleEnum<NominalThreadType> effectiveThreadType = NominalThreadType.Custom;
        // NB: if changing default value of Depth, modify the effective default in 'NominalThread.GetEffectiveResult'
        private double? depth;
                private INominalThreadSizeChoice sizeChoice;
        private ObjectId lastThreadedBodyUpdateState = ObjectId.Empty;// to abort update if the threaded body has not changed
        [NonSerialized]
        private ChangeState lastThreadedBodyChangeState;// to abort update if the threaded body has not changed
        private ObjectId lastUpdateState = ObjectId.Empty; // to abort update if nothing has changed since the last time a set result was called
        [NonSerialized]
        private ChangeState lastChangeState; // to abort update if nothing has changed since the last time a set result was called
                private bool isSatisfied;
                private double effectiveOffset;
        private Point3D? startPointForDepth;
        private INominalThreadSizeChoiceFallbackData sizeChoiceFallbackData;

        private ISolidBody outerShellBody;

        private ThreadReferenceGeometry[] threadGeometryCandidates;
        private IMoniker<INominalEdge> lastThreadedEdge;
        private IMoniker<INominalFace> lastThreadedFace;

        private Association<IMoniker<IEvaluation>, NominalThreadFaceIndex> faceIndices;
        private Association<IMoniker<IEvaluation>, NominalThreadEdgeIndex> edgeIndices;

        private Dictionary<IMoniker<INominalFace>, BoxUV> threadedFaces;

        /// <summary>
        /// Used to determine if a particular document in the session is the most
        /// up to the date document that has any definitions being tracked. Using 
        /// this may improve performance for functionality that only applies to
        /// the latest state of the document.
        /// </summary>
        public static DefinitionGlobalUpdateState GlobalUpdateState
        {
            // While no tracker has been created in the session these getters return Empty without
            // creating the tracker singleton.
            get { return anyInSessionEver ? GlobalUpdateStateTracker.Instance.UpdateState : DefinitionGlobalUpdateState.Empty; }
        }

        /// <summary>
        /// Used to determine if a particular document in the session is the most
        /// up to the date document that has any definitions being tracked. Using 
        /// this may improve performance for functionality that only applies to
        /// the latest state of the document.
        /// </summary>
        public static DefinitionGlobalUpdateState CreationUpdateState
        {
            get { return anyInSessionEver ? GlobalUpdateStateTracker.Instance.CreationUpdateState : DefinitionGlobalUpdateState.Empty; }
        }

        /// <summary>
        /// Used to determine if a particular document in the session is the most
        /// up to the date document that has any definitions being tracked. Using 
        /// this may improve performance for functionality that only applies to
        /// the latest state of the document.
        /// </summary>
        public static DefinitionGlobalUpdateState DeletionUpdateState
        {
            get { return anyInSessionEver ? GlobalUpdateStateTracker.Instance.DeletionUpdateState : DefinitionGlobalUpdateState.Empty; }
        }

        /// <summary>
        /// Used to determine if a particular document in the session is the most
        /// up to the date document that has any definitions being tracked. Using 
        /// this may improve performance for functionality that only applies to
        /// the latest state of the document.
        /// </summary>
        public static DefinitionGlobalUpdateState CreationOrDeletionUpdateState
        {
            get { return anyInSessionEver ? GlobalUpdateStateTracker.Instance.CreationOrDeletionUpdateState : DefinitionGlobalUpdateState.Empty; }
        }

        // Tracks modification to a document in the session up to
        // the current version of the document. Useful for association this tracking
        // with checkpoints or undo positions. This is separate from version tracking 
        // because modification of parameter descriptors, for example, does not count
        // as a modification when saving a document, but should count when asking the 
        // questing 'is there any tracked content that has changed in this document'.
        public static DefinitionGlobalUpdateStateKey GlobalUpdateStateKey
        {
            get { return anyInSessionEver ? GlobalUpdateStateTracker.Instance.Key : DefinitionGlobalUpdateStateKey.Empty; }
        }

        /// <summary>
        /// Constructs a new <see cref="NominalThreadDef"/> instance.
        /// </summary>
        /// <remarks>
        /// Clients will normally construct a <see cref="NominalThread"/> instance instead, which will in turn construct this definition.
        /// </remarks>
        /// <param name="parent">The owner of this definition.</param>
        /// <param name="seedEdgeMoniker">The moniker of the edge used as a seed for the thread body.</param>
        /// <param name="depth">The depth of the thread body.  Ignored for Custom threads, Full threads, or if NULL then <see cref="NominalThreadDef.GetDefaultDepth"/> is used instead.</param>
        /// <param name="sizeChoice">The size and type of thread to create.</param>
        /// <param name="body">The initial body for the definition.  It will become immutable after this constructor is called.  It will not be disposed even if the constructor throws an exception.</param>
        /// <returns>The new definition.</returns>
        public NominalThreadDef(IPartDef parent, IMoniker<IGeometric> seedEdgeMoniker, double? depth, NominalThreadSizeChoice sizeChoice, ISolidBody body)
            : base(parent, body)
        {
            // New definitions start at version 600; changing Depth later raises this to the 2009
            // SP1 value.
            createdInVersion = 600;

            // A null size choice is rejected, so ThreadType returns Unknown only for definitions
            // where sizeChoice was never set by this constructor or the setter.
            if (sizeChoice == null)
            {
                throw Error.NotSupportedException(this);
            }
                        {
                string reason;
                // The size choice is written with the definition, so one that cannot be serialized
                // is rejected here instead of failing at save time.
                if (!XmlFieldSerializer.CheckSerializableObject(sizeChoice, out reason))
                {
                    throw Error.UnexpectedCaseException(reason);
                }
            }

            this.depth = depth;
            this.sizeChoice = sizeChoice;

            // The thread starts with a single candidate, the seed edge; further candidates are
            // added with AddThreadGeometryCandidate.
            threadGeometryCandidates = new ThreadReferenceGeometry[] { new ThreadReferenceGeometry(seedEdgeMoniker, null) };

            edgeIndices = new Association<IMoniker<IEvaluation>, NominalThreadEdgeIndex>();
            faceIndices = new Association<IMoniker<IEvaluation>, NominalThreadFaceIndex>();
            threadedFaces = new Dictionary<IMoniker<INominalFace>, BoxUV>();

            isSatisfied = false;
            effectiveOffset = 0;
            sizeChoiceFallbackData = null;

            // The outer shell body is created here, so a newly constructed definition always has
            // one.
            DemandOuterShellBody();
        }

        /// <summary>
        /// Clones the definition and then maps the ids that are contained
        /// within the definition according to the supplied mapping.
        /// </summary>
        /// <param name="other">The original, unremapped definition</param>
        /// <param name="backup">Flag to indicate if this a backup versus an Id remap</param>
        /// <returns>The cloned definition after performing the remap</returns>
        /// <seealso cref="Clone"/>
        protected NominalThreadDef(NominalThreadDef other, bool backup)
            : base(other, backup)
        {
            depth = other.depth;
            sizeChoice = other.sizeChoice;
            threadGeometryCandidates = other.threadGeometryCandidates;
            createdInVersion = other.createdInVersion;

            lastThreadedBodyUpdateState = other.lastThreadedBodyUpdateState;
            lastThreadedBodyChangeState = other.lastThreadedBodyChangeState;

            lastThreadedFace = other.lastThreadedFace;
            lastThreadedEdge = other.lastThreadedEdge;
            isSatisfied = other.isSatisfied;

            effectiveThreadType = other.effectiveThreadType;
            effectiveOffset = other.effectiveOffset;
            startPointForDepth = other.startPointForDepth;
            sizeChoiceFallbackData = other.sizeChoiceFallbackData;

            // Don't copy the data if it is merely being backed up or transposed
            if (backup)
            {
                // Data is not copied around/cloned/cached when backed up
                outerShellBody = other.outerShellBody;
            }
            else
            {
                if (other.outerShellBody == null)
                {
                    outerShellBody = null;
                }
                else
                {
                    outerShellBody = other.outerShellBody.Copy(null);
                }
            }

            // The index and face collections are copied, not shared, so edits on the clone do not
            // reach the original.
            AssociationHelper.CopyAssociationOnto(other.faceIndices, ref faceIndices);
            AssociationHelper.CopyAssociationOnto(other.edgeIndices, ref edgeIndices);
            DictionaryHelper.CopyDictionaryOnto(other.threadedFaces, ref threadedFaces);
        }


        /// <summary>
        /// <see cref="NominalThreadDef"/> has no nominal object but can produce an evaluation that is a nominal body.
        /// </summary>
        /// <param name="context">The context for which to create the nominal body.</param>
        /// <returns>The new nominal body.</returns>
        new public INominalThread GetEvaluation(IEvalContext context)
        {
            return (INominalThread)base.GetEvaluation(context);
        }

        /// <summary>
        /// The overridden create method called when the Body is accessed if it
        /// wasn't already accessed.
        /// </summary>
        /// <param name="context">The context for which to create the association parent.</param>
        /// <returns>The new association parent.</returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new NominalThread(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new NominalThreadDef(this, false);
        }

        protected internal override Definition CreateBackup()
        {
            return new NominalThreadDef(this, true);
        }

        #region Update and PostUpdate

        [NonSerialized]
        private static volatile bool anyInSessionEver;

        [NonSerialized]
        private bool updatePending;

        #region IDefinitionUpdateWorkerSupport implementation
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithPostUpdate.StaticKey;
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }
        #endregion IDefinitionUpdateWorkerSupport implementation

        /// <summary>
        /// Only a thread seeded on a solid body schedules a post-update; otherwise the base result
        /// is ignored and false is returned.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update())
            {
                return false;
            }

            // Do not update a thread that is anchored to a surface body.
            bool shouldUpdate = false;

            // GetContext is appropriate here as we are updating the definition.
            IEvalContext localContext = DocManager.Instance.GetContext(Document);

            // The first candidate that resolves to a live geometry with a live parent body
            // decides; later candidates are never looked at.
            foreach (ThreadReferenceGeometry candidate in threadGeometryCandidates)
            {
                if (candidate.GeometricMoniker.IsResolvable(Document, this))
                {
                    IEvaluation resolvedGeometric = candidate.GeometricMoniker.Resolve(localContext);
                    if (NominalHelper.IsAlive(resolvedGeometric))
                    {
                        INominalBody parentBody = resolvedGeometric.GetParentOrSelf<INominalBody>();
                        if (NominalHelper.IsAlive(parentBody))
                        {
                            shouldUpdate = parentBody.Type == DesignBodyType.Solid;
                            break;
                        }
                    }
                }
            }

            if (!shouldUpdate)
            {
                // NB: returning without setting updatePending to true, 
                // therefore the post-update doesn't rebuild the texture.
                return false;
            }

            updatePending = true;

            return true;
        }
        public void PostUpdate()
        {
            // The flag is cleared first so that an early return on a missing context still leaves
            // no update pending.
            updatePending = false;

            IEvalContext context = DocManager.Instance.GetContext(Document);
            if (context == null)
            {
                return;
            }

            // The evaluation is cast to the master interface, so the evaluation for this Id has to
            // implement it.
            INominalThreadMaster evaluation = ((INominalThreadMaster)context.GetEvaluation(Id));
            evaluation.UpdateGeometry(false);
        }
        #endregion

        protected internal override void Added(IDocument doc)
        {
            base.Added(doc);
            GlobalUpdateStateTracker.Instance.OnAdded(doc);
        }

        protected internal override void DeleteUnmanagedData()
        {
            // The document is read before the base call, because the tracker has to be told which
            // document the definition left.
            IDocument oldDoc = Document;
            base.DeleteUnmanagedData();
            if (outerShellBody != null)
            {
                outerShellBody.Dispose();
            }
            GlobalUpdateStateTracker.Instance.OnDeleteUnmanagedData(oldDoc);
        }

        protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
        {
            base.DocumentChanged(oldDoc, newDoc);
            GlobalUpdateStateTracker.Instance.OnDocumentChanged(oldDoc, newDoc);
        }

        protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            base.AdjustObjectIds(convertOldIdToNewId);
            GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
        }

        protected override void IdChanged(ObjectId oldId, ObjectId newId)
        {
            base.IdChanged(oldId, newId);
            GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
        }

        protected override void BackedUp()
        {
            base.BackedUp();
            GlobalUpdateStateTracker.Instance.OnModified(Document);
        }

        private sealed class GlobalUpdateStateTracker : DefinitionGlobalUpdateStateTracker<INominalThreadDef>
        {
            private GlobalUpdateStateTracker()
            {
                // Creating the singleton is what switches the static getters from Empty to the
                // tracker's state; the flag is never set back to false.
                anyInSessionEver = true;
            }

            public static GlobalUpdateStateTracker Instance { get { return Singleton<GlobalUpdateStateTracker>.Instance; } }
        }

        #region SERIALIZATION

        /// <summary>
        /// Special constructor used by deserialization.
        /// </summary>
        /// <param name="proxy">The serialization proxy</param>
        protected internal NominalThreadDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        #region ISerialization Implementation

        /// <summary>
        /// Populates serialization object data
        /// </summary>
        new public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("createdInVersion", createdInVersion);
            info.AddValue("depth", depth);
            info.AddValue("sizeChoice", sizeChoice);
            info.AddValue("isSatisfied", isSatisfied);
            info.AddValue("effectiveThreadType", effectiveThreadType);
            info.AddValue("effectiveOffset", effectiveOffset);
            // startPointForDepth is written only when it has a value; the reader has to treat a
            // missing entry as null.
            if (startPointForDepth.HasValue)
            {
                info.AddValue("startPointForDepth", startPointForDepth);
            }

            info.AddValue("sizeChoiceFallbackData", sizeChoiceFallbackData);
            info.AddValue("threadGeometryCandidates", threadGeometryCandidates);
            info.AddValue("lastThreadedEdge", lastThreadedEdge);
            info.AddValue("lastThreadedFace", lastThreadedFace);

            info.AddValue("faceIndices", ArrayHelper.Create(faceIndices));
            info.AddValue("edgeIndices", ArrayHelper.Create(edgeIndices));
            info.AddValue("threadedFaces", CollectionHelper.ToArray(threadedFaces));

            info.AddValue("lastThreadedBodyUpdateState", lastThreadedBodyUpdateState);
            info.AddValue("lastUpdateState", lastUpdateState);

            // Reading goes through the NominalThreadDef_v1 proxy, so the key names above must
            // match the names it reads.
            DeserializationProxy.SetType(info, typeof(NominalThreadDef_v1));
        }
        #endregion

        #region Private Methods
        internal void SetObjectData(NominalThreadDef_v1 data)
        {
            depth = data.depth;
            sizeChoice = data.sizeChoice;
            isSatisfied = data.isSatisfied;

            effectiveThreadType = data.effectiveThreadType;
            effectiveOffset = data.effectiveOffset;
            startPointForDepth = data.startPointForDepth;

            sizeChoiceFallbackData = data.sizeChoiceFallbackData;
            threadGeometryCandidates = data.threadGeometryCandidates;
            lastThreadedEdge = data.lastThreadedEdge;
            lastThreadedFace = data.lastThreadedFace;

            AssociationHelper.CopyAssociationOnto(data.faceIndices, ref faceIndices);
            AssociationHelper.CopyAssociationOnto(data.edgeIndices, ref edgeIndices);
            DictionaryHelper.CopyDictionaryOnto(data.threadedFaces, ref threadedFaces);

            lastThreadedBodyUpdateState = data.lastThreadedBodyUpdateState;
            lastUpdateState = data.lastUpdateState;

            createdInVersion = data.createdInVersion;

            // Each deserialized thread logs that threads were encountered.
            NominalThread.LogThreadFirstEncountered();
        }
        #endregion

        /// <summary>
        /// Writes the outer shell body of each thread into its own storage of the package part.
        /// </summary>
        public static void SaveOuterShellBodies(GeometrySerializationOptions options, ICollection<INominalThreadDef> bodies, IDocPackagePart part)
        {
            Argument.IsNotNull("bodies", bodies);
            Argument.IsNotNull("part", part);

            NameValueCollection contentTypeAttributes;
            // An empty extension means these options give no body format, so nothing is written at
            // all.
            string extension = BodySerializationHelper.GetExtensionAndContentTypeAttributes(options, out contentTypeAttributes);
            if (string.IsNullOrEmpty(extension))
            {
                return;
            }

            int bodyCount = 0;
            foreach (INominalThreadDef thread in bodies)
            {
                ISolidBody body = thread.OuterShellBody;
                if (body == null)
                {
                    continue;
                }

                // The name carries a running count plus the body's face and edge counts, e.g. the
                // third saved body with 12 faces and 30 edges gets "b3xf12xe30" plus the
                // extension. The count rises only for threads that have a body, so names stay
                // unique within the part.
                string storageName = string.Format("b{0}xf{1}xe{2}", ++bodyCount, body.Faces.Count, body.Edges.Count) + extension;
                DocPackageStorage storage = part.GetStorage(storageName, true);
                // A thread whose storage cannot be obtained is skipped and its body is not saved.
                if (storage == null)
                {
                    continue;
                }

                storage.ContentTypeAttributes.Add(contentTypeAttributes);
                // The thread's persistent id is stored on the storage so that loading can match
                // each body back to its thread.
                storage.RelationshipTypeFragment = StringHelper.ConvertToInvariantString(thread.PersistentId);
                using (Stream stream = new BufferedStream(storage.Open(FileMode.Create, FileAccess.Write)))
                {
                    BodySerializationHelper.Serialize(body, stream);
                }
            }
        }

        /// <summary>
        /// Reads the outer shell bodies stored in the package part back onto their threads.
        /// </summary>
        public static void LoadOuterShellBodies(IList<INominalThreadDef> threads, IDocPackagePart part, ImportModelerBody import)
        {
            Argument.IsNotNull("bodies", threads);
            Argument.IsNotNull("part", part);

            // Bodies are matched to threads by persistent id, so the loaded list must hold the
            // same threads, by id, that were saved.
            IDictionary<PersistentId, INominalThreadDef> threadsById = BodySerializationHelper.BuildPersistentIdDictionary<INominalThreadDef>(threads);
            foreach (KeyValuePair<string, DocPackageStorage> pair in part.GetAllExistingStoragePairs(null))
            {
                DocPackageStorage storage = pair.Value;
                ISolidBody body;
                INominalThreadDef thread;
                // Storages that do not load, or whose id matches no thread, leave that thread's
                // outer shell body unchanged.
                if (storage != null && BodySerializationHelper.LoadModelerBodyFromStorage<INominalThreadDef>(null, threadsById, pair.Key, storage, import, out body, out thread, null, null, null, false))
                {
                    ((NominalThreadDef)thread).outerShellBody = body;
                }
            }
        }

        #endregion //SERIALIZATION

        #region REMAP

        /// <summary>
        /// Provides a <see cref="System.Action">delegate</see> to perform an operation to remap any
        /// data on the definition, including evaluations, using the supplied <see cref="DefinitionIdMapping">mapping</see>.
        /// </summary>	
        /// <param name="mapping"></param>
        /// <returns></returns>
        new public Action RemapContents( DefinitionIdMapping mapping )
        {
            Action baseAction = base.RemapContents( mapping );
            return delegate ()
            {
                baseAction();
                // NOTE: not remapping the 'lastThreadedUpdateState', as that is stored as a plain objectId, rather than persistent
                faceIndices = FixUnmappedIds( faceIndices, mapping );
                edgeIndices = FixUnmappedIds( edgeIndices, mapping );
            };
        }

        public void OnRemapped()
        {
            base.OnRemapped();

            // We set this here because we can be doing
            // something that triggers a "Save as" which needs the thread
            // to be up-to-date.
            base.SetModified();

            // NB: SCDEV-1340, thread must regenerate its graph after remapping its Id (e.g. after paste | paste special
            DemandRawFormTemplate();
            // The flag is set right before the explicit PostUpdate, so the rebuild runs at once
            // after remapping and does not wait for the next update pass.
            updatePending = true;
            PostUpdate();
        }

        // NB: helper method added for resolution of SCDEV-1457
        private int CompareMonikersForDictionary(IMoniker key1, IMoniker key2)
        {
            BasicMoniker m1 = key1 as BasicMoniker;
            BasicMoniker m2 = key2 as BasicMoniker;

            if (m1 == null && m2 == null)
            {
                return 0;
            }
            else if (m1 == null)
            {
                return 1;
            }
            else if (m2 == null)
            {
                return -1;
            }

            ObjectId k1 = Document.GetObjectId(m1.Id);
            ObjectId k2 = Document.GetObjectId(m2.Id);
            if (k1.IsEmpty && !k2.IsEmpty)
            {
                return 1;
            }
            else if (!k1.IsEmpty && k2.IsEmpty)
            {
                return -1;
            }

            bool firstIdIsMine = IDefinition.ChildIds.Contains(k1);
            bool secondIdIsMine = IDefinition.ChildIds.Contains(k2);

            // Two keys that are both children of this definition compare equal, and FixUnmappedIds
            // throws on that.
            if (firstIdIsMine && secondIdIsMine) return 0;  // same thing - is mine now of course
            if (firstIdIsMine && !secondIdIsMine) return -1;  // first sorts before second.
            if (!firstIdIsMine && secondIdIsMine) return 1; // second sorts before first.
            return k1.CompareTo(k2); // whichever sorts before the other.
        }

        // NB: helper method added for resolution of SCDEV-1457
        private Association<IMoniker<IEvaluation>, TValue> FixUnmappedIds<TValue>(Association<IMoniker<IEvaluation>, TValue> association, DefinitionIdMapping mapping)
        {
            if (association == null)
            {
                return null;
            }

            if (mapping == null)
            {
                return association;
            }

            // Null and empty associations, and a null mapping, are returned as they are with no
            // copy.
            int count = association.Count;
            if (count <= 0)
            {
                return association;
            }

            // A new association is built instead of editing the old one in place, so keys can be
            // rewritten while the source is enumerated.
            Association<IMoniker<IEvaluation>, TValue> result = new Association<IMoniker<IEvaluation>, TValue>( count );

            foreach ( KeyValuePair<IMoniker<IEvaluation>, TValue> entry in association )
            {
                // Fix the key
                IMoniker<IEvaluation> key = entry.Key;
                BasicMoniker<IEvaluation> guidKey = key as BasicMoniker<IEvaluation>;
                if (guidKey != null)
                {
                    PersistentId id = guidKey.Id;
                    // Only keys whose ids belong to the mapping's original set are remapped; all
                    // other keys pass through unchanged.
                    if (mapping.IsOriginalPersistentId( id ))
                    {
                        PersistentId newId = id;
                        // If the id has no mapping, a fresh update state stands in for it and is
                        // added to the mapping, so later lookups of the same id resolve to the
                        // same placeholder.
                        if (!mapping.RemapId( ref newId ))
                        {
                            // new key doesn't exist - create a placeholder unless this Definition is not
                            // in a state to create a sensible placeholder
                            ObjectId placeholderId = Document.CreateUpdateState( this );
                            newId = Document.GetPersistentId( placeholderId );
                            mapping.AddMapping( id, newId );
                        }

                        // fix nested keys - niggly, but these are also part of the current Definition so we need an
                        // akward solution to let them fix their contents
                        (( IHasDefinitionId )entry.Key).RemapContents( mapping );
                    }
                }

                // Insert the new key/value pair in proper order                
                IMoniker<IEvaluation> otherKey;
                // Each value may belong to only one key; when two keys carry the same value, the
                // one that sorts first in CompareMonikersForDictionary is kept.
                if (result.TryGetKey( entry.Value, out otherKey ))
                {
                    // NB: for consistent RemapContent/FixUnmappedIds we must find the moniker to keep via ordering only, 
                    // and not via order-of-enumeration, because the order of the enumeration doesn't necessary match the 
                    // order of Ids in the document.
                    int compared = CompareMonikersForDictionary( otherKey, key );
                    // Equal ordering means two different keys cannot be told apart, so this throws
                    // instead of picking one by enumeration order.
                    if (compared == 0)
                    {
                        throw Error.UnexpectedCaseException( string.Format( "Conflicting keys {0} and {1} for NominalThreadEdgeIndex {2}", key, otherKey, entry.Value ) );
                    }
                    else if (compared > 0)
                    {
                        result.Add( key, entry.Value );
                    }
                }
                else
                {
                    result.Add( key, entry.Value );  // upsert ...
                }
            }

            return result;
        }
        #endregion

        internal ObjectId LastThreadedBodyUpdateState { get { return lastThreadedBodyUpdateState; } }
        internal ChangeState LastThreadedBodyChangeState { get { return lastThreadedBodyChangeState; } }
        internal ObjectId LastUpdateState { get { return lastUpdateState; } }
        internal ChangeState LastChangeState { get { return lastChangeState; } }
        public bool IsSatisfied { get { return isSatisfied; } }

        internal INominalThreadSizeChoiceFallbackData SizeChoiceFallbackData { get { return sizeChoiceFallbackData; } }

        /// <summary>
        /// Stores the results of a rebuild, with an undo record taken first so that undo brings
        /// back the previous results.
        /// </summary>
        internal void RecordUpdateResults(bool isSatisfied, ObjectId newThreadedBodyUpdateState, ChangeState newThreadedBodyChangeState, NominalThreadType effectiveThreadType, double effectiveOffset, Point3D? startPointForDepth,
            INominalThreadSizeChoiceFallbackData sizeChoiceFallbackData, IMoniker<INominalEdge> lastSeedEdge, IMoniker<INominalFace> lastSeedFace)
        {
            // The states are read before the backup, so the values recorded are those of the
            // update being stored.
            ObjectId localUpdateState = IDefinition.UpdateState;
            ChangeState localChangeState = ChangeState;

            // The fallback data must be serializable because it is written out with the
            // definition; this check runs even when the call below returns early.
            if (sizeChoiceFallbackData != null)
            {
                string reason;
                if (!XmlFieldSerializer.CheckSerializableObject(sizeChoiceFallbackData, out reason))
                {
                    throw Error.UnexpectedCaseException(reason);
                }
            }

            // NB: we still have an intentional backup here... only occurs once per Definition deserialization due to 
            // the "check for changes" logic.
            if (lastUpdateState == localUpdateState
                && lastChangeState == localChangeState
                && lastThreadedBodyUpdateState == newThreadedBodyUpdateState
                && lastThreadedBodyChangeState == newThreadedBodyChangeState)
            {
                return;
            }

            NominalThreadDef def = this;
            // The backup has to be taken before any field changes, because the undo record copies
            // the current values in its constructor.
            BackupIncremental<NominalThreadDef>(delegate
            {
                return new UndoRecordUpdateStatesAtLastUpdate(Document, def);
            }, new TransformBodyChange(Matrix.Identity), false);

            this.isSatisfied = isSatisfied;
            // set the states that we were last modified
            lastUpdateState = localUpdateState;
            lastChangeState = localChangeState;
            lastThreadedBodyUpdateState = newThreadedBodyUpdateState;
            lastThreadedBodyChangeState = newThreadedBodyChangeState;

            this.effectiveThreadType = effectiveThreadType;
            this.effectiveOffset = effectiveOffset;
            this.startPointForDepth = startPointForDepth;
            this.sizeChoiceFallbackData = sizeChoiceFallbackData;
            this.lastThreadedEdge = lastSeedEdge;
            this.lastThreadedFace = lastSeedFace;
        }

        public NominalThreadType ThreadType
        {
            get
            {
                if (sizeChoice == null)
                    return NominalThreadType.Unknown;
                else
                    return sizeChoice.Type;
            }
        }

        public NominalThreadType EffectiveThreadType
        {
            // NB: because effectiveThreadType is set during the call to UpdateResults
            // a backup is unnecessary.
            get { return effectiveThreadType; }
        }

        public double? Depth
        {
            get { return depth; }
            set
            {
                // Setting the same depth does nothing; any real change takes a backup and raises
                // the creation version to 2009 SP1.
                if (value == depth) return;

                Backup();
                depth = value;
                BumpDepthAlgorithmTo2009Sp1();
            }
        }

        public INominalThreadSizeChoice SizeChoice
        {
            get { return sizeChoice; }
            set
            {
                if (value == null)
                {
                    throw Error.NotSupportedException(this);
                }
                // Equal size choices are ignored, so no undo record is made; null is rejected
                // before the comparison.
                if (value.Equals(sizeChoice))
                {
                    return;
                }
                                {
                    string reason;
                    if (!XmlFieldSerializer.CheckSerializableObject(value, out reason))
                    {
                        throw Error.UnexpectedCaseException(reason);
                    }
                }

                Backup();
                sizeChoice = value;
            }
        }

        /// <summary>
        /// lazily created, uses SCDEV-2745 as the exemplar for reproducing... the body doesn't come out right, but it shouldn't crash the process at least
        /// </summary>
        public ISolidBody OuterShellBody
        {
            get { return outerShellBody; }
        }
        /// <summary>
        /// Creates an empty solid body on first demand, so the result is never null.
        /// </summary>
        public ISolidBody DemandOuterShellBody()
        {
            if (outerShellBody == null)
            {
                outerShellBody = ModelerHelper.CreateEmptySolidBody();
            }

            return outerShellBody;
        }

        public double EffectiveOffset
        {
            // NB: because effectiveOffset is set during the call to UpdateResults
            // a backup is unnecessary.
            get { return effectiveOffset; }
        }

        public Point3D? StartPointForDepth
        {
            // NB: because startPointForDepth is set during the call to UpdateResults
            // a backup is unnecessary.
            get { return startPointForDepth; }
        }

        public IList<ThreadReferenceGeometry> ThreadGeometryCandidates
        {
            get { return ListHelper.AsReadOnly(threadGeometryCandidates); }
        }

        public void AddThreadGeometryCandidate(ThreadReferenceGeometry candidate)
        {
            // A null candidate or moniker would fail when the candidates are resolved during
            // Update, so it is rejected up front.
            if (candidate == null || candidate.GeometricMoniker == null)
            {
                throw Error.UnexpectedCaseException("candidate == null || candidate.GeometricMoniker == null");
            }

            // if we already have this candidate, then we don't need to add it again
            foreach (ThreadReferenceGeometry currentCandidate in threadGeometryCandidates)
            {
                if (candidate.GeometricMoniker.Equals(currentCandidate.GeometricMoniker)
                && candidate.IsEnd == currentCandidate.IsEnd)
                {
                    return;
                }
            }

            // The backup precedes the array change so that undo restores the earlier candidate
            // list.
            Backup();
            threadGeometryCandidates = ArrayHelper.AppendOrCreate(threadGeometryCandidates, candidate);
        }

        public IMoniker<INominalEdge> LastSeedThreadedEdge
        {
            get { return lastThreadedEdge; }
        }

        public IMoniker<INominalFace> LastSeedThreadedFace
        {
            get { return lastThreadedFace; }
        }

        #region Limited Visibility Collections Support

        private IAssociation<IMoniker<IEvaluation>, NominalThreadFaceIndex> GetSurfaceIndices(NominalThreadDef def)
        {
            return def.faceIndices;
        }

        private IAssociation<IMoniker<IEvaluation>, NominalThreadFaceIndex> surfaceIndicesWrapper;
        public IAssociation<IMoniker<IEvaluation>, NominalThreadFaceIndex> FaceIndices
        {
            get
            {
                // The wrapper is created once and reads the field through the getter delegate, so
                // it stays valid after the field is replaced, as happens in the clone and
                // deserialization code.
                if (surfaceIndicesWrapper == null)
                {
                    surfaceIndicesWrapper = new VersionedAssociationFieldWrapper<IMoniker<IEvaluation>, NominalThreadFaceIndex, NominalThreadDef>(this, GetSurfaceIndices);
                }
                return surfaceIndicesWrapper;
            }
        }

        private IAssociation<IMoniker<IEvaluation>, NominalThreadEdgeIndex> GetEdgeIndices(NominalThreadDef def)
        {
            return def.edgeIndices;
        }

        private IAssociation<IMoniker<IEvaluation>, NominalThreadEdgeIndex> edgeIndicesWrapper;
        public IAssociation<IMoniker<IEvaluation>, NominalThreadEdgeIndex> EdgeIndices
        {
            get
            {
                if (edgeIndicesWrapper == null)
                {
                    edgeIndicesWrapper = new VersionedAssociationFieldWrapper<IMoniker<IEvaluation>, NominalThreadEdgeIndex, NominalThreadDef>(this, GetEdgeIndices);
                }
                return edgeIndicesWrapper;
            }
        }

        private IDictionary<IMoniker<INominalFace>, BoxUV> GetRealThreadedFacesDictionary(NominalThreadDef def)
        {
            return def.threadedFaces;
        }

        private IDictionary<IMoniker<INominalFace>, BoxUV> threadedFacesWrapper;
        public IDictionary<IMoniker<INominalFace>, BoxUV> ThreadedFaces
        {
            get
            {
                if (threadedFacesWrapper == null)
                {
                    threadedFacesWrapper = new VersionedDictionaryFieldWrapper<IMoniker<INominalFace>, BoxUV, NominalThreadDef>(this, GetRealThreadedFacesDictionary);
                }
                return threadedFacesWrapper;
            }
        }

        #endregion //Limited Visibility Collections Support

        #region ThreadVersioning
        private void BumpDepthAlgorithmTo2009Sp1()
        {
            // The version is only ever raised, never lowered, so threads already past 2009 SP1
            // keep their version.
            if (CreatedInVersion < BuildVersion.MajorReleaseVersions._2009_Sp1)
            {
                CreatedInVersion = BuildVersion.MajorReleaseVersions._2009_Sp1;
            }
        }


        // NB: The CreatedInVersion property identifies the OblaLio.exe version that created the nominal thread.
        // The thread update algorithm may change from time to time, and even more importantly the 
        // default depth calculation may change. Using this property, we can help ensure that content 
        // created in earlier versions still updates with the same shape even after our thread update algorithms improves.
        // 
        // Typically at the end of the version in which we introduce a new update algorith, we should bump the 
        // appropriate bits of thread definitions to reflect the increase in algorithm. 
        // See BumpDepthAlgorithmTo2009Sp1 or other similar methods for examples of "enumerating" the BuildVersion.
        public BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get { return (BuildVersion.MajorReleaseVersions)createdInVersion; }
            protected set
            {
                // An unchanged version takes no backup.
                if (createdInVersion == (int)value)
                {
                    return;
                }

                Backup();
                createdInVersion = (int)value;
            }
        }
        #endregion ThreadVersioning

        protected override bool IsLocked
        {
            get { return false; }
        }

        protected override bool IsLockedNormally
        {
            get { return false; }
        }

        ObjectId IHasLayerDef.LayerId
        {
            get { return base.LayerId; }
            set { base.LayerId = value; }
        }

        #region UNDO

        private class UndoRecordUpdateStatesAtLastUpdate : BackupDefinition<NominalThreadDef>
        {
            private ObjectId lastThreadedBodyUpdateState = ObjectId.Empty;// to abort update if the threaded body has not changed
            private ChangeState lastThreadedBodyChangeState;// to abort update if the threaded body has not changed
            private ObjectId lastUpdateState = ObjectId.Empty; // to abort update if nothing has changed since the last time a set result was called
            private ChangeState lastChangeState; // to abort update if nothing has changed since the last time a set result was called
            private bool lastIsSatisfied;
            private ExtensibleEnum<NominalThreadType> effectiveThreadType;
            private double effectiveOffset;
            private INominalThreadSizeChoiceFallbackData sizeChoiceFallbackData;
            private Point3D? startPointForDepth;
            private IMoniker<INominalEdge> lastThreadedEdge;
            private IMoniker<INominalFace> lastThreadedFace;
            /// <summary>
            /// Captures every rebuild result that RecordUpdateResults overwrites, so Apply can
            /// restore all of them together.
            /// </summary>
            public UndoRecordUpdateStatesAtLastUpdate(IDocument doc, NominalThreadDef def)
                : base(doc, def)
            {
                lastThreadedBodyUpdateState = def.lastThreadedBodyUpdateState;
                lastThreadedBodyChangeState = def.lastThreadedBodyChangeState;
                lastUpdateState = def.lastUpdateState;
                lastChangeState = def.lastChangeState;
                lastIsSatisfied = def.isSatisfied;
                effectiveThreadType = def.effectiveThreadType;
                effectiveOffset = def.effectiveOffset;
                startPointForDepth = def.startPointForDepth;
                sizeChoiceFallbackData = def.sizeChoiceFallbackData;
                lastThreadedEdge = def.lastThreadedEdge;
                lastThreadedFace = def.lastThreadedFace;
            }
            public override IUndoAction GetRedoAction()
            {
                // The redo action is built from the definition's current values, taken before
                // Apply puts the old ones back.
                return new UndoRecordUpdateStatesAtLastUpdate(Document, Definition);
            }

            public override void Apply()
            {
                // The base state is restored first, then the rebuild results are written straight
                // to the fields, so no further backups are made.
                base.Apply();
                Definition.lastUpdateState = lastUpdateState;
                Definition.lastChangeState = lastChangeState;
                Definition.lastThreadedBodyUpdateState = lastThreadedBodyUpdateState;
                Definition.lastThreadedBodyChangeState = lastThreadedBodyChangeState;
                Definition.isSatisfied = lastIsSatisfied;

                Definition.effectiveThreadType = effectiveThreadType;
                Definition.effectiveOffset = effectiveOffset;
                Definition.startPointForDepth = startPointForDepth;
                Definition.sizeChoiceFallbackData = sizeChoiceFallbackData;
                Definition.lastThreadedEdge = lastThreadedEdge;
                Definition.lastThreadedFace = lastThreadedFace;
            }
        }
        #endregion //UNDO
    }
}
