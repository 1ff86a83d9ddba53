using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Api.V21
{
    /// <summary>
    /// The API counterpart of a document, as V19's and V23's are written, with the members the V21
    /// callers use: wrapping and unwrapping the program's document, opening a file, its path, main
    /// part and custom properties.
    /// </summary>
    public class Document : IEquatable<Document>
    {
        private readonly IDocument subject;

        private Document(IDocument subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// Null in gives null out.
        /// </summary>
        internal static Document Wrap(IDocument subject)
        {
            return subject == null ? null : new Document(subject);
        }

        internal static IDocument Unwrap(string argName, Document wrapper)
        {
            return wrapper == null ? null : wrapper.subject;
        }

        /// <summary>
        /// Opens the file with the options (null: as they stand) and returns the windows opened to
        /// show it, as V16's and V23's.
        /// </summary>
        public static ICollection<Window> Open(string path, ImportOptions options)
        {
            // "Special" file names pass through without the path checks.
            if (!FileName.DoesCadFilenameContainsSpecialChars(path))
            {
                V23.Argument.PathIsValid("path", path);
                V23.Argument.FileExists("path", path);
            }
            // The import licence is checked for every path, before any work is queued.
            V23.License.CheckLicenseToImport(path);
            return RemoteObject.Result<ICollection<Window>>(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
            {
                ImportOptions oldOptions = options == null ? null : new ImportOptions(UserSettings.Default);
                if (options != null)
                    options.Apply(UserSettings.Default);
                try
                {
                    using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
                    {
                        var uiWindows = ApplicationManager.Application.OpenDocumentReturningWindows(path, false, null);
                        if (uiWindows == null)
                            throw Error.OperationFailed;
                        return uiWindows.Select(Window.Wrap).ToList();
                    }
                }
                finally
                {
                    if (oldOptions != null)
                        oldOptions.Apply(UserSettings.Default);
                }
            });
        }

        /// <summary>
        /// The file the document was loaded from or saved to; empty for a document never saved.
        /// </summary>
        public string Path
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DocManager.Instance.GetDocumentPath(subject)); }
        }

        /// <summary>
        /// The root part of the document's design; null for a redline design.
        /// </summary>
        public Part MainPart
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    var design = Design.GetDesign(DocManager.Instance.GetContext(subject));
                    return design is IRedlineDesign ? null : Part.Wrap(design.RootPart);
                });
            }
        }

        /// <summary>
        /// The document's custom properties by name, as they stand now.
        /// </summary>
        public IDictionary<string, CustomProperty> CustomProperties
        {
            get
            {
                return RemoteObject.Result<IDictionary<string, CustomProperty>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    var properties = new Dictionary<string, CustomProperty>();
                    foreach (CustomDocumentProperty property in subject.CustomProperties.Properties)
                        properties[property.Name] = new CustomProperty(subject, property.Id);
                    return properties;
                });
            }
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
    }
}
