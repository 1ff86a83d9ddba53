/*
 * Lists the members of one type as completion entries. Each non-null member becomes an entry and
 * snippets are appended. Filters are then built: Common first, then one filter per distinct custom
 * filter name found among the members.
 */
using ScriptingContext.Intellisense;
using System.Collections.Generic;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Types;

namespace IronPythonScriptingContext.Intellisense.Info
{
    public class MemberIntellisenseInfo :
        IntellisenseInfoBase
    {
        #region Constructors

        public MemberIntellisenseInfo(
            IContext context,
            IParsedType type
            )
            : base(false)
        {
            Type = type;

            var members =type.GetMembers(context.Namespace);

            if (members == null)
                members = new List<INamedTypeProxy>();

            // The set removes duplicates, so many members sharing one custom filter name produce a
            // single filter.
            var filters = new HashSet<string>();

            foreach (var member in members)
            {
                if (member == null)
                    continue;

                if (!string.IsNullOrEmpty(member.CustomFilterName))
                    filters.Add(member.CustomFilterName);

                Members.Add(
                    new IntellisenseMember(
                        member.Name,
                        member
                    )
                );
            }

            IntellisenseInfoHelper.AddSnippets(this, context);

            // Common admits entries that carry any custom filter or whose usage filter is None.
            Filters = new List<IIntellisenseFilter>
            {
                new IntellisenseFilter(
                    m => (!string.IsNullOrEmpty(m?.CustomFilter) || m?.Filter == ScriptFoundation.Source.UsageFilter.None),
                    "Common"
                )
            };

            // C# foreach gives each iteration its own variable, so every lambda tests its own
            // name.
            foreach (var customFilter in filters)
            {
                Filters.Add(
                    new IntellisenseFilter(
                        m => m?.CustomFilter == customFilter,
                        customFilter
                    )
                );
            }
        }

        #endregion Constructors
        #region Properties

        public IParsedType Type { get; }

        #endregion Properties
    }
}
