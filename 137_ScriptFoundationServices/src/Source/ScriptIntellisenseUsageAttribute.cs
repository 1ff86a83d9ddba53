using System;

namespace ScriptFoundation.Source
{
    /// <summary>
    /// Marks a type or member with the intellisense filter that decides how the script editor
    /// lists it; a member without one takes the filter of its declaring type.
    /// </summary>
    public class ScriptIntellisenseUsageAttribute : Attribute
    {
        public ScriptIntellisenseUsageAttribute(UsageFilter filter)
        {
            Filter = filter;
        }

        /// <summary>
        /// The members the script editor lists with this one, named "Type.Member".
        /// </summary>
        public ScriptIntellisenseUsageAttribute(UsageFilter filter, params string[] relatedMembers)
            : this(filter, 0, relatedMembers)
        {
        }

        /// <summary>
        /// As above, for the overload of the given index among the member's overloads.
        /// </summary>
        public ScriptIntellisenseUsageAttribute(UsageFilter filter, int overload, params string[] relatedMembers)
            : this(filter)
        {
            Overload = overload;
            RelatedMembers = relatedMembers;
        }

        public UsageFilter Filter { get; }

        public int Overload { get; }

        public string[] RelatedMembers { get; }
    }
}
