using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Edits the built-in and custom properties of a part's document through its document settings, each
    /// edit as one command (<see cref="DocumentPropertyHelper.ExecuteCommand"/>).
    /// </summary>
    public static class DocumentSettingsPropertyHelper
    {
        /// <summary>
        /// Sets a built-in property; the document may reject a value of the wrong type.
        /// </summary>
        public static bool ExecuteSetDocumentPropertyValue(IPart part, DocumentPropertyName name, object value)
        {
            IDocumentSettings settings = DocumentSettings.GetDocumentSettings(part);
            return DocumentPropertyHelper.ExecuteCommand(Properties.Resources.SetDocumentPropertyCommandName,
                () => settings.SetPropertyValue(name, value));
        }

        /// <summary>
        /// Removes the first custom property of that name; false when there is none.
        /// </summary>
        public static bool ExecuteDeleteCustomProperty(IPart part, string name)
        {
            IDocumentSettings settings = DocumentSettings.GetDocumentSettings(part);
            CustomDocumentProperty property;
            if (!settings.TryFindCustomPropertyByName(name, out property))
                return false;
            return DocumentPropertyHelper.ExecuteCommand(Properties.Resources.DeleteCustomPropertyCommandName,
                () => settings.RemoveCustomProperty(property));
        }

        /// <summary>
        /// Puts a property of another type (carrying the new value) in the place of the old one.
        /// </summary>
        public static bool ExecuteSetCustomDocumentPropertyType(IPart part, CustomDocumentProperty oldProperty, CustomDocumentProperty newProperty)
        {
            IDocumentSettings settings = DocumentSettings.GetDocumentSettings(part);
            return DocumentPropertyHelper.ExecuteCommand(Properties.Resources.EditCustomPropertyCommandName,
                () => settings.ReplaceCustomProperty(oldProperty, newProperty));
        }

        /// <summary>
        /// Sets the value of an existing custom property of the same type.
        /// </summary>
        public static bool ExecuteEditCustomProperty(IPart part, CustomDocumentProperty property, object value)
        {
            IDocumentSettings settings = DocumentSettings.GetDocumentSettings(part);
            return DocumentPropertyHelper.ExecuteCommand(Properties.Resources.EditCustomPropertyCommandName,
                () => settings.SetCustomPropertyValue(property, value));
        }

        /// <summary>
        /// Adds a custom property of the given value type (DateTime, double, bool; any other type gives a
        /// text property holding the value's text).
        /// </summary>
        public static bool ExecuteCreateCustomProperty(IPart part, string name, object value, Type type)
        {
            IDocumentSettings settings = DocumentSettings.GetDocumentSettings(part);
            return DocumentPropertyHelper.ExecuteCommand(DocumentPropertyHelper.CreateCustomPropertyCommandName,
                () => settings.AddCustomProperty(CreateCustomProperty(name, value, type)));
        }

        /// <summary>
        /// Adds, inside the running command, a custom property of the given type to the settings of each context,
        /// and records each one added in <paramref name="created"/>. A null name takes the first free name made of
        /// the custom property title and a number; a null value takes the type's empty value (empty text, 0, today,
        /// false). A context without settings, or already holding a property of that name, gets none.
        /// </summary>
        public static void CreateCustomProperty(IEnumerable<IEvalContext> contexts, string name, object value, CustomDocumentPropertyType type, IDictionary<IEvalContext, CustomDocumentProperty> created)
        {
            Type valueType = GetValueType(type);
            foreach (IEvalContext context in contexts)
            {
                IDocumentSettings settings = DocumentSettings.GetDocumentSettings(context);
                if (settings == null)
                    continue;
                CustomDocumentProperty existing;
                string propertyName = name ?? GetFreeCustomPropertyName(settings);
                if (settings.TryFindCustomPropertyByName(propertyName, out existing))
                    continue;
                object propertyValue = value == null ? GetEmptyValue(valueType)
                    : valueType == typeof(string) ? value : Convert.ChangeType(value, valueType);
                CustomDocumentProperty property = CreateCustomProperty(propertyName, propertyValue, valueType);
                settings.AddCustomProperty(property);
                if (created != null)
                    created[context] = property;
            }
        }

        static Type GetValueType(CustomDocumentPropertyType type)
        {
            switch (type)
            {
                case CustomDocumentPropertyType.Number: return typeof(double);
                case CustomDocumentPropertyType.Date: return typeof(DateTime);
                case CustomDocumentPropertyType.Boolean: return typeof(bool);
                default: return typeof(string);
            }
        }

        static object GetEmptyValue(Type type)
        {
            if (type == typeof(string))
                return string.Empty;
            if (type == typeof(DateTime))
                return DateTime.Today;
            return Activator.CreateInstance(type);
        }

        static string GetFreeCustomPropertyName(IDocumentSettings settings)
        {
            CustomDocumentProperty existing;
            string baseName = CustomUserAttributeHelper.CustomProperty;
            string candidate = baseName;
            for (int i = 2; settings.TryFindCustomPropertyByName(candidate, out existing); i++)
                candidate = baseName + " " + i;
            return candidate;
        }

        static CustomDocumentProperty CreateCustomProperty(string name, object value, Type type)
        {
            if (type == typeof(DateTime))
                return new CustomDocumentDateProperty(name) { Value = (DateTime)value };
            if (type == typeof(double))
                return new CustomDocumentNumberProperty(name) { Value = (double)value };
            if (type == typeof(bool))
                return new CustomDocumentBoolProperty(name) { Value = (bool)value };
            return new CustomDocumentTextProperty(name) { Value = value == null ? null : value.ToString() };
        }
    }
}
