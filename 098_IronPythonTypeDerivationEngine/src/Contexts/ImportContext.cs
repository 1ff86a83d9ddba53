/*
 * Context for an import. It is always tagged ContextType.Import and also implements
 * IMemberContext, and IsMember keeps the flag the caller passes in, unchanged for the context's
 * lifetime.
 */
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace IronPythonTypeDerivationEngine.Contexts
{
    public class ImportContext : Context, IMemberContext
    {
        public ImportContext(IScope scope, IDocumentNamespace ns, ISourceLocation location, IServiceProvider serviceProvider, INode node, bool isMember) : base(scope, ns, location, serviceProvider, node, TypeDerivationContracts.Contexts.ContextType.Import)
        {
            IsMember = isMember;
        }

        public bool IsMember { get; }
    }
}
