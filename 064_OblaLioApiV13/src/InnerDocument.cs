using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Api.V13
{
 /// <summary>
 /// Server-side wrapper around an IDocument. Members that touch the subject run through
 /// RemoteObject, and most go through Subject, which throws once the document has been removed.
 /// </summary>
 internal class InnerDocument : Base
 {
  #region Event Forwarders

  private class ClosingForwarder : EventForwarder<IDocument, EventArgs>
  {
   protected override void AddHandler()
   {
    ApplicationManager.Application.DocumentCloseAgreed += HandleEvent;
   }

   protected override void RemoveHandler()
   {
    ApplicationManager.Application.DocumentCloseAgreed -= HandleEvent;
   }

   private void HandleEvent(object sender, SubjectEventArgs<IDocument> e)
   {
    // Each forwarder instance belongs to one document, but the application event fires for every
    // document, so others are filtered out by reference.
    if (e.Subject == Subject)
     ForwardEvent(Document.Wrap(Subject), EventArgs.Empty);
   }
  }

  private class ClosedForwarder : EventForwarder<IDocument, EventArgs>
  {
   protected override void AddHandler()
   {
    DocManager.DocumentRemoved += HandleEvent;
   }

   protected override void RemoveHandler()
   {
    DocManager.DocumentRemoved -= HandleEvent;
   }

   private void HandleEvent(object sender, SubjectEventArgs<IDocument> e)
   {
    if (e.Subject == Subject)
     ForwardEvent(Document.Wrap(Subject), EventArgs.Empty);
   }
  }

  /// <summary>
  /// Shared across all wrappers and created lazily. Handlers are keyed by the underlying IDocument,
  /// so two wrappers of the same document share one registration.
  /// </summary>
  private static EventForwarderTable<IDocument, EventArgs, ClosingForwarder> closingTable;

  public void Add_Closing(EventHandlerShim<EventArgs> handler)
  {
   ClosingTable.AddShim(Subject, handler);
  }

  public void Remove_Closing(EventHandlerShim<EventArgs> handler)
  {
   // Uses RawSubject rather than Subject, so a handler can still be removed after the document has
   // been removed.
   ClosingTable.RemoveShim(RawSubject, handler);
  }

  private static EventForwarderTable<IDocument, EventArgs, ClosingForwarder> ClosingTable
  {
   get
   {
    return closingTable ??
           (closingTable = new EventForwarderTable<IDocument, EventArgs, ClosingForwarder>());
   }
  }

  private static EventForwarderTable<IDocument, EventArgs, ClosedForwarder> closedTable;

  public void Add_Closed(EventHandlerShim<EventArgs> handler)
  {
   ClosedTable.AddShim(Subject, handler);
  }

  public void Remove_Closed(EventHandlerShim<EventArgs> handler)
  {
   ClosedTable.RemoveShim(RawSubject, handler);
  }

  private static EventForwarderTable<IDocument, EventArgs, ClosedForwarder> ClosedTable
  {
   get
   {
    return closedTable ??
           (closedTable = new EventForwarderTable<IDocument, EventArgs, ClosedForwarder>());
   }
  }
  #endregion

  [Extension(typeof(IDocument))]
  internal class Creator : WrapperCreator<object, Base>
  {
   public override Base CreateWrapper(object subject)
   {
    return new InnerDocument((IDocument)subject);
   }
  }

  internal InnerDocument(IDocument subject) : base(subject)
  {
  }

  private new IDocument RawSubject
  {
   get { return (IDocument)base.RawSubject; }
  }
  private IDocument Subject
  {
   // Goes through Unwrap, so any access to a removed document throws instead of acting on a stale
   // subject.
   get { return InnerDocument.Unwrap("this", this); }
  }

  public static InnerDocument Wrap(IDocument subject)
  {
   return (InnerDocument)Base.CreateWrapper(subject);
  }

  internal static ICollection<InnerDocument> Wrap(ICollection<IDocument> subjects)
  {
   return CollectionHelper.ToArray<IDocument, InnerDocument>(
    subjects, subject => InnerDocument.Wrap(subject));
  }

  internal static IList<InnerDocument> Wrap(IList<IDocument> subjects)
  {
   return CollectionHelper.ToArray<IDocument, InnerDocument>(subjects, subject => InnerDocument.Wrap(subject));
  }

  public static IDocument Unwrap(string argName, InnerDocument wrapper)
  {
   // A null wrapper maps to null, so an optional document argument passes through unchanged.
   if (wrapper == null)
    return null;
   IDocument subject = wrapper.RawSubject;
   if (subject.IsRemoved)
    throw Argument.ObjectIsNotDeletedViolation(argName);
   return subject;
  }

  public static ICollection<IDocument> Unwrap(string argName, ICollection<InnerDocument> wrappers)
  {
   return CollectionHelper.ToArray<InnerDocument, IDocument>(wrappers, wrapper => Unwrap(argName, wrapper));
  }

  public static IList<IDocument> Unwrap(string argName, IList<InnerDocument> wrappers)
  {
   return CollectionHelper.ToArray<InnerDocument, IDocument>(wrappers, wrapper => Unwrap(argName, wrapper));
  }
  private IEvalContext Context
  {
   get { return DocManager.Instance.GetContext(Subject); }
  }

  public TDocObject Resolve<TDocObject>(Moniker<TDocObject> moniker) where TDocObject : class, IDocObject
  {
   IMoniker subject = Moniker<TDocObject>.Unwrap("this", moniker);
   if (subject == null)
    return default (TDocObject);
   // The moniker is unwrapped on the caller's thread, so a null moniker returns null without a
   // remote call.
   return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
    delegate
    {
     IEvalContext context = DocManager.Instance.GetContext(InnerDocument.Unwrap("doc", this));
     return DocObjectGeneral.Wrap(subject.Resolve(context)) as TDocObject;
    });
  }

  public ICollection<TDocObject> ResolveSurvivors<TDocObject>(Moniker<TDocObject> moniker)
   where TDocObject : class, IDocObject
  {
   IMoniker subject = Moniker<TDocObject>.Unwrap("this", moniker);
   if (subject == null)
    return null;
   return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
    delegate
    {
     IEvalContext context = DocManager.Instance.GetContext(InnerDocument.Unwrap("doc", this));
     LazyList<TDocObject> list = new LazyList<TDocObject>();
     foreach (IEvaluation evaluation in subject.ResolveSurvivors(context))
     {
      // Evaluations that do not wrap to TDocObject are dropped, so the result may be shorter than
      // the survivor set.
      TDocObject docObject = DocObjectGeneral.Wrap(evaluation) as TDocObject;
      if (docObject != null)
       list.Add(docObject);
     }
     return list.List;
    });
  }

  public void Save()
  {
   // The license is checked before marshalling, so an unlicensed call fails without touching the
   // UI thread.
   License.CheckLicenseToSave();
   RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
    () =>
    {
     Document doc = Document.Wrap(Subject);

     // make this window active if necessary
     if (Window.ActiveWindow.Document != doc)
     {
      Window.ActiveWindow = CollectionHelper.GetFirstMember(Window.GetWindows(doc));
     }
     // allow the screen to update first
     GraphicsSceneContext.UpdateDisplays(true, false);
     // Save the document to disk
     Command.Execute("Save");
    });
  }

  public void SaveAs(string path)
  {
   Argument.PathIsValid("path", path);
   // The license is checked here as well as in Save, so the path is not changed when saving would
   // be refused.
   License.CheckLicenseToSave();

   // Change the doc path, then save
   Path = path;
   Save();
  }

  public ICollection<Document> GetReferencedDocuments(bool recursive)
  {
   return RemoteObject.Result<ICollection<Document>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
    delegate
    {
     if (recursive)
     {
      // The set stops revisiting documents, so reference cycles end and each document appears
      // once.
      Set<IDocument> result = new Set<IDocument>();

      GatherTargetDocs(Subject, result);

      return Document.Wrap(result);
     }

     else return Document.Wrap(CollectionHelper.ConvertAll<DocumentRelationship, IDocument>(
      Subject.Relationships, delegate(DocumentRelationship rel) { return rel.Target; }));
    });
  }

  static void GatherTargetDocs(IDocument doc, Set<IDocument> result)
  {
   foreach (DocumentRelationship relationship in doc.Relationships)
   {
    IDocument otherDoc = relationship.Target;

    // Relationships can have no target, for example an unresolved reference; these are skipped.
    if (otherDoc == null)
     continue;

    if (result.Contains(otherDoc))
     continue;

    result.Add(otherDoc);

    GatherTargetDocs(otherDoc, result);
   }
  }

  public bool IsRemoved
  {
   get
   {
    return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
     () => RawSubject.IsRemoved);
   }
  }

  public bool IsComplete
  {
   get
   {
    return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
     () => Subject.IsComplete);
   }
  }

  public bool IsModified
  {
   get
   {
    return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
     () => Subject.IsModified);
   }
  }

  public void SetModified()
  {
   RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
    () => Subject.SetModified());
  }

  public string Path
  {
   get
   {
    return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
     () => DocManager.Instance.GetDocumentPath(Subject));
   }
   set
   {
    Argument.PathIsValid("value", value);
    RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
     () =>
     {
      // append oblalio file extension, if not already there
      string path = value;
      // For example "C:\a\b" becomes "C:\a\b" plus the OblaLio extension, while a path already
      // ending in it is kept as is.
      if (!FileName.IsOblaLioFile(path, false))
       path += FileName.OblaLioFileExtension;

      IDocument oldDoc = Subject;
      IDocument newDoc = DocManager.Instance.GetDocument(path);

      // do nothing, just change the path, if it's the same doc
      if ((object)newDoc == (object)oldDoc)
       return;

      // cannot replace an existing document
      if ((object)newDoc != null)
       throw new ArgumentException("Another document is already loaded with the specified path.");

      // move the document to the new path
      DocManager.Instance.SetDocumentPath(oldDoc, path);
     });
   }
  }

  public ICollection<Layer> Layers
  {
   get
   {
    return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
     () => Layer.Wrap(Presentation.GetPresentation(Context).Layers));
   }
  }

  public Layer GetLayer(string name)
  {
   Argument.StringIsNotEmpty("name", name);
   return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
    delegate
    {
     IPresentation pres = Presentation.GetPresentation(Context);
     foreach (OblaLio.ILayer layer in pres.Layers)
     {
      if (layer.Name == name)
       return Layer.Wrap(layer);
     }
     return null;
    });
  }

  public Layer DefaultLayer
  {
   get
   {
    return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
     () => Layer.Wrap(Presentation.GetPresentation(Context).DefaultLayer));
   }
  }

  public bool IsLocked
  {
   get
   {
    return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
     () => Subject.IsLocked);
   }
   set
   {
    RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
     () =>
     {
      Subject.IsLocked = value;
     });
   }
  }


 }
}
