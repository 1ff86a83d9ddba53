/*
 * Adds a custom user attribute to each part in a collection, as a single journaled command. The
 * static Execute builds the command from the parts alone, leaving name and value unset, and hands
 * it to the current session. Apply then calls CustomUserAttributeHelper.Create once per part. It
 * keeps only the attribute created last, and LastAddedAttributeName exposes that attribute's name.
 * Prepare, Complete and Finally do nothing.
 */
using OblaLio.UserInterface;
using System.Collections.Generic;

namespace OblaLio.Commands
{
    internal class AddCustomUserPropertyCommand : ICommand, IJournalCommand
    {
        private readonly IEnumerable<IPart> parts;
        private readonly string name;
        private readonly object value;
        /// <summary>
        /// Set on each pass of Apply's loop, so it ends up holding the attribute created for the
        /// last part.
        /// </summary>
        private ICustomUserAttribute lastAddedAttribute = null;
        public AddCustomUserPropertyCommand(IEnumerable<IPart> parts)
        {
            this.parts = parts;
        }

        public AddCustomUserPropertyCommand(IEnumerable<IPart> parts, string name, object value)
        {
            this.parts = parts;
            this.name = name;
            this.value = value;
        }

        public string Name => CustomUserAttributeHelper.AddNewCustomComponentProperty;

        public void Prepare()
        {
        }
        public void Apply()
        {
            // Reset first, so an Apply over an empty collection leaves LastAddedAttributeName null
            // instead of a value from an earlier run.
            lastAddedAttribute = null;
            foreach (var part in parts)
            {
                lastAddedAttribute = CustomUserAttributeHelper.Create(part, name, value);
            }
        }
        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted => false;

        public string LastAddedAttributeName => lastAddedAttribute?.Name;

        public static void Execute(IEnumerable<IPart> parts)
        {
            // A null collection makes Execute a no-op: no command reaches the session.
            if (parts == null)
                return;
            var cmd = new AddCustomUserPropertyCommand(parts);
            Session.Current.ExecuteCommand(cmd);
        }
        #region IJournalCommand implementation
        /// <summary>
        /// The journal signature is fixed text, because Execute passes no name or value.
        /// </summary>
        public string Signature => "noargs";

        public bool IsJournaledBeforeExecuted => true;
        #endregion
    }
}
