/*
 * Carries out the static half of the Document API: creating, opening, loading, looking up and
 * deleting documents, and relaying core document events to API subscribers. The path-taking
 * operations check their arguments on the calling side first. Each operation then runs its body
 * through RemoteObject.Result or RemoteObject.Execute with a chosen access mode and thread, where
 * core types such as DocManager and the current session do the work. Five nested forwarders each
 * hook one core event, rewrap the core IDocument as an API Document and forward it. Each forwarder
 * is created lazily into a static field and reached through a paired Add_ and Remove_ method.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;
using System.Collections.Generic;
using OblaLio.Drawing;
using OblaLio;
using System.Collections;
using OblaLio.Api.V9;
using OblaLio.Api.V9.Modeler;
using OblaLio.Api.V9.Geometry;
using System.IO;
using OblaLio.Commands;
using System.Linq;
using OblaLio.UserInterface;
using OblaLio.Journal;
using System.ComponentModel;
using OblaLio.Serialization;
using System.Security.Permissions;
using System.Runtime.Remoting.Lifetime;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Document reaches this class only through the single instance held in Document's static
    /// factory field.
    /// </summary>
    internal class DocumentStatic : RemoteStatic
    {
        /// <summary>
        /// AddHandler and RemoveHandler attach and detach HandleEvent on the core
        /// DocManager.DocumentAdded event. HandleEvent turns the core arguments into API arguments.
        /// </summary>
        private class DocumentAddedForwarder : EventForwarder<IDocument, SubjectEventArgs<Document>>
        {
            protected override void AddHandler()
            {
                DocManager.DocumentAdded += HandleEvent;
            }
            protected override void RemoveHandler()
            {
                DocManager.DocumentAdded -= HandleEvent;
            }
            private void HandleEvent(object sender, OblaLio.SubjectEventArgs<IDocument> e)
            {
                // The core IDocument is rewrapped with Document.Wrap before forwarding, so
                // subscribers receive an API Document, or null if the subject wraps to null.
                // typeof(Document) is passed as the first ForwardEvent argument, matching the
                // static event declared on Document.
                this.ForwardEvent(typeof(Document), new OblaLio.Api.V9.SubjectEventArgs<Document>(Document.Wrap(e.Subject)));
            }
        }
        public void Add_DocumentAdded(EventHandlerShim<OblaLio.Api.V9.SubjectEventArgs<Document>> handler)
        {
            // The Document event accessors call these methods with a new EventHandlerShim each
            // time, and the shim goes to the lazily created forwarder.
            DocumentAdded.AddShim(handler);
        }
        public void Remove_DocumentAdded(EventHandlerShim<OblaLio.Api.V9.SubjectEventArgs<Document>> handler)
        {
            DocumentAdded.RemoveShim(handler);
        }
        static private DocumentAddedForwarder DocumentAdded
        {
            get
            {
                // The forwarder is created on first use and kept in a static field, so all
                // subscribers to this event share one forwarder.
                return documentAddedForwarder ?? (documentAddedForwarder = new DocumentAddedForwarder());
            }
        }
        static private DocumentAddedForwarder documentAddedForwarder;
        private class DocumentRemovedForwarder : EventForwarder<IDocument, SubjectEventArgs<Document>>
        {
            protected override void AddHandler()
            {
                DocManager.DocumentRemoved += HandleEvent;
            }
            protected override void RemoveHandler()
            {
                DocManager.DocumentRemoved -= HandleEvent;
            }
            private void HandleEvent(object sender, OblaLio.SubjectEventArgs<IDocument> e)
            {
                this.ForwardEvent(typeof(Document), new OblaLio.Api.V9.SubjectEventArgs<Document>(Document.Wrap(e.Subject)));
            }
        }
        public void Add_DocumentRemoved(EventHandlerShim<OblaLio.Api.V9.SubjectEventArgs<Document>> handler)
        {
            DocumentRemoved.AddShim(handler);
        }
        public void Remove_DocumentRemoved(EventHandlerShim<OblaLio.Api.V9.SubjectEventArgs<Document>> handler)
        {
            DocumentRemoved.RemoveShim(handler);
        }
        static private DocumentRemovedForwarder DocumentRemoved
        {
            get
            {
                return documentRemovedForwarder ?? (documentRemovedForwarder = new DocumentRemovedForwarder());
            }
        }
        static private DocumentRemovedForwarder documentRemovedForwarder;
        private class DocumentCompletedForwarder : EventForwarder<IDocument, SubjectEventArgs<Document>>
        {
            protected override void AddHandler()
            {
                // Completion is hooked on the static OblaLio.Document.DocumentCompleted rather
                // than on DocManager. The full name is needed because Document alone means the API
                // type in this namespace.
                OblaLio.Document.DocumentCompleted += HandleEvent;
            }
            protected override void RemoveHandler()
            {
                OblaLio.Document.DocumentCompleted -= HandleEvent;
            }
            private void HandleEvent(object sender, OblaLio.SubjectEventArgs<IDocument> e)
            {
                this.ForwardEvent(typeof(Document), new OblaLio.Api.V9.SubjectEventArgs<Document>(Document.Wrap(e.Subject)));
            }
        }
        public void Add_DocumentCompleted(EventHandlerShim<OblaLio.Api.V9.SubjectEventArgs<Document>> handler)
        {
            DocumentCompleted.AddShim(handler);
        }
        public void Remove_DocumentCompleted(EventHandlerShim<OblaLio.Api.V9.SubjectEventArgs<Document>> handler)
        {
            DocumentCompleted.RemoveShim(handler);
        }
        static private DocumentCompletedForwarder DocumentCompleted
        {
            get
            {
                return documentCompletedForwarder ?? (documentCompletedForwarder = new DocumentCompletedForwarder());
            }
        }
        static private DocumentCompletedForwarder documentCompletedForwarder;
        private class DocumentSavingForwarder : EventForwarder<IDocument, SaveDocumentEventArgs>
        {
            protected override void AddHandler()
            {
                // Saving and saved come from SaveDocumentWorker and carry a path, so these
                // forwarders build SaveDocumentEventArgs instead of SubjectEventArgs.
                SaveDocumentWorker.DocumentSaving += HandleEvent;
            }
            protected override void RemoveHandler()
            {
                SaveDocumentWorker.DocumentSaving -= HandleEvent;
            }
            private void HandleEvent(object sender, OblaLio.SaveDocumentEventArgs args)
            {
                // args.Path is copied into the API arguments beside the rewrapped document, so
                // handlers see the same path the core event carried.
                this.ForwardEvent(typeof(Document), new OblaLio.Api.V9.SaveDocumentEventArgs(Document.Wrap(args.Document), args.Path));
            }
        }
        public void Add_DocumentSaving(EventHandlerShim<OblaLio.Api.V9.SaveDocumentEventArgs> handler)
        {
            DocumentSaving.AddShim(handler);
        }
        public void Remove_DocumentSaving(EventHandlerShim<OblaLio.Api.V9.SaveDocumentEventArgs> handler)
        {
            DocumentSaving.RemoveShim(handler);
        }
        static private DocumentSavingForwarder DocumentSaving
        {
            get
            {
                return documentSavingForwarder ?? (documentSavingForwarder = new DocumentSavingForwarder());
            }
        }
        static private DocumentSavingForwarder documentSavingForwarder;
        private class DocumentSavedForwarder : EventForwarder<IDocument, SaveDocumentEventArgs>
        {
            protected override void AddHandler()
            {
                SaveDocumentWorker.DocumentSaved += HandleEvent;
            }
            protected override void RemoveHandler()
            {
                SaveDocumentWorker.DocumentSaved -= HandleEvent;
            }
            private void HandleEvent(object sender, OblaLio.SaveDocumentEventArgs args)
            {
                this.ForwardEvent(typeof(Document), new OblaLio.Api.V9.SaveDocumentEventArgs(Document.Wrap(args.Document), args.Path));
            }
        }
        public void Add_DocumentSaved(EventHandlerShim<OblaLio.Api.V9.SaveDocumentEventArgs> handler)
        {
            DocumentSaved.AddShim(handler);
        }
        public void Remove_DocumentSaved(EventHandlerShim<OblaLio.Api.V9.SaveDocumentEventArgs> handler)
        {
            DocumentSaved.RemoveShim(handler);
        }
        static private DocumentSavedForwarder DocumentSaved
        {
            get
            {
                return documentSavedForwarder ?? (documentSavedForwarder = new DocumentSavedForwarder());
            }
        }
        static private DocumentSavedForwarder documentSavedForwarder;
        // method Create
        public Window Create()
        {
            // The New command runs with write access on the main thread, inside a SetFlag scope on
            // PackagePartArchiverManager.DisableBackgroundLoading. The result is
            // Window.ActiveWindow read after the command has run, since Command.Execute itself
            // returns no window.
            return RemoteObject.Result<Window>(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate()
            {
                using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
                    Command.Execute("New");
                return Window.ActiveWindow;
            });
        }
        // method Open
        public ICollection<Window> Open(string path, ImportOptions options)
        {
            return DoOpen(path, options);
        }
        static private ICollection<Window> DoOpen(string path, ImportOptions options)
        {
            // The path, existence and license checks run before the remote call. So bad input
            // throws on the caller's side and the main-thread delegate never runs.
            Argument.PathIsValid("path", path);
            Argument.FileExists("path", path);
            License.CheckLicenseToImport(path);
            return RemoteObject.Result<ICollection<Window>>(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate()
            {
                // ApplyOptions and SetFlag are nested so that both cover the open call. A null
                // result from OpenDocumentReturningWindows becomes Error.OperationFailed rather
                // than an empty collection.
                using (new ApplyOptions(options))
                using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
                {
                    ICollection<IInteractionWindow> subjects = ApplicationManager.Application.OpenDocumentReturningWindows(path, false, null);
                    if (subjects == null)
                        throw Error.OperationFailed;
                    return Window.Wrap(subjects);
                }
            });
        }
        // method Load
        public Document Load(string path)
        {
            return DoLoad(path);
        }
        static private Document DoLoad(string path)
        {
            Argument.PathIsValid("path", path);
            Argument.FileExists("path", path);
            // Unlike DoOpen, this path must pass FileName.IsOblaLioFile, and no license check is
            // made. A failed check throws NotOblaLioFile before any remote call.
            if (!FileName.IsOblaLioFile(path, false))
                throw NotOblaLioFile;
            return RemoteObject.Result<Document>(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate()
            {
                // If a document with this path is already known, it is returned as is rather than
                // opened a second time.
                IDocument subject = DocManager.Instance.GetDocument(path);
                if (subject != null)
                    return Document.Wrap(subject);
                using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
                {
                    // Only a document not already known is opened through the current session. A
                    // null context is reported with the same NotOblaLioFile error as the earlier
                    // check.
                    IEvalContext context = OblaLio.UserInterface.Session.Current.OpenDocument(path);
                    if (context == null)
                        throw NotOblaLioFile;
                    subject = context.Document;
                    // Only subjects opened by this call are recorded in NewDocuments, because the
                    // early return above skips this line.
                    NewDocuments.Add(subject);
                    return Document.Wrap(subject);
                }
            });
        }
        static private Exception NotOblaLioFile
        {
            get
            {
                // Each access builds a new ArgumentException, so separate throws never share one
                // exception object.
                return new ArgumentException("The path is not a OblaLio document.");
            }
        }
        // method GetDocument
        public Document GetDocument(string path)
        {
            Argument.PathIsValid("path", path);
            // Unlike Load and Open, this lookup uses read access on any thread and only looks up
            // documents already known to DocManager. Nothing is opened, and the file need not
            // exist, since only PathIsValid is checked.
            return RemoteObject.Result<Document>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
            {
                return Document.Wrap(DocManager.Instance.GetDocument(path));
            });
        }
        // method DeleteObjects
        public void DeleteObjects<TDocObject>(ICollection<TDocObject> objects) where TDocObject: DocObject
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(delegate()
            {
                // Each object is unwrapped with argName "objects", and SelectionHelper compresses
                // the resulting evaluations. DeleteHelper then deletes them in one call inside a
                // single write task on the main thread, which returns nothing.
                DeleteHelper.DeleteObjects(SelectionHelper.CompressSelection(CollectionHelper.ConvertAll<TDocObject, IEvaluation>(objects, delegate(TDocObject obj)
                {
                    return DocObject.Unwrap("objects", obj);
                })));
            }));
        }
    }
}
