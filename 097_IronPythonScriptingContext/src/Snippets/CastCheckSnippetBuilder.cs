/*
 * Offers a CastCheck snippet in member intellisense, which wraps a full-line expression in an
 * isinstance check. TryAddSnippet stops unless the info is member info, the namespace is a Python
 * document namespace, the expression fills its line and an intellisense provider exists. It then
 * gathers candidate types for the member's type. Cached LoadedTypes and ReferencedTypes from the
 * context's property cache are reused when present, and the namespace is asked otherwise. The
 * snippet is added only when more than one candidate exists, and its type field opens type
 * intellisense for the same context.
 */
using System.Collections.Generic;
using ScriptingContext.Intellisense;
using ScriptingContext.Snippets;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonScriptingContext.Snippets
{
    public class CastCheckSnippetBuilder : IIntellisenseSnippetBuilder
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

            if (!SnippetHelper.IsValidSurroundType(SnippetSurroundType.SurroundForFullLineSelection, context))
            {
                return false;
            }

            var intellisenseProvider = context.ServiceProvider?.RequestService<IIntellisenseProvider>();
            if (intellisenseProvider == null)
            {
                return false;
            }

            // A cache entry of the wrong type is treated as absent.
            IDictionary<string, IParsedType> loadedTypes = null;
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
            // recomputed and replace any cached loaded types. Otherwise only missing loaded types
            // are fetched, and referencedTypes can stay null.
            if (intellisenseProvider.IncludeNonLoadedTypes && referencedTypes == null)
            {
                documentNamespace.GetTypeBranch(memberIntellisenseInfo.Type, context.Location,
                                                out loadedTypes, out referencedTypes);
            }
            else if (loadedTypes == null)
            {
                documentNamespace.GetLoadedTypeBranch(memberIntellisenseInfo.Type, context.Location, out loadedTypes);
            }

            // Null collections count as 0. For example, one loaded type and no referenced list
            // gives 1, so no snippet is added.
            if ((loadedTypes?.Count ?? 0) + (referencedTypes?.Count ?? 0) <= 1)
            {
                return false;
            }

            var snippet = new CastCheckSnippet(context, memberIntellisenseInfo.Type,
                                               intellisenseProvider.IncludeNonLoadedTypes);
            // If Members is null, nothing is added, but true is still returned.
            info.Members?.Add(new global::IronPythonScriptingContext.Intellisense.SnippetIntellisenseMember(snippet));

            return true;
        }

        private class CastCheckSnippet : CodeSnippet
        {
            /// <summary>
            /// $selected$ appears twice: once as the isinstance argument and once as the indented
            /// body line.
            /// </summary>
            public CastCheckSnippet(IContext context, IParsedType type, bool includeNonLoadedTypes) :
                base("CastCheck", "python", "if isinstance($selected$, $type$):\n    $selected$$end$",
                     "Surround this expression in an if statement checking type of expression.",
                     SnippetSurroundType.SurroundForFullLineSelection, null)
            {
                var intelliSenseInfo =
                    new global::IronPythonScriptingContext.Intellisense.Info.SnippetDeclarationIntellisenseInfo(
                        new global::IronPythonScriptingContext.Intellisense.Info.TypeIntellisenseInfo(context, type, includeNonLoadedTypes));

                // The type field defaults to a single space and offers type intellisense for the
                // member's type.
                Declarations.Add(new SnippetDeclaration(" ", "type", null,
                                                        new IntellisenseContext(context, intelliSenseInfo)));
            }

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
