using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using OblaLio.Journal;
using OblaLio.Xml.Serialization;

namespace OblaLio.Commands
{
    /// <summary>
    /// The base of the journal commands that change the custom component properties (user attributes) of a
    /// name on the parts. The journal step holds the arguments as XML (<see cref="Signature"/>); no command
    /// runs when no attribute of the name is found.
    /// </summary>
    internal abstract class AbstractUserAttributeCommand<TArguments> : ICommand, IJournalCommand where TArguments : class
    {
        private readonly ICollection<ICustomUserAttribute> attributes;
        private readonly TArguments arguments;

        protected AbstractUserAttributeCommand(ICollection<ICustomUserAttribute> attributes, TArguments arguments)
        {
            this.attributes = attributes;
            this.arguments = arguments;
        }

        protected ICollection<ICustomUserAttribute> Attributes
        {
            get { return attributes; }
        }

        protected TArguments CommandArguments
        {
            get { return arguments; }
        }

        /// <summary>
        /// Reads a journal step's arguments from its XML; false (and a trace line naming the command) when the
        /// XML is not valid.
        /// </summary>
        protected static bool TryReadArguments(string xml, string commandName, out TArguments arguments)
        {
            try
            {
                arguments = XmlNoNamespaceWriter.FromXmlString<TArguments>(xml);
                return true;
            }
            catch (XmlException e)
            {
                Trace.WriteLine("Failed to parse " + commandName + " at journal line " + JournalManager.Instance.JournalReplayingStepNumber + "\n" + e.Message);
                arguments = null;
                return false;
            }
        }

        /// <summary>The attributes of the parts that have the name.</summary>
        protected static ICollection<ICustomUserAttribute> FindAttributes(IEnumerable<IPart> parts, string name)
        {
            Argument.IsNotNull("parts", parts);
            ICollection<ICustomUserAttribute> found = new List<ICustomUserAttribute>();
            foreach (IPart part in parts)
            {
                foreach (ICustomUserAttribute attribute in part.GetChildren<ICustomUserAttribute>())
                {
                    if (attribute.Name == name)
                        found.Add(attribute);
                }
            }
            return found;
        }

        public string Name
        {
            get { return Properties.Resources.ChangeCustomComponentProperty; }
        }

        public void Prepare()
        {
        }

        public abstract void Apply();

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
        /// The signature is the XML of the arguments, the form the derived command's Execute(parts, string)
        /// reads back.
        /// </summary>
        public string Signature
        {
            get { return XmlNoNamespaceWriter.ToXmlString<TArguments>(arguments); }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }
}
