/*
 * Builds completion entries for the right-hand side of an assignment whose target type is known.
 * The constructor asks the document namespace for the assignment type's branch, split into loaded
 * types keyed by name and referenced types. It then merges in the scope members and filters from
 * the context's IScopeProvider. When exactly one non-alias candidate remains and it reflects an
 * enum, each enum value becomes a member; otherwise every candidate type becomes a member. Either
 * way one filter keyed on a custom filter name is placed second in the filter list, or appended
 * when there is at most one filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Scripting.Utils;
using ScriptFoundation.Source;
using ScriptingContext.Intellisense;
using IronPythonScriptingContext.HelperTypes;
using IronPythonScriptingContext.Intellisense.Member;
using IronPythonTypeDerivationEngine.HelperTypes;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Types;

namespace IronPythonScriptingContext.Intellisense.Info
{
    public class AssignmentIntellisenseInfo :
        IntellisenseInfoBase
    {
        #region Constructors

        public AssignmentIntellisenseInfo(
            IContext context,
            IParsedType assignmentType,
            IEnumerable<IIntellisenseMember> keywords,
            bool includeNonLoadedTypes = true
            )
            : base(false)
        {
            // Without a context nothing is queried and the info is left with no members.
            if (context == null)
                return;

            IDictionary<string, IParsedType> loadedTypes;
            ICollection<IParsedType> referencedTypes;
            context.Namespace.GetTypeBranch(assignmentType, context.Location, out loadedTypes, out referencedTypes);

            // Each tuple holds the display name, the parsed type, and whether the type is loaded
            // (true) or only referenced (false).
            var namedTypes = new List<Tuple<string, IParsedType, bool>>();

            // Null entries and entries whose image type resolves to Alias are dropped, so aliases
            // never appear as separate type suggestions.
            foreach (var t in loadedTypes
                .Where(l =>
                    l.Value != null
                    && (IntellisenseHelper.GetImageType(l.Value, true) != IntellisenseImageType.Alias)
                ))
            {
                namedTypes.Add(
                    new Tuple<string, IParsedType, bool>(
                        t.Key,
                        t.Value,
                        true
                    )
                );
            }

            // Filters is created before the provider check, so an early return below still leaves
            // an empty, non-null list.
            Filters = new List<IIntellisenseFilter>();

            var serviceProvider = context.ServiceProvider;

            var provider = serviceProvider?.RequestService<IScopeProvider>();

            // With no scope provider, the loaded types gathered above are not turned into members.
            if (provider == null)
                return;

            // Add scope members
            provider.GetScopeMembers(context, keywords, includeNonLoadedTypes, out var scopeMembers, out var scopeFilters);

            if (scopeMembers != null)
                Members.AddRange(scopeMembers);

            if (scopeFilters != null)
                Filters.AddRange(scopeFilters);

            // Referenced types count toward the single-candidate enum check below; their name
            // comes from the type itself, since they have no dictionary key.
            if (includeNonLoadedTypes)
            {
                foreach (var t in referencedTypes.Where(l =>
                    l != null
                    && (IntellisenseHelper.GetImageType(l, true) != IntellisenseImageType.Alias)
                ))
                {
                    namedTypes.Add(
                        new Tuple<string, IParsedType, bool>(
                            t.Name,
                            t,
                            false
                        )
                    );
                }
            }

            // Enum case, for example: a single candidate reflecting an enum with values Red and
            // Green gives two members. Both are named after the candidate's key, each passes one
            // value's ToString() text, and both are tagged with the enum's name as custom filter.
            if (namedTypes.Count == 1
                && namedTypes.First()?.Item2 is IReflectedMemberInfo info
                && info.MemberInfo is Type type
                && type.IsEnum)
            {
                foreach (var e in Enum.GetValues(type))
                {
                    // A candidate with an empty name yields no enum members at all, since this
                    // check repeats for every value.
                    if (string.IsNullOrEmpty((namedTypes.First()?.Item1)))
                        continue;

                    var isLoaded = (namedTypes.First()?.Item3 != null) && (bool)namedTypes.First()?.Item3;

                    var member = new TypeIntellisenseMember(
                        namedTypes.First()?.Item1 ?? string.Empty,
                        info,
                        isLoaded,
                        false,
                        e.ToString()
                    )
                    {
                        CustomFilter = info.Name
                    };

                    Members.Add(member);
                }

                // With more than one filter the new filter becomes the second entry; with zero or
                // one it is appended, which avoids Insert(1) on an empty list.
                if (Filters.Count > 1)
                {
                    Filters.Insert(
                        1,
                        new IntellisenseFilter(
                            m => m?.CustomFilter == info.Name,
                            info.Name
                        )
                    );
                }
                else
                {
                    Filters.Add(
                        new IntellisenseFilter(
                            m => m?.CustomFilter == info.Name,
                            info.Name
                        )
                    );
                }

                // Returning here keeps the enum type itself out of the list.
                return;
            }
            
            if (namedTypes.Count <= 0)
                return;

            // All general candidates share the assignment type's name as custom filter, so the
            // single filter added below selects exactly these entries.
            var filterName = assignmentType.Name;

            foreach (var namedType in namedTypes)
            {
                if (namedType.Item1 == null || namedType.Item2 == null)
                    continue;

                var isLoaded = (namedType.Item3 != null) && (bool)namedType.Item3;

                var member = new TypeIntellisenseMember(
                    namedType.Item1,
                    namedType.Item2,
                    isLoaded,
                    true
                )
                {
                    CustomFilter = filterName
                };

                // Class candidates are shown under the Type usage filter and Module candidates
                // under Reference.
                if (member.Filter == UsageFilter.Class)
                    member.Filter = UsageFilter.Type;

                if (member.Filter == UsageFilter.Module)
                    member.Filter = UsageFilter.Reference;

                Members.Add(member);
            }

            // Same placement rule as for the enum filter above.
            if (Filters.Count > 1)
            {
                Filters.Insert(
                    1,
                    new IntellisenseFilter(
                        m => m?.CustomFilter == filterName,
                        filterName
                    )
                );
            }
            else
            {
                Filters.Add(
                    new IntellisenseFilter(
                        m => m?.CustomFilter == filterName,
                        filterName
                    )
                );
            }
        }

        #endregion Constructors
    }
}
