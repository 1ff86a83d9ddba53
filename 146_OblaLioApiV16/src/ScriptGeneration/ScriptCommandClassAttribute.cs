using System;

namespace OblaLio.Api.V16.ScriptGeneration
{
    /// <summary>
    /// Files a script generator's command under a category and a group of the script command
    /// library (for example the library's Document group, or the facet commands' Split group).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ScriptCommandClassAttribute : Attribute
    {
        public ScriptCommandClassAttribute(string category, string group)
        {
            Category = category;
            Group = group;
        }

        /// <summary>The category the command is listed under.</summary>
        public string Category { get; private set; }

        /// <summary>The group within the category.</summary>
        public string Group { get; private set; }
    }
}
