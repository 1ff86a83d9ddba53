/*
 * Resolves and memoizes the type a declaration defines. ResolveType first asks the document
 * namespace cache; on a miss it calls the subclass's GetDefiningType and caches only a non-null
 * result.
 */
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public abstract class Declaration : Statement, IDeclaration
    {
        protected Declaration(INode parent, ISourceSpan sourceSpan, string[] source) : base(parent, sourceSpan, source)
        {
        }

        /// <inheritdoc />
        public IParsedType ResolveType(IDocumentNamespace documentNamespace)
        {
            if (documentNamespace.TryGetFromCache(this, out var value))
            {
                return value;
            }

            value = GetDefiningType(documentNamespace);
            // A null result is returned without being cached, so the next call runs
            // GetDefiningType again.
            if (value == null)
            {
                return value;
            }

            documentNamespace.CacheType(this, value);
            return value;
        }

        protected abstract IParsedType GetDefiningType(IDocumentNamespace documentNamespace);
    }
}
