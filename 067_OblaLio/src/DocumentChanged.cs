/*
 * Event argument types that report a change to a document. One lists added, deleted and changed
 * evaluations; the other lists added, deleted and changed property names. Both keep the references
 * they are given, so handlers see any later changes the sender makes to a collection, and a null
 * passed in comes back out as null.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    public class DocumentChangedEventArgs : EventArgs
    {
        private readonly IDocument doc;
        private readonly ICollection<IEvaluation> addedObjects;
        private readonly ICollection<IEvaluation> deletedObjects;
        private readonly ICollection<IEvaluation> changedObjects;

        /// <summary>
        /// No argument is checked or copied; the three collections are stored as passed.
        /// </summary>
        public DocumentChangedEventArgs(IDocument doc, ICollection<IEvaluation> addedObjects, ICollection<IEvaluation> deletedObjects, ICollection<IEvaluation> changedObjects)
        {
            this.doc = doc;
            this.addedObjects = addedObjects;
            this.deletedObjects = deletedObjects;
            this.changedObjects = changedObjects;
        }

        public IDocument Document { get { return doc; } }
        
        public ICollection<IEvaluation> AddedObjects { get { return addedObjects; } }
        public ICollection<IEvaluation> DeletedObjects { get { return deletedObjects; } }
        public ICollection<IEvaluation> ChangedObjects { get { return changedObjects; } }
    }

    public class PropertiesChangedEventArgs : EventArgs
    {
        private readonly IDocument doc;
        private readonly ICollection<string> addedProperties;
        private readonly ICollection<string> deletedProperties;
        private readonly ICollection<string> changedProperties;

        /// <summary>
        /// Same contract as DocumentChangedEventArgs, with property names as strings instead of
        /// evaluations.
        /// </summary>
        public PropertiesChangedEventArgs(IDocument doc, ICollection<string> addedProperties, ICollection<string> deletedProperties, ICollection<string> changedProperties)
        {
            this.doc = doc;
            this.addedProperties = addedProperties;
            this.deletedProperties = deletedProperties;
            this.changedProperties = changedProperties;
        }

        public IDocument Document { get { return doc; } }

        public ICollection<string> AddedProperties { get { return addedProperties; } }
        public ICollection<string> DeletedProperties { get { return deletedProperties; } }
        public ICollection<string> ChangedProperties { get { return changedProperties; } }
    }
}
