/*
 * Binds a text field to one built-in document property chosen by a DocumentPropertyName value.
 * Reads go straight to the document's Properties collection. Writes go through SetFieldInDocument,
 * which runs a named SetPropertyCommand on the document settings, and only when the value's
 * runtime type is exactly the type the property expects. GetFieldName supplies a localized display
 * label, and Determinants lists the document settings so the base class can tell when the shown
 * text is stale.
 */
using System;
using System.Collections.Generic;

using OblaLio.Xml.Serialization;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio;


namespace OblaLio.Annotations
{
    [Serializable]
    public class DocumentFieldTextReference : FieldTextReference, IDocumentFieldTextReference
    {
        /// <summary>
        /// Extensible enum whose HasUnknownValue lets FieldName detect a value outside
        /// DocumentPropertyName; ToString prints this raw field, including such a value.
        /// </summary>
        ExtensibleEnum<DocumentPropertyName> fieldName;

        public DocumentFieldTextReference() { }

        public DocumentFieldTextReference(IFieldTextReference owner): base(owner) {}

        /// <summary>
        /// Used by CreateCopy; the copy refers to the same property name.
        /// </summary>
        protected DocumentFieldTextReference(DocumentFieldTextReference other, IReferenceTextRun parent)
            : base(other, parent)
        {
            this.fieldName = other.fieldName;
        }

        public DocumentPropertyName FieldName
        {
            // A value not in the enum reads as default(DocumentPropertyName) instead of being
            // cast.
            get { return fieldName.HasUnknownValue ? default(DocumentPropertyName) : ((DocumentPropertyName) fieldName); }
            set { fieldName = value; }
        }

        public override bool EditTextEnabled
        {
            get
            {
                // Editability is decided per property name by the helper, so it changes when
                // FieldName changes.
                return DocumentPropertyHelper.IsDocumentPropertyUserEditable(FieldName);
            }
        }

        /// <summary>
        /// Returns null without a context or document. Reading uses the document's Properties
        /// collection, not the settings object that writes go through.
        /// </summary>
        public static object GetFieldFromDocument(IEvalContext context, DocumentPropertyName fieldName)
        {
            if (context == null || context.Document == null)
                return null;

            var settings = context.Document.Properties;

            return settings.GetValue(fieldName);
        }

        public static void SetFieldInDocument(IEvalContext context, DocumentPropertyName fieldName, object value)
        {
            // The type check is exact equality with the property's value type, so a derived type,
            // or a boxed int where another numeric type is expected, is dropped without any error.
            if (context == null || context.Document == null || DocumentPropertyHelper.GetDocumentPropertyValueType(fieldName) != value.GetType())
                return;

            IDocumentSettings settings = DocumentSettings.GetDocumentSettings(context);
            if (settings == null)
                return;

            // The captured name and value are applied by the command under the
            // SetDocumentPropertyCommandName label.
            SetPropertyDelegate<IDocumentSettings> previewDeleg = delegate(IDocumentSettings s) { s.SetPropertyValue(fieldName, value); };
            SetPropertyCommand<IDocumentSettings>.Execute(settings, previewDeleg, Properties.Resources.SetDocumentPropertyCommandName);
        }

        /// <summary>
        /// Maps each listed property name to its localized resource string; any other value gives
        /// an empty string.
        /// </summary>
        public static string GetFieldName(DocumentPropertyName fieldName)
        {
            switch (fieldName)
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
                    return "";
            }
        }

        public override object RawValue
        {
            get
            {
                if (Context == null)
                {
                    return null;
                }
                else
                {
                    return GetFieldFromDocument(this.Context, this.FieldName);
                }
            }
            set
            {
                // Null values and a missing context are ignored. A value of the wrong type never
                // reaches SetFieldInDocument, and its exact-type test repeats this one.
                if (value == null || Context == null)
                    return;

                if (value.GetType() == DocumentPropertyHelper.GetDocumentPropertyValueType(this.FieldName))
                {
                    SetFieldInDocument(this.Context, FieldName, value);
                }
            }
        }

        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new DocumentFieldTextReference(this, parent);
        }

        public override bool Compare(IFieldTextReference other)
        {
            if (!base.Compare(other))
                return false;

            // base.Compare has already required the same runtime type, so the cast succeeds. Two
            // fields are equal when they name the same property, whichever document each belongs
            // to.
            return this.FieldName == ((IDocumentFieldTextReference)other).FieldName;
        }

        /// <summary>
        /// Only the document settings are listed, so the base class's update-state check follows
        /// changes to them; without a context or settings an empty collection means nothing to
        /// watch.
        /// </summary>
        public override ICollection<IEvaluation> Determinants
        {
            get
            {
                if (Context == null)
                {
                    return EmptyCollection<IEvaluation>.Default;
                }
                else
                {
                    IDocumentSettings settings = DocumentSettings.GetDocumentSettings(Context);
                    if (settings == null)
                    {
                        return EmptyCollection<IEvaluation>.Default;
                    }
                    else
                    {
                        return CollectionHelper.CreateNonNull<IEvaluation>(settings);
                    }
                }
            }
        }

        public override string ToString()
        {
            string baseStr = base.ToString();

            return string.Format("{0}: field={1}", baseStr, this.fieldName);
        }
    }
}
