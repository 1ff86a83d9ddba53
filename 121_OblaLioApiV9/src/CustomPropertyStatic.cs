using System;
using System.Linq;

namespace OblaLio.Api.V9
{
	class CustomPropertyStatic : RemoteStatic
    {
        /// <summary>
        /// Name checks run on the caller's thread; the duplicate-name check runs inside the write,
        /// alongside the add.
        /// </summary>
        public CustomProperty Create(Document doc, string name, string value)
        {
            Argument.ObjectIsNotNull("doc", doc);            
            Argument.StringIsNotEmpty("name", name);
            // Rejects names with leading or trailing whitespace, so names need no trimming when
            // compared.
            Argument.StringIsNotTrimmable("name", name);

            return RemoteObject.Result(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate
				{
                    // No null check is made on value here, so a null text value reaches the
                    // property as is.
                    CustomDocumentProperty property = new CustomDocumentTextProperty(name) { Value = value };
					return AddProperty(doc, property);
				});
        }

		public CustomProperty Create(Document doc, string name, bool value)
		{
			Argument.ObjectIsNotNull("doc", doc);
			Argument.StringIsNotEmpty("name", name);
			Argument.StringIsNotTrimmable("name", name);

			return RemoteObject.Result(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate
				{
					CustomDocumentProperty property = new CustomDocumentBoolProperty(name) { Value = value };
					return AddProperty(doc, property);
				});
        }

		public CustomProperty Create(Document doc, string name, double value)
		{
			Argument.ObjectIsNotNull("doc", doc);
			Argument.StringIsNotEmpty("name", name);
			Argument.StringIsNotTrimmable("name", name);

			return RemoteObject.Result(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate
				{
					CustomDocumentProperty property = new CustomDocumentNumberProperty(name) { Value = value };
					return AddProperty(doc, property);
				});
        }

		public CustomProperty Create(Document doc, string name, DateTime value)
		{
			Argument.ObjectIsNotNull("doc", doc);
			Argument.StringIsNotEmpty("name", name);
			Argument.StringIsNotTrimmable("name", name);

			return RemoteObject.Result(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate
				{
					CustomDocumentProperty property = new CustomDocumentDateProperty(name) { Value = value };
					return AddProperty(doc, property);
				});
        }

		/// <summary>
		/// Must run inside the write call so the duplicate check and the add happen in one
		/// operation.
		/// </summary>
		static CustomProperty AddProperty(Document doc, CustomDocumentProperty property)
		{
			IDocument nativeDoc = Document.Unwrap("doc", doc);
			// Names compare with ordinal, case-sensitive equality, so "Cost" and "cost" may
			// coexist.
			if (nativeDoc.CustomProperties.Properties.Any(existingProperty => existingProperty.Name == property.Name))
			{
				throw new ArgumentException("A custom property already exists with the specified name.", "name");
            }

			CustomProperty.GetDocumentSettings(nativeDoc).AddCustomProperty(property);
			// The wrapper keeps only the new property's id; the name and value are read again on
			// access.
			return new CustomProperty(nativeDoc, property.Id);
        }
	}
}
