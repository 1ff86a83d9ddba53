/*
 * Builds cast-target completions for a base type. Loaded and referenced type lists are read from
 * the context's PropertyCache under LoadedTypes and ReferencedTypes. Missing lists are fetched
 * from the Python document namespace and written back, so later requests on the same context reuse
 * them. Every valid loaded type becomes a CastIntellisenseMember marked loaded; when non-loaded
 * types are wanted, each referenced type is added as not loaded.
 */
using ScriptingContext.Intellisense;
using IronPythonScriptingContext.Intellisense.Member;
using System.Collections.Generic;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Types;
using PythonDerivationContracts.Namespace;

namespace IronPythonScriptingContext.Intellisense.Info
{
    public class TypeCastIntellisenseInfo :
        IntellisenseInfoBase
    {
        #region Constructors

        public TypeCastIntellisenseInfo(
            IContext context,
            IParsedType baseType,
            ITypeCast cast,
            ITypeCastKey key,
            bool includeNonLoadedTypes = true
        )
            : base(false)
        {
            // Only a Python document namespace can supply type branches; any other context yields
            // no members.
            if (!(context?.Namespace is IPythonDocumentNamespace documentNamespace))
                return;

            IDictionary<string, IParsedType> loadedTypes = null;
            ICollection<IParsedType> referencedTypes = null;

            // A cached value of an unexpected type is ignored and treated as absent.
            if (context.PropertyCache.TryGetValue("LoadedTypes", out var outLoadedTypes))
            {
                if (outLoadedTypes is IDictionary<string, IParsedType> dictionary)
                    loadedTypes = dictionary;
            }

            if (context.PropertyCache.TryGetValue("ReferencedTypes", out var outReferencedTypes))
            {
                if (outReferencedTypes is ICollection<IParsedType> collection)
                    referencedTypes = collection;
            }

            // A full fetch replaces both lists, including a cached loaded list. Otherwise the
            // cached loaded list is reused, and only a missing one is fetched.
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

            // ReferencedTypes is written only when a list exists, so a loaded-only request keeps
            // any earlier referenced cache.
            if (referencedTypes != null)
                context.PropertyCache["ReferencedTypes"] = referencedTypes;

            foreach (var builtTypePair in loadedTypes)
            {
                var type = builtTypePair.Value;

                // Entries with a null name or null type are skipped.
                if (type == null || builtTypePair.Key == null)
                    continue;

                Members.Add(
                    new CastIntellisenseMember(
                        builtTypePair.Key,
                        type,
                        cast,
                        key,
                        true
                    )
                );
            }

            if (!includeNonLoadedTypes || referencedTypes == null)
                return;

            foreach (var type in referencedTypes)
            {
                if (type == null)
                    continue;

                Members.Add(
                    new CastIntellisenseMember(
                        type.Name,
                        type,
                        cast,
                        key,
                        false
                    )
                );
            }

            IntellisenseInfoHelper.AddSnippets(this, context);

            // Common shows entries whose usage filter is None. Loaded is added only when
            // referenced types are offered, and shows entries tagged with the Loaded custom
            // filter.
            Filters = new List<IIntellisenseFilter>()
            {
                new IntellisenseFilter(
                    i => i?.Filter == ScriptFoundation.Source.UsageFilter.None,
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
        }

        #endregion Constructors
    }
}
