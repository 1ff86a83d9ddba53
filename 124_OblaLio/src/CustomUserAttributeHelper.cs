using System;

namespace OblaLio
{
    /// <summary>
    /// Adds custom user attributes (named number, text, bool and date values) to a part.
    /// </summary>
    public static class CustomUserAttributeHelper
    {
        public static ICustomUserNumberAttributeDef NewNumberAttributeDef(IDefinition parent, string name, double value)
        {
            return new CustomUserNumberAttributeDef(parent, name, value);
        }

        public static ICustomUserTextAttributeDef NewTextAttributeDef(IDefinition parent, string name, string value)
        {
            return new CustomUserTextAttributeDef(parent, name, value);
        }

        public static ICustomUserBoolAttributeDef NewBoolAttributeDef(IDefinition parent, string name, bool value)
        {
            return new CustomUserBoolAttributeDef(parent, name, value);
        }

        public static ICustomUserDateAttributeDef NewDateAttributeDef(IDefinition parent, string name, DateTime value)
        {
            return new CustomUserDateAttributeDef(parent, name, value);
        }

        public static ICustomUserNumberAttribute NewNumberAttribute(IEvaluation parent, string name, double value)
        {
            return new CustomUserNumberAttributeDef(parent.Definition, name, value).GetEvaluation(parent.Context);
        }

        public static ICustomUserTextAttribute NewTextAttribute(IEvaluation parent, string name, string value)
        {
            return new CustomUserTextAttributeDef(parent.Definition, name, value).GetEvaluation(parent.Context);
        }

        public static ICustomUserBoolAttribute NewBoolAttribute(IEvaluation parent, string name, bool value)
        {
            return new CustomUserBoolAttributeDef(parent.Definition, name, value).GetEvaluation(parent.Context);
        }

        public static ICustomUserDateAttribute NewDateAttribute(IEvaluation parent, string name, DateTime value)
        {
            return new CustomUserDateAttributeDef(parent.Definition, name, value).GetEvaluation(parent.Context);
        }

        /// <summary>
        /// Title of the custom property BOM column category.
        /// </summary>
        public static string CustomProperty
        {
            get { return Properties.Resources.CustomProperty; }
        }

        public static string AddNewCustomComponentProperty
        {
            get { return Properties.Resources.AddNewCustomComponentProperty; }
        }

        public static string DeleteCustomComponentProperty
        {
            get { return Properties.Resources.DeleteCustomComponentProperty; }
        }

        /// <summary>
        /// Adds an attribute whose kind follows the value: DateTime, double, bool; any other value gives a
        /// text attribute holding the value's text.
        /// </summary>
        public static ICustomUserAttribute Create(IEvaluation parent, string name, object value)
        {
            if (value is DateTime)
                return NewDateAttribute(parent, name, (DateTime)value);
            if (value is double)
                return NewNumberAttribute(parent, name, (double)value);
            if (value is bool)
                return NewBoolAttribute(parent, name, (bool)value);
            return NewTextAttribute(parent, name, value == null ? null : value.ToString());
        }

        /// <summary>
        /// <see cref="Create"/> as one command.
        /// </summary>
        public static bool ExecuteCreate(IEvaluation parent, string name, object value)
        {
            return DocumentPropertyHelper.ExecuteCommand(AddNewCustomComponentProperty, () => Create(parent, name, value));
        }

        public static bool ExecuteDelete(ICustomUserAttribute attribute)
        {
            return DocumentPropertyHelper.ExecuteCommand(DeleteCustomComponentProperty, () => attribute.Delete());
        }

        /// <summary>
        /// Puts an attribute of the value's kind, with the same name and parent, in the place of the given one.
        /// </summary>
        public static bool ExecuteChangeType(ICustomUserAttribute attribute, object value)
        {
            IEvaluation parent = attribute.Parent;
            string name = attribute.Name;
            return DocumentPropertyHelper.ExecuteCommand(Properties.Resources.ChangeCustomComponentProperty, () =>
            {
                attribute.Delete();
                Create(parent, name, value);
            });
        }

        /// <summary>
        /// Sets the value when it is of the attribute's type; false (and nothing done) otherwise.
        /// </summary>
        public static bool ExecuteTryChangeValue(ICustomUserAttribute attribute, object value)
        {
            if (value == null || value.GetType() != attribute.Type)
                return false;
            return DocumentPropertyHelper.ExecuteCommand(Properties.Resources.ChangeCustomComponentProperty, () => attribute.Value = value);
        }
    }
}
