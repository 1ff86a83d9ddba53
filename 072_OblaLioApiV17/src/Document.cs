using System;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// The V17 counterpart of a document (as V19's Document, with the members the V17 scripting
    /// calls): the document of a window, saved as the Save command saves it.
    /// </summary>
    public class Document : IEquatable<Document>
    {
        private readonly IDocument subject;

        private Document(IDocument subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static Document Wrap(IDocument subject)
        {
            return subject == null ? null : new Document(subject);
        }

        internal static IDocument Unwrap(string argName, Document wrapper)
        {
            return wrapper == null ? null : wrapper.subject;
        }

        public static bool operator ==(Document a, Document b)
        {
            if (((object)a) == ((object)b))
                return true;
            if (((object)a) == null || ((object)b) == null)
                return false;
            return a.subject == b.subject;
        }

        public static bool operator !=(Document a, Document b) { return !(a == b); }

        public bool Equals(Document other) { return this == other; }

        public override bool Equals(object other) { return this == other as Document; }

        public override int GetHashCode() { return subject.GetHashCode(); }

        /// <summary>
        /// Loads the document of the path (as V19's Document.Load): a document already loaded is returned as it
        /// is; no window is made for it. Only files the program recognises as its own are accepted.
        /// </summary>
        public static Document Load(string path)
        {
            V23.Argument.PathIsValid("path", path);
            V23.Argument.FileExists("path", path);
            if (!FileName.IsOblaLioFile(path, false))
                throw new ArgumentException("The path is not a OblaLio document.");
            return RemoteObject.Result<Document>(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
            {
                IDocument doc = DocManager.Instance.GetDocument(path);
                if (doc != null)
                    return Wrap(doc);
                using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true)) // Disable archivers
                {
                    var opened = OblaLio.UserInterface.Session.Current.OpenDocument(path);
                    if (opened == null)
                        throw new ArgumentException("The path is not a OblaLio document.");
                    return Wrap(opened.Document);
                }
            });
        }

        /// <summary>
        /// The document's main part (as V19's): the root part of its design, null for a redline document.
        /// </summary>
        public Part MainPart
        {
            get
            {
                return RemoteObject.Result<Part>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    var design = Design.GetDesign(DocManager.Instance.GetContext(subject));
                    if (design is IRedlineDesign)
                        return null;
                    return (Part)DocObjectHelper.CreateWrapper(design.RootPart);
                });
            }
        }

        /// <summary>
        /// Saves the document as the Save command does, in a window that shows it (made active
        /// first). A view-only licence refuses, as every save is refused.
        /// </summary>
        public void Save()
        {
            if (OblaLio.License.Instance.IsViewOnly)
                throw new InvalidOperationException("The license does not allow saving.");
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() =>
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null || window.Document != subject)
                {
                    window = InteractionWindow.GetDocumentWindows(subject).FirstOrDefault();
                    if (window == null)
                        throw new InvalidOperationException("Unable to save a document when it does not have any Windows associated with it.");
                    InteractionWindow.ActiveWindow = window;
                }
                GraphicsSceneContext.UpdateDisplays(true, false);
                OblaLio.UICommands.UICommandManager.Instance.ExecuteUICommand("Save", true);
            }));
        }
    }
}
