using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// This immutable structure is used to represent the old and new update state of the <see cref="T:OblaLio.IDocManager"/>.
    /// Derive from and the <see cref="T:OblaLio.DocumentUpdateStateSet"/>
    /// to produce a derived class to find out specific changes to the document.
    /// </summary>
    public struct DocManagerUpdateState : IEquatable<DocManagerUpdateState>
    {
        /// <summary>
        /// A count of 0 is the default value, so Empty, default(DocManagerUpdateState) and a state
        /// built with 0 are all equal and IsEmpty.
        /// </summary>
        int count;
        internal DocManagerUpdateState(int count)
        {
            this.count = count;
        }
        /// <summary>
        /// Construct a default instance of update state that is not used yet.
        /// </summary>
        public static DocManagerUpdateState Empty
        {
            get { return new DocManagerUpdateState(); }
        }
        /// <summary>
        /// Whether this update state is Empty (default state that has not been used yet)
        /// to represent the state with no document.
        /// </summary>
        public bool IsEmpty
        {
            get { return count == 0; }
        }

        /// <summary>
        /// Return if this state has changed from the specified state.
        /// </summary>
        public bool Equals(DocManagerUpdateState other)
        {
            // Equality depends on count alone, so two states are equal exactly when their change
            // counts match.
            return count == other.count;
        }

        /// <summary>
        /// Returns the string representation of the change count.
        /// </summary>
        public override string ToString()
        {
            return count.ToString();
        }

        /// <summary>
        /// Returns true i.e. the states are equal.
        /// </summary>
        public static bool operator ==(DocManagerUpdateState first, DocManagerUpdateState second)
        {
            return first.count == second.count;
        }

        /// <summary>
        /// Returns true i.e. the states are not equal.
        /// </summary>
        public static bool operator !=(DocManagerUpdateState first, DocManagerUpdateState second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Check that the current state is equal to the specified object state.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is DocManagerUpdateState && Equals((DocManagerUpdateState)obj);
        }

        /// <summary>
        /// Returns the hashcode for this update state set.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash uses only count, which keeps it consistent with Equals and the == operator.
            return count.GetHashCode();
        }
    }

    /// <summary>
    /// A set that describes a set of document update states for the <see cref="T:OblaLio.IDocManager"/>.
    /// Derive from and use this class to find out
    /// specific changes to the document, for example if the selection set has changed.
    /// </summary>
    public class DocumentUpdateStateSet : ICollection<IDocument>
    {
        ObjectId updateStateOfAllDocuments = ObjectId.Empty; // the state at the start.
        /// <summary>
        /// Construct a test with no cache of it.
        /// </summary>
        /// <remarks>Docs is initially empty.</remarks>
        public DocumentUpdateStateSet()
        {
        }
        /// <summary>
        /// Construct a test with the docs specified.
        /// </summary>
        /// <remarks>The docs is added nondestructively into the set.</remarks>
        public DocumentUpdateStateSet(ICollection<IDocument> docs)
        {
            // A null collection gives an empty set.
            if (docs != null)
                AddRange(docs);
        }

        /// <summary>
        /// Add the specified docs nondestructively.
        /// </summary>
        public void AddRange(IEnumerable<IDocument> docs)
        {
            if (docs != null)
                foreach (IDocument doc in docs)
                    Add(doc);
        }
        /// <summary>
        /// Is this test valid? i.e. when it is created, are conditions ok to test the update state at this moment.
        /// </summary>
        public bool AnyChanged
        {
            // A matching global snapshot proves nothing changed. Otherwise each document is
            // compared with the state recorded when it was added. If none differ, the global
            // snapshot is refreshed so the next call can return early.
            get
            {
                for (; ; ) // repeat
                {
                    // have any changed since construction. If no then great.
                    if (updateStateOfAllDocuments == Document.UpdateStateOfAllDocuments)
                        return false;
                    // otherwise have any changed since the last check
                    foreach (KeyValuePair<IDocument, ObjectId> pair in updateStateDictionary)
                        if (pair.Key.UpdateState != pair.Value)
                            return true;
                    // they have maybe changed from the fastest test above, but the
                    // document set hasn't actually changed since we last checked.

                    // cache document update states of all
                    // document to save a future check later
                    if (Count > 0)
                        updateStateOfAllDocuments = Document.UpdateStateOfAllDocuments;
                    return false;
                }
            }
        }

        /// <summary>
        /// Try get the document state in the collection of update states.
        /// </summary>
        public bool TryGetValue(IDocument doc, out ObjectId oldState)
        {
            // The state returned is the one recorded at the latest Add of that document.
            return updateStateDictionary.TryGetValue(doc, out oldState);
        }

        Dictionary<IDocument, ObjectId> updateStateDictionary = new Dictionary<IDocument, ObjectId>();

        /// <summary>
        /// Add the document with update state to the collection of update states.
        /// </summary>
        public void Add(IDocument item)
        {
            // The global snapshot is taken only on the first Add into an empty set. Later adds
            // keep it, so documents added after a global change fall through to the per-document
            // comparison.
            if (updateStateOfAllDocuments == ObjectId.Empty)
                updateStateOfAllDocuments = Document.UpdateStateOfAllDocuments;
            // Adding a document already present overwrites its recorded state, and Count stays the
            // same. A null item throws.
            updateStateDictionary[item] = item.UpdateState;
        }

        /// <summary>
        /// Clear the document update states.
        /// </summary>
        public void Clear()
        {
            updateStateDictionary.Clear();
            // Resetting to ObjectId.Empty makes the next Add take a new global snapshot.
            updateStateOfAllDocuments = ObjectId.Empty;
        }

        /// <summary>
        /// Whether the document is contained in the document update states.
        /// </summary>
        public bool Contains(IDocument item)
        {
            return updateStateDictionary.ContainsKey(item);
        }

        /// <summary>
        /// Copy the document to the array with the given index.
        /// </summary>
        public void CopyTo(IDocument[] array, int arrayIndex)
        {
            // Only the documents are copied, in dictionary order, without their recorded states.
            updateStateDictionary.Keys.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Number of documents in the collection of document update states.
        /// </summary>
        public int Count
        {
            get { return updateStateDictionary.Count; }
        }

        /// <summary>
        /// Whether the collection of document update states are read only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Remove the document from the document update state.
        /// </summary>
        public bool Remove(IDocument item)
        {
            bool returning = updateStateDictionary.Remove(item);
            // Removing the last document resets the snapshot, so the next Add takes a fresh one.
            if (Count == 0)
                updateStateOfAllDocuments = ObjectId.Empty;
            return returning;
        }

        /// <summary>
        /// Return an enumerator in the collection of document update states.
        /// </summary>
        public IEnumerator<IDocument> GetEnumerator()
        {
            return updateStateDictionary.Keys.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
