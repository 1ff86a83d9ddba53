using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// The API counterpart of a document (as V19's Document), with the members the V16 scripting
    /// calls: a new document, opening a file as V19's Open does, and saving a document as the Save command does.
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

        private static void OnMainThread(Action action)
        {
            if (InvokeHelper.InvokeRequired)
                InvokeHelper.Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Makes a new document (the New command) and returns it, the document of the window the
        /// command makes active.
        /// </summary>
        public static Document Create()
        {
            IDocument created = null;
            OnMainThread(() =>
            {
                OblaLio.UICommands.UICommandManager.Instance.ExecuteUICommand("New", true);
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                created = window == null ? null : window.Document;
            });
            return Wrap(created);
        }

        /// <summary>
        /// Opens the file with the options (null: as they stand) and returns the windows opened to show it.
        /// </summary>
        public static ICollection<Window> Open(string path, ImportOptions options)
        {
            // "Special" file names pass through without the path checks.
            if (!FileName.DoesCadFilenameContainsSpecialChars(path))
            {
                V23.Argument.PathIsValid("path", path);
                V23.Argument.FileExists("path", path);
            }
            // The import licence is checked for every path, as the later versions check it.
            V23.License.CheckLicenseToImport(path);
            ICollection<Window> windows = null;
            OnMainThread(() =>
            {
                using (new ApplyOptions(options))
                using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
                {
                    var uiWindows = ApplicationManager.Application.OpenDocumentReturningWindows(path, false, null);
                    if (uiWindows == null)
                        throw new InvalidOperationException("Operation failed.");
                    windows = uiWindows.Select(Window.Wrap).ToList();
                }
            });
            return windows;
        }

        /// <summary>
        /// Saves the document as the Save command does, in a window that shows it (made active
        /// first). A view-only licence refuses, as every save is refused.
        /// </summary>
        public void Save()
        {
            if (OblaLio.License.Instance.IsViewOnly)
                throw new InvalidOperationException("The license does not allow saving.");
            OnMainThread(() =>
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
            });
        }
    }
}
