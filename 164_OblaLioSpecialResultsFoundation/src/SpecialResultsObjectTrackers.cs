/*
 * Keeps one pair of object trackers per document in a static dictionary, one for nominal boundary
 * conditions and one for datums, and merges their pending changes across all tracked documents. An
 * entry is added when a document completes, if special results are present and connected and the
 * current document has an active solution. An entry is also added when
 * SpecialResultsStartObjectTrackers is called for a document and its non-stub related documents.
 * The document manager's removal event drops the entry, and the two SpecialResultsGetChanged
 * methods walk every entry and return the combined added, deleted and changed lists in read-only
 * result objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using ApolloAdapter;

namespace OblaLio.SpecialResultsFoundation
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// tracker factory
    /// </summary>
    public class SpecialResultsObjectTrackers
    {
        #region parameters
        /// <summary>
        /// Shared across the process, with each key mapping to the tracker built for that same
        /// document, which IsSpecialResultsObjectTrackersStarted checks before reporting a document
        /// as started.
        /// </summary>
        private static IDictionary<IDocument, SpecialResultsObjectTrackers> trackers = new Dictionary<IDocument, SpecialResultsObjectTrackers>();

        private ObjectTracker<INominalBoundaryCondition> bcTracker;
        private ObjectTracker<IDatum> datumTracker;
        private IDocument _doc;

        #endregion

        #region events
        /// <summary>
        /// Runs once before the class is first used, so handlers are hooked only from then on;
        /// DocumentCompleted is not hooked in the ExchangeDesktop runtime, while DocumentRemoved is
        /// hooked in every runtime so entries can always be dropped.
        /// </summary>
        static SpecialResultsObjectTrackers()
        {
            if (RuntimeHelper.Current != RuntimeEnvironment.ExchangeDesktop)
            {
                Document.DocumentCompleted += Document_DocumentCompleted;
            }
            DocManager.DocumentRemoved += DocManager_DocumentRemoved;
        }
        #endregion

        /// <summary>
        /// Creates a tracker only for the completed document itself, not its related documents; the
        /// active-solution check reads ApolloDocumentHelper.CurrentDocument, while the tracker is
        /// built for the event's document.
        /// </summary>
        private static void Document_DocumentCompleted(object sender, SubjectEventArgs<IDocument> e)
        {
            //return if not ApolloObject
            if (!SpecialResultsUtilities.SpecialResultsPresentAndConnected())
            {
                return;
            }

            //some ACD solution has no input files, so the ActiveSolution for it is null
            if (ApolloDocumentHelper.CurrentDocument.ActiveSolution == null)
            {
                return;
            }

            IDocument doc = e.Subject;
            if (!IsSpecialResultsObjectTrackersStarted(doc))
            {
                SpecialResultsObjectTrackers tracker = new SpecialResultsObjectTrackers(doc);
                trackers.Add(doc, tracker);
            }
        }

        /// <summary>
        /// Dictionary.Remove returns false without throwing when the document was never tracked, so
        /// removing an untracked document does nothing.
        /// </summary>
        private static void DocManager_DocumentRemoved(object sender, SubjectEventArgs<IDocument> e)
        {
            IDocument doc = e.Subject;
            trackers.Remove(doc);
        }

        /// <summary>
        /// Private, so instances come only from the static methods; each tracker is initialized
        /// right after it is built and before the instance is stored in the dictionary.
        /// </summary>
        private SpecialResultsObjectTrackers(IDocument doc)
        {
            _doc = doc;

            bcTracker = new ObjectTracker<INominalBoundaryCondition>(doc);
            bcTracker.Initialize();

            datumTracker = new ObjectTracker<IDatum>(doc);
            datumTracker.Initialize();
        }


        //public methods
        /// <summary>
        /// check whether ObjectTrackers have been started yet
        /// </summary>
        /// <param name="doc">document</param>
        /// <returns></returns>
        public static bool IsSpecialResultsObjectTrackersStarted(IDocument doc)
        {
            if (!trackers.TryGetValue(doc, out var spObj))
            {
                return false;
            }

            // True only when an entry exists, its stored document equals the key, and both
            // trackers were created.
            return doc.Equals(spObj._doc) && spObj.bcTracker != null && spObj.datumTracker != null;
        }

        /// <summary>
        /// start ObjectTrackers
        /// </summary>
        /// <param name="doc">document</param>
        public static void SpecialResultsStartObjectTrackers(IDocument doc)
        {
            // The HashSet starts with the given document and then absorbs related targets, so a
            // target listed twice, or equal to doc itself, is visited once.
            var docs = new HashSet<IDocument>(CollectionHelper.Create(doc));
            ICollection<DocumentRelationship> relas = doc.Relationships;
            if (relas != null)
            {
                foreach (DocumentRelationship rela in relas)
                {
                    IDocument doc2 = rela.Target;
                    // Stub targets are skipped, so only non-stub related documents get trackers.
                    if (!doc2.IsStub)
                    {
                        docs.Add(doc2);
                    }
                }
            }

            foreach (IDocument doc3 in docs)
            {
                if (!IsSpecialResultsObjectTrackersStarted(doc3))
                {
                    SpecialResultsObjectTrackers tracker = new SpecialResultsObjectTrackers(doc3);
                    trackers.Add(doc3, tracker);
                }
            }
        }

        /// <summary>
        /// this is to get changes from dictionary trackers
        /// </summary>
        public static SpecialResultsBCChanges SpecialResultsGetChangedBCFromTracker()
        {
            var bcAdded = new List<INominalBoundaryCondition>();
            var bcDeleted = new List<INominalBoundaryCondition>();
            var bcChanged = new List<INominalBoundaryCondition>();
            foreach (KeyValuePair<IDocument, SpecialResultsObjectTrackers> item in trackers)
            {
                // Each document's tracker fills fresh lists that are then appended, so the results
                // of all documents are concatenated in dictionary enumeration order; an entry with
                // a null tracker adds nothing.
                var bcAdded2 = new List<INominalBoundaryCondition>();
                var bcDeleted2 = new List<INominalBoundaryCondition>();
                var bcChanged2 = new List<INominalBoundaryCondition>();
                SpecialResultsObjectTrackers curObjTracker = item.Value;
                curObjTracker.bcTracker?.GetChanges(bcAdded2, bcDeleted2, bcChanged2);

                bcAdded.AddRange(bcAdded2);
                bcDeleted.AddRange(bcDeleted2);
                bcChanged.AddRange(bcChanged2);
            }
            return new SpecialResultsBCChanges(bcAdded, bcDeleted, bcChanged);
        }

        /// <summary>
        /// Same merge as the boundary-condition version, but over each entry's datum tracker.
        /// </summary>
        public static SpecialResultsDatumChanges SpecialResultsGetChangedDatumFromTracker()
        {
            var datumAdded = new List<IDatum>();
            var datumDeleted = new List<IDatum>();
            var datumChanged = new List<IDatum>();
            foreach (KeyValuePair<IDocument, SpecialResultsObjectTrackers> item in trackers)
            {
                var datumAdded2 = new List<IDatum>();
                var datumDeleted2 = new List<IDatum>();
                var datumChanged2 = new List<IDatum>();
                SpecialResultsObjectTrackers curObjTracker = item.Value;
                curObjTracker.datumTracker?.GetChanges(datumAdded2, datumDeleted2, datumChanged2);

                datumAdded.AddRange(datumAdded2);
                datumDeleted.AddRange(datumDeleted2);
                datumChanged.AddRange(datumChanged2);
            }
            return new SpecialResultsDatumChanges(datumAdded, datumDeleted, datumChanged);
        }
    }

    /// <summary>
    /// Read-only view of merged boundary-condition changes; ReadOnlyCollection wraps the given
    /// lists rather than copying them and throws ArgumentNullException for a null list.
    /// </summary>
    public class SpecialResultsBCChanges
    {
        public SpecialResultsBCChanges(IList<INominalBoundaryCondition> added, IList<INominalBoundaryCondition> deleted, IList<INominalBoundaryCondition> changed)
        {
            Added = new ReadOnlyCollection<INominalBoundaryCondition>(added);
            Deleted = new ReadOnlyCollection<INominalBoundaryCondition>(deleted);
            Changed = new ReadOnlyCollection<INominalBoundaryCondition>(changed);
        }

        public ReadOnlyCollection<INominalBoundaryCondition> Added { get; private set; }

        public ReadOnlyCollection<INominalBoundaryCondition> Deleted { get; private set; }

        public ReadOnlyCollection<INominalBoundaryCondition> Changed { get; private set; }
    }

    /// <summary>
    /// Datum counterpart of SpecialResultsBCChanges, with the same wrapping of the given lists.
    /// </summary>
    public class SpecialResultsDatumChanges
    {
        public SpecialResultsDatumChanges(IList<IDatum> added, IList<IDatum> deleted, IList<IDatum> changed)
        {
            Added = new ReadOnlyCollection<IDatum>(added);
            Deleted = new ReadOnlyCollection<IDatum>(deleted);
            Changed = new ReadOnlyCollection<IDatum>(changed);
        }

        public ReadOnlyCollection<IDatum> Added { get; private set; }

        public ReadOnlyCollection<IDatum> Deleted { get; private set; }

        public ReadOnlyCollection<IDatum> Changed { get; private set; }
    }
}
