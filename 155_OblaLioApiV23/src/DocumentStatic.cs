using System;
using System.Collections.Generic;
using OblaLio.Api.V20.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
  class DocumentStatic : RemoteStatic
  {
    /// <summary>
    /// Per-document cache from a parameter block to its wrapper, so the same block always yields
    /// the same ReplayParameter object.
    /// </summary>
    private readonly Dictionary<RuntimeDocumentKey, Dictionary<IBlockBase, ReplayParameter>> _replayParameterMap = new Dictionary<RuntimeDocumentKey, Dictionary<IBlockBase, ReplayParameter>>();
    /// <summary>
    /// Same wrappers as the map above, keyed by their Id for lookup by name.
    /// </summary>
    private readonly Dictionary<RuntimeDocumentKey, Dictionary<string, ReplayParameter>> _replayParameterNameMap = new Dictionary<RuntimeDocumentKey, Dictionary<string, ReplayParameter>>();

    static DocumentAddedForwarder documentAddedForwarder;
    static DocumentRemovedForwarder documentRemovedForwarder;
    static DocumentCompletedForwarder documentCompletedForwarder;
    static DocumentDeepSaveProposedForwarder docDeepSaveProposedForwarder;
    static DocumentDeepSaveAgreedForwarder docDeepSaveAgreedForwarder;
    static DocumentDeepSavedForwarder docDeepSavedForwarder;
    static DocumentSavingForwarder documentSavingForwarder;
    static DocumentSavedForwarder documentSavedForwarder;
    static DocumentOpenedForwarder docOpenedForwarder;
    static DocumentCloseProposedForwarder docCloseProposedForwarder;
    static DocumentCloseAgreedForwarder docCloseAgreedForwarder;
    static DocumentClosedForwarder docClosedForwarder;
    static DocumentChangedForwarder docChangedForwarder;
    static CustomPropertiesChangedForwarder customPropsChangedForwarder;

    #region Events

    /// <summary>
    /// Decides which originator the saving and deep-save events report for the given path and
    /// document.
    /// </summary>
    static SaveDocumentOriginator GetSaveOriginator(global::OblaLio.SaveDocumentEventArgs args)
    {
      // A save that the autosave service recognises for this path and document is reported as an
      // automatic backup; every other save is reported as coming from the user.
      if (Autosave.Instance.IsAutosave(args.Path, args.Document, AutosaveDirection.Saving))
      {
        // The save originated from the system, from automatic backups
        return SaveDocumentOriginator.AutomaticBackup;
      }
      return SaveDocumentOriginator.User;
    }

    public void Add_DocumentAdded(EventHandlerShim<SubjectEventArgs<Document>> handler)
    {
      DocumentAdded.AddShim(handler);
    }

    public void Remove_DocumentAdded(EventHandlerShim<SubjectEventArgs<Document>> handler)
    {
      DocumentAdded.RemoveShim(handler);
    }

    /// <summary>
    /// The forwarder is created on first access, whether from adding or removing a handler.
    /// </summary>
    static DocumentAddedForwarder DocumentAdded
    {
      get { return documentAddedForwarder ?? (documentAddedForwarder = new DocumentAddedForwarder()); }
    }

    public void Add_DocumentRemoved(EventHandlerShim<SubjectEventArgs<Document>> handler)
    {
      DocumentRemoved.AddShim(handler);
    }

    public void Remove_DocumentRemoved(EventHandlerShim<SubjectEventArgs<Document>> handler)
    {
      DocumentRemoved.RemoveShim(handler);
    }

    static DocumentRemovedForwarder DocumentRemoved
    {
      get { return documentRemovedForwarder ?? (documentRemovedForwarder = new DocumentRemovedForwarder()); }
    }

    public void Add_DocumentCompleted(EventHandlerShim<SubjectEventArgs<Document>> handler)
    {
      DocumentCompleted.AddShim(handler);
    }

    public void Remove_DocumentCompleted(EventHandlerShim<SubjectEventArgs<Document>> handler)
    {
      DocumentCompleted.RemoveShim(handler);
    }

    static DocumentCompletedForwarder DocumentCompleted
    {
      get { return documentCompletedForwarder ?? (documentCompletedForwarder = new DocumentCompletedForwarder()); }
    }

    public void Add_DocumentDeepSaveProposed(CancelHandlerShim<SaveDocumentEventArgs> handler)
    {
      DocumentDeepSaveProposed.AddShim(handler);
    }

    public void Remove_DocumentDeepSaveProposed(CancelHandlerShim<SaveDocumentEventArgs> handler)
    {
      DocumentDeepSaveProposed.RemoveShim(handler);
    }

    static DocumentDeepSaveProposedForwarder DocumentDeepSaveProposed
    {
      get { return docDeepSaveProposedForwarder ?? (docDeepSaveProposedForwarder = new DocumentDeepSaveProposedForwarder()); }
    }

    public void Add_DocumentDeepSaveAgreed(EventHandlerShim<SaveDocumentEventArgs> handler)
    {
      DocumentDeepSaveAgreed.AddShim(handler);
    }

    public void Remove_DocumentDeepSaveAgreed(EventHandlerShim<SaveDocumentEventArgs> handler)
    {
      DocumentDeepSaveAgreed.RemoveShim(handler);
    }

    static DocumentDeepSaveAgreedForwarder DocumentDeepSaveAgreed
    {
      get { return docDeepSaveAgreedForwarder ?? (docDeepSaveAgreedForwarder = new DocumentDeepSaveAgreedForwarder()); }
    }

    public void Add_DocumentDeepSaved(EventHandlerShim<SaveDocumentEventArgs> handler)
    {
      DocumentDeepSaved.AddShim(handler);
    }

    public void Remove_DocumentDeepSaved(EventHandlerShim<SaveDocumentEventArgs> handler)
    {
      DocumentDeepSaved.RemoveShim(handler);
    }

    static DocumentDeepSavedForwarder DocumentDeepSaved
    {
      get { return docDeepSavedForwarder ?? (docDeepSavedForwarder = new DocumentDeepSavedForwarder()); }
    }

    public void Add_DocumentSaving(EventHandlerShim<SaveDocumentEventArgs> handler)
    {
      DocumentSaving.AddShim(handler);
    }

    public void Remove_DocumentSaving(EventHandlerShim<SaveDocumentEventArgs> handler)
    {
      DocumentSaving.RemoveShim(handler);
    }

    static DocumentSavingForwarder DocumentSaving
    {
      get { return documentSavingForwarder ?? (documentSavingForwarder = new DocumentSavingForwarder()); }
    }

    public void Add_DocumentSaved(EventHandlerShim<SaveDocumentEventArgs> handler)
    {
      DocumentSaved.AddShim(handler);
    }

    public void Remove_DocumentSaved(EventHandlerShim<SaveDocumentEventArgs> handler)
    {
      DocumentSaved.RemoveShim(handler);
    }

    static DocumentSavedForwarder DocumentSaved
    {
      get { return documentSavedForwarder ?? (documentSavedForwarder = new DocumentSavedForwarder()); }
    }

    public void Add_DocumentOpened(EventHandlerShim<SubjectEventArgs<Document>> handler)
    {
      DocumentOpened.AddShim(handler);
    }

    public void Remove_DocumentOpened(EventHandlerShim<SubjectEventArgs<Document>> handler)
    {
      DocumentOpened.RemoveShim(handler);
    }

    static DocumentOpenedForwarder DocumentOpened
    {
      get { return docOpenedForwarder ?? (docOpenedForwarder = new DocumentOpenedForwarder()); }
    }

    public void Add_DocumentCloseProposed(CancelHandlerShim<SubjectEventArgs<Document>> handler)
    {
      DocumentCloseProposed.AddShim(handler);
    }

    public void Remove_DocumentCloseProposed(CancelHandlerShim<SubjectEventArgs<Document>> handler)
    {
      DocumentCloseProposed.RemoveShim(handler);
    }

    static DocumentCloseProposedForwarder DocumentCloseProposed
    {
      get { return docCloseProposedForwarder ?? (docCloseProposedForwarder = new DocumentCloseProposedForwarder()); }
    }

    public void Add_DocumentCloseAgreed(EventHandlerShim<SubjectEventArgs<Document>> handler)
    {
      DocumentCloseAgreed.AddShim(handler);
    }

    public void Remove_DocumentCloseAgreed(EventHandlerShim<SubjectEventArgs<Document>> handler)
    {
      DocumentCloseAgreed.RemoveShim(handler);
    }

    static DocumentCloseAgreedForwarder DocumentCloseAgreed
    {
      get { return docCloseAgreedForwarder ?? (docCloseAgreedForwarder = new DocumentCloseAgreedForwarder()); }
    }

    public void Add_DocumentClosed(EventHandlerShim<SubjectEventArgs<Document>> handler)
    {
      DocumentClosed.AddShim(handler);
    }

    public void Remove_DocumentClosed(EventHandlerShim<SubjectEventArgs<Document>> handler)
    {
      DocumentClosed.RemoveShim(handler);
    }

    static DocumentClosedForwarder DocumentClosed
    {
      get { return docClosedForwarder ?? (docClosedForwarder = new DocumentClosedForwarder()); }
    }

    public void Add_DocumentChanged(EventHandlerShim<DocumentChangedEventArgs> handler)
    {
      DocumentChanged.AddShim(handler);
    }

    public void Remove_DocumentChanged(EventHandlerShim<DocumentChangedEventArgs> handler)
    {
      DocumentChanged.RemoveShim(handler);
    }

    static DocumentChangedForwarder DocumentChanged
    {
      get { return docChangedForwarder ?? (docChangedForwarder = new DocumentChangedForwarder()); }
    }

    public void Add_CustomPropertiesChanged(EventHandlerShim<PropertiesChangedEventArgs> handler)
    {
      CustomPropertiesChanged.AddShim(handler);
    }

    public void Remove_CustomPropertiesChanged(EventHandlerShim<PropertiesChangedEventArgs> handler)
    {
      CustomPropertiesChanged.RemoveShim(handler);
    }

    static CustomPropertiesChangedForwarder CustomPropertiesChanged
    {
      get { return customPropsChangedForwarder ?? (customPropsChangedForwarder = new CustomPropertiesChangedForwarder()); }
    }

    /// <summary>
    /// Forwards the host's document-added event to plug-ins with the document wrapped, and delays
    /// it until the current command completes.
    /// </summary>
    class DocumentAddedForwarder : EventForwarder<global::OblaLio.IDocument, EventHandlerArgs<SubjectEventArgs<Document>>>
    {
      protected override void AddHandler()
      {
        OblaLio.DocManager.DocumentAdded += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        OblaLio.DocManager.DocumentAdded -= HandleEvent;
      }

      void HandleEvent(object sender, global::OblaLio.SubjectEventArgs<global::OblaLio.IDocument> e)
      {
        // Delay to avoid possible infinite recursion during new file creation.
        global::OblaLio.UserInterface.Session.Current.WhenCommandCompleted(() =>
        {
          Document doc = Document.Wrap(e.Subject);
          ForwardEvent(new EventHandlerArgs<SubjectEventArgs<Document>>(typeof(Document), new SubjectEventArgs<Document>(doc)));
        });
      }
    }

    class DocumentRemovedForwarder : EventForwarder<global::OblaLio.IDocument, EventHandlerArgs<SubjectEventArgs<Document>>>
    {
      protected override void AddHandler()
      {
        OblaLio.DocManager.DocumentRemoved += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        OblaLio.DocManager.DocumentRemoved -= HandleEvent;
      }

      void HandleEvent(object sender, global::OblaLio.SubjectEventArgs<global::OblaLio.IDocument> e)
      {
        // Removal is forwarded at once, unlike the added, opened and closed events.
        var doc = Document.Wrap(e.Subject);
        ForwardEvent(new EventHandlerArgs<SubjectEventArgs<Document>>(typeof(Document), new SubjectEventArgs<Document>(doc)));
      }
    }

    class DocumentCompletedForwarder : EventForwarder<global::OblaLio.IDocument, EventHandlerArgs<SubjectEventArgs<Document>>>
    {
      protected override void AddHandler()
      {
        global::OblaLio.Document.DocumentCompleted += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        global::OblaLio.Document.DocumentCompleted -= HandleEvent;
      }

      void HandleEvent(object sender, global::OblaLio.SubjectEventArgs<global::OblaLio.IDocument> e)
      {
        // Forwarded at once, without waiting for the current command to complete.
        ForwardEvent(new EventHandlerArgs<SubjectEventArgs<Document>>(typeof(Document), new SubjectEventArgs<Document>(Document.Wrap(e.Subject))));
      }
    }

    /// <summary>
    /// Forwards the deep-save proposal and lets a plug-in handler cancel the save.
    /// </summary>
    class DocumentDeepSaveProposedForwarder : EventForwarder<global::OblaLio.IDocument, CancelHandlerArgs<SaveDocumentEventArgs>>
    {
      protected override void AddHandler()
      {
        SaveDocumentWorker.DocumentDeepSaveProposed += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        SaveDocumentWorker.DocumentDeepSaveProposed -= HandleEvent;
      }

      void HandleEvent(object sender, global::OblaLio.SaveDocumentEventArgs args, global::OblaLio.CancelStatus status)
      {
        // A save already cancelled by an earlier handler is not offered to plug-ins at all.
        if (status.IsCanceled)
          return;

        // Plug-in handlers get their own cancel status; a cancel from any of them is copied back
        // to the host's status, but they cannot clear a cancel set elsewhere.
        var cancelStatus = new CancelStatus();
        Document doc = Document.Wrap(args.Document);
        var eventArgs = new SaveDocumentEventArgs(doc, args.Path, GetSaveOriginator(args));

        ForwardEvent(new CancelHandlerArgs<SaveDocumentEventArgs>(typeof(Document), eventArgs, cancelStatus));
        if (cancelStatus.IsCanceled)
          status.Cancel();
      }
    }

    class DocumentDeepSaveAgreedForwarder : EventForwarder<global::OblaLio.IDocument, EventHandlerArgs<SaveDocumentEventArgs>>
    {
      protected override void AddHandler()
      {
        SaveDocumentWorker.DocumentDeepSaveAgreed += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        SaveDocumentWorker.DocumentDeepSaveAgreed -= HandleEvent;
      }

      void HandleEvent(object sender, global::OblaLio.SaveDocumentEventArgs args)
      {
        var doc = Document.Wrap(args.Document);
        var eventArgs = new SaveDocumentEventArgs(doc, args.Path, GetSaveOriginator(args));
        ForwardEvent(new EventHandlerArgs<SaveDocumentEventArgs>(typeof(Document), eventArgs));
      }
    }

    class DocumentDeepSavedForwarder : EventForwarder<global::OblaLio.IDocument, EventHandlerArgs<SaveDocumentEventArgs>>
    {
      protected override void AddHandler()
      {
        SaveDocumentWorker.DocumentDeepSaved += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        SaveDocumentWorker.DocumentDeepSaved -= HandleEvent;
      }

      void HandleEvent(object sender, global::OblaLio.SaveDocumentEventArgs args)
      {
        var doc = Document.Wrap(args.Document);
        var eventArgs = new SaveDocumentEventArgs(doc, args.Path, GetSaveOriginator(args));
        ForwardEvent(new EventHandlerArgs<SaveDocumentEventArgs>(typeof(Document), eventArgs));
      }
    }

    class DocumentSavingForwarder : EventForwarder<global::OblaLio.IDocument, EventHandlerArgs<SaveDocumentEventArgs>>
    {
      protected override void AddHandler()
      {
        SaveDocumentWorker.DocumentSaving += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        SaveDocumentWorker.DocumentSaving -= HandleEvent;
      }

      void HandleEvent(object sender, global::OblaLio.SaveDocumentEventArgs args)
      {
        var eventArgs = new SaveDocumentEventArgs(Document.Wrap(args.Document), args.Path, GetSaveOriginator(args));
        ForwardEvent(new EventHandlerArgs<SaveDocumentEventArgs>(typeof(Document), eventArgs));
      }
    }

    class DocumentSavedForwarder : EventForwarder<global::OblaLio.IDocument, EventHandlerArgs<SaveDocumentEventArgs>>
    {
      protected override void AddHandler()
      {
        SaveDocumentWorker.DocumentSaved += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        SaveDocumentWorker.DocumentSaved -= HandleEvent;
      }

      void HandleEvent(object sender, global::OblaLio.SaveDocumentEventArgs args)
      {
        var eventArgs = new SaveDocumentEventArgs(Document.Wrap(args.Document), args.Path, GetSaveOriginator(args));
        ForwardEvent(new EventHandlerArgs<SaveDocumentEventArgs>(typeof(Document), eventArgs));
      }
    }

    class DocumentOpenedForwarder : EventForwarder<global::OblaLio.IDocument, EventHandlerArgs<SubjectEventArgs<Document>>>
    {
      protected override void AddHandler()
      {
        // The document counts as opened when its first graphics window is about to be added, so
        // documents loaded without a window never raise this event.
        global::OblaLio.UserInterface.GraphicsWindow.BeforeFirstWindowAdded += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        global::OblaLio.UserInterface.GraphicsWindow.BeforeFirstWindowAdded -= HandleEvent;
      }

      void HandleEvent(object sender, global::OblaLio.SubjectEventArgs<global::OblaLio.UserInterface.GraphicsWindow> e)
      {
        // Delay to avoid possible infinite recursion during new file creation.
        global::OblaLio.UserInterface.Session.Current.WhenCommandCompleted(() =>
        {
          Document doc = Document.Wrap(e.Subject.Document);
          ForwardEvent(new EventHandlerArgs<SubjectEventArgs<Document>>(typeof(Document), new SubjectEventArgs<Document>(doc)));
        });
      }
    }

    /// <summary>
    /// Forwards a close proposal and lets a plug-in handler cancel the close.
    /// </summary>
    class DocumentCloseProposedForwarder : EventForwarder<global::OblaLio.IDocument, CancelHandlerArgs<SubjectEventArgs<Document>>>
    {
      protected override void AddHandler()
      {
        global::OblaLio.ApplicationManager.Application.DocumentCloseProposed += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        global::OblaLio.ApplicationManager.Application.DocumentCloseProposed -= HandleEvent;
      }

      void HandleEvent(object sender, global::OblaLio.SubjectEventArgs<global::OblaLio.IDocument> args, global::OblaLio.CancelStatus status)
      {
        // A close already cancelled elsewhere is not passed on, and a plug-in cancel is copied
        // back the same way as for deep saves.
        if (status.IsCanceled)
          return;

        var cancelStatus = new CancelStatus();
        var doc = Document.Wrap(args.Subject);
        ForwardEvent(new CancelHandlerArgs<SubjectEventArgs<Document>>(typeof(Document), new SubjectEventArgs<Document>(doc), cancelStatus));
        if (cancelStatus.IsCanceled)
          status.Cancel();
      }
    }

    class DocumentCloseAgreedForwarder : EventForwarder<global::OblaLio.IDocument, EventHandlerArgs<SubjectEventArgs<Document>>>
    {
      protected override void AddHandler()
      {
        global::OblaLio.ApplicationManager.Application.DocumentCloseAgreed += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        global::OblaLio.ApplicationManager.Application.DocumentCloseAgreed -= HandleEvent;
      }

      void HandleEvent(object sender, global::OblaLio.SubjectEventArgs<global::OblaLio.IDocument> e)
      {
        var doc = Document.Wrap(e.Subject);
        ForwardEvent(new EventHandlerArgs<SubjectEventArgs<Document>>(typeof(Document), new SubjectEventArgs<Document>(doc)));
      }
    }

    class DocumentClosedForwarder : EventForwarder<global::OblaLio.IDocument, EventHandlerArgs<SubjectEventArgs<Document>>>
    {
      // The event is raised once the last window of the document is removed and is then delayed until the command is completed,
      // so that it is still processed when the host is application modal.
      protected override void AddHandler()
      {
        global::OblaLio.UserInterface.GraphicsWindow.AfterLastWindowRemoved += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        global::OblaLio.UserInterface.GraphicsWindow.AfterLastWindowRemoved -= HandleEvent;
      }

      void HandleEvent(object sender, global::OblaLio.SubjectEventArgs<global::OblaLio.UserInterface.GraphicsWindow> e)
      {
        // Delay to avoid possible infinite recursion during the removal of the document.
        global::OblaLio.UserInterface.Session.Current.WhenCommandCompleted(() =>
        {
          // The document is read from the removed window inside the delayed call, after the
          // command has completed.
          Document doc = Document.Wrap(e.Subject.Document);
          ForwardEvent(new EventHandlerArgs<SubjectEventArgs<Document>>(typeof(Document), new SubjectEventArgs<Document>(doc)));
        });
      }
    }

    class DocumentChangedForwarder : EventForwarder<global::OblaLio.IDocument, EventHandlerArgs<DocumentChangedEventArgs>>
    {
      protected override void AddHandler()
      {
        global::OblaLio.Document.DocumentChanged += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        global::OblaLio.Document.DocumentChanged -= HandleEvent;
      }

      void HandleEvent(object sender, global::OblaLio.DocumentChangedEventArgs args)
      {
        // Added, deleted and changed objects are wrapped as three separate collections, in that
        // order.
        DocumentChangedEventArgs eventArgs = new DocumentChangedEventArgs(Document.Wrap(args.Document), DocObject.Wrap(args.AddedObjects), DocObject.Wrap(args.DeletedObjects), DocObject.Wrap(args.ChangedObjects));
        ForwardEvent(new EventHandlerArgs<DocumentChangedEventArgs>(typeof(Document), eventArgs));
      }
    }

    class CustomPropertiesChangedForwarder : EventForwarder<global::OblaLio.IDocument, EventHandlerArgs<PropertiesChangedEventArgs>>
    {
      protected override void AddHandler()
      {
        global::OblaLio.Document.CustomPropertiesChanged += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        global::OblaLio.Document.CustomPropertiesChanged -= HandleEvent;
      }

      void HandleEvent(object sender, global::OblaLio.PropertiesChangedEventArgs args)
      {
        // Only the document is wrapped; the property lists are passed on unchanged.
        PropertiesChangedEventArgs eventArgs = new PropertiesChangedEventArgs(Document.Wrap(args.Document), args.AddedProperties, args.DeletedProperties, args.ChangedProperties);
        ForwardEvent(new EventHandlerArgs<PropertiesChangedEventArgs>(typeof(Document), eventArgs));
      }
    }

    #endregion

    public Document Create()
    {
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        // Background loading by the archivers is turned off only for the duration of the New
        // command.
        using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true)) // Disable archivers
          Command.Execute("New");
        // The new document is taken from the active window, which relies on the New command making
        // its window active.
        return Window.ActiveWindow.Document;
      });
    }

    public ICollection<Window> Open(string path, ImportOptions options)
    {
      return DoOpen(path, options);
    }

    static ICollection<Window> DoOpen(string path, ImportOptions options)
    {
      // Allow "special" filenames to pass thru
      if (!FileName.DoesCadFilenameContainsSpecialChars(path))
      {
        Argument.PathIsValid("path", path);
        Argument.FileExists("path", path);
      }
      // The license check runs for every path, before any work is queued on the main thread.
      License.CheckLicenseToImport(path);
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        using (new ApplyOptions(options))
        using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true)) // Disable archivers
        {
          var uiWindows = global::OblaLio.ApplicationManager.Application.OpenDocumentReturningWindows(path, false, null);
          // A null result from the host open is turned into an OperationFailed error rather than
          // an empty collection.
          if (uiWindows == null)
            throw Error.OperationFailed;
          return Window.Wrap(uiWindows);
        }
      });
    }

    public Document Load(string path)
    {
      return DoLoad(path);
    }

    static Document DoLoad(string path)
    {
      Argument.PathIsValid("path", path);
      Argument.FileExists("path", path);
      // Only files the application recognises as its own are accepted; other files fail before
      // anything is opened.
      if (!FileName.IsOblaLioFile(path, false))
        throw NotOblaLioFile;
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        // An already loaded document is returned as it is, so loading the same path twice never
        // opens a second copy.
        global::OblaLio.IDocument doc = OblaLio.DocManager.Instance.GetDocument(path);
        if (doc != null)
          return Document.Wrap(doc);
        // a MultiPartHeader can be opened as a document, but it creates no graphics window
        using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true)) // Disable archivers
        {
          // The document opens through the session, so by this point no graphics window exists yet
          // and the opened event does not fire for it.
          var doc2 = UserInterface.Session.Current.OpenDocument(path);
          if (doc2 == null)
            throw NotOblaLioFile;
          doc = doc2.Document;
          // The document is recorded as newly created by this call; a document already loaded was
          // returned above and is not added.
          NewDocuments.Add(doc);
          return Document.Wrap(doc);
        }
      }
      );
    }

    static Exception NotOblaLioFile => new ArgumentException("The path is not a OblaLio document.");

    public Document GetDocument(string path)
    {
      Argument.PathIsValid("path", path);
      // Read access on any thread; a path with no loaded document is passed to Wrap as whatever
      // the manager returns.
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Document.Wrap(OblaLio.DocManager.Instance.GetDocument(path)));
    }

    public void DeleteObjects<TDocObject>(ICollection<TDocObject> objects) where TDocObject : DocObject
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        // Each object is unwrapped with the argument name "objects" for error reports, and the
        // selection is compressed before deletion.
        DeleteHelper.DeleteObjects(SelectionHelper.CompressSelection(CollectionHelper.ConvertAll(objects, obj => DocObject.Unwrap("objects", obj))));
      });
    }

    /// <summary>
    /// Looks up a replay parameter by id in the per-document name cache; returns null when the
    /// document has no cache yet or the id is not in it. No lookup or refresh is done here.
    /// </summary>
    public ReplayParameter GetById(string id, Document docOuter)
    {
      return RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () =>
      {
        var doc = Document.Unwrap("doc", docOuter);
        if (_replayParameterNameMap.TryGetValue(doc.RuntimeKey, out var dict) && dict.TryGetValue(id, out var value))
          return value;
        return null;
      });
    }

    /// <summary>
    /// The ids come back in the same order as the parameters: writable first, then read-only.
    /// </summary>
    public ICollection<string> GetReplayParameterIds(Document doc)
    {
      var ids = new List<string>();
      foreach (var parameter in GetReplayParameters(doc))
      {
        ids.Add(parameter.Id);
      }
      return ids;
    }

    /// <summary>
    /// Lists the replay parameters of a document, writable ones first and then read-only ones, each
    /// wrapped once and cached per document. Runs on the main thread with permitted write access
    /// because blocks may be re-run.
    /// </summary>
    ICollection<ReplayParameter> GetReplayParameters(Document docOuter)
    {
      return RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () =>
      {
        List<ReplayParameter> replayParameters = new List<ReplayParameter>();
        IDocument doc = Document.Unwrap("doc", docOuter);

        // Both caches are keyed by the document's runtime key and created on first use, so
        // repeated calls hand back the same ReplayParameter instances for the same blocks, and
        // GetById can only find ids listed by an earlier call for that document.
        if (!_replayParameterMap.TryGetValue(doc.RuntimeKey, out var map))
          _replayParameterMap[doc.RuntimeKey] = map = new Dictionary<IBlockBase, ReplayParameter>();
        if (!_replayParameterNameMap.TryGetValue(doc.RuntimeKey, out var nameMap))
          _replayParameterNameMap[doc.RuntimeKey] = nameMap = new Dictionary<string, ReplayParameter>();

        IFeatureTrackEnvironment env = global::OblaLio.UserInterface.Session.Current.ScriptingContext?.GetFeatureTrackEnvironment(doc);
        // With no scripting context, no feature track environment or no replay parameter list, an
        // empty collection is returned, but the per-document cache entries above have already been
        // created.
        if (env?.FeatureTrackManager?.ReplayParameters == null)
          return replayParameters;
        // The manager is refreshed before its lists are read so that both loops see the current
        // set of writable and read-only parameter blocks.
        env.FeatureTrackManager.Refresh(false);
        IFeatureTrackBlockContext context = env.FeatureTrackContext;

        foreach (var block in env.FeatureTrackManager.WritableReplayParameters)
        {
          if (block is IParameterBlock expressionBlock)
          {
            // A parameter counts as having dependencies when walking down from its moniker reaches
            // at least one other block; the result is passed to the wrapper only when it is first
            // created, so a cached wrapper keeps the value it was built with.
            var hasDependencies = context.BlockDependencyTracker.WalkDown(expressionBlock.__Parameter.Moniker).Count > 0;
            // A block flagged as needing an update is run first, so that whatever the wrapper
            // later reads from it reflects the current state.
            if (expressionBlock.__UpdateRequired)
              expressionBlock.__Run();

            // Wrappers are created once per block and reused; the name map is filled at the same
            // time, so both maps always hold the same wrappers.
            if (!map.TryGetValue(block, out var replayParameter))
            {
              // perform an explicit resolve so that we can cache and map the object
              if (block.__ScriptMoniker.GetBlockMoniker().TryResolve(env.FeatureTrackContext, out var parameter)
                && parameter is IFeatureTrackBlockViewBase viewBase)
              {
                // Writable parameters are built with their computed dependency flag and the last
                // argument false, unlike the read-only loop, which passes true for both.
                map[block] = replayParameter = new ReplayParameter(block, viewBase, hasDependencies, false);
                nameMap[replayParameter.Id] = replayParameter;
              }
            }

            if (replayParameter != null)
              replayParameters.Add(replayParameter);
          }
        }

        // Read-only parameters get no dependency walk; they are always built with true, true, and
        // a block already met in the writable loop reuses its cached wrapper.
        foreach (var block in env.FeatureTrackManager.ReadonlyReplayParameters)
        {
          if (block is IParameterBlock expressionBlock)
          {
            if (expressionBlock.__UpdateRequired)
              expressionBlock.__Run();

            if (!map.TryGetValue(block, out var replayParameter))
            {
              // perform an explicit resolve so that we can cache and map the object
              if (block.__ScriptMoniker.GetBlockMoniker().TryResolve(env.FeatureTrackContext, out var parameter)
                && parameter is IFeatureTrackBlockViewBase viewBase)
              {
                map[block] = replayParameter = new ReplayParameter(block, viewBase, true, true);
                nameMap[replayParameter.Id] = replayParameter;
              }
            }

            if (replayParameter != null)
              replayParameters.Add(replayParameter);
          }
        }

        return replayParameters;
      });
    }
  }
}
