using System;

namespace OblaLio
{
    /// <summary>
    /// Titles, value types and editability of the built-in document properties, and the hook through which
    /// property edits run as undoable commands.
    /// </summary>
    public static class DocumentPropertyHelper
    {
        /// <summary>
        /// Runs a named task as one command. The session sets it when it starts; the helpers of this layer
        /// cannot reach the session themselves.
        /// </summary>
        public static ExecuteCommandDelegate ExecuteCommand { get; set; }

        /// <summary>
        /// Title of the document property BOM column category.
        /// </summary>
        public static string DocumentProperty
        {
            get { return Properties.Resources.DocumentProperty; }
        }

        public static string CreateCustomPropertyCommandName
        {
            get { return Properties.Resources.CreateCustomPropertyCommandName; }
        }

        /// <summary>
        /// The localized title of a property; an unlisted name (None) gets the empty string.
        /// </summary>
        public static string GetDocumentPropertyTitle(DocumentPropertyName name)
        {
            switch (name)
            {
                case DocumentPropertyName.Category:
                    return Properties.Resources.Category;
                case DocumentPropertyName.ContentStatus:
                    return Properties.Resources.ContentStatus;
                case DocumentPropertyName.ContentType:
                    return Properties.Resources.ContentType;
                case DocumentPropertyName.Created:
                    return Properties.Resources.Created;
                case DocumentPropertyName.Creator:
                    return Properties.Resources.Creator;
                case DocumentPropertyName.Description:
                    return Properties.Resources.Description;
                case DocumentPropertyName.Identifier:
                    return Properties.Resources.Identifier;
                case DocumentPropertyName.Keywords:
                    return Properties.Resources.Keywords;
                case DocumentPropertyName.Language:
                    return Properties.Resources.Language;
                case DocumentPropertyName.LastModifiedBy:
                    return Properties.Resources.LastModifiedBy;
                case DocumentPropertyName.LastPrinted:
                    return Properties.Resources.LastPrinted;
                case DocumentPropertyName.Modified:
                    return Properties.Resources.Modified;
                case DocumentPropertyName.Revision:
                    return Properties.Resources.Revision;
                case DocumentPropertyName.Subject:
                    return Properties.Resources.Subject;
                case DocumentPropertyName.Title:
                    return Properties.Resources.Title;
                case DocumentPropertyName.Version:
                    return Properties.Resources.Version;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The first property whose title equals the given one; titles are localized, so only a title in
        /// the current UI language matches.
        /// </summary>
        public static bool TryGetDocumentPropertyFromTitle(string title, out DocumentPropertyName name)
        {
            foreach (DocumentPropertyName value in Enum.GetValues(typeof(DocumentPropertyName)))
            {
                if (GetDocumentPropertyTitle(value) == title)
                {
                    name = value;
                    return true;
                }
            }
            return TryGetHelper.Failed(out name);
        }

        /// <summary>
        /// The type of value <see cref="DocumentProperties"/> stores for a property: DateTime for the
        /// dates, string for the others, null for an unlisted name.
        /// </summary>
        public static Type GetDocumentPropertyValueType(DocumentPropertyName name)
        {
            switch (name)
            {
                case DocumentPropertyName.Created:
                case DocumentPropertyName.LastPrinted:
                case DocumentPropertyName.Modified:
                    return typeof(DateTime);
                case DocumentPropertyName.Category:
                case DocumentPropertyName.ContentStatus:
                case DocumentPropertyName.ContentType:
                case DocumentPropertyName.Creator:
                case DocumentPropertyName.Description:
                case DocumentPropertyName.Identifier:
                case DocumentPropertyName.Keywords:
                case DocumentPropertyName.Language:
                case DocumentPropertyName.LastModifiedBy:
                case DocumentPropertyName.Revision:
                case DocumentPropertyName.Subject:
                case DocumentPropertyName.Title:
                case DocumentPropertyName.Version:
                    return typeof(string);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The text properties can be typed in; the dates are kept by the document.
        /// </summary>
        public static bool IsDocumentPropertyUserEditable(DocumentPropertyName name)
        {
            return GetDocumentPropertyValueType(name) == typeof(string);
        }
    }
}
