using System;
using System.Linq;

namespace OblaLio.Api.V21
{
    /// <summary>
    /// A custom property of a document, as V19's and V23's, with the members the V21 callers use.
    /// It keeps only the document and the property's id: name and value are read again on access.
    /// </summary>
    public class CustomProperty
    {
        readonly IDocument doc;
        readonly Guid id;

        internal CustomProperty(IDocument doc, Guid id)
        {
            this.doc = doc;
            this.id = id;
        }

        CustomDocumentProperty Subject
        {
            get
            {
                CustomDocumentProperty property = doc.CustomProperties.Properties.FirstOrDefault(existing => existing.Id == id);
                if (property == null)
                    throw new ArgumentException("The object is deleted.", "this");
                return property;
            }
        }

        /// <summary>
        /// Creates a text property in the document. The name must be new in the document (names
        /// compare case-sensitively) and have no leading or trailing spaces.
        /// </summary>
        public static CustomProperty Create(Document doc, string name, string value)
        {
            Argument.ObjectIsNotNull("doc", doc);
            if (string.IsNullOrEmpty(name) || name.Trim() != name)
                throw new ArgumentException("The name must be non-empty and have no leading or trailing spaces.", "name");

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                IDocument nativeDoc = Document.Unwrap("doc", doc);
                if (nativeDoc.CustomProperties.Properties.Any(existing => existing.Name == name))
                    throw new ArgumentException("A custom property already exists with the specified name.", "name");
                CustomDocumentProperty property = new CustomDocumentTextProperty(name) { Value = value };
                GetDocumentSettings(nativeDoc).AddCustomProperty(property);
                return new CustomProperty(nativeDoc, property.Id);
            });
        }

        static IDocumentSettings GetDocumentSettings(IDocument doc)
        {
            IDocumentSettings docSettings = DocumentSettings.GetDocumentSettings(DocManager.Instance.GetContext(doc));
            if (docSettings == null)
                throw Error.UnexpectedCase("The document does not support custom properties.");
            return docSettings;
        }

        public string Name
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Name); }
        }

        /// <summary>
        /// The value by the property's kind: string, bool, double or DateTime; null for any other.
        /// </summary>
        public object Value
        {
            get
            {
                return RemoteObject.Result<object>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    CustomDocumentProperty property = Subject;
                    if (property is CustomDocumentTextProperty)
                        return ((CustomDocumentTextProperty)property).Value;
                    if (property is CustomDocumentBoolProperty)
                        return ((CustomDocumentBoolProperty)property).Value;
                    if (property is CustomDocumentNumberProperty)
                        return ((CustomDocumentNumberProperty)property).Value;
                    if (property is CustomDocumentDateProperty)
                        return ((CustomDocumentDateProperty)property).Value;
                    return null;
                });
            }
        }
    }
}
