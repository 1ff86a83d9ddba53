/*
 * Defines the payloads carried by document events and a set of factory members for the exceptions
 * the API throws. Each event-args class takes the document and its details in the constructor and
 * only hands them back through getters. The collections are kept as the references passed in, so
 * later changes by the caller show through. The classes are marked serializable so instances can
 * be serialized along with the event. Error gathers exception factories, and callers throw what
 * they return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using OblaLio.Geometry;

namespace OblaLio.Api.V19
{
    [Serializable]
    public class SaveDocumentEventArgs : EventArgs
    {
        readonly Document doc;
        readonly string path;
        SaveDocumentOriginator originator;

        /// <summary>
        /// Stores the arguments as given without null checks, so Document or Path return null if
        /// the raiser passes null.
        /// </summary>
        public SaveDocumentEventArgs(Document doc, string path, SaveDocumentOriginator originator)
        {
            this.doc = doc;
            this.path = path;
            this.originator = originator;
        }

        public Document Document
        {
            get { return this.doc; }
        }

        public string Path
        {
            get { return this.path; }
        }

        public SaveDocumentOriginator Originator
        {
            get { return this.originator; }
        }
    }

    [Serializable]
    public class DocumentChangedEventArgs : EventArgs
    {
        readonly Document doc;
        readonly ICollection<DocObject> addedObjects;
        readonly ICollection<DocObject> deletedObjects;
        readonly ICollection<DocObject> changedObjects;

        /// <summary>
        /// Keeps the three collections as passed; nothing here checks them for null or for an
        /// object appearing in more than one of them.
        /// </summary>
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

    [Serializable]
    public class PropertiesChangedEventArgs : EventArgs
    {
        readonly Document doc;
        readonly ICollection<string> addedProperties;
        readonly ICollection<string> deletedProperties;
        readonly ICollection<string> changedProperties;

        /// <summary>
        /// Reports property changes by name only; the old and new values are not carried in these
        /// arguments.
        /// </summary>
        public PropertiesChangedEventArgs(Document doc, ICollection<string> addedProperties, ICollection<string> deletedProperties,
                                     ICollection<string> changedProperties)
        {
            this.doc = doc;
            this.addedProperties = addedProperties;
            this.deletedProperties = deletedProperties;
            this.changedProperties = changedProperties;
        }

        public Document Document
        {
            get { return this.doc; }
        }

        public ICollection<string> AddedProperties
        {
            get { return this.addedProperties; }
        }

        public ICollection<string> DeletedProperties
        {
            get { return this.deletedProperties; }
        }

        public ICollection<string> ChangedProperties
        {
            get { return this.changedProperties; }
        }
    }
}
namespace OblaLio.Api.V19
{
    /// <summary>
    /// Each member builds a new exception rather than a shared instance, so its stack trace is
    /// filled in where the caller throws it.
    /// </summary>
    static class Error
    {
        public static Exception ClientCode
        {
            get { return new InvalidOperationException("Remoting client requires internal assembly."); }
        }
        public static Exception OperationFailed
        {
            get { return new InvalidOperationException("Operation failed."); }
        }
        public static Exception UnexpectedCase(string message)
        {
            return OperationFailed;
        }
        /// <summary>
        /// The member called is not supported by this object's type (an event the API does not expose).
        /// </summary>
        public static Exception NotSupportedException(object derivedObject)
        {
            // The message names the runtime type: passing a Document yields "The operation is not
            // supported by Document.", and null yields "null object" in place of the name.
            return new System.NotSupportedException(string.Format("The operation is not supported by {0}.", derivedObject == null ? "null object" : derivedObject.GetType().Name));
        }
        public static Exception ReadOnly
        {
            get { return new InvalidOperationException("Object is read-only."); }
        }
    }
}
