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

        public UsageFilter Filter { get; }
    }
}
