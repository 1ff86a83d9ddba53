using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml;
using OblaLio.Journal;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Commands
{
    /// <summary>
    /// Changes the type of the custom component properties (user attributes) of a name on the parts: each is replaced by an attribute of the type ("Text", "Number", "Bool" or "Date"), with the same name and parent, holding the old value read as the new type (the type's default when it cannot be read).
    /// The journal step holds the arguments as XML (<see cref="Signature"/>); no command runs when
    /// no attribute of the name is found.
    /// </summary>
    internal class UserAttributeTypeCommand : AbstractUserAttributeCommand<UserAttributeTypeCommand.Arguments>
    {
        public sealed class Arguments
        {
            /// <summary>
            /// The parameterless constructor exists for XML deserialization.
            /// </summary>
            private Arguments() { }

            public Arguments(string name, string type)
            {
                Name = name;
                Type = type;
            }

            /// <summary>The attribute's name.</summary>
            public string Name { get; set; }

            /// <summary>The type: "Text", "Number", "Bool" or "Date".</summary>
            public string Type { get; set; }
        }

        public UserAttributeTypeCommand(ICollection<ICustomUserAttribute> attributes, Arguments arguments)
            : base(attributes, arguments)
        {
        }

        /// <summary>
        /// Replays the journal step: the attributes of the parts that have the name the XML gives.
        /// </summary>
        public static bool Execute(IEnumerable<IPart> parts, string xml)
        {
            Arguments arguments;
            return TryReadArguments(xml, "UserAttributeTypeCommand", out arguments) && Execute(parts, arguments);
        }

        public static bool Execute(IEnumerable<IPart> parts, Arguments arguments)
        {
            ICollection<ICustomUserAttribute> attributes = FindAttributes(parts, arguments.Name);
            if (attributes.Count == 0)
                return false;
            return Session.Current.ExecuteCommand(new UserAttributeTypeCommand(attributes, arguments));
        }

        public override void Apply()
        {
            Type type = TypeFromName(CommandArguments.Type);
            if (type == null)
                throw CommandException.Create(Name);
            foreach (ICustomUserAttribute attribute in Attributes)
            {
                if (attribute.IsDeleted || attribute.Type == type)
                    continue;
                IEvaluation parent = attribute.Parent;
                string name = attribute.Name;
                string oldText = attribute.Value == null ? null : Convert.ToString(attribute.Value, CultureInfo.InvariantCulture);
                object value;
                if (!UserAttributeValueCommand.TryParseValue(oldText, type, out value))
                    value = type == typeof(string) ? (object)string.Empty : Activator.CreateInstance(type);
                attribute.Delete();
                CustomUserAttributeHelper.Create(parent, name, value);
            }
        }

        /// <summary>The attribute type a type name stands for; null for an unknown name.</summary>
        private static Type TypeFromName(string typeName)
        {
            switch (typeName)
            {
                case "Text":
                    return typeof(string);
                case "Number":
                    return typeof(double);
                case "Bool":
                    return typeof(bool);
                case "Date":
                    return typeof(DateTime);
                default:
                    return null;
            }
        }
    }
}
