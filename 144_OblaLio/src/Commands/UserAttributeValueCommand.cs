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
    /// Sets the value of the custom component properties (user attributes) of a name on the parts: the text is read as a value of each attribute's type (number and date in the invariant culture); an attribute the text is no value for fails the command.
    /// The journal step holds the arguments as XML (<see cref="Signature"/>); no command runs when
    /// no attribute of the name is found.
    /// </summary>
    internal class UserAttributeValueCommand : AbstractUserAttributeCommand<UserAttributeValueCommand.Arguments>
    {
        public sealed class Arguments
        {
            /// <summary>
            /// The parameterless constructor exists for XML deserialization.
            /// </summary>
            private Arguments() { }

            public Arguments(string name, string value)
            {
                Name = name;
                Value = value;
            }

            /// <summary>The attribute's name.</summary>
            public string Name { get; set; }

            /// <summary>The value as text.</summary>
            public string Value { get; set; }
        }

        public UserAttributeValueCommand(ICollection<ICustomUserAttribute> attributes, Arguments arguments)
            : base(attributes, arguments)
        {
        }

        /// <summary>
        /// Replays the journal step: the attributes of the parts that have the name the XML gives.
        /// </summary>
        public static bool Execute(IEnumerable<IPart> parts, string xml)
        {
            Arguments arguments;
            return TryReadArguments(xml, "UserAttributeValueCommand", out arguments) && Execute(parts, arguments);
        }

        public static bool Execute(IEnumerable<IPart> parts, Arguments arguments)
        {
            ICollection<ICustomUserAttribute> attributes = FindAttributes(parts, arguments.Name);
            if (attributes.Count == 0)
                return false;
            return Session.Current.ExecuteCommand(new UserAttributeValueCommand(attributes, arguments));
        }

        public override void Apply()
        {
            foreach (ICustomUserAttribute attribute in Attributes)
            {
                if (attribute.IsDeleted)
                    continue;
                object value;
                if (!TryParseValue(CommandArguments.Value, attribute.Type, out value))
                    throw CommandException.Create(Name);
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Reads text as a value of the type (number and date in the invariant culture); false when
        /// the text is not one.
        /// </summary>
        internal static bool TryParseValue(string text, Type type, out object value)
        {
            value = null;
            if (type == typeof(string))
            {
                value = text ?? string.Empty;
                return true;
            }
            if (type == typeof(double))
            {
                double number;
                if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    return false;
                value = number;
                return true;
            }
            if (type == typeof(bool))
            {
                bool boolValue;
                if (!bool.TryParse(text, out boolValue))
                    return false;
                value = boolValue;
                return true;
            }
            if (type == typeof(DateTime))
            {
                DateTime date;
                if (!DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    return false;
                value = date;
                return true;
            }
            return false;
        }
    }
}
