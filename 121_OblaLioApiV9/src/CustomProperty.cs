using System;
using System.Linq;

namespace OblaLio.Api.V9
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
		static CustomPropertyStatic factory;

        /// <summary>
        /// Created lazily without locking, like the component factory.
        /// </summary>
        static CustomPropertyStatic Static
		{
			get { return factory ?? (factory = SingleCall.Create<CustomPropertyStatic>()); }
		}

		/// <summary>
		/// Creates a <see cref="CustomProperty"/> in a <see cref="Document"/>.
		/// </summary>
		/// <param name="doc">The document.</param>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <returns>A <see cref="CustomProperty"/> in this <see cref="Document"/>.</returns>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="doc"/> was <see langword="null"/>.<br/>
		/// -or-<br/>
		/// <paramref name="name"/> was <see langword="null"/>.<br/>
		/// -or-<br/>
		/// <paramref name="value"/> was <see langword="null"/>.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="name"/> was empty, contains only whitespace, has leading or trailing whitespace or contained a vertical bar.<br/>
		/// -or-<br/>
		/// There was already a <see cref="CustomProperty"/> with the specified name.
		/// </exception>
		public static CustomProperty Create(Document doc, string name, string value)
        {
			return Static.Create(doc, name, value);
        }

		/// <summary>
		/// Creates a <see cref="CustomProperty"/> in a <see cref="Document"/>.
		/// </summary>
		/// <param name="doc">The document.</param>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <returns>A <see cref="CustomProperty"/> in this <see cref="Document"/>.</returns>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="doc"/> was <see langword="null"/>.<br/>
		/// -or-<br/>
		/// <paramref name="name"/> was <see langword="null"/>.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="name"/> was empty, contains only whitespace, has leading or trailing whitespace or contained a vertical bar.<br/>
		/// -or-<br/>
		/// There was already a <see cref="CustomProperty"/> with the specified name.
		/// </exception>
		public static CustomProperty Create(Document doc, string name, bool value)
		{
			return Static.Create(doc, name, value);
		}

		/// <summary>
		/// Creates a <see cref="CustomProperty"/> in a <see cref="Document"/>.
		/// </summary>
		/// <param name="doc">The document.</param>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <returns>A <see cref="CustomProperty"/> in this <see cref="Document"/>.</returns>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="doc"/> was <see langword="null"/>.<br/>
		/// -or-<br/>
		/// <paramref name="name"/> was <see langword="null"/>.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="name"/> was empty, contains only whitespace, has leading or trailing whitespace or contained a vertical bar.<br/>
		/// -or-<br/>
		/// There was already a <see cref="CustomProperty"/> with the specified name.
		/// </exception>
		public static CustomProperty Create(Document doc, string name, double value)
		{
			return Static.Create(doc, name, value);
        }

		/// <summary>
		/// Creates a <see cref="CustomProperty"/> in a <see cref="Document"/>.
		/// </summary>
		/// <param name="doc">The document.</param>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <returns>A <see cref="CustomProperty"/> in this <see cref="Document"/>.</returns>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="doc"/> was <see langword="null"/>.<br/>
		/// -or-<br/>
		/// <paramref name="name"/> was <see langword="null"/>.<br/>
		/// -or-<br/>
		/// <paramref name="value"/> was <see langword="null"/>.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="name"/> was empty, contains only whitespace, has leading or trailing whitespace or contained a vertical bar.<br/>
		/// -or-<br/>
		/// There was already a <see cref="CustomProperty"/> with the specified name.
		/// </exception>
		public static CustomProperty Create(Document doc, string name, DateTime value)
		{
			return Static.Create(doc, name, value);
        }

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
		/// Gets or sets a value indicating whether the <see cref="CustomProperty"/>
		/// is visible in the document's property table.
		/// </summary>
		/// <value>
		/// <c>True</c> if the <see cref="CustomProperty"/> is visible;
		/// otherwise, <c>false</c>.
		/// </value>
		public bool IsVisible
		{
			get
			{
                // Captured in a local for use inside the remote lambda.
                CustomProperty property = this;
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => !property.Subject.Hide);
			}
			set
			{
                CustomProperty property = this;
				RemoteObject.Execute(
					RemoteObject.Access.Write,
					RemoteObject.UseThread.Any,
					() => property.Subject.Hide = !value);
			}
		}

		/// <summary>
		/// Gets the name of this <see cref="CustomProperty"/>.
		/// </summary>
		public string Name
		{
			get
			{
                CustomProperty property = this;
				return RemoteObject.Result(
					RemoteObject.Access.Read,
					RemoteObject.UseThread.Any,
					() => property.Subject.Name);
			}
		}

		/// <summary>
		/// Gets or sets the value of this <see cref="CustomProperty"/>.
		/// </summary>
		/// <value>The value.</value>
		/// <exception cref="System.ArgumentNullException">The specified value is null.</exception>
		public object Value
		{
			get
			{
				return GetPropertyValue();
			}
			// Unlike the other setters, this one does not go through RemoteObject.Execute.
			set
			{
				Argument.ObjectIsNotNull("value", value);
				// The settings object decides how a value of a different type from the property is
				// handled.
				GetDocumentSettings(Document).SetCustomPropertyValue(Subject, value);
			}
		}
		/// <summary>
		/// Returns the boxed value by the property's concrete type: string, bool, double or
		/// DateTime. Any other property type yields null.
		/// </summary>
		object GetPropertyValue()
		{
			CustomDocumentProperty property = this.Subject;
			if (property is CustomDocumentTextProperty)
			{
				return ((CustomDocumentTextProperty)property).Value;
			}
			else if (property is CustomDocumentBoolProperty)
			{
				return ((CustomDocumentBoolProperty)property).Value;
			}
			else if (property is CustomDocumentNumberProperty)
			{
				return ((CustomDocumentNumberProperty)property).Value;
			}
			else if (property is CustomDocumentDateProperty)
			{
				return ((CustomDocumentDateProperty)property).Value;
			}
			else
			{
				return null;
			}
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
