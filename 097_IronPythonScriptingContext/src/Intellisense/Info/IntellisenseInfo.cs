/*
 * Builds the member list for an intellisense popup from one of three kinds of source. The supplied
 * keywords are always appended after the members, in their given order. Filters is always null,
 * and RequiresExactMatch is passed straight through.
 */
namespace IronPythonScriptingContext.Intellisense.Info
{
    using System.Collections.Generic;

    using HelperTypes;

    using global::ScriptingContext.Intellisense;

    using TypeDerivationContracts.Types;

    public class IntellisenseInfo :
        IIntellisenseInfo
    {
        public IntellisenseInfo(
            IDictionary<string, ITypeProxy> members,
            bool requiresExactMatch,
            IEnumerable<IIntellisenseMember> keywords)
        {
            RequiresExactMatch = requiresExactMatch;
            Members = new List<IIntellisenseMember>();

            foreach(var mem in members)
            {
                // Entries with a null name or a null proxy are skipped, so only complete pairs
                // become members.
                if(mem.Key != null && mem.Value != null)
                {
                    Members.Add(new IntellisenseMember(mem.Key, mem.Value));
                }
            }

            // keywords is enumerated directly, so it must not be null; pass an empty sequence when
            // there are none.
            foreach(var key in keywords)
            {
                Members.Add(key);
            }
        }

        public IntellisenseInfo(
            IEnumerable<INamedTypeProxy> members,
            bool requiresExactMatch,
            IEnumerable<IIntellisenseMember> keywords)
        {
            RequiresExactMatch = requiresExactMatch;
            Members = new List<IIntellisenseMember>();

            foreach(var mem in members)
            {
                if(mem != null)
                {
                    // The proxy's own Name is used as the member label, and null proxies are
                    // dropped.
                    Members.Add(new IntellisenseMember(mem.Name, mem));
                }
            }

            foreach(var key in keywords)
            {
                Members.Add(key);
            }
        }

        public IntellisenseInfo(
            IEnumerable<IIntellisenseMember> members,
            bool requiresExactMatch,
            IEnumerable<IIntellisenseMember> keywords)
        {
            RequiresExactMatch = requiresExactMatch;
            // Members given in this form are copied without null filtering, and a null sequence
            // makes the List constructor throw ArgumentNullException.
            Members = new List<IIntellisenseMember>(members);

            foreach(var key in keywords)
            {
                Members.Add(key);
            }
        }

        public IList<IIntellisenseFilter> Filters => null;

        public IList<IIntellisenseMember> Members { get; }

        public bool RequiresExactMatch { get; }
    }
}
