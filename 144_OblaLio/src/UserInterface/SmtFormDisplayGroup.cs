/*
 * Gathers form groups under one internal name and caption, exposing the groups read-only.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    internal class SmtFormDisplayGroup
    {
        readonly List<SmtFormGroup> groups;
        readonly string internalName;
        readonly string text;

        public ICollection<SmtFormGroup> Groups => groups.AsReadOnly();

        public string InternalName => internalName;

        public string Text
        {
            get
            {
                // With exactly one group, that group's form-type text is shown instead of the
                // stored caption; zero or several groups use the stored caption.
                if (groups.Count == 1)
                    return CollectionHelper.GetFirstMember<SmtFormGroup>(groups).Text;

                return text;
            }
        }
    }
}
