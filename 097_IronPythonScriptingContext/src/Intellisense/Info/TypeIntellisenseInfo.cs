/*
 * Builds type-name completions for a base type. It shares the LoadedTypes and ReferencedTypes
 * cache in the context's PropertyCache with the cast completions. Loaded and referenced types
 * become TypeIntellisenseMember entries, leaving out static reflected types and groups whose first
 * member is static. After snippets and the Common and Loaded filters are added, usage filters are
 * rewritten. If any entry is a public instance, or failing that a constructor, the list is split
 * into a None group and one secondary group.
 */
using ScriptFoundation.Source;
using ScriptingContext.Intellisense;
using IronPythonScriptingContext.Intellisense.Member;
using IronPythonTypeDerivationEngine.HelperTypes;
using System.Collections.Generic;
using System.Linq;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Types;
using PythonDerivationContracts.Namespace;
using PythonDerivationContracts.Types;

namespace IronPythonScriptingContext.Intellisense.Info
{
    public class TypeIntellisenseInfo :
        IntellisenseInfoBase
    {
        #region Constructors

        public TypeIntellisenseInfo(
            IContext context,
            IParsedType baseType,
            bool includeNonLoadedTypes = true
        )
            : base(false)
        {
            if (!(context?.Namespace is IPythonDocumentNamespace documentNamespace))
                return;

            IDictionary<string, IParsedType> loadedTypes = null;
            ICollection<IParsedType> referencedTypes = null;

            // Unlike the cast list, the cached referenced list is read only when non-loaded types
            // are wanted, so on a loaded-only request referencedTypes stays null.
            if (context.PropertyCache.TryGetValue("LoadedTypes", out var outLoadedTypes))
            {
                if (outLoadedTypes is IDictionary<string, IParsedType> dictionary)
                    loadedTypes = dictionary;
            }

            if (includeNonLoadedTypes && context.PropertyCache.TryGetValue("ReferencedTypes", out var outReferencedTypes))
            {
                if (outReferencedTypes is ICollection<IParsedType> collection)
                    referencedTypes = collection;
            }

            // Same fetch rule as for casts: a full fetch replaces both lists; otherwise only a
            // missing loaded list is fetched.
            if (includeNonLoadedTypes && referencedTypes == null)
            {
                // load all the referenced types in both dictionaries
                documentNamespace.GetTypeBranch(baseType, context.Location, out loadedTypes, out referencedTypes);
            }
            else if (loadedTypes == null)
            {
                // only load currently loaded types
                documentNamespace.GetLoadedTypeBranch(baseType, context.Location, out loadedTypes);
            }

            // update cache
            context.PropertyCache["LoadedTypes"] = loadedTypes;

            if (referencedTypes != null)
                context.PropertyCache["ReferencedTypes"] = referencedTypes;

            foreach (var builtTypePair in loadedTypes)
            {
                var type = builtTypePair.Value;

                // Entries with a null name or null type are skipped.
                if (type == null || builtTypePair.Key == null)
                    continue;

                // Do not add static types
                if (type is IReflectedMemberInfo reflectionType && reflectionType.MemberInfo.GetIsStatic())
                    continue;

                // Do not add static members in group
                if(type is IReflectedMemberGroup reflectionGroup && reflectionGroup.MemberInfos.FirstOrDefault()?.GetIsStatic() == true)
                    continue;

                // Loaded entries pass true as the third argument; referenced entries below use the
                // overload without it.
                Members.Add(
                    new TypeIntellisenseMember(
                        builtTypePair.Key,
                        type,
                        true
                    )
                );
            }

            // A loaded-only request ends here, since referencedTypes stays null on that path.
            if (referencedTypes == null)
                return;
            
            foreach (var type in referencedTypes)
            {
                if (type == null)
                    continue;

                // Do not add static types
                if (type is IReflectedMemberInfo reflectionType && reflectionType.MemberInfo.GetIsStatic())
                    continue;

                // Do not add static members in group
                if (type is IReflectedMemberGroup reflectionGroup && reflectionGroup.MemberInfos.FirstOrDefault()?.GetIsStatic() == true)
                    continue;

                Members.Add(
                    new TypeIntellisenseMember(
                        type.Name,
                        type
                    )
                );
            }

            IntellisenseInfoHelper.AddSnippets(this, context);

            // Common shows entries whose usage filter is None; Loaded is offered only alongside
            // referenced types.
            Filters = new List<IIntellisenseFilter>
            {
                new IntellisenseFilter(
                    i => i?.Filter == UsageFilter.None,
                    "Common"
                )
            };

            if (includeNonLoadedTypes)
            {
                Filters.Add(
                    new IntellisenseFilter(
                        i => i?.CustomFilter == "Loaded",
                        "Loaded"
                    )
                );
            }

            // filter self
            if (Members.Any(m => m?.Filter == UsageFilter.PublicInstance))
            {
                // Public-instance case, for example: entries with PublicInstance, Reference, Type
                // and ProtectedInstance become None, None, ProtectedInstance and
                // ProtectedInstance. Instance and reference entries thus share the None group and
                // everything else moves to ProtectedInstance.
                foreach (var member in Members)
                {
                    switch (member.Filter)
                    {
                        case UsageFilter.PublicInstance:
                        case UsageFilter.Reference:
                            member.Filter = UsageFilter.None;
                            break;

                        // ProtectedInstance entries keep their filter in both rewrites.
                        case UsageFilter.ProtectedInstance:
                            break;

                        default:
                            member.Filter = UsageFilter.ProtectedInstance;
                            break;
                    }
                }
            }
            else if (Members.Any(m => m?.Filter == UsageFilter.Constructor))
            {
                // Constructor case, reached only when no entry is a public instance: Type and
                // Constructor entries move to None, ProtectedInstance stays, and everything else
                // becomes ClassConstructor. With neither trigger present, no filter changes.
                foreach (var member in Members)
                {
                    switch (member.Filter)
                    {
                        case UsageFilter.Type:
                        case UsageFilter.Constructor:
                            member.Filter = UsageFilter.None;
                            break;

                        case UsageFilter.ProtectedInstance:
                            break;

                        default:
                            member.Filter = UsageFilter.ClassConstructor;
                            break;
                    }
                }
            }
        }

        #endregion Constructors
    }
}
