using System;

namespace ScriptingContext.Intellisense
{
    /// <summary>
    /// Defines the contract for a filter applied to intellisense members.
    /// </summary>
    public interface IIntellisenseFilter
    {
        /// <summary>
        /// Gets a predicate used to filter the items.
        /// </summary>
        Predicate<IIntellisenseMember> Include { get; }

        /// <summary>
        /// Gets the name that should be displayed for the filter.
        /// </summary>
        string Name { get; }
    }
}
