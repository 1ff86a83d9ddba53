using System;

namespace OblaLio.Api.V9
{
	/// <summary>
	/// Contains values for the core properties of a document.
    /// </summary>
    public class CoreProperties : RemoteObject
    {
        /// <summary>
        /// Only the native document is held; every property is read fresh on each access, so values
        /// are never cached here.
        /// </summary>
        readonly IDocument doc;

        internal CoreProperties(IDocument doc)
        {
            this.doc = doc;
        }

        /// <summary>
		/// Gets or sets the category of the document.
        /// </summary>
		public string Category
        {
            // The field is copied to a local so the lambda captures that value rather than this.
            get
            {
                IDocument doc = this.doc;
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => doc.Properties.Category);
            }
            // Writes go through document settings rather than doc.Properties, so changes pass
            // through the settings object; it throws if the document does not support them.
            set
            {
                IDocument doc = this.doc;
                RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => { CustomProperty.GetDocumentSettings(doc).SetPropertyValue(DocumentPropertyName.Category, value); });
            }
        }

        /// <summary>
		/// Gets or sets the status of the content.
        /// </summary>
		public string ContentStatus
        {
            get
            {
                IDocument doc = this.doc;
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => doc.Properties.ContentStatus);
            }
            set
            {
                IDocument doc = this.doc;
				RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => { CustomProperty.GetDocumentSettings(doc).SetPropertyValue(DocumentPropertyName.ContentStatus, value); });
			}
        }

        /// <summary>
		/// Gets or sets the type of content represented by the document.
        /// </summary>
		public string ContentType
        {
			get
			{
				IDocument doc = this.doc;
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => doc.Properties.ContentType);
			}
            set
            {
                IDocument doc = this.doc;
                RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => { CustomProperty.GetDocumentSettings(doc).SetPropertyValue(DocumentPropertyName.ContentType, value); });
            }
        }

        /// <summary>
        /// Gets or sets the creation date of the document.
        /// </summary>
        public DateTime? Created
        {
            // Null means no creation date is recorded.
            get
            {
                IDocument doc = this.doc;
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () => doc.Properties.Created);
            }
            // A null value is passed through to the settings call as is.
            set
            {
                IDocument doc = this.doc;
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    () => { CustomProperty.GetDocumentSettings(doc).SetPropertyValue(DocumentPropertyName.Created, value); });
            }
        }

        /// <summary>
        /// Gets or sets the creator of the document.
        /// </summary>
        public string Creator
        {
            get
            {
                IDocument doc = this.doc;
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () => doc.Properties.Creator);
            }
            set
            {
                IDocument doc = this.doc;
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    () => { CustomProperty.GetDocumentSettings(doc).SetPropertyValue(DocumentPropertyName.Creator, value); });
            }
        }

        /// <summary>
        /// Gets or sets the description of the document.
        /// </summary>
        public string Description
        {
            get
            {
                IDocument doc = this.doc;
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () => doc.Properties.Description);
            }
            set
            {
                IDocument doc = this.doc;
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    () => { CustomProperty.GetDocumentSettings(doc).SetPropertyValue(DocumentPropertyName.Description, value); });
            }
        }

        /// <summary>
		/// Gets or sets the identifier of the document.
        /// </summary>
        public string Identifier
		{
			get
			{
				IDocument doc = this.doc;
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => doc.Properties.Identifier);
			}
			set
			{
				IDocument doc = this.doc;
				RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => { CustomProperty.GetDocumentSettings(doc).SetPropertyValue(DocumentPropertyName.Identifier, value); });
			}
		}

		/// <summary>
		/// Gets or sets a delimited set of keywords to support searching and indexing. The delimiter is defined by the user.
		/// </summary>
		public string Keywords
		{
			get
			{
				IDocument doc = this.doc;
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => doc.Properties.Keywords);
			}
			set
			{
				IDocument doc = this.doc;
				RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => { CustomProperty.GetDocumentSettings(doc).SetPropertyValue(DocumentPropertyName.Keywords, value); });
			}
		}

		/// <summary>
		/// Gets or sets the language of the document.
		/// </summary>
		public string Language
		{
			get
			{
				IDocument doc = this.doc;
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => doc.Properties.Language);
			}
			set
			{
				IDocument doc = this.doc;
				RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => { CustomProperty.GetDocumentSettings(doc).SetPropertyValue(DocumentPropertyName.Language, value); });
			}
		}

		/// <summary>
		/// Gets or sets the username of the last user to save the document.
        /// </summary>
		public string LastModifiedBy
		{
			get
			{
				IDocument doc = this.doc;
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => doc.Properties.LastModifiedBy);
			}
            set
            {
                IDocument doc = this.doc;
                RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => { CustomProperty.GetDocumentSettings(doc).SetPropertyValue(DocumentPropertyName.LastModifiedBy, value); });
            }
        }

        /// <summary>
		/// Gets or sets the last print date of document.
        /// </summary>
        public DateTime? LastPrinted
        {
            // Null means the document has no recorded print date.
            get
            {
                IDocument doc = this.doc;
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () => doc.Properties.LastPrinted);
            }
            set
            {
                IDocument doc = this.doc;
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    () => { CustomProperty.GetDocumentSettings(doc).SetPropertyValue(DocumentPropertyName.LastPrinted, value); });
            }
        }

        /// <summary>
        /// Gets or sets the last modified date of the document.
        /// </summary>
        public DateTime? Modified
        {
            get
            {
                IDocument doc = this.doc;
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () => doc.Properties.Modified);
            }
            // Setting this stores the given value; whether a later save overwrites it is decided
            // outside this class.
            set
            {
                IDocument doc = this.doc;
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    () => { CustomProperty.GetDocumentSettings(doc).SetPropertyValue(DocumentPropertyName.Modified, value); });
            }
        }
        
        /// <summary>
		/// Gets or sets the revision number of the document.
        /// </summary>
		public string Revision
		{
			get
			{
				IDocument doc = this.doc;
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => doc.Properties.Revision);
			}
			set
			{
				IDocument doc = this.doc;
				RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => { CustomProperty.GetDocumentSettings(doc).SetPropertyValue(DocumentPropertyName.Revision, value); });
			}
		}

		/// <summary>
		/// Gets or sets the subject of the document.
		/// </summary>
		public string Subject
		{
			get
			{
				IDocument doc = this.doc;
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => doc.Properties.Subject);
			}
			set
			{
				IDocument doc = this.doc;
				RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => { CustomProperty.GetDocumentSettings(doc).SetPropertyValue(DocumentPropertyName.Subject, value); });
			}
		}

		/// <summary>
		/// Gets or sets the name given to the document.
		/// </summary>
		public string Title
		{
			get
			{
				IDocument doc = this.doc;
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => doc.Properties.Title);
			}
			set
			{
				IDocument doc = this.doc;
				RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => { CustomProperty.GetDocumentSettings(doc).SetPropertyValue(DocumentPropertyName.Title, value); });
			}
		}

		/// <summary>
		/// Gets or sets the revision value of the document.
		/// </summary>
		public string Version
		{
			get
			{
				IDocument doc = this.doc;
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => doc.Properties.Version);
			}
			set
			{
				IDocument doc = this.doc;
				RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => { CustomProperty.GetDocumentSettings(doc).SetPropertyValue(DocumentPropertyName.Version, value); });
			}
		}
    }
}
