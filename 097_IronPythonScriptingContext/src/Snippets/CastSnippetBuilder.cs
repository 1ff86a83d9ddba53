/*
 * Offers a Cast... snippet in member intellisense that annotates an expression with a chosen type.
 * Candidate types come from the same cache-or-namespace lookup as the cast check, and the snippet
 * is added only when more than one candidate exists. Unlike the cast check, no full-line surround
 * test applies. The snippet carries a key made of the namespace name and the node text, plus a
 * type cast built from the member's type. Its type field opens cast intellisense with both.
 */
using System.Collections.Generic;
using IronPythonTypeDerivationEngine.Namespace;
using IronPythonTypeDerivationEngine.Types;
using ScriptingContext.Intellisense;
using ScriptingContext.Snippets;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonScriptingContext.Snippets
{
    public class CastSnippetBuilder : IIntellisenseSnippetBuilder
    {
        public bool TryAddSnippet(IContext context, IIntellisenseInfo info)
        {
            if (!(info is global::IronPythonScriptingContext.Intellisense.Info.MemberIntellisenseInfo
                  memberIntellisenseInfo))
            {
                return false;
            }

            if (!(context?.Namespace is PythonDerivationContracts.Namespace.IPythonDocumentNamespace documentNamespace))
            {
                return false;
            }

            var intellisenseProvider = context.ServiceProvider?.RequestService<IIntellisenseProvider>();
            if (intellisenseProvider == null)
            {
                return false;
            }

            IDictionary<string, IParsedType> loadedTypes = null;
            // A cache entry of the wrong type is treated as absent.
            if (context.PropertyCache.TryGetValue("LoadedTypes", out var loadedTypesAsObject))
            {
                if (loadedTypesAsObject is IDictionary<string, IParsedType> loadedTypesAsDictionary)
                {
                    loadedTypes = loadedTypesAsDictionary;
                }
            }
            ICollection<IParsedType> referencedTypes = null;
            if (context.PropertyCache.TryGetValue("ReferencedTypes", out var referencedTypesAsObject))
            {
                if (referencedTypesAsObject is ICollection<IParsedType> referencedTypesAsCollection)
                {
                    referencedTypes = referencedTypesAsCollection;
                }
            }

            // With non-loaded types enabled and no cached referenced list, both collections are
            // recomputed. Otherwise only missing loaded types are fetched.
            if (intellisenseProvider.IncludeNonLoadedTypes && referencedTypes == null)
            {
                documentNamespace.GetTypeBranch(memberIntellisenseInfo.Type, context.Location,
                                                out loadedTypes, out referencedTypes);
            }
            else if (loadedTypes == null)
            {
                documentNamespace.GetLoadedTypeBranch(memberIntellisenseInfo.Type, context.Location, out loadedTypes);
            }

            // For example, two loaded types and a null referenced list give 2, which passes; a
            // single candidate returns false.
            if ((loadedTypes?.Count ?? 0) + (referencedTypes?.Count ?? 0) <= 1)
            {
                return false;
            }

            // The key pairs the namespace name with the node's source text, which is empty when
            // there is no node.
            var key = new TypeCastKey(context.Namespace.Name, context.Node?.Text ?? string.Empty);
            var snippet = new CastSnippet(key, memberIntellisenseInfo.Type, context,
                                          intellisenseProvider.IncludeNonLoadedTypes);
            // If Members is null, nothing is added, but true is still returned.
            info.Members?.Add(new global::IronPythonScriptingContext.Intellisense.SnippetIntellisenseMember(snippet));

            return true;
        }

        private class CastSnippet : CodeSnippet
        {
            public CastSnippet(ITypeCastKey key, IParsedType type, IContext context, bool includeNonLoadedTypes) :
                base("Cast...", "python", "$type$", "Annotate this expression with a type to get better intellisense.",
                     SnippetSurroundType.ExpandOnly, null)
            {
                // An existing cast is reused. Otherwise the type is wrapped as both source and
                // target, and NullType stands in when the type is null, so the cast is never built
                // from null.
                var typeCast = type as ITypeCast ?? new TypeCast(type ?? new NullType(), type ?? new NullType());

                var intelliSenseInfo =
                    new global::IronPythonScriptingContext.Intellisense.Info.TypeCastIntellisenseInfo(context, type,
                                                                                                      typeCast, key,
                                                                                                      includeNonLoadedTypes);

                Declarations.Add(new SnippetDeclaration(" ", "type", null,
                                                        new IntellisenseContext(context, intelliSenseInfo)));
            }

            /// <summary>
            /// Overrides the CodeSnippet default of true.
            /// </summary>
            public override bool RemoveMemberDot { get; } = false;

            /// <summary>
            /// No follow-up edits happen on cancel or on completion.
            /// </summary>
            public override void OnCancel()
            {
            }

            public override void OnComplete()
            {
            }
        }
    }
}
