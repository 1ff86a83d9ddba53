/*
 * Keeps the session's registry of open documents, keyed by runtime key, with side tables for each
 * document's path, name, data-loss flag, relationship targets and holders. Adding and removing go
 * through AddDocument and RemoveDocument. They record undo actions, change the registry under a
 * monitor on allDocuments, bump a shared update-state sequence number, and raise static events
 * that also clear the cached watermark answer. Holders registered with RegisterHolder keep
 * documents in use: GetRemovableDocuments spares every document reachable through relationships
 * from a held document, and RetireUnusedDocuments removes the rest once an optional save handler
 * agrees. The nested undo actions and undoable provider let the transaction system replay adds and
 * removes and enumerate documents for undo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Used through the Instance singleton. Most instance state lives in dictionaries keyed by an
    /// int document key, and only some of them are guarded by a lock, as noted on each member.
    /// </summary>
    public class DocManager
    {
        #region EvalContext

        /// <summary>
        /// Returns null for a null document instead of letting GetContext reject it; otherwise
        /// gives the context stored on the DocumentBase.
        /// </summary>
        public static IEvalContext GetEvalContext(IDocument doc)
        {
            return doc is null ? (IEvalContext)null : Instance.GetContext( doc );
        }

        #endregion

        #region Retention

        /// <summary>
        /// Visit all documents identified by the condition and expansion functions
        /// </summary>
        /// <param name="doc">Document to visit</param>
        /// <param name="condition">Condition that must be matched in order for expansion to take place</param>
        /// <param name="expand">Expansion function, takes a document and returns all documents to look at</param>
        static void VisitDocuments( IDocument doc, Predicate<IDocument> condition, Converter<IDocument, IEnumerable<IDocument>> expand )
        {
            // Works as an if: the body expands once and then breaks. The condition runs on every
            // document before it is expanded, so returning false both skips a document and stops
            // the walk below it. The condition is the only guard against cycles.
            while( doc != null && ( condition is null || condition( doc ) ) && expand != null )
            {
                foreach( IDocument child in expand( doc ) )
                {
                    VisitDocuments( child, condition, expand );
                }
                break;
            }
        }

        /// <summary>
        /// Lazily yields the target of each outgoing relationship. A document targeted by two
        /// relationships is yielded twice.
        /// </summary>
        static IEnumerable<IDocument> WalkRelatedDocuments( IDocument doc )
        {
            return from rel in doc.Relationships select rel.Target;
        }

        /// <summary>
        /// Visit all relationships from a specified document
        /// </summary>
        /// <param name="seed">Starting document for document relationship traversal</param>
        /// <param name="pred">Predicate that guides the traversal (or null for everything)</param>
        static void VisitRelatedDocumentGroup( IDocument seed, Predicate<IDocument> pred )
        {
            // Follows outgoing relationship targets from the seed, guided only by pred.
            VisitDocuments( seed, pred, WalkRelatedDocuments );
        }

        /// <summary>
        /// Get the complete set of documents related to a given document via the relationships in the <paramref name="seed"/> document
        /// This means that their named relationship points back to <paramref name="seed"/>
        /// </summary>
        /// <param name="seed">Document to start survey from</param>
        /// <param name="pred">Condition that must be satisfied for documents to be added (or null if there is no condition)</param>
        static ICollection<IDocument> GetRelatedDocumentGroup( IDocument seed, Predicate<IDocument> pred )
        {
            while( true )
            {
                // Collected in visit order, starting with the seed when it passes pred.
                List<IDocument> related = new List<IDocument>();
                VisitRelatedDocumentGroup( seed, doc =>
                {
                    // A document is added and expanded only if it is not yet in the list and pred
                    // is null or accepts it. Returning false for documents already seen ends
                    // cycles. For example, with A to B and B to A, starting from A adds A, then B,
                    // then stops at A again, giving [A, B].
                    if( !( related.Contains( doc ) || !( pred is null ) && !pred( doc ) ) )
                    {
                        related.Add( doc );

                        return true;
                    }

                    return false;
                } );

                return CollectionHelper.AsReadOnly<IDocument>( related );
            }
        }

        public static ICollection<IDocument> GetRelatedDocumentGroup( IDocument seed )
        {
            return GetRelatedDocumentGroup( seed, null );
        }

        /// <summary>
        /// Returns the managed documents that no holder other than ignoreHolder reaches, directly
        /// or through relationship targets. For example, a holder holding A with A targeting B,
        /// plus an unrelated C, gives {C}.
        /// </summary>
        public HashSet<IDocument> GetRemovableDocuments( IDocHolder ignoreHolder = null )
        {
            while( true )
            {
                // Starts by assuming every managed document can go, then strikes out whatever a
                // held document reaches.
                HashSet<IDocument> toRemove = new HashSet<IDocument>( allDocuments.Values );

                // Every doc key held by any holder, or by all holders except ignoreHolder. The
                // same key from several holders collapses into one.
                HashSet<int> heldDocKeys = new HashSet<int>( ignoreHolder is null
                                    ? holderToDocKeys.Values.SelectMany( s => s )
                                    : holderToDocKeys.Where( pair => pair.Key != ignoreHolder ).SelectMany( pair => pair.Value ) );

                // Relationship targets are read once per document up front, so each traversal
                // below looks them up in this snapshot rather than enumerating Relationships
                // again.
                Dictionary<IDocument, IDocument[]> relationships = toRemove.ToDictionary( d => d, d =>
                {
                    IDocument[] result = WalkRelatedDocuments( d ).ToArray();

                    return result;
                } );

                // Held keys no longer in allDocuments are skipped by the TryGetValue.
                foreach( int docKey in heldDocKeys )
                {
                    if( allDocuments.TryGetValue( docKey, out IDocument heldDoc ) )
                    {
                        HashSet<IDocument> checkedDocs = new HashSet<IDocument>();

                        // Expansion happens only for documents still in toRemove. Every such
                        // document is a key of the snapshot, so the dictionary lookup cannot miss.
                        // A held document already struck out by an earlier traversal is not walked
                        // again.
                        VisitDocuments( heldDoc, d =>
                        {
                            if( checkedDocs.Contains( d ) || !toRemove.Contains( d ) )
                            {
                                return false;
                            }

                            checkedDocs.Add( d );

                            return true;
                        }, doc => relationships[ doc ] );

                        // Everything this held document reaches is kept.
                        toRemove.ExceptWith( checkedDocs );
                    }
                }

                return toRemove;
            }
        }

        /// <summary>
        /// Returns false only when the save handler declines, and in that case no document is
        /// removed. It returns true when nothing was removable or all removable documents were
        /// removed.
        /// </summary>
        public bool RetireUnusedDocuments( bool useSaveHandler = true, bool addundo = true )
        {
            while( true )
            {
                // The static suspendPadlock serializes retirement runs, so two callers cannot
                // compute and remove overlapping sets at once.
                lock( suspendPadlock )
                {
                    HashSet<IDocument> toRemove = GetRemovableDocuments();

                    if( toRemove.Count == 0 )
                    {
                        return true;
                    }

                    if( useSaveHandler && ! ( saveHandler is null ) )
                    {
                        // Only modified documents are passed on. The array can be empty, and the
                        // handler is still called then.
                        ICollection<IDocument> modifiedDocuments = toRemove.Where( doc => doc.IsModified ).ToArray();

                        if( !saveHandler( modifiedDocuments ) )
                        {
                            return false;
                        }
                    }

                    foreach( IDocument doc in toRemove )
                    {
                        // Each document goes through the full RemoveDocument path, with undo
                        // recording controlled by addundo.
                        RemoveDocument( doc, addundo );
                    }
                }

                return true;
            }
        }

        #endregion

        #region Save Handler
        /// <summary>
        /// Called by RetireUnusedDocuments with the modified documents about to be removed.
        /// Returning false cancels the whole retirement.
        /// </summary>
        private Func<ICollection<IDocument>, bool> saveHandler;

        [SuppressMessage("ReSharper", "ConditionIsAlwaysTrueOrFalse")]
        public Func<ICollection<IDocument>, bool> SaveHandler
        {
            get { return saveHandler; }
            set { saveHandler = value; }
        }

        private static IList<IDocument> GetModifiedDocuments( IEnumerable<IDocument> documents )
        {
            // Null entries are dropped as well as unmodified ones.
            return new List<IDocument>( documents.Where( doc => doc != null && doc.IsModified ) );
        }

        public static IList<IDocument> GetModifiedDocuments( IDocument rootDoc )
        {
            // Covers the seed and every document reachable through its relationship targets.
            return GetModifiedDocuments( GetRelatedDocumentGroup( rootDoc ) );
        }

        public static IList<IDocument> GetModifiedDocumentsInSession()
        {
            // Only Regular, complete documents are checked, because Documents filters with
            // DocumentStates.Regular.
            return GetModifiedDocuments( Instance.Documents );
        }

        public static IList<string> GetDocumentNames(IEnumerable<IDocument> documents)
        {
            // Names come back in input order. Documents without a recorded or derived name give
            // string.Empty.
            return new List<string>(from doc in documents
                                    select Instance.GetDocumentName(doc));
        }

        /// <summary>
        /// Exposes the list field itself, so callers add and remove resolvers on the live list.
        /// </summary>
        public ICollection<IFileLoadResolver> FileLoadResolvers => fileLoadResolvers;
        #endregion


        #region Private Construction and Initialization
        private readonly List<IFileLoadResolver> fileLoadResolvers = new List<IFileLoadResolver>();
        /// <summary>
        /// The registry itself, keyed by RuntimeKey.Value. Reads and writes in this class take the
        /// ThreadHelper monitor on this dictionary.
        /// </summary>
        private readonly Dictionary<int, IDocument> allDocuments = new Dictionary<int, IDocument>();
        /// <summary>
        /// Path and name tables are keyed through GetDocumentKey (DocumentBase.Key), while
        /// allDocuments uses RuntimeKey.Value. The change handlers below look these keys up in
        /// allDocuments.
        /// </summary>
        private readonly NotificationDictionary<int, string> docKeyToPath = new NotificationDictionary<int, string>();
        private readonly NotificationDictionary<int, string> docKeyToName = new NotificationDictionary<int, string>();
        /// <summary>
        /// Relationship id to target document, one map per document. Access to the outer dictionary
        /// takes a lock on it.
        /// </summary>
        private readonly Dictionary<int, IDictionary<string, IDocument>> docKeyToRelationships = new Dictionary<int, IDictionary<string, IDocument>>();

        /// <summary>
        /// Absent entries read as false in GetDocumentDataLoss. RemoveDocument clears a document's
        /// entry.
        /// </summary>
        private readonly Dictionary<int, bool> docKeyToDataLoss = new Dictionary<int, bool>();
        /// <summary>
        /// Two-way index between documents and holders. RegisterHolder and HolderDisposed keep both
        /// sides in step. GetRemovableDocuments reads holderToDocKeys, while RemoveDocument and
        /// GetHolders read docKeyToHolders.
        /// </summary>
        private readonly Dictionary<int, HashSet<IDocHolder>> docKeyToHolders = new Dictionary<int, HashSet<IDocHolder>>();
        private readonly Dictionary<IDocHolder, HashSet<int>> holderToDocKeys = new Dictionary<IDocHolder, HashSet<int>>();

        /// <summary>
        /// Shared sequence counter. Each of the three counters below stores the value it reached at
        /// their latest change, so comparing them shows which kind of change happened most
        /// recently.
        /// </summary>
        private volatile int updateState = 0;
        private volatile int renameUpdateState = 0;
        private volatile int addUpdateState = 0;
        private volatile int removeUpdateState = 0;

        /// <summary>
        /// Set through SetFlag only while RemoveDocument calls DeleteUnmanagedData, so code running
        /// during that call can tell a deletion is under way.
        /// </summary>
        public Flag IsDeletingDocument = new Flag();

        /// <summary>
        /// Guards the static anyWatermarks cache.
        /// </summary>
        private static readonly object padlock = new object();
        /// <summary>
        /// Serializes RetireUnusedDocuments.
        /// </summary>
        private static readonly object suspendPadlock = new object();

        static DocManager()
        {
            // Runs once, before the type is first used, so the transaction system can reach
            // DocManagerUndoableProvider for document undo.
            Transaction.RegisterProvider(RecoveryOptions.Documents, new DocManagerUndoableProvider());
        }

        public static DocManager Instance
        {
            [DebuggerStepThrough]
            get
            {
                return Singleton<DocManager>.Instance;
            }
        }

        #endregion

        #region Update State
        public DocManagerUpdateState UpdateState
        {
            // A snapshot of the counter value wrapped at the time of reading. Later changes do not
            // affect it.
            get { return new DocManagerUpdateState( updateState ); }
        }

        public DocManagerUpdateState RenameUpdateState
        {
            get { return new DocManagerUpdateState( renameUpdateState ); }
        }

        public DocManagerUpdateState AddUpdateState
        {
            get { return new DocManagerUpdateState( addUpdateState ); }
        }

        public DocManagerUpdateState RemoveUpdateState
        {
            get { return new DocManagerUpdateState( removeUpdateState ); }
        }

        private void CreateDocManagerRenameUpdateState()
        {
            // Increments atomically and records the result. For example, an add, then a rename,
            // then a remove leave AddUpdateState 1, RenameUpdateState 2, RemoveUpdateState 3 and
            // UpdateState 3.
            renameUpdateState = Interlocked.Increment( ref updateState );
        }

        private void CreateDocManagerAddUpdateState()
        {
            addUpdateState = Interlocked.Increment( ref updateState );
        }

        private void CreateDocManagerRemoveUpdateState()
        {
            removeUpdateState = Interlocked.Increment( ref updateState );
        }

        #endregion

        #region Name/path property changed event handlers
        private void DocumentNameAddedRemoved( object sender, SubjectEventArgs<KeyValuePair<int, string>> e )
        {
            // Name added or removed: the key is mapped back to its document, which can be null if
            // it is no longer in allDocuments, and a rename is raised.
            OnDocumentNameOrPathChanged( GetDocument( e.Subject.Key ) );
        }

        private void DocumentNameChanged( object sender, ValueChangedEventArgs<KeyValuePair<int, string>> e )
        {
            // OldValue and new value share the same key, so the old key identifies the document.
            OnDocumentNameOrPathChanged( GetDocument( e.OldValue.Key ) );
        }

        private void DocumentPathAdded( object sender, SubjectEventArgs<KeyValuePair<int, string>> e )
        {
            OnDocumentNameOrPathChanged( GetDocument( e.Subject.Key ) );
        }

        /// <summary>
        /// A path change affects documents whose relationships target this one, so they are marked
        /// modified before the rename notification. Name changes do not do this.
        /// </summary>
        private void DocumentPathRemoved( object sender, SubjectEventArgs<KeyValuePair<int, string>> e )
        {
            IDocument doc = GetDocument( e.Subject.Key );
            SetReferringDocumentsModified( doc );
            OnDocumentNameOrPathChanged( doc );
        }

        private void DocumentPathChanged( object sender, ValueChangedEventArgs<KeyValuePair<int, string>> e )
        {
            IDocument doc = GetDocument( e.OldValue.Key );
            SetReferringDocumentsModified( doc );
            OnDocumentNameOrPathChanged( doc );
        }

        /// <summary>
        /// Scans every managed document's relationship targets, so the cost grows with documents
        /// times relationships. No lock on allDocuments is taken here.
        /// </summary>
        private void SetReferringDocumentsModified( IDocument document )
        {
            while( true )
            {
                foreach( IDocument d in allDocuments.Values )
                {
                    if( WalkRelatedDocuments( d ).Contains( document ) )
                    {
                        d.SetModified();
                    }
                }

                break;
                
            }
        }

        private void OnDocumentNameOrPathChanged( IDocument document )
        {
            // The rename counter is bumped before handlers run, so handlers reading
            // RenameUpdateState see the new value.
            CreateDocManagerRenameUpdateState();
            OnDocumentRenamed( new SubjectEventArgs<IDocument>( document ) );
        }
        #endregion
        /// <summary>
        /// Returns null when the document has no registered relationship map or the map has no
        /// entry for relationshipId. Only the outer lookup is done inside the lock.
        /// </summary>
        public IDocument GetTargetDocument(IDocument doc, string relationshipId)
        {
            while (true)
            {
                IDocument iResult;
                IDictionary<string, IDocument> relationshipIdToTargetDoc;
                lock (docKeyToRelationships)
                {
                    if (!docKeyToRelationships.TryGetValue(GetDocumentKey(doc), out relationshipIdToTargetDoc))
                    {
                        return null;
                    }
                }

                if (relationshipIdToTargetDoc.TryGetValue(relationshipId, out iResult))
                {
                    return iResult;
                }

                return null;
            }
        }

        public Document CloneDocument(Document iDoc, HashSet<ObjectId> skipDefs = null, bool createNewVersion = true)
        {
            // Delegates to Document.Clone. skipDefs and createNewVersion are passed through
            // unchanged.
            return iDoc.Clone( skipDefs, createNewVersion );
        }

        /// <summary>
        /// Merges iBlank into iTarget and returns the ObjectId mapping produced by Merge. iBlank is
        /// not reassigned here.
        /// </summary>
        public Converter<ObjectId, ObjectId> MergeDocuments(IDocument iTarget, ref IDocument iBlank, ObjectId[] mergeDefs, bool overrideDefinitionLock)
        {
            while (true)
            {
                Converter<ObjectId, ObjectId> result;
                // TargetGuard is keyed by the target's runtime key for the merge and the undo
                // notification, and it is disposed even when Merge throws.
                using (new UndoManager.TargetGuard((int)iTarget.RuntimeKey))
                {
                    try
                    {
                        result = iTarget.Merge(iBlank, mergeDefs, overrideDefinitionLock );

                        // Both documents are cast with as, so non-Document arguments reach
                        // OnDocumentMerged as null.
                        UndoManagerBase.Instance.OnDocumentMerged(iTarget as Document, iBlank as Document);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }

                return result;
            }
        }


        #region Adding and Removing Documents
        /// <summary>
        /// Records the undo action, registers the document and then makes sure it has an
        /// EvalContext, creating one only if none is set yet. A non-DocumentBase document throws
        /// InvalidCastException at the cast, after it has already been registered.
        /// </summary>
        public IEvalContext AddDocument( IDocument doc )
        {
            while( true )
            {
                Argument.IsNotNull( "doc", doc );
                // The undo action is recorded before the registry changes. A duplicate runtime key
                // makes DoAddDocument throw after this point.
                UndoManagerBase.Instance.AddUndoAction( new UndoAddDocument( doc ), UndoActionType.Command );
                DoAddDocument( doc );
                DocumentBase iDoc = (DocumentBase)doc;
                if( iDoc.Context is null )
                {
                    iDoc.Context = new EvalContext( doc );
                }

                return iDoc.Context;
            }
        }

        /// <summary>
        /// Also used directly by UndoRemoveDocument.Apply, which bypasses undo recording.
        /// </summary>
        private void DoAddDocument( IDocument doc )
        {
            while( true )
            {
                ThreadHelper.Monitor.Enter( allDocuments );
                try
                {
                    int docKey = doc.RuntimeKey.Value;
                    // Dictionary.Add throws ArgumentException if this runtime key is already
                    // registered.
                    allDocuments.Add( docKey, doc );
                    CreateDocManagerAddUpdateState();
                }
                finally
                {
                    ThreadHelper.Monitor.Exit( allDocuments );
                }

                // The event is raised after the monitor is released, so handlers do not run while
                // allDocuments is locked.
                OnDocumentAdded( new SubjectEventArgs<IDocument>( doc ) );
                break;
            }
        }

        public static event EventHandler<SubjectEventArgs<IDocument>> DocumentAdded;
        /// <summary>
        /// Raise the DocumentAdded event
        /// </summary>
        /// <param name="args">EventArgs for raising Document Added event</param>
        protected static void OnDocumentAdded( SubjectEventArgs<IDocument> args )
        {
            // The event is static, so the sender is typeof(DocManager) rather than an instance.
            if( DocumentAdded != null )
            {
                DocumentAdded( typeof( DocManager ), args );
            }

            // The set of documents changed, so the cached watermark answer must be recomputed on
            // the next read.
            PurgeWatermarkCache();
        }

        /// <summary>
        /// Removes a document that no holder holds, records undo unless addUndo is false, and when
        /// not rolling an undo also deletes its unmanaged data and may raise DocumentDeleted.
        /// </summary>
        public void RemoveDocument(IDocument iDocToRemove, bool addUndo = true)
        {
            while (true)
            {
                Argument.IsNotNull("iDocToRemove", iDocToRemove);
                // Captured before removal. It is true when the document is unmodified and has no
                // recorded path.
                bool hasntBeenSaved = !iDocToRemove.IsModified && !Instance.GetDocumentPath(iDocToRemove).Any();
                // Remembered so the active undo target can be restored after removal.
                IDocument activeDocument = UndoManagerBase.Instance.ActiveDocument;
                if (docKeyToHolders.TryGetValue(iDocToRemove.RuntimeKey.Value, out HashSet<IDocHolder> holders))
                {
                    // A document still held by any holder is rejected. An empty holder set left
                    // behind by HolderDisposed passes.
                    Argument.IsTrue("holders.Count == 0", holders.Count == 0);
                }

                if (UndoManagerBase.Instance.DocumentLevelUndoRedo)
                {
                    // With document-level undo, the removal undo action is recorded against the
                    // removed document's target.
                    UndoManagerBase.Instance.ActiveTarget = (int)iDocToRemove.RuntimeKey;
                }

                // Captured before removal, for the count of related documents still present
                // afterwards.
                IList<IDocument> relatedDocuments = UndoManagerBase.Instance.RelatedDocuments(iDocToRemove);

                if (addUndo)
                {
                    UndoManagerBase.Instance.AddUndoAction(new UndoRemoveDocument(iDocToRemove), UndoActionType.Command);
                }

                // The registry entry goes first, then the data-loss flag. The path and name
                // entries are left as they are.
                DoRemoveDocument(iDocToRemove);
                RemoveDocumentDataLoss(iDocToRemove);

                // IsRolling being true skips unmanaged deletion and DocumentDeleted, so replaying
                // an undo or redo does not destroy data.
                if (UndoManagerBase.Instance.IsRolling == false && iDocToRemove is Document doc)
                {
                    using (new SetFlag(IsDeletingDocument, true, true))
                    {
                        doc.DeleteUnmanagedData();
                    }

                    // The initial 1 is always overwritten inside the monitor.
                    int totalDocumentCount = 1;
                    int totalDocumentCountWithRelation = 0;

                    ThreadHelper.Monitor.Enter( allDocuments );
                    try
                    {
                        totalDocumentCount = allDocuments.Count;
                        // Counts related documents still registered. A null list counts as 0.
                        // Tuple Item2 means no documents remain at all, and Item3 is
                        // hasntBeenSaved. For example, removing the only document gives Item2
                        // true.
                        totalDocumentCountWithRelation = relatedDocuments?.Count(r => allDocuments.Values.Contains(r)) ?? 0;
                    }
                    finally
                    {
                        ThreadHelper.Monitor.Exit( allDocuments );
                    }

                    // no related documents exist anymore in assembly
                    if (totalDocumentCountWithRelation == 0)
                    {
                        // totalDocumentCount == 0 indicates the last document was deleted
                        DocumentDeleted?.Invoke(this, new SubjectEventArgs<Tuple<IDocument, bool, bool>>(new Tuple<IDocument, bool, bool>(iDocToRemove, totalDocumentCount == 0, hasntBeenSaved)));
                    }
                }


                // The original active target is restored only if that document still exists after
                // this removal.
                if (UndoManagerBase.Instance.DocumentLevelUndoRedo)
                    if (activeDocument != null && !activeDocument.IsRemoved)
                        UndoManagerBase.Instance.ActiveTarget = (int)activeDocument.RuntimeKey;

                break;
            }
        }

        /// <summary>
        /// Bumps the remove counter only if the key was present, but raises DocumentRemoved in
        /// every case.
        /// </summary>
        private void DoRemoveDocument(IDocument doc)
        {
            while (true)
            {
                ThreadHelper.Monitor.Enter( allDocuments );
                try
                {
                    int docKey = doc.RuntimeKey.Value;
                    if( allDocuments.ContainsKey( docKey ) )
                    {
                        allDocuments.Remove( docKey );
                        CreateDocManagerRemoveUpdateState();
                    }
                }
                finally
                {
                    ThreadHelper.Monitor.Exit( allDocuments );
                }

                OnDocumentRemoved( new SubjectEventArgs<IDocument>( doc ) );
                break;
            }
        }

        public static event EventHandler<SubjectEventArgs<IDocument>> DocumentRemoved;

        /// <summary>
        /// Raised by RemoveDocument with (document, no documents left, was unmodified with no
        /// path).
        /// </summary>
        public static event EventHandler<SubjectEventArgs<Tuple<IDocument, bool, bool>>> DocumentDeleted;

        protected static void OnDocumentRemoved( SubjectEventArgs<IDocument> args )
        {
            if( DocumentRemoved != null )
            {
                DocumentRemoved( typeof( DocManager ), args );
            }
            // The set of documents changed, so the cached watermark answer is cleared.
            PurgeWatermarkCache();
        }

        #endregion

        #region Document Holders

        /// <summary>
        /// Registers a holder, or re-syncs one already registered, against its current
        /// holder.Documents. Documents not in allDocuments are ignored. For example, a holder
        /// recorded with {1, 2} that now holds {2, 3}, with 3 managed, ends with {2, 3}, and key 1
        /// loses this holder.
        /// </summary>
        public void RegisterHolder( IDocHolder holder )
        {
            while( true )
            {
                if( !holderToDocKeys.TryGetValue( holder, out HashSet<int> docKeys ) )
                {
                    // The Disposed subscription is made only on first registration, so
                    // re-registering does not add a second handler.
                    holder.Disposed += HolderDisposed;
                    docKeys = new HashSet<int>();
                    holderToDocKeys.Add( holder, docKeys );
                }

                HashSet<int> newDocs = new HashSet<int>();
                foreach( IDocument doc in holder.Documents )
                {
                    int docKey = doc.RuntimeKey.Value;
                    if( allDocuments.ContainsKey( docKey ) )
                    {
                        newDocs.Add( docKey );
                        docKeys.Add( docKey );

                        if( !docKeyToHolders.TryGetValue( docKey, out HashSet<IDocHolder> holders ) )
                        {
                            holders = new HashSet<IDocHolder>();
                            docKeyToHolders.Add( docKey, holders );
                        }

                        holders.Add( holder );
                    }
                }

                // Keys recorded earlier but absent from the current documents are dropped from
                // both sides of the index.
                HashSet<int> removedDocs = new HashSet<int>( docKeys );
                removedDocs.ExceptWith( newDocs );
                foreach( int removed in removedDocs )
                {
                    docKeys.Remove( removed );
                    if( docKeyToHolders.TryGetValue( removed, out HashSet<IDocHolder> docHolders ) )
                        docHolders.Remove( holder );
                }

                break;
            }
        }

        /// <summary>
        /// Detaches a disposed holder from every document it held. Empty holder sets stay in
        /// docKeyToHolders.
        /// </summary>
        private void HolderDisposed( object sender, EventArgs e )
        {
            while( true )
            {
                IDocHolder holder = (IDocHolder)sender;
                if( holderToDocKeys.TryGetValue( holder, out HashSet<int> docs ) )
                {
                    foreach( int docKey in docs )
                    {
                        if( docKeyToHolders.TryGetValue( docKey, out HashSet<IDocHolder> docHolders ) )
                        {
                            docHolders.Remove( holder );
                        }
                    }
                }

                // Removed even when the holder was never registered, which is harmless.
                holderToDocKeys.Remove( holder );
                break;
                
            }
        }

        /// <summary>
        /// Get the set of related holders for a particular document
        /// </summary>
        public ICollection<IDocHolder> GetHolders( IDocument doc)
        {
            // Returns a snapshot array, or the shared empty collection when the document has no
            // holder entry.
            if( !docKeyToHolders.TryGetValue( doc.RuntimeKey.Value, out HashSet<IDocHolder> result ) )
            {
                return EmptyCollection<IDocHolder>.Default;
            }

            return result.ToArray();
        }

        #endregion

        public IEvalContext GetContext( IDocument doc )
        {
            Argument.IsNotNull( "doc", doc );

            // Throws InvalidCastException for documents that are not DocumentBase. The context may
            // be null until AddDocument sets one.
            return ( (DocumentBase)doc ).Context;
        }

        /// <summary>
        /// WalkDocuments is lazy and takes no lock of its own, so the collection is built inside
        /// the monitor on allDocuments.
        /// </summary>
        private ICollection<IDocument> GetDocuments( DocumentStates states )
        {
            ThreadHelper.Monitor.Enter( allDocuments );

            try
            {
                return CollectionHelper.Create<IDocument>( WalkDocuments( states ) );
            }
            finally
            {
                ThreadHelper.Monitor.Exit( allDocuments );
            }
        }

        /// <summary>
        /// Includes stubs and incomplete documents, unlike Documents.
        /// </summary>
        private ICollection<IDocument> DocumentsForUndo => GetDocuments( DocumentStates.All );

        public ICollection<IDocument> DocumentsWithContents => GetDocuments( DocumentStates.Regular | DocumentStates.Incomplete );

        public ICollection<IDocument> Documents => GetDocuments( DocumentStates.Regular );

        /// <summary>
        /// Classification: a Document that is complete is Regular, a Document that is not complete
        /// is Incomplete, and any other IDocument is a Stub. For example, Regular plus Stub yields
        /// complete Documents and non-Document entries. Zero flags yield nothing. No lock is taken
        /// here.
        /// </summary>
        public IEnumerable<IDocument> WalkDocuments( DocumentStates states )
        {
            if( states == 0 )
            {
                yield break;
            }

            foreach( IDocument doc in allDocuments.Values )
            {
                if( doc is Document )
                {
                    if( doc.IsComplete )
                    {
                        if( ( states & DocumentStates.Regular ) == 0 )
                        {
                            continue;
                        }
                        yield return doc;
                    }
                    else
                    {
                        if( ( states & DocumentStates.Incomplete ) == 0 )
                        {
                            continue;
                        }
                        yield return doc;
                    }
                }
                else if( ( states & DocumentStates.Stub ) != 0 )
                {
                    yield return doc;
                }
            }
        }

        /// <summary>
        /// Contexts of regular and incomplete documents, in the order GetDocuments returns them.
        /// </summary>
        public ICollection<IEvalContext> EvalContexts => DocumentsWithContents.ConvertAll( GetContext );
        #region DocKey <-> Path, Name

        public IDocument GetDocumentByRuntimeKey( RuntimeDocumentKey runtimeKey )
        {
            return GetDocument( runtimeKey.Value );
        }

        private static int GetDocumentKey( IDocument doc )
        {
            // Casts to DocumentBase, so other IDocument implementations throw here.
            return ( (DocumentBase)doc ).Key;
        }

        /// <summary>
        /// Returns null for unknown keys. The lookup runs under the registry monitor.
        /// </summary>
        private IDocument GetDocument( int key )
        {
            ThreadHelper.Monitor.Enter( allDocuments );
            try
            {
                if( allDocuments.TryGetValue( key, out IDocument ret ) )
                {
                    return ret;
                }
            }
            finally
            {
                ThreadHelper.Monitor.Exit( allDocuments );
            }

            return ( null );
        }

        /// <summary>
        /// Linear scan using PathHelper.EqualPaths. Path entries whose key is no longer in
        /// allDocuments are skipped, and the first live match wins.
        /// </summary>
        private IDocument GetDocumentByPath( string path, IDictionary<int, string> dictionary )
        {
            while( true )
            {
                foreach( KeyValuePair<int, string> pair in dictionary )
                {
                    if( PathHelper.EqualPaths( pair.Value, path ) )
                    {
                        IDocument ret = GetDocument( pair.Key );
                        if( !( ret is null ) )
                        {
                            return ret;
                        }
                    }
                }

                return ( null );
            }
        }

        public IDocument GetDocument( string path )
        {
            // Path validation is skipped when FileName.DoesCadFilenameContainsSpecialChars reports
            // special characters in the path.
            if( !FileName.DoesCadFilenameContainsSpecialChars(path))
                PathArgument.IsValid( "path", path );

            return GetDocumentByPath( path, docKeyToPath );
        }

        /// <summary>
        /// Collects recorded document paths plus reservedPaths, as combined by Walk.Over, that
        /// share the extension of path. It strips their extensions, asks Names.GetUniqueName for a
        /// name that differs from these, and then re-appends the extension.
        /// </summary>
        public string GenerateUniquePath( string path, IEnumerable<string> reservedPaths )
        {
            while( true )
            {
                ThreadHelper.Monitor.Enter( allDocuments );
                try
                {
                    // Path.GetExtension includes the leading dot. A path without an extension
                    // yields an empty string, so it is compared only with other extensionless
                    // paths.
                    string extension = Path.GetExtension( path );
                    HashSet<string> listNames = new HashSet<string>();
                    foreach( string existingPath in Walk.Over( WalkDocumentPaths, reservedPaths ) )
                    {
                        // Extensions are compared case-insensitively, and the directory part stays
                        // in the compared name.
                        if( string.Compare( Path.GetExtension( existingPath ), extension, true ) == 0 )
                        {
                            listNames.Add( RemoveExtension( existingPath ) );
                        }
                    }

                    return Names.GetUniqueName( listNames, RemoveExtension( path ), false, false ) + extension;
                }
                finally
                {
                    ThreadHelper.Monitor.Exit( allDocuments );
                }
            }
        }

        /// <summary>
        /// Documents with no recorded path are skipped. Iterates allDocuments directly, so callers
        /// hold the monitor, as GenerateUniquePath does.
        /// </summary>
        private IEnumerable<string> WalkDocumentPaths
        {
            get
            {
                foreach( IDocument doc in allDocuments.Values )
                {
                    string path = GetDocumentPath( doc );
                    if( string.IsNullOrEmpty( path ) )
                    {
                        continue;
                    }
                    yield return path;
                }
            }
        }

        static string RemoveExtension( string path )
        {
            // Path.ChangeExtension with null removes the extension together with its dot and keeps
            // the directory.
            return Path.ChangeExtension( path, null );
        }

        public void SetDocumentPath( IDocument doc, string path )
        {
            SetDocumentPath( doc, path, false );
        }

        public void SetDocumentPath( IDocument doc, string path, bool loadingTemplate )
        {
            while( true )
            {
                Argument.IsNotNull( "doc", doc );
                PathArgument.IsValid( "path", path );
                // Autosave paths are not recorded as the document's path.
                if( Autosave.Instance.IsAutosave( path, doc, AutosaveDirection.Saving ) )
                {
                    return;
                }

                IDocument existing = GetDocument( path );
                // Re-setting a document's own path is a no-op.
                if( existing == doc )
                {
                    return;
                }

                // A path already used by another document is rejected, except while loading a
                // template. In that case both documents share the path, and GetDocument(path)
                // returns whichever entry it meets first.
                if( !( existing is null ) && !( loadingTemplate ) )
                {
                    throw new ArgumentException( "Another document already exists with the specified path.", "path" );
                }

                docKeyToPath[ GetDocumentKey( doc ) ] = path;

                break;
            }
        }

        [SuppressMessage( "ReSharper", "ConvertIfStatementToReturnStatement" )]
        public string GetDocumentPath( IDocument doc )
        {
            Argument.IsNotNull( "doc", doc );

            // Returns string.Empty rather than null when no path is recorded, and callers test
            // against that.
            if( docKeyToPath.TryGetValue( GetDocumentKey( doc ), out string ret ) )
            {
                return ret;
            }

            return ( string.Empty );
        }

        public void RemoveDocumentPath( IDocument doc )
        {
            Argument.IsNotNull( "doc", doc );
            // Only a non-empty recorded path is removed.
            if( GetDocumentPath( doc ) != string.Empty )
            {
                docKeyToPath.Remove( GetDocumentKey( doc ) );
            }
        }

        /// <summary>
        /// Get whether the document has been saved to disk
        /// </summary>
        public bool HasDocumentBeenSaved( IDocument doc )
        {
            // A derived document counts as saved when its source document has a recorded path,
            // checked recursively.
            if( doc is DerivedDocument extendedDoc )
            {
                return HasDocumentBeenSaved( extendedDoc.SourceDocument );
            }

            return !string.IsNullOrEmpty( Instance.GetDocumentPath( doc ) );
        }

        public bool HasNativeDocumentBeenSaved( IDocument doc )
        {
            // A derived document is answered by HasDocumentBeenSaved on its source. Otherwise the
            // recorded path must pass FileName.IsNativeFile.
            if( doc is DerivedDocument extendedDoc )
            {
                return HasDocumentBeenSaved( extendedDoc.SourceDocument );
            }

            return FileName.IsNativeFile( Instance.GetDocumentPath( doc ) );
        }

        /// <summary>
        /// Inserts or overwrites the flag for the document's key.
        /// </summary>
        public void SetDocumentDataLoss(IDocument doc, bool dataLoss)
        {
            while (true)
            {
                int key = GetDocumentKey(doc);
                if (docKeyToDataLoss.TryGetValue(key, out bool dataLossResult))
                {
                    docKeyToDataLoss[key] = dataLoss;
                    return;
                }

                docKeyToDataLoss.Add(key, dataLoss);
                break;
            }
        }

        public bool GetDocumentDataLoss(IDocument doc)
        {
            int key = GetDocumentKey(doc);
            if (docKeyToDataLoss.TryGetValue(key, out bool dataLossResult))
            {
                return dataLossResult;
            }

            return false;
        }

        /// <summary>
        /// Called by RemoveDocument so that a later document reusing the key starts with no flag.
        /// </summary>
        public void RemoveDocumentDataLoss(IDocument doc)
        {
            int key = GetDocumentKey(doc);
            if (docKeyToDataLoss.ContainsKey(key))
            {
                docKeyToDataLoss.Remove(key);
            }
        }

        public void SetDocumentName( IDocument doc, string name )
        {
            while( true )
            {
                Argument.IsNotNull( "doc", doc );
                // Empty names are rejected, and derived documents cannot be renamed.
                StringArgument.IsNotEmpty( "name", name );
                if( doc is DerivedDocument )
                {
                    throw new ArgumentException( "Cannot rename derived document." );
                }

                // Autosave names are not recorded as the document's name.
                if( Autosave.Instance.IsAutosave( name, doc, AutosaveDirection.Saving ) )
                {
                    return;
                }
                docKeyToName[ GetDocumentKey( doc ) ] = name;
                break;
            }
        }

        public static event EventHandler<SubjectEventArgs<IDocument>> DocumentRenamed;

        protected static void OnDocumentRenamed( SubjectEventArgs<IDocument> args )
        {
            if( DocumentRenamed != null )
            {
                DocumentRenamed( typeof( DocManager ), args );
            }
        }

        /// <summary>
        /// An explicitly set name wins. Otherwise a derived document builds its name from its
        /// source's name, recursively. Anything else gives string.Empty.
        /// </summary>
        public string GetDocumentName( IDocument doc )
        {
            while( true )
            {
                if( docKeyToName.TryGetValue( GetDocumentKey( doc ), out string ret ) )
                {
                    return ret;
                }
                if( doc is DerivedDocument derivedDoc)
                {
                    return derivedDoc.GetName( GetDocumentName( derivedDoc.SourceDocument ) );
                }

                return ( string.Empty );
            }
        }

        /// <summary>
        /// True only when the document is registered in any state and no other registered document
        /// directly depends on it. For example, if A depends on B, CanRemove(B) is false. An
        /// unregistered document gives false.
        /// </summary>
        public bool CanRemove( IDocument doc )
        {
            while( true )
            {
                bool hasntBeenRemoved = false;
                foreach( IDocument d in DocumentsForUndo )
                {
                    if( doc == d )
                    {
                        hasntBeenRemoved = true;
                    }
                    else if( d.DependsOn( doc, DependencyNature.Direct ) )
                    {
                        // The first direct dependent found ends the scan.
                        return false;
                    }
                }

                return hasntBeenRemoved;
            }
        }

        /// <summary>
        /// Get whether this document manager contains a particular document
        /// </summary>
        public bool ContainsDocument(IDocument doc)
        {
            while (true)
            {
                if (doc is null)
                {
                    return false;
                }

                ThreadHelper.Monitor.Enter( allDocuments );
                try
                {
                    // Membership is by RuntimeKey.Value, not by reference.
                    return allDocuments.ContainsKey( doc.RuntimeKey.Value );
                }
                finally
                {
                    ThreadHelper.Monitor.Exit( allDocuments );
                }
            }
        }

        /// <summary>
        /// Stores the caller's dictionary itself, so later changes the caller makes to it show
        /// through GetTargetDocument and GetRelationships.
        /// </summary>
        internal void SetTargetDocuments( IDocument doc, IDictionary<string, IDocument> relationshipIdToTargetDoc )
        {
            lock( docKeyToRelationships )
            {
                docKeyToRelationships[ GetDocumentKey( doc ) ] = relationshipIdToTargetDoc;
            }
        }

        /// <summary>
        /// Copies the targets into a new list under the lock. A document without a map gives an
        /// empty list, not null.
        /// </summary>
        public IEnumerable<IDocument> GetTargetDocuments( IDocument doc )
        {
            while( true )
            {
                List<IDocument> ret = new List<IDocument>();
                lock( docKeyToRelationships )
                {
                    if( docKeyToRelationships.TryGetValue( GetDocumentKey( doc ), out IDictionary<string, IDocument> dictionary ) )
                    {
                        foreach( KeyValuePair<string, IDocument> pair in dictionary )
                        {
                            ret.Add( pair.Value );
                        }
                    }
                }

                return ret;
            }
        }

        internal void ClearTargetDocuments( IDocument doc )
        {
            lock( docKeyToRelationships )
            {
                docKeyToRelationships.Remove( GetDocumentKey( doc ) );
            }
        }

        /// <summary>
        /// Unlike GetTargetDocuments, this returns null when no map is registered, otherwise a
        /// read-only view of the map.
        /// </summary>
        public IDictionary<string, IDocument> GetRelationships( IDocument doc )
        {
            while( true )
            {
                IDictionary<string, IDocument> dictionary;
                lock( docKeyToRelationships )
                {
                    if( !docKeyToRelationships.TryGetValue( GetDocumentKey( doc ), out dictionary ) )
                    {
                        return ( null );
                    }
                }

                return ( dictionary.AsReadOnly() );
            }
        }

        #endregion

        #region Watermarks

        /// <summary>
        /// Resets the cache to unknown so the next AnyWatermarksInSession read recomputes it. It is
        /// called after documents are added or removed.
        /// </summary>
        public static void PurgeWatermarkCache()
        {
            lock( padlock )
            {
                anyWatermarks = null;
            }
        }

        /// <summary>
        /// Computes the answer lazily under padlock and caches it until the next purge. The
        /// computation takes the allDocuments monitor inside padlock. Purges run after
        /// DoAddDocument and DoRemoveDocument release that monitor.
        /// </summary>
        public static bool AnyWatermarksInSession
        {
            get
            {
                while( true )
                {
                    lock( padlock )
                    {
                        if( !( anyWatermarks != null ) )
                        {
                            anyWatermarks = GetAnyWatermarksInSession();
                        }

                        return anyWatermarks.Value;
                    }
                }
            }
        }

        /// <summary>
        /// True as soon as one Regular document is in a watermarked edition. Incomplete documents
        /// and stubs are not checked.
        /// </summary>
        private static bool GetAnyWatermarksInSession()
        {
            while( true )
            {
                foreach( IDocument d in Instance.Documents )
                {
                    if( HasWatermarkNonRecursive( d ) )
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Decides from the document's edition string alone, through
        /// License.Instance.IsWatermarkedEdition. Related documents are not checked.
        /// </summary>
        private static bool HasWatermarkNonRecursive(IDocument Doc)
        {
            string edition = Document.GetEditionString(Doc);
            if (License.Instance.IsWatermarkedEdition(edition))
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Loading Templates

        /// <summary>
        /// Null means unknown. Guarded by padlock.
        /// </summary>
        private static Nullable<bool> anyWatermarks = default( Nullable<bool> );

        public bool LoadingTemplate { get; set; } = false;

        #endregion

        /// <summary>
        /// Undo of an add: removes the document through DoRemoveDocument, which skips the holder
        /// check, undo recording and unmanaged data deletion. Closed documents are left alone. Its
        /// redo re-adds the document.
        /// </summary>
        private class UndoAddDocument : Base, IUndoAction, IUndoAddDocument
        {
            private readonly IDocument doc;
            public UndoAddDocument(IDocument doc)
            {
                this.doc = doc;
            }

            public IUndoAction GetRedoAction()
            {
                return new UndoRemoveDocument(doc);
            }
            public void Apply()
            {
                if (!doc.Closed)
                {
                    Instance.DoRemoveDocument(doc);
                }
            }

            protected override StringFormat StringFormat
            {
                get
                {
                    StringFormat description = base.StringFormat;
                    // Guid.Empty stands in for the id when no document was given.
                    description.AddProperty("docID", (doc == null) ? Guid.Empty : doc.Id);
                    return description;
                }
            }
        }
        /// <summary>
        /// Undo of a remove: re-registers the document through DoAddDocument unless it is closed.
        /// DoAddDocument throws if its key is already registered. Its redo removes the document
        /// again.
        /// </summary>
        private class UndoRemoveDocument : Base, IUndoAction, IUndoRemoveDocument
        {
            private readonly IDocument doc;
            public UndoRemoveDocument(IDocument doc)
            {
                this.doc = doc;
            }
            public IUndoAction GetRedoAction()
            {
                return new UndoAddDocument(doc);
            }
            public void Apply()
            {
                if (!doc.Closed)
                {
                    DocManager.Instance.DoAddDocument(doc);
                }
            }

            protected override StringFormat StringFormat
            {
                get
                {
                    StringFormat description = base.StringFormat;
                    description.AddProperty("docID", (doc == null) ? Guid.Empty : doc.Id);
                    return description;
                }
            }
        }
        /// <summary>
        /// Lets the transaction system enumerate regular documents as undoables and claim every
        /// IDocument as its own.
        /// </summary>
        private class DocManagerUndoableProvider : IUndoableProvider
        {
            #region Public Interface

            #region IUndoableProvider <Members>

            public IEnumerable<IUndoable> WalkUndoables(bool activeOnly)
            {
                // walk the documents
                foreach (IDocument doc in Instance.WalkDocuments(DocumentStates.Regular))
                {
                    // With document-level undo and activeOnly, only documents related to the
                    // active document are yielded. Otherwise every regular document is yielded.
                    if (UndoManagerBase.Instance.DocumentLevelUndoRedo && activeOnly && !UndoManagerBase.Instance.Related(doc as Document, UndoManagerBase.Instance.ActiveDocument as Document))
                    {
                        continue;
                    }

                    yield return doc;
                }
            }

            public bool Contains(IUndoable undoable)
            {
                // Ownership is by type alone: any IDocument, registered or not, counts as
                // contained.
                return undoable is IDocument;
            }

            #endregion

            #endregion
        }
    }
}
