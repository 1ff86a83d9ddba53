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
    internal class UserAttributeNameCommand : ICommand, IJournalCommand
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

        private readonly ICollection<ICustomUserAttribute> attributes;
        private readonly Arguments arguments;

        public UserAttributeNameCommand(ICollection<ICustomUserAttribute> attributes, Arguments arguments)
        {
            this.attributes = attributes;
            this.arguments = arguments;
        }

        /// <summary>
        /// Replays the journal step: the attributes of the parts that have the name the XML gives.
        /// </summary>
        public static bool Execute(IEnumerable<IPart> parts, string xml)
        {
            Arguments arguments;
            try
            {
                arguments = XmlNoNamespaceWriter.FromXmlString<Arguments>(xml);
            }
            catch (XmlException e)
            {
                Trace.WriteLine("Failed to parse UserAttributeNameCommand at journal line " + JournalManager.Instance.JournalReplayingStepNumber + "\n" + e.Message);
                return false;
            }
            return Execute(parts, arguments);
        }

        public static bool Execute(IEnumerable<IPart> parts, Arguments arguments)
        {
            Argument.IsNotNull("parts", parts);
            ICollection<ICustomUserAttribute> attributes = new List<ICustomUserAttribute>();
            foreach (IPart part in parts)
            {
                foreach (ICustomUserAttribute attribute in part.GetChildren<ICustomUserAttribute>())
                {
                    if (attribute.Name == arguments.Name)
                        attributes.Add(attribute);
                }
            }
            if (attributes.Count == 0)
                return false;
            return Session.Current.ExecuteCommand(new UserAttributeNameCommand(attributes, arguments));
        }

        public string Name
        {
            get { return Properties.Resources.ChangeCustomComponentProperty; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (ICustomUserAttribute attribute in attributes)
            {
                if (!attribute.IsDeleted)
                    attribute.Name = arguments.NewName;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// The signature is the XML of the arguments, the form Execute(parts, string) reads back.
        /// </summary>
        public string Signature
        {
            get { return XmlNoNamespaceWriter.ToXmlString<Arguments>(arguments); }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }
}
