using System;
using System.Collections.Generic;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Provides access to documents in the application.
    /// </summary>
    /// <example>
    /// <para>The following example prints the name of each part in a document.</para>
    /// <para>
    /// Copy the contents to a C# file, change the name from Script to a legal type name, and compile to create a OblaLio add-on.
    /// </para>
    /// <code><![CDATA[
    ///using OblaLio.Api.V19;
    ///
    ///public static class Script
    ///{
    ///    public static void Execute()
    ///    {
    ///        foreach (Part part in Window.ActiveWindow.Document.Parts)
    ///        {
    ///            Shell.PrintLine("{0}", part.Name);
    ///        }
    ///    }
    ///}
    /// ]]></code>
    /// </example>
    [ScriptIntellisenseUsage(UsageFilter.IsFactory)]
    [Serializable]
    public class Document : IEquatable<Document>, IHasUnits, IKeepAliveWrapper
    {
        /// <summary>
        /// Serializable handle that only holds the inner wrapper; all state and behaviour live on
        /// it, so copies of a Document compare equal.
        /// </summary>
        private readonly InnerDocument innerWrapper;
        
        #region Events

        public static event EventHandler<SubjectEventArgs<Document>> DocumentAdded
        {
            // Each add or remove builds a new shim around the handler. Remove only works if the
            // static side matches shims by the wrapped handler, not by instance.
            add { Static.Add_DocumentAdded(new EventHandlerShim<SubjectEventArgs<Document>>(value)); }
            remove { Static.Remove_DocumentAdded(new EventHandlerShim<SubjectEventArgs<Document>>(value)); }
        }
        
        public static event EventHandler<SubjectEventArgs<Document>> DocumentRemoved
        {
            add { Static.Add_DocumentRemoved(new EventHandlerShim<SubjectEventArgs<Document>>(value)); }
            remove { Static.Remove_DocumentRemoved(new EventHandlerShim<SubjectEventArgs<Document>>(value)); }
        }
        
        public static event EventHandler<SubjectEventArgs<Document>> DocumentCompleted
        {
            add { Static.Add_DocumentCompleted(new EventHandlerShim<SubjectEventArgs<Document>>(value)); }
            remove { Static.Remove_DocumentCompleted(new EventHandlerShim<SubjectEventArgs<Document>>(value)); }
        }
        
        /// <summary>
        /// Cancelable: handlers may veto the deep save before DocumentDeepSaveAgreed fires.
        /// </summary>
        public static event CancelHandler<SaveDocumentEventArgs> DocumentDeepSaveProposed
        {
            add { Static.Add_DocumentDeepSaveProposed(new CancelHandlerShim<SaveDocumentEventArgs>(value)); }
            remove { Static.Remove_DocumentDeepSaveProposed(new CancelHandlerShim<SaveDocumentEventArgs>(value)); }
        }
        
        public static event EventHandler<SaveDocumentEventArgs> DocumentDeepSaveAgreed
        {
            add { Static.Add_DocumentDeepSaveAgreed(new EventHandlerShim<SaveDocumentEventArgs>(value)); }
            remove { Static.Remove_DocumentDeepSaveAgreed(new EventHandlerShim<SaveDocumentEventArgs>(value)); }
        }
        
        public static event EventHandler<SaveDocumentEventArgs> DocumentDeepSaved
        {
            add { Static.Add_DocumentDeepSaved(new EventHandlerShim<SaveDocumentEventArgs>(value)); }
            remove { Static.Remove_DocumentDeepSaved(new EventHandlerShim<SaveDocumentEventArgs>(value)); }
        }
        
        public static event EventHandler<SaveDocumentEventArgs> DocumentSaving
        {
            add { Static.Add_DocumentSaving(new EventHandlerShim<SaveDocumentEventArgs>(value)); }
            remove { Static.Remove_DocumentSaving(new EventHandlerShim<SaveDocumentEventArgs>(value)); }
        }
        
        public static event EventHandler<SaveDocumentEventArgs> DocumentSaved
        {
            add { Static.Add_DocumentSaved(new EventHandlerShim<SaveDocumentEventArgs>(value)); }
            remove { Static.Remove_DocumentSaved(new EventHandlerShim<SaveDocumentEventArgs>(value)); }
        }
        
        public static event EventHandler<SubjectEventArgs<Document>> DocumentOpened
        {
            add { Static.Add_DocumentOpened(new EventHandlerShim<SubjectEventArgs<Document>>(value)); }
            remove { Static.Remove_DocumentOpened(new EventHandlerShim<SubjectEventArgs<Document>>(value)); }
        }
        
        /// <summary>
        /// Cancelable: a handler can veto the close before DocumentCloseAgreed and DocumentClosed
        /// fire.
        /// </summary>
        public static event CancelHandler<SubjectEventArgs<Document>> DocumentCloseProposed
        {
            add { Static.Add_DocumentCloseProposed(new CancelHandlerShim<SubjectEventArgs<Document>>(value)); }
            remove { Static.Remove_DocumentCloseProposed(new CancelHandlerShim<SubjectEventArgs<Document>>(value)); }
        }
        
        public static event EventHandler<SubjectEventArgs<Document>> DocumentCloseAgreed
        {
            add { Static.Add_DocumentCloseAgreed(new EventHandlerShim<SubjectEventArgs<Document>>(value)); }
            remove { Static.Remove_DocumentCloseAgreed(new EventHandlerShim<SubjectEventArgs<Document>>(value)); }
        }
        
        public static event EventHandler<SubjectEventArgs<Document>> DocumentClosed
        {
            add { Static.Add_DocumentClosed(new EventHandlerShim<SubjectEventArgs<Document>>(value)); }
            remove { Static.Remove_DocumentClosed(new EventHandlerShim<SubjectEventArgs<Document>>(value)); }
        }

        public static event EventHandler<DocumentChangedEventArgs> DocumentChanged
        {
            add { Static.Add_DocumentChanged(new EventHandlerShim<DocumentChangedEventArgs>(value)); }
            remove { Static.Remove_DocumentChanged(new EventHandlerShim<DocumentChangedEventArgs>(value)); }
        }
        
        public static event EventHandler<PropertiesChangedEventArgs> CustomPropertiesChanged
        {
            add { Static.Add_CustomPropertiesChanged(new EventHandlerShim<PropertiesChangedEventArgs>(value)); }
            remove { Static.Remove_CustomPropertiesChanged(new EventHandlerShim<PropertiesChangedEventArgs>(value)); }
        }

        #endregion Events

        private Document(InnerDocument innerWrapper)
        {
            this.innerWrapper = innerWrapper;
        }

        private InnerDocument InnerWrapper
        {
            get { return this.innerWrapper; }
        }
        
        internal static Document Wrap(IDocument subject)
        {
            // Returns null when the inner wrapper cannot be created, so a null subject yields a
            // null Document.
            InnerDocument innerDocument = InnerDocument.Wrap(subject);
            if (innerDocument != null)
            {
                return new Document(innerDocument);
            }
            return null;
        }

        internal static ICollection<Document> Wrap(ICollection<IDocument> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<IDocument,Document>(subjects, Wrap);
        }

        internal static IList<Document> Wrap(IList<IDocument> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<IDocument,Document>(subjects, Wrap);
        }

        internal static IDocument Unwrap(string argName, Document wrapper)
        {
            if (wrapper == null)
                return null;
            // Deleted or removed checks, if any, are left to the inner wrapper; argName is passed
            // for its errors.
            return InnerDocument.Unwrap(argName, wrapper.InnerWrapper);
        }

        internal static ICollection<IDocument> Unwrap(string argName, ICollection<Document> wrappers)
        {
            // Null elements map to null rather than throwing, since Unwrap returns null for a null
            // wrapper.
            return OblaLio.Collections.CollectionHelper.ToArray<Document,IDocument>(wrappers, delegate(Document wrapper) { return Unwrap(argName, wrapper); });
        }
        
        internal static IList<IDocument> Unwrap(string argName, IList<Document> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<Document,IDocument>(wrappers, delegate(Document wrapper) { return Unwrap(argName, wrapper); });
        }

        public static bool operator ==(Document a, Document b)
        {
            // Also covers both null, so the next null checks only matter when exactly one is null.
            if (ReferenceEquals(a, b))
                return true;
            bool nullA = ReferenceEquals(a, null);
            bool nullB = ReferenceEquals(b, null);
            if (nullA && nullB)
                return true;
            if (nullA || nullB)
                return false;
            // Equality goes by the inner wrapper, not by reference, so two Document instances for
            // one inner wrapper are equal.
            return a.InnerWrapper == b.InnerWrapper;
        }

        public static bool operator !=(Document a, Document b)
        {
            return !(a == b);
        }

        /// <inheritdoc />
        public bool Equals(Document other)
        {
            return this == other;
        }

        /// <inheritdoc />
        public override bool Equals(object other)
        {
            // A non-Document argument becomes null, so it equals this only if this were null,
            // which cannot be; the result is false.
            return this == other as Document;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashes the same inner wrapper the operator compares, so equal documents share a hash
            // code.
            return this.InnerWrapper.GetHashCode();
        }

        private static DocumentStatic Static
        {
            // Created lazily on first use with no lock; two threads racing here may each create
            // one and the last assignment wins.
            get { return factory ?? (factory = SingleCall.Create<DocumentStatic>()); }
        }

        private static DocumentStatic factory;

        internal TDocObject Resolve<TDocObject>(Moniker<TDocObject> moniker)
            where TDocObject : class, IDocObject
        {
            return this.InnerWrapper.Resolve<TDocObject>(moniker);
        }

        internal ICollection<TDocObject> ResolveSurvivors<TDocObject>(Moniker<TDocObject> moniker)
            where TDocObject : class, IDocObject
        {
            return this.InnerWrapper.ResolveSurvivors<TDocObject>(moniker);
        }

        /// <summary>
        /// Create a new empty document.
        /// </summary>
        /// <returns>The object representing the new document.</returns>
        public static Document Create()
        {
            return Static.Create();
        }

        /// <summary>
        /// Opens the specified file and imports its contents into a new document.
        /// </summary>
        /// <param name="path">The path to the file.</param>
        /// <param name="options">The options for the import process. For more
        /// information, see the member topics for
        /// <see cref="OblaLio.Api.V19.ImportOptions"/>.</param>
        /// <returns><para>A collection of the windows opened to display the results.</para>
        /// <para>This method may create multiple windows. All are currently for
        /// drawing sheets that have solid bodies in the main format.</para></returns>
        /// <example>
        /// <para>This script opens the file <c>example.stl</c> with the default
        /// <see cref="OblaLio.Api.V19.ImportOptions"/> and returns a
        /// <see cref="OblaLio.Api.V19.Window"/>.</para>
        /// <code><![CDATA[
        ///using OblaLio.Api.V19;
        ///namespace OblaLio.Api.V19.Examples
        ///{
        ///    public static class Script
        ///    {
        ///        public static System.Collections.Generic.ICollection<Window> Execute()
        ///        {
        ///            return Document.Open("example.stl", null);
        ///        }
        ///    }
        ///}]]></code>
        /// </example>
        public static ICollection<Window> Open(string path, ImportOptions options)
        {
            return Static.Open(path, options);
        }

        /// <summary>
        /// Opens the specified file and returns a document.
        /// </summary>
        /// <param name="path">The path to the file.</param>
        /// <returns>An open document representation.</returns>
        public static Document Load(string path)
        {
            return Static.Load(path);
        }


        /// <summary>
        /// Saves the document using its current filename.
        /// </summary>
        /// <remarks>The type of file format to use is inferred from the file extension.</remarks>
        public void Save()
        {
            this.InnerWrapper.Save();
        }

        /// <summary>
        /// Saves the current document to another file.
        /// </summary>
        /// <param name="path">The path to save to.</param>
        /// <remarks>The type of file format to use is inferred from the file extension.</remarks>
        public void SaveAs(string path)
        {
            this.InnerWrapper.SaveAs(path);
        }

        /// <summary>
        /// Saves the current document to another file as a read-only copy with the current view recorded.
        /// </summary>
        /// <param name="path">The path to save to.</param>
        /// <remarks>The type of file format to use is inferred from the file extension.</remarks>
        public void SaveAsSnapshot(string path)
        {
            this.InnerWrapper.SaveAsSnapshot(path);
        }

        /// <summary>
        /// Returns a readonly set containing the documents to which this document has references.
        /// </summary>
        /// <param name="recursive">Determines if descendants are searched recursively.</param>
        public ICollection<Document> GetReferencedDocuments(bool recursive)
        {
            return this.InnerWrapper.GetReferencedDocuments(recursive);
        }

        /// <summary>
        /// Specifies whether the document has been modified.
        /// </summary>
        public bool IsModified
        {
            get { return this.InnerWrapper.IsModified; }
            // Setting this can mark the document clean or dirty without saving.
            set { this.InnerWrapper.IsModified = value; }
        }

        /// <summary>
        /// This property will return <b>false</b> for a reference document that contains no current parts.  The reference document has no valid geometry.
        /// </summary>
        public bool IsComplete
        {
            get
            {
                return this.InnerWrapper.IsComplete;
            }
        }

        /// <summary>
        /// Indicates if the document has been removed.
        /// </summary>
        public bool IsRemoved
        {
            get
            {
                return this.InnerWrapper.IsRemoved;
            }
        }

        /// <summary>
        /// Specifies the path that this document was opened from or last saved to.
        /// </summary>
        /// <value>A non-empty string if the document was opened from a file; <b>null</b> otherwise.</value>
        /// <exception cref="IOException"><para>The specified file could not be found.</para></exception>
        /// <exception cref="SecurityException"><para>The specified file could not be found &#160;or the caller does not have the required permission.</para></exception>
        /// <exception cref="ArgumentException"><para>Cannot set Path when a file is open. You must release the file by closing the document before you can set the Path.</para></exception>
        /// <exception cref="FileNotFoundException"><para>The specified file could not be found.</para></exception>
        /// <exception cref="UnauthorizedAccessException"><para>The path is read-only &#160;or the specified file could not be found.</para></exception>
        public string Path
        {
            get
            {
                return this.InnerWrapper.Path;
            }
            set
            {
                // Per the documented exceptions, setting Path fails while a file is open.
                this.InnerWrapper.Path = value;
            }
        }

        /// <summary>
        /// Returns the document associated with a file path.
        /// </summary>
        /// <param name="path">The path to the file.</param>
        /// <returns>The document associated with the file or null if the document is not found.</returns>
        public static Document GetDocument(string path)
        {
            return Static.GetDocument(path);
        }

        /// <summary>
        /// Specifies the collection of parts owned by the document.
        /// </summary>
        /// <remarks>
        /// This includes all parts, including nested parts and linked parts.
        /// </remarks>
        public ICollection<Part> Parts
        {
            get
            {
                return this.InnerWrapper.Parts;
            }
        }

        /// <summary>
        /// Specifies the part at the base of the instance tree for the display.
        /// </summary>
        /// <example>
        /// <para>The following script prints the name of the main part of the document in the currently active window.</para>
        /// <code><![CDATA[
        ///using OblaLio.Api.V19;
        ///
        ///public static class Script
        ///{
        ///    public static void Execute()
        ///    {
        ///        Shell.PrintLine("Main part: {0}", Window.ActiveWindow.Document.MainPart.Name);
        ///    }
        ///}
        /// ]]></code>
        /// </example>
        /// <remarks>
        /// <para>
        /// <see cref="Parts"/> returns all parts in the document; however, only those in the instance
        /// tree for the display will appear in the designer. All parts nested inside the main part will
        /// appear but those that may exist but are not used will not.
        /// </para>
        /// <para>
        /// The main part of a document is supposed to be the 'root'
        /// part on which the document is built. The above behavior is designed to result in the
        /// minimal UI experience (an empty tree look).
        /// </para>
        /// <para>
        /// Custom add-ons may create documents that do not follow this behavior.
        /// </para>
        /// </remarks>
        public Part MainPart
        {
            get
            {
                return this.InnerWrapper.MainPart;
            }
        }

        /// <summary>
        /// Indicates whether the main part of the document displays the filename or not in the UI.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Typically legacy OblaLio documents will display a document as a component with the same
        /// name as the filename. MDD documents will typically not do this. However this property can 
        /// be used to override this behavior.
        /// </para>
        /// </remarks>
        /// <example>
        /// <para>The following script toggles the rendering of the file name for the main part in the active window.</para>
        /// <code><![CDATA[
        /// using OblaLio.Api.V19;
        /// 
        /// public static class Script
        /// {
        ///    public static void Execute()
        ///    {
        ///        Window.ActiveWindow.Document.MainPartDisplaysFileName = !Window.ActiveWindow.Document.MainPartDisplaysFileName;
        ///    }
        /// }
        /// ]]></code>
        /// </example>
        public bool MainPartDisplaysFileName
        {
            get
            {
                return this.InnerWrapper.MainPartDisplaysFileName;
            }
            set
            {
                this.InnerWrapper.MainPartDisplaysFileName = value;
            }
        }

        /// <summary>
        /// Gets the symbols in a document.
        /// </summary>
        public ICollection<Symbol> Symbols
        {
            get
            {
                return this.InnerWrapper.Symbols;
            }
        }

        /// <summary>
        /// Gets the drawing sheets in a document.
        /// </summary>
        public ICollection<DrawingSheet> DrawingSheets
        {
            get
            {
                return this.InnerWrapper.DrawingSheets;
            }
        }

        /// <summary>
        /// Gets the layers in a document.
        /// </summary>
        public ICollection<Layer> Layers
        {
            get
            {
                return this.InnerWrapper.Layers;
            }
        }

        /// <summary>
        /// Returns the child layer with the specified name.
        /// </summary>
        /// <param name="name">The name of the layer.</param>
        public Layer GetLayer(string name)
        {
            return this.InnerWrapper.GetLayer(name);
        }

        /// <summary>
        /// Gets the default layer for a document.
        /// Objects without an explicitly set layer are implicitly placed on the default layer (even if they do not
        /// appear to be in any layer).
        /// </summary>
        public Layer DefaultLayer
        {
            get
            {
                return this.InnerWrapper.DefaultLayer;
            }
        }

        /// <summary>
        /// Core Properties for a OblaLio file.
        /// </summary>
        /// <remarks>
        /// Comments correspond to OblaLio's UI over these properties. Please refer to these notes for definitions.
        /// </remarks> 
        public CoreProperties CoreProperties
        {
            get
            {
                return this.InnerWrapper.CoreProperties;
            }
        }

        /// <summary>
        /// Collection of OblaLio's Custom Properties.
        /// </summary>
        /// <remarks>
        /// The OblaLio UI's Custom Properties correspond to this CustomPropertyDictionary.
        /// Please refer to the CustomPropertyDictionary API for how to add, edit, and remove properties.
        /// </remarks>
        public CustomPropertyDictionary CustomProperties
        {
            get
            {
                return this.InnerWrapper.CustomProperties;
            }
        }

        /// <summary>
        /// Provides access to the dictionary of named material string values associated with the document.
        /// </summary>
        public DocumentMaterialDictionary Materials
        {
            get
            {
                return this.InnerWrapper.Materials;
            }
        }

        /// <summary>
        /// Deletes a typed collection of objects.
        /// </summary>
        /// <typeparam name="TDocObject">The type of the objects to delete.</typeparam>
        /// <param name="objects">The objects to delete.</param>
        public static void DeleteObjects<TDocObject>(ICollection<TDocObject> objects)
            where TDocObject : DocObject
        {
            // Static, so the objects need not share a document with any particular instance.
            Static.DeleteObjects(objects);
        }

        /// <summary>
        /// Specifies whether the application can modify the contents of the UI controls displaying the document. Physically locking the document prevents the user from modifying the document through the UI.
        /// </summary>
        /// <example>
        /// <para>This script toggles the lock of the file in the active window.</para>
        /// <code><![CDATA[
        ///using OblaLio.Api.V19;
        ///
        ///namespace OblaLio.Api.V19.Examples
        ///{
        ///    public static class Script
        ///    {
        ///        public static void Execute()
        ///        {
        ///            Document doc = Window.ActiveWindow.Document;
        ///
        ///            doc.IsLocked = !doc.IsLocked;
        ///        }
        ///    }
        ///}]]></code>
        /// </example>
        public bool IsLocked
        {
            get
            {
                return this.InnerWrapper.IsLocked;
            }
            set
            {
                this.InnerWrapper.IsLocked = value;
            }
        }

        /// <summary>
        /// Internalize a set of external parts.
        /// </summary>
        /// <param name="parts">The parts to internalize.</param>
        /// <param name="deep">Indicates whether nested parts are also internalized.</param>
        public IDictionary<Part,Part> InternalizeParts(ICollection<Part> parts, bool deep)
        {
            return this.InnerWrapper.InternalizeParts(parts, deep);
        }

        /// <summary>
        /// Externalize a set of internal parts.
        /// </summary>
        /// <param name="parts">The parts to externalize.</param>
        /// <param name="directory">The directory in which to externalize the parts.</param>
        public IDictionary<Part,Part> ExternalizeParts(ICollection<Part> parts, string directory)
        {
            return this.InnerWrapper.ExternalizeParts(parts, directory);
        }

        /// <summary>
        /// Reduces the size of the undo/redo buffer
        /// </summary>
        /// <param name="nStepsToKeep">Number of operations to keep in the buffer.</param>
        public void PurgeUndo(int nStepsToKeep)
        {
            // nStepsToKeep is passed on unchecked; how zero or negative values are handled is up
            // to the inner wrapper.
            this.InnerWrapper.PurgeUndo(nStepsToKeep);
        }

        /// <summary>
        /// Gets the id's of each user-visible dimension.
        /// </summary>
        public ICollection<string> ReplayParameterIds
        {
            get
            {
                // Routed through the static factory with this document as an argument, not through
                // the inner wrapper like most members.
                return Static.GetReplayParameterIds(this);
            }
        }

        /// <summary>
        /// Gets the dimension in this document with the specified id, if any.
        /// </summary>
        public ReplayParameter GetReplayParameterById(string id)
        {
            return Static.GetById(id, this);
        }

        /// <summary>
        /// Reapplies all replay parameter operations.
        /// </summary>
        public bool ApplyReplayParameters()
        {
            return this.InnerWrapper.ApplyReplayParameters();
        }

        /// <summary>
        /// Gets a summary of the state of FeatureTrack in this document.
        /// </summary>
        public FeatureTrackState GetFeatureTrackState()
        {
            return this.InnerWrapper.GetFeatureTrackState();
        }

        /// <summary>
        /// Specifies the default units used in the document.
        /// </summary>
        public Units Units
        {
            get { return this.InnerWrapper.Units; }
        }

        /// <summary>
        /// Gives the keep-alive machinery the inner wrapper, whose lease governs the lifetime of
        /// the remote object.
        /// </summary>
        IKeepAliveObject IKeepAliveWrapper.Subject { get { return this.InnerWrapper; } }

        /// <summary>
        /// Acquires the LifetimeLease associated with this object.  Allows control over the object's lifetime.
        /// </summary>
        public System.Runtime.Remoting.Lifetime.ILease LifetimeLease { get { return this.InnerWrapper.LifetimeLease; } }
    }
}
