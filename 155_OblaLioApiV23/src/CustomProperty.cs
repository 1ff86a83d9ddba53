using System;
using System.Linq;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Represents a custom defined property intended for storing metadata
	/// about a <see cref="Document"/>.  A custom property has a name and a value.
	/// </summary>
	public class CustomProperty : RemoteObject, IDeletable
	{
		/// <summary>
		/// A property is identified by document plus Guid, not by name, so a wrapper stays bound to
		/// the same property while it exists.
		/// </summary>
		readonly IDocument doc;
        readonly Guid id;






		internal CustomProperty(IDocument doc, Guid id)
		{
			this.doc = doc;
            this.id = id;
		}

        /// <summary>
        /// Looks the property up by id on every access; null once the property has been removed.
        /// </summary>
        CustomDocumentProperty RawSubject
        {
            get { return doc.CustomProperties.Properties.FirstOrDefault(property => property.Id == id); }
        }

        internal CustomDocumentProperty Subject
        {
            // Turns a missing property into an object-deleted error, so every member except
            // IsDeleted throws after deletion.
            get { return RawSubject ?? throw Argument.ObjectIsNotDeletedViolation("this"); }
        }

		internal IDocument Document
		{
			get { return doc; }
		}




		/// <summary>
		/// Throws rather than returning null, so callers may use the result directly.
		/// </summary>
		internal static IDocumentSettings GetDocumentSettings(IDocument doc)
		{
			IDocumentSettings docSettings = DocumentSettings.GetDocumentSettings(DocManager.Instance.GetContext(doc));
			if (docSettings == null)
			{
				throw Error.UnexpectedCase("The document does not support custom properties.");
			}
			return docSettings;
		}

		/// <summary>
		/// Deletes this element from its containing <see cref="IDocObject"/>.
		/// </summary>
		/// <exception cref="ObjectDeletedException"></exception>
		public void Delete()
		{
			RemoteObject.Execute(
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () => { GetDocumentSettings(Document).RemoveCustomProperty(Subject); });
        }

        /// <summary>
        /// The one member that does not throw after deletion, because it reads RawSubject directly.
        /// </summary>
        public bool IsDeleted
		{
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () => RawSubject==null);
            }
        }
    }
}
