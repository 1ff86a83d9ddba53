/*
 * Binds a text field to one custom document property, keyed by its name when a name is stored and
 * otherwise by its Guid. Reading RawValue first walks up the parent evaluations looking for a part
 * with a custom user attribute of the same name. Failing that, it uses the current document's
 * custom properties, and then the same property in the document of an implicit reference note's
 * original note (GetExternal). Writing follows the same order: an attribute gets the text parsed
 * as a date, a number or plain text, and its type is changed when that differs. A missing local
 * property is first created from the external one's type, and the value is then set through a
 * named SetPropertyCommand on the document settings. IsDangling is true when neither the local nor
 * the external property can be found.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Annotations
{
    [Serializable]
    [Xml.Serialization.XmlIgnoredObsoleteField("fieldDocumentId")]
    public class CustomDocumentFieldTextReference : FieldTextReference, ICustomDocumentFieldTextReference
    {
        /// <summary>
        /// Guid of the referenced property, consulted by lookups only while name is null.
        /// </summary>
        Guid propertyId;
        /// <summary>
        /// Property name; when non-null it replaces propertyId in every lookup, and it is also the
        /// key matched against custom user attribute names in RawValue.
        /// </summary>
        string name;

        public CustomDocumentFieldTextReference(){}

        public CustomDocumentFieldTextReference(IFieldTextReference owner): base(owner) {}

        /// <summary>
        /// Used by CreateCopy; both keys are copied, so the copy resolves to the same property as
        /// the original.
        /// </summary>
        protected CustomDocumentFieldTextReference(CustomDocumentFieldTextReference other, IReferenceTextRun parent)
            : base(other, parent)
        {
            this.propertyId = other.propertyId;
            this.name = other.name;
        }

        public CustomDocumentProperty Property
        {
            // Linear search of the current document's custom properties returning the first match,
            // or null when there is no context, no document or no match.
            get 
            {
                IDocument doc = FieldDocument;
                
                if (doc != null)
                {
                    foreach (CustomDocumentProperty prop in doc.CustomProperties.Properties)
                    {
                        // Once a name is stored the Id is never compared, so a property whose name
                        // changed is no longer found even though its Id still matches.
                        if (this.name != null)
                        {
                            if (prop.Name == this.name)
                                    return prop;
                        }
                        else
                        {
                            if (prop.Id == propertyId)
                                return prop;
                        }
                    }
                }
                return null;
            }
            set
            {
                // Assigning null leaves both stored keys as they were; it does not clear the
                // reference.
                if (value == null)
                    return;
                this.propertyId = value.Id;
                // Both keys are stored, so from now on lookups go by name whenever the property
                // had a non-null name.
                this.name = value.Name;
            }
        }

        public IDocument FieldDocument
        {
            get
            {
                if (Context == null)
                {
                    return null;
                }
                else
                {
                    return Context.Document;
                }
            }
            set { }
        }

        public override bool EditTextEnabled
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Tests the bool, number, date and text subclasses in turn and returns the typed value of
        /// the first that matches; a null property or any other subclass gives null.
        /// </summary>
        public static object GetValue(CustomDocumentProperty property)
        {
            CustomDocumentBoolProperty bProp = property as CustomDocumentBoolProperty;
            if (bProp != null)
                return bProp.Value;

            CustomDocumentNumberProperty nProp = property as CustomDocumentNumberProperty;
            if (nProp != null)
                return nProp.Value;

            CustomDocumentDateProperty dProp = property as CustomDocumentDateProperty;
            if (dProp != null)
                return dProp.Value;

            CustomDocumentTextProperty tProp = property as CustomDocumentTextProperty;
            if (tProp != null)
                return tProp.Value;

            return null;
        }

        public static void SetValue(IEvalContext context, CustomDocumentProperty property, object value)
        {
            // Does nothing for a null value, a null context or a context without document
            // settings.
            if (value == null || context == null)
                return;

            IDocumentSettings settings = DocumentSettings.GetDocumentSettings(context);
            if (settings == null)
                return;

            // The delegate captures property and value and is handed to the command, which applies
            // it to the settings under the SetDocumentPropertyCommandName label.
            SetPropertyDelegate<IDocumentSettings> previewDeleg = delegate(IDocumentSettings s) { s.SetCustomPropertyValue(property, value); };
            SetPropertyCommand<IDocumentSettings>.Execute(settings, previewDeleg, Properties.Resources.SetDocumentPropertyCommandName);
        }

        /// <summary>
        /// Finds the same property, by the same name-or-Id rule as Property, in the document of the
        /// original note when the parent evaluation is an implicit reference note. Returns null at
        /// each missing link: no parent, not such a note, no original note, no document, no match.
        /// </summary>
        CustomDocumentProperty GetExternal()
        {
            if (this.parent == null)
                return null;
            IImplicitReferenceNote irn = this.ParentEvaluation as IImplicitReferenceNote;
            if (irn == null)
                return null;
            if (irn.OriginalNote == null)
                return null;

            IDocument doc = irn.OriginalNote.Context.Document;
            if (doc == null)
                return null;

            foreach (CustomDocumentProperty prop in doc.CustomProperties.Properties)
            {
                if (this.name != null)
                {
                    if (prop.Name == this.name)
                            return prop;
                }
                else
                {
                    if (prop.Id == propertyId)
                        return prop;
                }
            }
            return null;
        }

        public override object RawValue
        {
            get
            {

                // Walks from the parent evaluation up through every ancestor; the first part that
                // holds an attribute with the stored name supplies the value, so the nearest
                // attribute wins over any document property.
                for (IEvaluation parent = this.ParentEvaluation; parent != null; parent = parent.Parent)
                {
                    IPart part = parent as IPart;
                    if (part != null)
                    {
                        
                        foreach (ICustomUserAttribute att in part.GetChildren<ICustomUserAttribute>())
                        {
                            if (this.name == att.Name)
                            {
                                return att.Value;
                            }
                        }
                    }
                }

                // A property that exists only in the original note's document reads as an empty
                // string rather than null, and IsDangling is false for this case.
                if (this.Property == null && GetExternal() != null)
                {
                    return "";
                }
                // Property is null when nothing matched, and GetValue then returns null.
                return GetValue(Property);
            }
            set
            {
                for (IEvaluation parent = this.ParentEvaluation; parent != null; parent = parent.Parent)
                {
                    IPart part = parent as IPart;
                    if (part != null)
                    {
                        
                        foreach (ICustomUserAttribute att in part.GetChildren<ICustomUserAttribute>())
                        {
                            if (this.name == att.Name)
                            {
                                // Attributes accept only strings; any other value returns at once,
                                // so the document property is not written either.
                                string str = value as string;
                                if (str == null)
                                    return;

                                Type valueType = typeof(string);

                                DateTime dateTime = DateTime.MinValue;
                                double dValue = 0.0;

                                // The string is tried as a date against every pattern of the
                                // current culture, then as a double, and otherwise stays text. For
                                // example "hello" matches neither and is stored as a string.
                                if (DateTime.TryParseExact(str, DateTimeFormatInfo.CurrentInfo.GetAllDateTimePatterns(), null, DateTimeStyles.None, out dateTime))
                                {
                                    valueType = typeof(DateTime);
                                }
                                else if (double.TryParse(str, out dValue))
                                {
                                    valueType = typeof(double);
                                }

                                // When the parsed type differs from the attribute's current type,
                                // the type is changed together with the value; otherwise only the
                                // value is changed.
                                if (att.Type != valueType)
                                {
                                    if (valueType == typeof(DateTime))
                                    {
                                        CustomUserAttributeHelper.ExecuteChangeType(att, dateTime);
                                    }
                                    else if (valueType == typeof(double))
                                    {
                                        CustomUserAttributeHelper.ExecuteChangeType(att, dValue);
                                    }
                                    else
                                    {
                                        // The text case passes the original object, which is the
                                        // string checked above.
                                        CustomUserAttributeHelper.ExecuteChangeType(att, value);
                                    }
                                }
                                else
                                {
                                    if (valueType == typeof(DateTime))
                                    {
                                        CustomUserAttributeHelper.ExecuteTryChangeValue(att, dateTime);
                                    }
                                    else if (valueType == typeof(double))
                                    {
                                        CustomUserAttributeHelper.ExecuteTryChangeValue(att, dValue);
                                    }
                                    else
                                    {
                                        CustomUserAttributeHelper.ExecuteTryChangeValue(att, value);
                                    }
                                }
                                // Stops after the first matching attribute, so the later property
                                // code never runs for an attribute-backed field.
                                return;
                            }
                        }
                    }
                }


                // With no local property, one is created from the external property so the value
                // has a target. Without an external property the write is dropped.
                if (this.Property == null)
                {
                    CustomDocumentProperty prop = GetExternal();
                    if (prop == null)
                        return;

                    // A text property, or any subclass not listed, keeps the enum's default value.
                    CustomDocumentPropertyType type = default(CustomDocumentPropertyType);
                    if (prop is CustomDocumentBoolProperty)
                        type = CustomDocumentPropertyType.Boolean;
                    else if (prop is CustomDocumentDateProperty)
                        type = CustomDocumentPropertyType.Date;
                    else if (prop is CustomDocumentNumberProperty)
                        type = CustomDocumentPropertyType.Number;

                    OblaLio.Commands.CreateCustomPropertyCommand.Execute(Context, prop.Name, null, type);

                    // A field keyed by Id would not find the newly created property, which has its
                    // own Id, so it is located by name and its Id is adopted. A name-keyed field
                    // already matches it.
                    if (this.name == null)
                    {
                        IDocument doc = FieldDocument;
                        if (doc != null)
                        {
                            foreach (CustomDocumentProperty created in doc.CustomProperties.Properties)
                            {
                                if (created.Name == prop.Name)
                                {
                                    this.propertyId = created.Id;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Property is looked up again here, so a property created above is the one
                // written.
                SetValue(this.Context, this.Property, value);
            }
        }

        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new CustomDocumentFieldTextReference(this, parent);
        }

        /// <summary>
        /// True only when the base check passes (same instance or same runtime type) and both
        /// fields resolve to the same property object in the same document. Two unresolved fields
        /// in one document are equal, since both properties are null.
        /// </summary>
        public override bool Compare(IFieldTextReference other)
        {
            if (!base.Compare(other))
                return false;

            // base.Compare has already required the same runtime type, so this cast yields a
            // non-null reference.
            ICustomDocumentFieldTextReference otherField = other as ICustomDocumentFieldTextReference;

            return this.Property == otherField.Property && otherField.FieldDocument == this.FieldDocument;
        }

        /// <summary>
        /// The settings are the only dependency listed, so the base class's out-of-date check
        /// follows changes to them. Without a context or settings there is nothing to watch and an
        /// empty collection is returned.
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

        public override bool IsDangling
        {
            get
            {
                // Custom user attributes are not consulted here, so a field backed only by an
                // attribute reports dangling.
                if (this.Property == null && this.GetExternal() == null)
                    return true;

                return false;
            }
        }

        public override string ToString()
        {
            string baseStr = base.ToString();
            // Shows whichever key the lookups actually use.
            if (this.name != null)
            {
                return string.Format("{0}: name={1}", baseStr, this.name);
            }
            return string.Format("{0}: propertiId={1}", baseStr, this.propertyId);
        }
    }
}
