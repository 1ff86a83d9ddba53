/*
 * Offers everything visible in the current scope, as supplied by the context's IScopeProvider,
 * together with the provider's filters. Global properties and global delegates are then regrouped.
 */
using System.Collections.Generic;
using Microsoft.Scripting.Utils;
using ScriptingContext.Intellisense;
using IronPythonScriptingContext.Intellisense.Member;
using TypeDerivationContracts.Contexts;

namespace IronPythonScriptingContext.Intellisense.Info
{
    public class ScopeIntellisenseInfo :
        IntellisenseInfoBase
    {
        #region Constructors

        public ScopeIntellisenseInfo(
            bool requiresExactMatch,
            IContext context,
            IEnumerable<IIntellisenseMember> keywords,
            bool includeNonLoadedTypes = true
        )
            : base(requiresExactMatch)
        {
            // Filters is set first, so a missing context or provider yields an empty, non-null
            // list.
            Filters = new List<IIntellisenseFilter>();

            var serviceProvider = context?.ServiceProvider;

            var provider = serviceProvider?.RequestService<IScopeProvider>();

            if (provider == null)
                return;

            provider.GetScopeMembers(context, keywords, includeNonLoadedTypes, out var members, out var filters);

            if (members != null)
                Members.AddRange(members);

            if (filters != null)
                Filters.AddRange(filters);

            // Global properties move under Type and global delegates under Reference, so they
            // appear in the same categories as other types and references.
            foreach (var member in Members)
            {
                if (member.Filter == ScriptFoundation.Source.UsageFilter.GlobalProperty)
                    member.Filter = ScriptFoundation.Source.UsageFilter.Type;

                if (member.Filter == ScriptFoundation.Source.UsageFilter.GlobalDelegate)
                    member.Filter = ScriptFoundation.Source.UsageFilter.Reference;
            }
        }

        #endregion Constructors
    }
}
