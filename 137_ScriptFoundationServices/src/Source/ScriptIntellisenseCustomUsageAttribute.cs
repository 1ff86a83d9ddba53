using System;

namespace ScriptFoundation.Source
{
    /// <summary>
    /// Marks a type or member with a named custom filter of the script editor, such as the
    /// selection usage of an API member.
    /// </summary>
    public class ScriptIntellisenseCustomUsageAttribute : Attribute
    {
        public ScriptIntellisenseCustomUsageAttribute(string filter)
        {
            Filter = filter;
        }

        public string Filter { get; }
    }
}
