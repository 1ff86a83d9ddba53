using ScriptingContext.Snippets;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using System.Collections.Generic;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Types;

namespace ScriptingContext.Intellisense
{
    /// <summary>
    /// Defines a contract for intellisense services.
    /// </summary>
    public interface IIntellisenseProvider : IService
    {
        /// <summary>
        /// Can be replaced at run time because it has a setter.
        /// </summary>
        IArgumentResolver ArgumentResolver { get; set; }
        /// <summary>
        /// Gets or sets if non loaded types should be included.
        /// </summary>
        bool IncludeNonLoadedTypes { get; set; }
        /// <summary>
        /// Gets a list of snippets that are available based on context.
        /// </summary>
        ICollection<IIntellisenseSnippetBuilder> SnippetBuilders { get; }

        /// <summary>
        /// Returns the intellisense information for the scope.
        /// </summary>
        /// <param name="context">The context for the intellisense request.</param>
        /// <returns>Returns the intellisense information for the scope.</returns>
        IIntellisenseInfo GetIntellisenseInfo(IContext context);
    }

    /// <summary>
    /// Defines a contract for intellisense services at an scope level.
    /// </summary>
    public interface IScopeProvider : IService
    {
        /// <summary>
        /// Returns a list of members for the given scope.
        /// </summary>
        /// <param name="context">The context for the intellisense location.</param>
        /// <param name="keywords">Default list of keywords for the location.</param>
        /// <param name="includeNonLoadedTypes">True if non loaded types should be included.</param>
        /// <param name="members">The members that were returned.</param>
        /// <param name="filters">The filters that are available.</param>
        void GetScopeMembers(IContext context, IEnumerable<IIntellisenseMember> keywords, bool includeNonLoadedTypes, out IList<IIntellisenseMember> members, out IList<IIntellisenseFilter> filters);
    }
}
