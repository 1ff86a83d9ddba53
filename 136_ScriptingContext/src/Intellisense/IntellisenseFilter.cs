using System;

namespace ScriptingContext.Intellisense
{
    /// <summary>
    /// A default implementation of the IIntellisenseFilter interface.
    /// </summary>
    public class IntellisenseFilter : IIntellisenseFilter
    {
        /// <summary>
        /// Creates a new instance of the IntellisenseFilter class.
        /// </summary>
        /// <param name="include">The predicate used to filter the items.</param>
        /// <param name="name">The name of the filter.</param>
        public IntellisenseFilter(Predicate<IIntellisenseMember> include, string name)
        {
            Include = include;
            Name = name;
        }

        /// <summary>
        /// Gets a predicate used to filter the items.
        /// </summary>
        public Predicate<IIntellisenseMember> Include { get; }

        /// <summary>
        /// Gets the name that should be displayed for the filter.
        /// </summary>
        public string Name { get; }
    }
}
