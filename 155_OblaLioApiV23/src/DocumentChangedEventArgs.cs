using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// The three collections are stored as given, not copied, so the caller must not alter them
    /// while handlers run. Null or empty collections pass through unchanged.
    /// </summary>
    [Serializable]
    public class DocumentChangedEventArgs : EventArgs
    {
        readonly Document doc;
        readonly ICollection<DocObject> addedObjects;
        readonly ICollection<DocObject> deletedObjects;
        readonly ICollection<DocObject> changedObjects;

        public DocumentChangedEventArgs(Document doc, ICollection<DocObject> addedObjects, ICollection<DocObject> deletedObjects,
                                        ICollection<DocObject> changedObjects)
        {
            this.doc = doc;
            this.addedObjects = addedObjects;
            this.deletedObjects = deletedObjects;
            this.changedObjects = changedObjects;
        }

        public Document Document
        {
            get { return this.doc; }
        }

        public ICollection<DocObject> AddedObjects
        {
            get { return this.addedObjects; }
        }

        public ICollection<DocObject> DeletedObjects
        {
            get { return this.deletedObjects; }
        }

        public ICollection<DocObject> ChangedObjects
        {
            get { return this.changedObjects; }
        }
    }
}
