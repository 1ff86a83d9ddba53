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
    /// Renames the custom component properties (user attributes) of a name on the parts.
    /// The journal step holds the arguments as XML (<see cref="Signature"/>); no command runs when
    /// no attribute of the name is found.
    /// </summary>
    internal class UserAttributeNameCommand : AbstractUserAttributeCommand<UserAttributeNameCommand.Arguments>
    {
        public sealed class Arguments
        {
            /// <summary>
            /// The parameterless constructor exists for XML deserialization.
            /// </summary>
            private Arguments() { }

            public Arguments(string name, string newName)
            {
                Name = name;
                NewName = newName;
            }

            /// <summary>The attribute's name.</summary>
            public string Name { get; set; }

            /// <summary>The name the attributes get.</summary>
            public string NewName { get; set; }
        }

        public UserAttributeNameCommand(ICollection<ICustomUserAttribute> attributes, Arguments arguments)
            : base(attributes, arguments)
        {
        }

        /// <summary>
        /// Replays the journal step: the attributes of the parts that have the name the XML gives.
        /// </summary>
        public static bool Execute(IEnumerable<IPart> parts, string xml)
        {
            Arguments arguments;
            return TryReadArguments(xml, "UserAttributeNameCommand", out arguments) && Execute(parts, arguments);
        }

        public static bool Execute(IEnumerable<IPart> parts, Arguments arguments)
        {
            ICollection<ICustomUserAttribute> attributes = FindAttributes(parts, arguments.Name);
            if (attributes.Count == 0)
                return false;
            return Session.Current.ExecuteCommand(new UserAttributeNameCommand(attributes, arguments));
        }

        public override void Apply()
        {
            foreach (ICustomUserAttribute attribute in Attributes)
            {
                if (!attribute.IsDeleted)
                    attribute.Name = CommandArguments.NewName;
            }
        }

    }
}
