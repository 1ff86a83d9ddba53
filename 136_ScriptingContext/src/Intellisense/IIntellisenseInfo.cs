using System.Collections.Generic;

namespace ScriptingContext.Intellisense
{
    /// <summary>
    /// Defines the contract for information about the scope of a location.
    /// </summary>
    public interface IIntellisenseInfo
    {
        /// <summary>
        /// Gets a list of filters that can be used to filter the members.
        /// </summary>
        IList<IIntellisenseFilter> Filters { get; }
        /// <summary>
        /// Gets a list of members that are applicable to this scope.
        /// </summary>
        IList<IIntellisenseMember> Members { get; }
        /// <summary>
        /// Gets true if this scope requires exactmatch filtering.
        /// </summary>
        bool RequiresExactMatch { get; }
    }
}
