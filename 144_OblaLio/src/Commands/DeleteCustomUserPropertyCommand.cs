/*
 * Deletes the custom user attributes that have a given name across a set of parts, as one
 * journaled command. The static Execute walks each part's attribute children and collects those
 * whose name matches. It builds and runs the command only when something was found. Apply then
 * calls Delete on each collected attribute in turn. The journal signature is taken from the first
 * collected attribute's name.
 */
using OblaLio.UserInterface;
using System.Collections.Generic;

namespace OblaLio.Commands
{
    internal class DeleteCustomUserPropertyCommand : ICommand, IJournalCommand
    {
        private readonly ICollection<ICustomUserAttribute> attributes;

        public DeleteCustomUserPropertyCommand(ICollection<ICustomUserAttribute> attributes)
        {
            this.attributes = attributes;
        }

        public string Name => CustomUserAttributeHelper.DeleteCustomComponentProperty;

        public void Prepare()
        {
        }
        public void Apply()
        {
            foreach (var att in attributes)
            {
                att.Delete();
            }
        }
        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted => false;

        public static void Execute(IEnumerable<IPart> parts, string name)
        {
            ICollection<ICustomUserAttribute> attributes = new List<ICustomUserAttribute>();
            foreach (var part in parts)
            {
                foreach (var att in part.GetChildren<ICustomUserAttribute>())
                {
                    // String == compares ordinally, so the match is exact and case-sensitive.
                    if (att.Name == name)
                    {
                        attributes.Add(att);
                    }
                }
            }
            // When nothing matches, no command is created, so nothing is journaled or run for an
            // absent name.
            if (attributes.Count > 0)
            {
                var cmd = new DeleteCustomUserPropertyCommand(attributes);
                Session.Current.ExecuteCommand(cmd);
            }
        }
        #region IJournalCommand implementation
        public string Signature
        {
            get
            {
                // Returns on the first item. Execute collects attributes that share one name, so
                // that name stands for the whole set. An empty collection yields string.Empty.
                foreach (var att in attributes)
                {
                    return att.Name;
                }
                return string.Empty;
            }
        }
        public bool IsJournaledBeforeExecuted => true;
        #endregion
    }
}
