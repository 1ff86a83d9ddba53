/*
 * Exposes a document to API callers as a thin serializable wrapper around an InnerDocument, and
 * its instance properties, methods and events forward to that inner object. Static members
 * (Create, Open, Load, GetDocument, DeleteObjects and the five document-wide events) have no
 * instance to forward to, so they go through a DocumentStatic created lazily and kept in a static
 * field. Wrap and Unwrap convert between the core IDocument and this wrapper, one at a time or per
 * collection, and map a null on either side to null. Equality and hashing follow the wrapped
 * InnerDocument, so two wrappers whose inner objects compare equal are equal.
 */
using System;
using OblaLio;
using OblaLio.Api.V9.Modeler;
using OblaLio.Api.V9.Geometry;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Commands;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting;
using System.Security.Permissions;
using OblaLio.UserInterface;
using OblaLio.Api.V9.Extensibility;
using OblaLio.Journal;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// As an IKeepAliveWrapper this class hands out its InnerDocument, not itself, as the
    /// keep-alive subject.
    /// </summary>
    [Serializable]
    public class Document : IEquatable<Document>, IHasUnits, IKeepAliveWrapper, IKeepAliveObject
    {
        /// <summary>
        /// None of the five static events is stored here. Each add or remove wraps the caller's
        /// delegate in a new EventHandlerShim and passes it to the shared DocumentStatic, which
        /// keeps one forwarder per event.
        /// </summary>
        public static event EventHandler<SubjectEventArgs<Document>> DocumentAdded
        {
            add
            {
                Static.Add_DocumentAdded(new EventHandlerShim<SubjectEventArgs<Document>>(value));
            }
            remove
            {
                Static.Remove_DocumentAdded(new EventHandlerShim<SubjectEventArgs<Document>>(value));
            }
        }
        public static event EventHandler<SubjectEventArgs<Document>> DocumentRemoved
        {
            add
            {
                Static.Add_DocumentRemoved(new EventHandlerShim<SubjectEventArgs<Document>>(value));
            }
            remove
            {
                Static.Remove_DocumentRemoved(new EventHandlerShim<SubjectEventArgs<Document>>(value));
            }
        }
        public static event EventHandler<SubjectEventArgs<Document>> DocumentCompleted
        {
            add
            {
                Static.Add_DocumentCompleted(new EventHandlerShim<SubjectEventArgs<Document>>(value));
            }
            remove
            {
                Static.Remove_DocumentCompleted(new EventHandlerShim<SubjectEventArgs<Document>>(value));
            }
        }
        public static event EventHandler<SaveDocumentEventArgs> DocumentSaving
        {
            add
            {
                Static.Add_DocumentSaving(new EventHandlerShim<SaveDocumentEventArgs>(value));
            }
            remove
            {
                Static.Remove_DocumentSaving(new EventHandlerShim<SaveDocumentEventArgs>(value));
            }
        }
        public static event EventHandler<SaveDocumentEventArgs> DocumentSaved
        {
            add
            {
                Static.Add_DocumentSaved(new EventHandlerShim<SaveDocumentEventArgs>(value));
            }
            remove
            {
                Static.Remove_DocumentSaved(new EventHandlerShim<SaveDocumentEventArgs>(value));
            }
        }
        /// <summary>
        /// Closing and Closed belong to one document, so unlike the static events above they are
        /// routed to this wrapper's own InnerDocument.
        /// </summary>
        public event EventHandler<EventArgs> Closing
        {
            add
            {
                InnerWrapper.Add_Closing(new EventHandlerShim<EventArgs>(value));
            }
            remove
            {
                InnerWrapper.Remove_Closing(new EventHandlerShim<EventArgs>(value));
            }
        }
        public event EventHandler<EventArgs> Closed
        {
            add
            {
                InnerWrapper.Add_Closed(new EventHandlerShim<EventArgs>(value));
            }
            remove
            {
                InnerWrapper.Remove_Closed(new EventHandlerShim<EventArgs>(value));
            }
        }
        // constructor
        private Document(InnerDocument innerWrapper)
        {
            // The only call to this private constructor is in Wrap, after its null check, so
            // innerWrapper is never null in any instance. That is why the members below
            // dereference InnerWrapper without checking it.
            this.innerWrapper = innerWrapper;
        }
        // field innerWrapper
        readonly private InnerDocument innerWrapper;
        // property innerWrapper
        private InnerDocument InnerWrapper
        {
            get
            {
                return this.innerWrapper;
            }
        }
        // method Wrap
        internal static Document Wrap(IDocument subject)
        {
            // InnerDocument.Wrap may yield null. That null is passed on as is, so callers get null
            // rather than a Document with no inner object.
            InnerDocument result = InnerDocument.Wrap(subject);
            if (result == null)
                return null;
            return new Document(result);
        }
        // method Wrap
        internal static ICollection<Document> Wrap(ICollection<IDocument> subjects)
        {
            // Each element is converted by the single-item Wrap above, including its mapping of
            // null to null.
            return CollectionHelper.ToArray<IDocument, Document>(subjects, delegate(IDocument subject)
            {
                return Wrap(subject);
            });
        }
        // method Wrap
        internal static IList<Document> Wrap(IList<IDocument> subjects)
        {
            return CollectionHelper.ToArray<IDocument, Document>(subjects, delegate(IDocument subject)
            {
                return Wrap(subject);
            });
        }
        // method Unwrap
        internal static IDocument Unwrap(string argName, Document wrapper)
        {
            // A null wrapper returns null without consulting InnerDocument.Unwrap. Otherwise
            // argName is handed on unchanged together with the inner object.
            if (wrapper == null)
                return null;
            return InnerDocument.Unwrap(argName, wrapper.InnerWrapper);
        }
        // method Unwrap
        internal static ICollection<IDocument> Unwrap(string argName, ICollection<Document> wrappers)
        {
            // Every element is unwrapped by the single-item Unwrap, using the same argName for all
            // of them.
            return CollectionHelper.ToArray<Document, IDocument>(wrappers, delegate(Document wrapper)
            {
                return Unwrap(argName, wrapper);
            });
        }
        // method Unwrap
        internal static IList<IDocument> Unwrap(string argName, IList<Document> wrappers)
        {
            return CollectionHelper.ToArray<Document, IDocument>(wrappers, delegate(Document wrapper)
            {
                return Unwrap(argName, wrapper);
            });
        }
        // method ==
        public static bool operator ==(Document a, Document b)
        {
            // The reference check covers the same instance and two nulls at once. The casts to
            // object keep the null tests from recursing into this operator. Example: comparing a
            // non-null document with null gives aIsNull false and bIsNull true, and the next test
            // returns false.
            if (object.ReferenceEquals(a, b))
                return true;
            bool aIsNull = (object)a == null;
            bool bIsNull = (object)b == null;
            if (aIsNull && bIsNull)
                return true;
            if (aIsNull || bIsNull)
                return false;
            // Two distinct Document instances are equal whenever InnerDocument's == holds for
            // their inner objects.
            return a.InnerWrapper == b.InnerWrapper;
        }
        // method !=
        public static bool operator !=(Document a, Document b)
        {
            return !(a == b);
        }
        // method Equals
        public bool Equals(Document other)
        {
            return this == other;
        }
        // method Equals
        public override bool Equals(object other)
        {
            // The as-cast turns any non-Document argument into null. So Equals("text") compares
            // this non-null instance with null and returns false.
            return this == (other as Document);
        }
        // method GetHashCode
        public override int GetHashCode()
        {
            // This hashes the same InnerDocument that == compares, so equal wrappers hash alike as
            // long as InnerDocument's hash agrees with its own ==.
            return InnerWrapper.GetHashCode();
        }
        // property Static
        static private DocumentStatic Static
        {
            get
            {
                // The instance comes from SingleCall.Create on first access and is cached in the
                // static factory field. Every later static member reuses it.
                return factory ?? (factory = SingleCall.Create<DocumentStatic>());
            }
        }
        // static field factory
        static private DocumentStatic factory;
        // method Resolve
        internal TDocObject Resolve<TDocObject>(Moniker<TDocObject> moniker) where TDocObject: class, IDocObject
        {
            return InnerWrapper.Resolve(moniker);
        }
        // method ResolveSurvivors
        internal ICollection<TDocObject> ResolveSurvivors<TDocObject>(Moniker<TDocObject> moniker) where TDocObject: class, IDocObject
        {
            return InnerWrapper.ResolveSurvivors(moniker);
        }
        // method Create
        public static Window Create()
        {
            // Save and SaveAs below act on this instance's InnerDocument. Create, Open and Load
            // have no document yet, so they reach the core only through DocumentStatic.
            return Static.Create();
        }
        // method Open
        public static ICollection<Window> Open(string path, ImportOptions options)
        {
            return Static.Open(path, options);
        }
        // method Load
        public static Document Load(string path)
        {
            return Static.Load(path);
        }
        // method Save
        public void Save()
        {
            InnerWrapper.Save();
        }
        // method SaveAs
        public void SaveAs(string path)
        {
            InnerWrapper.SaveAs(path);
        }
        // method GetReferencedDocuments
        public ICollection<Document> GetReferencedDocuments(bool recursive)
        {
            return InnerWrapper.GetReferencedDocuments(recursive);
        }
        // property IsModified
        public bool IsModified
        {
            get
            {
                return InnerWrapper.IsModified;
            }
        }
        // method SetModified
        public void SetModified()
        {
            InnerWrapper.SetModified();
        }
        // property IsComplete
        public bool IsComplete
        {
            get
            {
                return InnerWrapper.IsComplete;
            }
        }
        // property IsRemoved
        public bool IsRemoved
        {
            get
            {
                return InnerWrapper.IsRemoved;
            }
        }
        // property Path
        public string Path
        {
            get
            {
                return InnerWrapper.Path;
            }
            set
            {
                InnerWrapper.Path = value;
            }
        }
        // method GetDocument
        public static Document GetDocument(string path)
        {
            // This may return null, because DocumentStatic.GetDocument builds its result with
            // Document.Wrap, which maps a null inner object to null.
            return Static.GetDocument(path);
        }
        // property Parts
        public ICollection<Part> Parts
        {
            get
            {
                // Parts through Materials are read from the InnerDocument on every access. This
                // wrapper caches none of them.
                return InnerWrapper.Parts;
            }
        }
        // property MainPart
        public Part MainPart
        {
            get
            {
                return InnerWrapper.MainPart;
            }
        }
        // property Symbols
        public ICollection<Symbol> Symbols
        {
            get
            {
                return InnerWrapper.Symbols;
            }
        }
        // property DrawingSheets
        public ICollection<DrawingSheet> DrawingSheets
        {
            get
            {
                return InnerWrapper.DrawingSheets;
            }
        }
        // property Layers
        public ICollection<Layer> Layers
        {
            get
            {
                return InnerWrapper.Layers;
            }
        }
        // method GetLayer
        public Layer GetLayer(string name)
        {
            return InnerWrapper.GetLayer(name);
        }
        // property DefaultLayer
        public Layer DefaultLayer
        {
            get
            {
                return InnerWrapper.DefaultLayer;
            }
        }
        // property CoreProperties
        public CoreProperties CoreProperties
        {
            get
            {
                return InnerWrapper.CoreProperties;
            }
        }
        // property CustomProperties
        public CustomPropertyDictionary CustomProperties
        {
            get
            {
                return InnerWrapper.CustomProperties;
            }
        }
        // property Materials
        public DocumentMaterialDictionary Materials
        {
            get
            {
                return InnerWrapper.Materials;
            }
        }
        // method DeleteObjects
        public static void DeleteObjects<TDocObject>(ICollection<TDocObject> objects) where TDocObject: DocObject
        {
            // The collection goes to DocumentStatic, which unwraps all the objects and deletes
            // them together in one write task on the main thread.
            Static.DeleteObjects<TDocObject>(objects);
        }
        // property IsLocked
        public bool IsLocked
        {
            // IsLocked, UnitsSystem and GridSettings are read and written straight through
            // InnerWrapper. This wrapper holds no copy of any of them.
            get
            {
                return InnerWrapper.IsLocked;
            }
            set
            {
                InnerWrapper.IsLocked = value;
            }
        }
        // property UnitsSystem
        public UnitsSystem UnitsSystem
        {
            get
            {
                return InnerWrapper.UnitsSystem;
            }
            set
            {
                InnerWrapper.UnitsSystem = value;
            }
        }
        // property GridSettings
        public GridSettings GridSettings
        {
            get
            {
                return InnerWrapper.GridSettings;
            }
            set
            {
                InnerWrapper.GridSettings = value;
            }
        }
        // property Subject
        IKeepAliveObject IKeepAliveWrapper.Subject
        {
            get
            {
                // The InnerDocument is reported as the keep-alive subject. LifetimeLease below is
                // likewise taken from that inner object.
                return InnerWrapper;
            }
        }
        // property LifetimeLease
        public ILease LifetimeLease
        {
            get
            {
                return InnerWrapper.LifetimeLease;
            }
        }
    }
}
